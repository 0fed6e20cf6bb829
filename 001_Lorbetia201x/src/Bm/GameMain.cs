/*
 * Hooks the BMS viewer into the host's game framework. Initialize asks the user for a chart file,
 * then starts the sound player and the asynchronous loader. Run is polled to show loading
 * progress; once loading completes, it starts playback and registers the BGA drawer, only once.
 * Terminate aborts loading, then stops playback and sound.
 */
using System.Collections.Generic;
using Lorbetia._201x.Bm.BmxCs;
using Lorbetia.DxLib;
using System.IO;
using System.Threading;

namespace Lorbetia._201x.Bm
{
    internal class GameMain : IGame
    {
        const string Description = @"独善的BMSプレイヤー
(未完成)

BMSプレイヤーを作ろうかと結構頑張った。
結果、できあがったのは音声・BGAのビューア。

スレッドの扱いに疲れてそのまま力尽きた。
";
        public static GameInformation GameInfo
        {
            get;
            private set;
        }
        /// <summary>
        /// Registers the factory the host uses to create this game.
        /// </summary>
        static GameMain()
        {
            GameInfo = new GameInformation("Dbp", "Dogmatic Bms Player", Description, () => new GameMain());
        }


        SoundPlayer sound;
        BmxPlayer bmxplay;
        BmxPlayer.AsyncLoader loader;
        /// <summary>
        /// Set after playback starts, so later Run calls return at once.
        /// </summary>
        bool alreadyRunning;

        public void Initialize()
        {
            MusicSet set = null;
            using (var f = new System.Windows.Forms.OpenFileDialog())
            {
                f.Filter = "BMx File(*.bms; *.bme; *.bml; *.pms)|*.bms;*.bme;*.bml;*.pms";
                switch (f.ShowDialog())
                {
                    case System.Windows.Forms.DialogResult.OK:
                        set = new MusicSet(f.FileName);
                        break;
                    case System.Windows.Forms.DialogResult.Cancel:
                    default:
                        break;
                }
            }
            // Any dialog result other than OK leaves set null.
            if (set == null)
            {
                // Exit only posts a quit, so nothing more is started here.
                System.Windows.Forms.Application.Exit();
                return;
            }
            // The chart is parsed before LoadAsync, which reads music.BMX immediately.
            set.LoadBmx();
            sound = new Bm.SoundPlayer();
            sound.Run();
            loader = BmxPlayer.LoadAsync(set);
        }
        public void Run()
        {
            if (alreadyRunning) return;
            // Drawing goes through Lib.Lock because the loader threads hold the same lock while
            // creating library resources.
            using (Lib.Lock())
            {
                Lib.DrawString(0, 0, string.Format("Sounds: {0} / {1}", loader.LoadedSounds, loader.TotalSounds), Lib.GetColor(255, 255, 255));
                Lib.DrawString(0, 16, string.Format("Graphs: {0} / {1}", loader.LoadedGraphs, loader.TotalGraphs), Lib.GetColor(255, 255, 255));
            }
            if (loader.Completed)
            {
                bmxplay = loader.Instance;

                // A 600 by 600 BGA area offset 100 pixels from the left.
                bmxplay.BgaTop = 0;
                bmxplay.BgaBottom = 600;
                bmxplay.BgaLeft = 100;
                bmxplay.BgaRight = 700;
                bmxplay.Run(sound);
                Program.DxLib.Drawer.List.Add(0, bmxplay.Drawer);
                alreadyRunning = true;
            }
        }
        public void Terminate()
        {
            // Nothing was started when the file selection was canceled.
            if (loader == null) return;
            // Abort only flags the loader threads; they stop at their next index.
            loader.Abort();
            if (bmxplay != null)
            {
                bmxplay.Stop();
            }
            sound.Stop();
        }
        public GameSettings GetGameSettings()
        {
            return new GameSettings(800, 600, -1, true);
        }

        public GameMain()
        {

        }
    }
}
