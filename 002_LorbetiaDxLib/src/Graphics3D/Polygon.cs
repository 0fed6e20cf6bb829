/*
 * Declares a Polygon class that has no fields or methods.
 */
namespace Lorbetia.DxLib.Graphics3D
{
	public class Polygon
	{
		
	}
}
