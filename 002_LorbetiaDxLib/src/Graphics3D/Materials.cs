/*
 * Lists a model's materials; Count asks the library on every read.
 */
namespace Lorbetia.DxLib.Graphics3D
{
	public class Materials : HandleList<Material, Model>
	{
		public override int Count { get { return Lib.MV1GetMaterialNum(handle.Handle); } }
		public Materials(Model m) : base(m)
		{
			
		}
	}
}
