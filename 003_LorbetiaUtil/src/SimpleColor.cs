using System.Drawing;

namespace Lorbetia.Util {
	/// <summary>
	/// An opaque RGB colour as Thermo builds it.
	/// </summary>
	public struct SimpleColor{
		int r, g, b;

		public SimpleColor(int r, int g, int b){
			this.r = r;
			this.g = g;
			this.b = b;
		}

		public Color Color {
			get { return Color.FromArgb(r, g, b); }
		}

		public int Argb {
			get { return Color.ToArgb(); }
		}
	}
}
