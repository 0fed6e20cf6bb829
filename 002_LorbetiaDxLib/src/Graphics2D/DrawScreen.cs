/*
 * A Graph whose handle is a new off-screen drawable screen from MakeScreen, optionally with an
 * alpha channel.
 */
namespace Lorbetia.DxLib.Graphics2D {
	public class DrawScreen : Graph {
		public DrawScreen( int width, int height )
			: base( 0 ) {
			this.Handle = Lib.MakeScreen( width, height );
		}
		public DrawScreen( int width, int height, bool alphaEnabled )
			: base( 0 ) {
			this.Handle = Lib.MakeScreen( width, height, alphaEnabled ? 1 : 0 );
		}
	}
}
