/*
 * Contract for any object that can be told to draw.
 */
namespace Lorbetia.DxLib
{
	public interface IDrawer
	{
		void Draw();
	}
}
