/*
 * Plays sounds on a background thread fed by a concurrent queue. Callers build a SoundMessage and
 * Enqueue it from any thread, which also sets checkFlag. The loop started by Run wakes about every
 * millisecond, drains the queue when the flag is set, force-plays each sound and keeps the message
 * in a list. That list is pruned of finished sounds now and then. Stop sets stopFlag, and the loop
 * exits on its next pass.
 */
using Collections = System.Collections.Generic;
using Concurrent   = System.Collections.Concurrent;
using Threading    = System.Threading;
using Lorbetia.DxLib;
using Lorbetia.DxLib.Sounds;
using static Lorbetia.DxLib.Lib;

namespace Lorbetia._201x.Bm {
    struct SoundMessage {
        public long Timing;
        public Sound Sound;
        public SoundMessage(Sound snd) { Timing = Lib.GetNowHiPerformanceCount(); Sound = snd; }
        public SoundMessage(Sound snd, long timing) { Timing = timing; Sound = snd; }
    }

    class SoundPlayer {
        Concurrent::ConcurrentQueue<SoundMessage> soundQueue;
        Threading::Thread thread;
        /// <summary>
        /// Both flags are volatile so the polling loop sees writes from caller threads without a
        /// lock.
        /// </summary>
        volatile bool checkFlag;
        volatile bool stopFlag;

        public void Stop() {
            if (this.thread == null) { // already stopped
                return;
            }
            // The thread field is never cleared, so after Stop a later Run returns early and does
            // not restart the loop.
            this.stopFlag = true;
        }

        public SoundPlayer() {
            this.soundQueue = new Concurrent::ConcurrentQueue<SoundMessage>();
        }

        public void Enqueue(SoundMessage snd) {
            this.soundQueue.Enqueue(snd);
            this.checkFlag = true;
        }

        public void Run() {
            if (this.thread != null) { // already started
                return;
            }
            this.thread = new Threading::Thread(ThreadMain);
            this.thread.IsBackground = true;
            this.thread.Priority = System.Threading.ThreadPriority.BelowNormal;
            this.thread.Name = "SoundPlayer_" + this.GetHashCode().ToString("X8");
            this.thread.Start();
        }

        private void ThreadMain() {
            var list = new Collections::List<SoundMessage>();
            ulong count = 0;
            while (this.stopFlag != true) {
                if (this.checkFlag) {
                    // Cleared before draining, so an Enqueue that lands during the drain sets it
                    // again and is picked up on the next loop.
                    this.checkFlag = false;
                    SoundMessage snd;
                    while (this.soundQueue.TryDequeue(out snd)) {
                        if (snd.Sound != null) {
                            // Locking the Sound keeps this call from overlapping any other code
                            // that locks the same instance.
                            lock (snd.Sound) {
                                snd.Sound.PlayForced(true);
                                list.Add(snd);
                            }
                        }
                    }
                }
                // count starts at 0, so the first pass prunes and then every 5000th pass does.
                // Each pass sleeps at least 1 ms, so pruning happens no more than about once per
                // five seconds.
                if ((count++ % 5000) == 0) {
                    list.RemoveAll(snd => !snd.Sound.Playing);
                }
                Threading::Thread.Sleep(1);
            }
            
        }
    }
}
