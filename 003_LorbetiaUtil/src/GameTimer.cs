using System.Diagnostics;
using System.Threading;

namespace Lorbetia.Util {
	/// <summary>
	/// Paces a loop at a fixed number of frames per second.
	/// </summary>
	public class GameTimer{
		Stopwatch watch;
		double frameMillisec;
		double next;

		public GameTimer(int fps){
			frameMillisec = 1000.0 / fps;
			watch = Stopwatch.StartNew();
			UpdateStartPoint();
		}

		/// <summary>
		/// The next frame is due one frame length from now.
		/// </summary>
		public void UpdateStartPoint(){
			next = watch.Elapsed.TotalMilliseconds + frameMillisec;
		}

		/// <summary>
		/// Waits until the next frame is due and returns the milliseconds that were left; a value
		/// below 0 means the frame is late. The schedule moves on by one frame either way, so a
		/// late loop catches up.
		/// </summary>
		public double Wait(){
			double left = next - watch.Elapsed.TotalMilliseconds;
			double rest;
			while ((rest = next - watch.Elapsed.TotalMilliseconds) > 0) {
				if (rest > 1.5) Thread.Sleep(1);
				else Thread.Yield();
			}
			next += frameMillisec;
			return left;
		}
	}
}
