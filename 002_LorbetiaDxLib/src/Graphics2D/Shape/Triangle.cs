/*
 * Draws the triangle through three vertex points, filled first and then outlined in its own color
 * so the outline sits on the fill; both flags default to false.
 */
namespace Lorbetia.DxLib.Graphics2D.Shape {
	public class Triangle : IDrawer {
		public int X1 { get; set; }
		public int Y1 { get; set; }
		public int X2 { get; set; }
		public int Y2 { get; set; }
		public int X3 { get; set; }
		public int Y3 { get; set; }
		public bool Fill {
			get; set;
		}
		public bool Border {
			get; set;
		}
		public Color BorderColor {
			get; set;
		}
		public Color FillColor {
			get; set;
		}
		public void Draw() {
			if ( this.Fill ) {
				Lib.DrawTriangle( X1, Y1, X2, Y2, X3, Y3, this.FillColor, 1 );
			}
			if ( this.Border ) {
				Lib.DrawTriangle( X1, Y1, X2, Y2, X3, Y3, this.BorderColor, 0 );
			}
		}
	}
}
