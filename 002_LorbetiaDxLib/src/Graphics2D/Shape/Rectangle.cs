/*
 * Draws a rectangle from Left, Top, Width and Height, filling first and outlining second so the
 * border lies on top; both flags start false.
 */
namespace Lorbetia.DxLib.Graphics2D.Shape {
	public class Rectangle : IDrawer {
		public int Top { get; set; }
		public int Left { get; set; }
		public int Width { get; set; }
		public int Height { get; set; }
		public bool Fill { get; set; }
		public bool Border { get; set; }
		public Color BorderColor { get; set; }
		public Color FillColor { get; set; }
		public Rectangle() {
			Top = Left = Width = Height = default( int );
			BorderColor = FillColor = default( Color );
			Border = Fill = false;
		}
		public void Draw() {
			if ( this.Fill ) {
				// The far corner is the near corner plus the size: Left 10 and Width 20 give a
				// right edge of 30.
				Lib.DrawBox( Left, Top, Left + Width, Top + Height, this.FillColor, 1 );
			}
			if ( this.Border ) {
				Lib.DrawBox( Left, Top, Left + Width, Top + Height, this.BorderColor, 0 );
			}
		}
	}
}
