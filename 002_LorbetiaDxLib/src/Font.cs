/*
 * Creates a library font handle from a name, size, thickness and font type, and deletes that
 * handle on Dispose.
 */
using System;

namespace Lorbetia.DxLib {
	public class Font : IDisposable {
		public int Handle { get; private set; }
		public Font( string fontName, int fontSize, int fontThickness, FontType fontType ) {
			this.Handle = Lib.CreateFontToHandle( fontName, fontSize, fontThickness, ( int )fontType );
		}
		public void Dispose() {
			Lib.DeleteFontToHandle( Handle );
		}
	}
}
