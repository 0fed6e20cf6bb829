/*
 * Measures frame rate. Update is called once per frame, and each time more than half a second has
 * passed, Current becomes the call count divided by the elapsed seconds. Until then Current stays
 * 0.
 */
using System;

namespace Lorbetia._201x {
    class FPS {
        const long TicksPerSec = 10000000;
        int count;
        long time;
        long interval;

        public FPS() {
            this.time = DateTime.Now.Ticks;
            this.count = 0;
            this.interval = 5 * TicksPerSec / 10; // 0.5秒
            this.Current = 0;
        }

        public double Update() {
            count++;
            long now = DateTime.Now.Ticks;
            if (now > time + interval) {
                // For example, 31 calls over 5,200,000 ticks (0.52 s) give about 59.6.
                Current = (double)count / ((double)(now - time) / TicksPerSec);
                count = 0;
                time = now;
            }
            return Current;
        }

        public double Current { get; private set; }
    }
}
