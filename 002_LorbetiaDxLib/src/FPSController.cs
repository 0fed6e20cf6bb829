/*
 * Declares an Adjust method with an empty body, so calling it does nothing.
 */
namespace Lorbetia.DxLib {
	public class FPSController {
		public void Adjust() {
		}
	}
}
