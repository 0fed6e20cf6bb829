/*
 * Loads the sound, image and movie files a parsed BMS chart refers to, then plays the chart in
 * real time on a background thread. Resources are loaded either on the calling thread by Load, or
 * on two background threads by LoadAsync, whose AsyncLoader reports progress and hands over the
 * finished player. Run starts a polling loop that walks the TimingTable's sound, note and BGA
 * queues. The loop sends keysounds to a SoundPlayer and updates the BgaDrawer's layers, which the
 * drawing side reads through Drawer. Loader threads wrap each resource creation in Lib.Lock, and
 * the load error list is guarded by its own lock.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Lorbetia._201x.Bm.BmxCs;
using Lorbetia.DxLib;
using Lorbetia.DxLib.Graphics2D;
using Lorbetia.DxLib.Movies;
using Lorbetia.DxLib.Sounds;
using Math = System.Math;
namespace Lorbetia._201x.Bm
{
    /// <summary>
    /// Owns every loaded resource; Dispose releases them after waiting for the playback thread to
    /// end.
    /// </summary>
    class BmxPlayer : IDisposable
    {
        MusicSet set;
        /// <summary>
        /// Resource tables are indexed by the chart's WAV/BMP ids and sized Base36.ToInt("ZZ") + 1
        /// in the constructor; a slot stays null when its entry is unused, invalid or missing.
        /// </summary>
        Sound[] sounds;
        /// <summary>
        /// A BMP id fills either graphs or movies, never both, depending on its file extension in
        /// the loaders.
        /// </summary>
        Graph[] graphs;
        MovieGraph[] movies;
        /// <summary>
        /// Shared by both async loader threads, so every Add is done under lock (errors).
        /// </summary>
        List<BmxLoadError> errors;

        SoundPlayer soundPlayer;
        Thread thread;
        /// <summary>
        /// Set by Stop, by Dispose, or by ThreadMain itself when all events are used up; read on
        /// every tick of the playback loop, hence volatile.
        /// </summary>
        volatile bool stopFlag;
        volatile bool drawerLock;

        /// <summary>
        /// Created on the first Run and kept for later runs, so layer state carries over into a new
        /// run.
        /// </summary>
        BgaDrawer drawer;

        public Bmx Bmx
        {
            get;
            private set;
        }
        /// <summary>
        /// Built once in the constructor; ThreadMain copies its event lists into fresh queues on
        /// each run, so every run replays from the start.
        /// </summary>
        public BmxTimingTable TimingTable
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns null for ids with no WAV entry or whose file could not be loaded.
        /// </summary>
        public Sound GetSound(int index)
        {
            return sounds[index];
        }


        /// <summary>
        /// Progress handle returned by LoadAsync: the two loader threads write the counters and
        /// flags while the caller polls them, for example once per frame.
        /// </summary>
        public class AsyncLoader
        {
            public BmxPlayer Instance
            {
                get;
                set;
            }

            /// <summary>
            /// Set only after both loader threads finish without cancellation, and only after
            /// Instance is assigned, so a reader seeing true can use Instance.
            /// </summary>
            public bool Completed;

            /// <summary>
            /// The Loaded counters count only files actually loaded, while the totals count every
            /// non-null WAV/BMP entry, so a chart with missing files finishes below its totals.
            /// </summary>
            public int LoadedSounds;
            public int TotalSounds;
            public int LoadedGraphs;
            public int TotalGraphs;
            /// <summary>
            /// Checked by each loader thread at the start of every index; a file already being
            /// loaded finishes first.
            /// </summary>
            public bool Canceled;
            public void Abort()
            {
                this.Canceled = true;
            }
        }

        /// <summary>
        /// Loads on the calling thread and returns the player with whatever succeeded; per-entry
        /// problems are recorded in errors rather than thrown.
        /// </summary>
        public static BmxPlayer Load(MusicSet music)
        {
            var bmx = music.BMX;

            var player = new BmxPlayer(music);
            var sounds = player.sounds;
            var errors = player.errors;
            for (int i = 0; i < sounds.Length; i++)
            {
                // A null name means the id is unused in the header; it is skipped without an
                // error.
                var sndfile = bmx.Header.GetWAV(i);
                if (sndfile == null) continue;

                //変な拡張子とかこっちで適切に処理するので、
                //あんまりここで深く考えなくていいよね……

                //そんなわけで、最保守的なクエリで不具合を排除
                if (string.IsNullOrWhiteSpace(sndfile)) { lock (errors) errors.Add(new BmxLoadError("WAV", i, "ファイルが指定されていません")); continue; }
                //ファイルの存在チェック
                if (Path.GetInvalidFileNameChars().Any(c => sndfile.Contains(c))) { lock (errors) errors.Add(new BmxLoadError("WAV", i, "ファイル名に不正な文字が含まれています")); continue; }
                // Path separators are among the invalid file-name characters, so only files
                // directly inside the chart's directory can be named.
                var filepath = Path.Combine(music.Directory, sndfile);
                // When the exact file is missing, the base name is retried with .ogg, then .mp3,
                // then .wav, and the first hit wins; for example a missing kick.wav loads kick.ogg
                // if present, else kick.mp3.
                if (!File.Exists(filepath))
                {
                    var found = false;

                    if (!found)
                    {
                        var altname = Path.Combine(music.Directory, Path.GetFileNameWithoutExtension(filepath) + ".ogg");
                        if (File.Exists(altname))
                        {
                            filepath = altname;
                            found = true;
                        }
                    }
                    if (!found)
                    {
                        var altname = Path.Combine(music.Directory, Path.GetFileNameWithoutExtension(filepath) + ".mp3");
                        if (File.Exists(altname))
                        {
                            filepath = altname;
                            found = true;
                        }
                    }
                    if (!found)
                    {
                        var altname = Path.Combine(music.Directory, Path.GetFileNameWithoutExtension(filepath) + ".wav");
                        if (File.Exists(altname))
                        {
                            filepath = altname;
                            found = true;
                        }
                    }
                    if (!found)
                    {
                        lock (errors) errors.Add(new BmxLoadError("WAV", i, "指定されたファイルが見つかりません。"));
                        continue;
                    }
                }
                //ロード開始
                using (Lib.Lock())
                {
                    // Sound creation goes through the library, so it is serialized with other
                    // library calls by Lib.Lock.
                    sounds[i] = new Sound(filepath);
                }
            }

            var graphs = player.graphs;
            var movies = player.movies;
            for (int i = 0; i < graphs.Length; i++)
            {
                var grpfile = bmx.Header.GetBMP(i);
                if (grpfile == null) continue;

                //ファイルの存在チェック
                if (string.IsNullOrWhiteSpace(grpfile)) { lock (errors) errors.Add(new BmxLoadError("BMP", i, "ファイルが指定されていません")); continue; }
                if (Path.GetInvalidFileNameChars().Any(c => grpfile.Contains(c))) { lock (errors) errors.Add(new BmxLoadError("BMP", i, "ファイル名に不正な文字が含まれています")); continue; }
                var filepath = Path.Combine(music.Directory, grpfile);
                // Images get no extension fallback: a missing file is reported at once.
                if (!File.Exists(filepath)) { lock (errors) errors.Add(new BmxLoadError("BMP", i, "指定されたファイルが見つかりません。")); continue; }
                using (Lib.Lock())
                {
                    // Case-insensitive check: .avi, .mpg and .mpeg become a MovieGraph, and
                    // anything else is loaded as a still Graph.
                    switch (Path.GetExtension(filepath).ToLower())
                    {
                        case ".avi":
                        case ".mpg":
                        case ".mpeg":
                            movies[i] = new MovieGraph(filepath);
                            break;
                        default:
                            graphs[i] = new Graph(filepath);
                            break;
                    }
                }
            }
            return player;
        }
        /// <summary>
        /// Starts loading on two background threads and returns at once; poll the returned
        /// AsyncLoader and take Instance once Completed is true, or call Abort to stop.
        /// </summary>
        public static AsyncLoader LoadAsync(MusicSet music)
        {
            var bmx = music.BMX;

            var loader = new AsyncLoader();
            var sndTotal = 0;
            var grpTotal = 0;

            // Totals are counted up front over the same id range the loaders walk, so the progress
            // denominators are fixed before any thread starts.
            foreach (var i in Enumerable.Range(0, Base36.ToInt("ZZ") + 1))
            {
                if (bmx.Header.GetWAV(i) != null) sndTotal++;
                if (bmx.Header.GetBMP(i) != null) grpTotal++;
            }

            loader.TotalSounds = sndTotal;
            loader.TotalGraphs = grpTotal;

            var player = new BmxPlayer(music);

            // Sound thread: same validation and extension fallback as Load, plus a cancel check
            // and a progress count per loaded file.
            var soundThread = new Thread(() =>
            {
                var sounds = player.sounds;
                var errors = player.errors;
                for (int i = 0; i < sounds.Length; i++)
                {
                    if (loader.Canceled) return;
                    var sndfile = bmx.Header.GetWAV(i);
                    if (sndfile == null) continue;

                    //変な拡張子とかこっちで適切に処理するので、
                    //あんまりここで深く考えなくていいよね……

                    //そんなわけで、最保守的なクエリで不具合を排除
                    if (string.IsNullOrWhiteSpace(sndfile)) { lock (errors) errors.Add(new BmxLoadError("WAV", i, "ファイルが指定されていません")); continue; }
                    //ファイルの存在チェック
                    if (Path.GetInvalidFileNameChars().Any(c => sndfile.Contains(c))) { lock (errors) errors.Add(new BmxLoadError("WAV", i, "ファイル名に不正な文字が含まれています")); continue; }
                    var filepath = Path.Combine(music.Directory, sndfile);
                    if (!File.Exists(filepath))
                    {
                        var found = false;

                        if (!found)
                        {
                            var altname = Path.Combine(music.Directory, Path.GetFileNameWithoutExtension(filepath) + ".ogg");
                            if (File.Exists(altname))
                            {
                                filepath = altname;
                                found = true;
                            }
                        }
                        if (!found)
                        {
                            var altname = Path.Combine(music.Directory, Path.GetFileNameWithoutExtension(filepath) + ".mp3");
                            if (File.Exists(altname))
                            {
                                filepath = altname;
                                found = true;
                            }
                        }
                        if (!found)
                        {
                            var altname = Path.Combine(music.Directory, Path.GetFileNameWithoutExtension(filepath) + ".wav");
                            if (File.Exists(altname))
                            {
                                filepath = altname;
                                found = true;
                            }
                        }
                        if (!found)
                        {
                            lock (errors) errors.Add(new BmxLoadError("WAV", i, "指定されたファイルが見つかりません。"));
                            continue;
                        }
                    }
                    //ロード開始
                    using (Lib.Lock())
                    {
                        sounds[i] = new Sound(filepath);
                    }
                    // Reached only after a successful load; skipped entries leave the counter
                    // unchanged.
                    loader.LoadedSounds++;
                }
            })
            {
                IsBackground = true,
                Priority = ThreadPriority.BelowNormal,
                Name = "AsyncSoundLoader_" + player.GetHashCode().ToString("X8")
            };

            // Image thread: after its own loop it waits for the sound thread, so it alone decides
            // when loading is complete.
            var graphThread = new Thread(() =>
            {
                var graphs = player.graphs;
                var movies = player.movies;
                var errors = player.errors;
                for (int i = 0; i < graphs.Length; i++)
                {
                    if (loader.Canceled) break;
                    var grpfile = bmx.Header.GetBMP(i);
                    if (grpfile == null) continue;

                    //ファイルの存在チェック
                    if (string.IsNullOrWhiteSpace(grpfile)) { lock (errors) errors.Add(new BmxLoadError("BMP", i, "ファイルが指定されていません")); continue; }
                    if (Path.GetInvalidFileNameChars().Any(c => grpfile.Contains(c))) { lock (errors) errors.Add(new BmxLoadError("BMP", i, "ファイル名に不正な文字が含まれています")); continue; }
                    var filepath = Path.Combine(music.Directory, grpfile);
                    if (!File.Exists(filepath)) { lock (errors) errors.Add(new BmxLoadError("BMP", i, "指定されたファイルが見つかりません。")); continue; }
                    using (Lib.Lock())
                    {
                        switch (Path.GetExtension(filepath).ToLower())
                        {
                            case ".avi":
                            case ".mpg":
                            case ".mpeg":
                                movies[i] = new MovieGraph(filepath);
                                break;
                            default:
                                graphs[i] = new Graph(filepath);
                                break;
                        }
                    }
                    loader.LoadedGraphs++;
                }
                // Joining here means Completed cannot be set while sounds are still loading; on
                // cancel the sound thread exits at its next index check.
                soundThread.Join();
                // A canceled load never publishes Instance, so the caller gets no player.
                if (loader.Canceled) return;

                // Instance is assigned before Completed so that a poller seeing Completed finds it
                // set.
                loader.Instance = player;
                loader.Completed = true;
            })
            {
                IsBackground = true,
                Priority = ThreadPriority.BelowNormal,
                Name = "AsyncGraphLoader_" + player.GetHashCode().ToString("X8")
            };

            // Both threads start together, so the graph thread's Join waits on a thread that is
            // already running.
            soundThread.Start();
            graphThread.Start();
            return loader;
        }

        /// <summary>
        /// Position, in milliseconds, that a movie is seeked to when a Change event shows it; taken
        /// from the VIDEODLY header.
        /// </summary>
        public int MovieOffsetMillisec { get; set; }

        /// <summary>
        /// Private: players come only from Load or LoadAsync, which fill the resource tables set up
        /// here.
        /// </summary>
        BmxPlayer(MusicSet music)
        {
            this.set = music;
            this.Bmx = music.BMX;
            this.sounds = new Sound[Base36.ToInt("ZZ") + 1];
            this.graphs = new Graph[Base36.ToInt("ZZ") + 1];
            this.movies = new MovieGraph[Base36.ToInt("ZZ") + 1];
            this.errors = new List<BmxLoadError>();
            this.TimingTable = new BmxTimingTable(Bmx);
            this.BgaLeft = this.BgaTop = 0;
            // The default BGA rectangle is 0,0 to 256,256 until the caller sets the Bga
            // properties.
            this.BgaRight = this.BgaBottom = 0x100;
            // A missing, non-numeric or negative VIDEODLY value falls back to 0.
            int val; if (int.TryParse(Bmx.Header["VIDEODLY"], out val) && val >= 0) MovieOffsetMillisec = val; else MovieOffsetMillisec = 0;
        }

        /// <summary>
        /// Signals the playback thread to stop and waits in 1 ms steps until it has exited, before
        /// freeing resources it may still be using.
        /// </summary>
        public void Dispose()
        {
            this.stopFlag = true;
            while (thread != null && thread.IsAlive) Thread.Sleep(1);
            foreach (var sound in sounds) if (sound != null) sound.Dispose();
            foreach (var graph in graphs) if (graph != null) graph.Dispose();
            foreach (var movie in movies) if (movie != null) movie.Dispose();
        }
        /// <summary>
        /// Starts playback from time zero on a new thread, sending keysounds to pl; Stop, or the
        /// end of all events, ends it.
        /// </summary>
        public void Run(SoundPlayer pl)
        {
            this.soundPlayer = pl;
            this.stopFlag = false;
            if (this.drawer == null) this.drawer = new BgaDrawer(this);
            thread = new Thread(this.ThreadMain) { IsBackground = true, Priority = ThreadPriority.BelowNormal, Name = "BmxPlayer_" + this.GetHashCode().ToString("X8") };
            thread.Start();
        }
        /// <summary>
        /// Playback loop: about every millisecond it converts elapsed time to seconds and fires all
        /// queued events whose Time is now in the past.
        /// </summary>
        void ThreadMain()
        {

            var startTime = Lib.GetNowCount();
            // Each stream is copied into a queue with one pending event held aside; a null pending
            // event means that stream is exhausted. Order comes from TimingTable, since an event
            // is looked at only after all earlier ones in its queue have fired.
            var sound = new Queue<SoundEvent>(TimingTable.Sounds);
            var sevent = sound.Count > 0 ? sound.Dequeue() : null;
            var bga = new Queue<BgaEvent>(TimingTable.Bga);
            var bevent = bga.Count > 0 ? bga.Dequeue() : null;
            var note = new Queue<NoteEvent>(TimingTable.Notes);
            var nevent = note.Count > 0 ? note.Dequeue() : null;
            while (!stopFlag)
            {

                // The Lib.GetNowCount difference is divided by 1000; for example 2500 counts after
                // start gives 2.5, which fires every event with Time below 2.5.
                var nowtime = (double)(Lib.GetNowCount() - startTime) / 1000;
                while (sevent != null && sevent.Time < nowtime)
                {
                    soundPlayer.Enqueue(new SoundMessage(this.sounds[sevent.Id]));
                    sevent = sound.Count > 0 ? sound.Dequeue() : null;
                }
                // Notes also play their keysound here, but only Normal and LongStart notes; other
                // note types are dequeued silently.
                while (nevent != null && nevent.Time < nowtime)
                {
                    if (nevent.Type == NoteEvent.NoteType.Normal || nevent.Type == NoteEvent.NoteType.LongStart)
                        soundPlayer.Enqueue(new SoundMessage(this.sounds[nevent.Wav]));
                    nevent = note.Count > 0 ? note.Dequeue() : null;
                }
                while (bevent != null && bevent.Time < nowtime)
                {
                    switch (bevent.Action)
                    {
                        // Alpha keeps the layer's colour bits and replaces only the top byte: with
                        // Argb -1 and Val 0x80 the result is 0x80FFFFFF, half-transparent at full
                        // brightness.
                        case BgaEvent.ActionType.Alpha:
                            {
                                var alpha = drawer[bevent.Type];
                                var orgArgb = alpha.Argb;
                                alpha.Argb = ((bevent.Val & 0xFF) << 24) | (orgArgb & 0x00FFFFFF);
                                break;
                            }
                        // Argb replaces alpha and brightness together.
                        case BgaEvent.ActionType.Argb:
                            {
                                drawer[bevent.Type].Argb = bevent.Val;
                                break;
                            }
                        // Change switches the layer to a new BMP id; a movie id is rewound to
                        // MovieOffsetMillisec and started each time it is shown.
                        case BgaEvent.ActionType.Change:
                            {
                                drawer[bevent.Type].Index = bevent.Val;
                                if (graphs[bevent.Val] == null && movies[bevent.Val] != null)
                                {
                                    movies[bevent.Val].Seek(MovieOffsetMillisec);
                                    movies[bevent.Val].Play();
                                }
                                break;
                            }
                    }
                    bevent = bga.Count > 0 ? bga.Dequeue() : null;
                }
                // When all three streams are empty the loop ends by itself, leaving a finished
                // thread for Dispose.
                if (nevent == null && sevent == null && bevent == null) stopFlag = true;
                Thread.Sleep(1);
            }
        }
        /// <summary>
        /// Only requests the stop; the loop exits at its next check, within about one tick. Does
        /// nothing before the first Run.
        /// </summary>
        public void Stop()
        {
            if (thread == null) return;
            stopFlag = true;
        }

        /// <summary>
        /// BgaLeft, BgaTop, BgaRight and BgaBottom form the screen rectangle every BGA layer is
        /// stretched into; the drawer reads them on each draw call.
        /// </summary>
        public int BgaLeft
        {
            get;
            set;
        }
        public int BgaRight
        {
            get;
            set;
        }
        public int BgaTop
        {
            get;
            set;
        }
        public int BgaBottom
        {
            get;
            set;
        }

        /// <summary>
        /// Null until Run has been called.
        /// </summary>
        public IDrawer Drawer { get { return drawer; } }
        /// <summary>
        /// Index is a BMP id, or -1 for empty; Argb packs alpha in bits 24-31 with red, green and
        /// blue below it, used as blend alpha and draw brightness.
        /// </summary>
        class BgaLayer
        {
            public int Index;
            public int Argb;
        }
        /// <summary>
        /// Holds four layers: three drawn in order whenever they have an index, plus one shown only
        /// when Miss is set. The playback thread writes the layers while Draw reads them.
        /// </summary>
        class BgaDrawer : IDrawer
        {
            public BgaDrawer(BmxPlayer parent)
            {
                this.layers = new BgaLayer[4];
                for (int i = 0; i < 4; i++)
                {
                    // Layers start empty with Argb -1, meaning full alpha and full brightness on
                    // every channel.
                    this.layers[i] = new BgaLayer() { Argb = -1, Index = -1 };
                }
                this.player = parent;
                // Stretches a handle over the player's current BGA rectangle; the last argument is
                // 0 for Normal layers and 1 for all others.
                drawFunction = (typ, hnd) => Lib.DrawExtendGraph(parent.BgaLeft, parent.BgaTop, parent.BgaRight, parent.BgaBottom, hnd, typ == BgaEvent.EventType.Normal ? 0 : 1);
            }
            BgaLayer[] layers;
            BmxPlayer player;
            Action<BgaEvent.EventType, int> drawFunction;

            public bool Miss { get; set; }
            /// <summary>
            /// Event types map to layers by subtracting 1, so the type values used here start at 1.
            /// </summary>
            public BgaLayer this[BgaEvent.EventType type]
            {
                get
                {
                    return this.layers[(int)type - 1];
                }
            }
            /// <summary>
            /// Saves the current draw brightness and blend mode, draws the layers with their own
            /// settings, then restores the saved state so later drawing is unaffected.
            /// </summary>
            public void Draw()
            {
                int orgR, orgG, orgB;
                Lib.GetDrawBright(out orgR, out orgG, out orgB);

                int orgMode, orgParam;
                Lib.GetDrawBlendMode(out orgMode, out orgParam);
                // Layers 0 to 2 are drawn in order, each later one over the earlier; an empty
                // layer, or an id with neither image nor movie, is skipped.
                for (int i = 0; i < 3; i++)
                {
                    var layer = layers[i];
                    if (layer.Index == -1) continue;
                    Lib.SetDrawBright((layer.Argb >> 16) & 255, (layer.Argb >> 8) & 255, layer.Argb & 255);
                    Lib.SetDrawBlendMode(Lib.DX_BLENDMODE_ALPHA, (layer.Argb >> 24) & 255);
                    // A still image takes priority over a movie for the same id.
                    var gr = player.graphs[layer.Index] ?? player.movies[layer.Index];
                    if (gr == null) continue;
                    this.drawFunction((BgaEvent.EventType)(i + 1), gr.Handle);
                }
                // The fourth layer is drawn only while Miss is true.
                if (Miss && layers[3].Index != -1)
                {
                    var layer = layers[3];
                    Lib.SetDrawBright((layer.Argb >> 16) & 255, (layer.Argb >> 8) & 255, layer.Argb & 255);
                    Lib.SetDrawBlendMode(Lib.DX_BLENDMODE_ALPHA, (layer.Argb >> 24) & 255);
                    var gr = player.graphs[layer.Index] ?? player.movies[layer.Index];
                    if (gr != null) this.drawFunction(BgaEvent.EventType.Miss, gr.Handle);
                }
                Lib.SetDrawBright(orgR, orgG, orgB);

                Lib.SetDrawBlendMode(orgMode, orgParam);
            }
        }

    }
}
