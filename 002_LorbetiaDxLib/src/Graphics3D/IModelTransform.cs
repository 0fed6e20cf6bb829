/*
 * Contract for placing a Model, with a settable Modified flag.
 */
namespace Lorbetia.DxLib.Graphics3D
{
	public interface IModelTransform
	{
		bool Modified{ get; set; }
		void PlaceModel( Model model );
	}
}
