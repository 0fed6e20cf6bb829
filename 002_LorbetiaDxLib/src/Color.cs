/*
 * Stores a color as red, green and blue bytes plus the library's packed color code. Setting a
 * channel marks the code stale, and the Code getter rebuilds it with Lib.GetColor. Setting Code
 * unpacks the channels with Lib.GetColor2. The implicit int conversions let a Color go anywhere a
 * library call wants a color code.
 */
namespace Lorbetia.DxLib {
	public struct Color {
		byte r, g, b;
		bool modified;
		int color;
		public byte R {
			get { return this.r; }
			set {
				this.r = value;
				this.modified = true;
			}
		}
		public byte G {
			get { return this.g; }
			set {
				this.g = value;
				this.modified = true;
			}
		}
		public byte B {
			get { return this.b; }
			set {
				this.b = value;
				this.modified = true;
			}
		}
		public int Code {
			get {
				if ( this.modified ) {
					UpdateColorCode();
				}
				return color;
			}
			set {
				color = value;
				int nr, ng, nb;
				Lib.GetColor2( value, out nr, out ng, out nb );
				r = ( byte )nr;
				g = ( byte )ng;
				b = ( byte )nb;
				modified = false;
			}
		}
		private void UpdateColorCode() {
			this.color = Lib.GetColor( R, G, B );
		}
		public static implicit operator Color( int c ) {
			return new Color() { Code = c };
		}
		public static implicit operator int( Color c ) {
			return c.Code;
		}
		/// <summary>
		/// Each argument is cast to byte without a range check, so 300 becomes 44 and -1 becomes
		/// 255.
		/// </summary>
		public static Color FromRGB( int r, int g, int b ) {
			return new Color() { R = ( byte )r, G = ( byte )g, B = ( byte )b };
		}
	}
}
