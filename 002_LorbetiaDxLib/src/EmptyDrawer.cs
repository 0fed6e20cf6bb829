/*
 * Supplies one shared, lazily created drawer whose Draw does nothing.
 */
namespace Lorbetia.DxLib {
	public class EmptyDrawer : IDrawer {
		private static EmptyDrawer instance;
		public void Draw() {}
		public static EmptyDrawer Instance => instance ?? (instance = new EmptyDrawer());
	}
}
