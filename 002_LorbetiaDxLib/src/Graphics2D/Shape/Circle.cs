/*
 * Draws a circle's filled disc first and its outline second, so the border lies over the fill;
 * with both flags false, Draw does nothing.
 */
namespace Lorbetia.DxLib.Graphics2D.Shape {
	public class Circle : IDrawer {
		public int X { get; set; }
		public int Y { get; set; }
		public int Radius { get; set; }
		public bool Fill { get; set; }
		public bool Border { get; set; }
		public Color BorderColor { get; set; }
		public Color FillColor { get; set; }
		public void Draw() {
			if ( this.Fill ) {
				Lib.DrawCircle( this.X, this.Y, this.Radius, FillColor, 1 );
			}
			if ( this.Border ) {
				Lib.DrawCircle( this.X, this.Y, this.Radius, BorderColor, 0 );
			}
		}
	}
}
