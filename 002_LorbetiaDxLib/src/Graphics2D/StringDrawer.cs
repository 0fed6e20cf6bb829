/*
 * Draws Text at X, Y with a body color and an edge color, and measures its drawn width; a null
 * Text makes GetDrawWidth throw.
 */
namespace Lorbetia.DxLib.Graphics2D {
	public class StringDrawer : IDrawer {
		public int X { get; set; }
		public int Y { get; set; }
		public Color Color {
			get; set;
		}
		public Color EdgeColor {
			get; set;
		}
		public string Text {
			get; set;
		}
		public void Draw() {
			Lib.DrawString( this.X, this.Y, this.Text, Color, EdgeColor );
		}
		public int GetDrawWidth() {
			return Lib.GetDrawStringWidth( this.Text, this.Text.Length, 0 );
		}
	}
}
