/*
 * Tests chart parsing, timing and playback. Each test writes a chart and any files it names into a
 * new temporary folder through Chart, then loads it with a TableGenerator fed fixed picks. It then
 * checks the parsed score, the timing table built from it, or what the player does. For the
 * playback test, Console.Out is swapped for TimedWriter so that each line written while the chart
 * plays carries the time it arrived, and those times are compared with the chart's beats. Tests
 * that need the graphics or sound library open a core through TestWindow first and dispose it when
 * done.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Lorbetia._201x.Bm;
using Lorbetia._201x.Bm.BmxCs;
using Xunit;

namespace Lorbetia.Tests
{
    /// <summary>
    /// A chart written as Shift-JIS into a folder of its own, with the files it names.
    /// </summary>
    class Chart : IDisposable
    {
        /// <summary>
        /// A new GUID for each instance gives every chart a folder of its own, so Dispose can
        /// delete the whole tree without touching another test's files.
        /// </summary>
        public string Dir = Path.Combine(Path.GetTempPath(), "bmx" + Guid.NewGuid().ToString("N"));
        public string File;

        public Chart(string text, params string[] files)
        {
            Directory.CreateDirectory(Dir);
            File = Path.Combine(Dir, "chart.bms");
            // Newlines become CRLF and the text is encoded as Shift-JIS, which the playback test's
            // Japanese title needs in order to come back unchanged through MusicSet.
            System.IO.File.WriteAllBytes(File, Encoding.GetEncoding("shift-jis").GetBytes(text.Replace("\n", "\r\n")));
            // Each named file gets a short placeholder body, so a test decides which of the
            // chart's files exist by listing them here.
            foreach (var f in files) System.IO.File.WriteAllText(Path.Combine(Dir, f), "data");
        }

        /// <summary>
        /// As the branch tests show, the first pick serves the chart's #RANDOM and the second its
        /// #SWITCH, a pick of 0 choosing branch 1; with no picks a single 0 is used.
        /// </summary>
        public Bmx Load(params int[] picks) { return BmxLoader.Load(File, new TableGenerator(picks.Length == 0 ? new[] { 0 } : picks)); }
        public BmxTimingTable Table(params int[] picks) { return Load(picks).CreateTimingTable(); }
        /// <summary>
        /// Removes the folder together with every file written into it.
        /// </summary>
        public void Dispose() { Directory.Delete(Dir, true); }
    }

    /// <summary>
    /// Standard output that notes when each line was written.
    /// </summary>
    class TimedWriter : StringWriter
    {
        /// <summary>
        /// Started when the writer is made, so the recorded times are relative to that moment
        /// rather than to any clock in the player.
        /// </summary>
        Stopwatch clock = Stopwatch.StartNew();
        public List<Tuple<double, string>> Lines = new List<Tuple<double, string>>();
        /// <summary>
        /// Only WriteLine(string) is overridden, so each line written through it becomes one
        /// timestamped entry.
        /// </summary>
        public override void WriteLine(string value)
        {
            // The lock keeps the list consistent when WriteLine is called from more than one
            // thread at once.
            lock (Lines) Lines.Add(Tuple.Create(clock.Elapsed.TotalSeconds, value));
        }
    }

    public class BmsPlayerJobTests
    {
        [Fact]
        public void PlaysTheChartsSoundsInOrderAtTheirTimes()
        {
            // Bar 0 plays 01, 02 and 03 in quarters and shows image 01 on channel 04; bar 1 plays
            // 01 and 02 in halves. gone.wav is never created, and sound 02 exists only as
            // snare.ogg.
            using (var chart = new Chart("#TITLE テスト\n#BPM 240\n#WAV01 kick.wav\n#WAV02 snare.wav\n#WAV03 gone.wav\n#BMP01 red.bmp\n" +
                "#00001:01020300\n#00004:01\n#00111:0102\n", "kick.wav", "snare.ogg"))
            using (var core = TestWindow.NewCore(800, 600))
            {
                // A real 4x4 bitmap is saved for #BMP01, so the image loader gets a valid picture
                // rather than placeholder text.
                System.Drawing.Image img = new System.Drawing.Bitmap(4, 4);
                img.Save(Path.Combine(chart.Dir, "red.bmp"), System.Drawing.Imaging.ImageFormat.Bmp);

                var set = new MusicSet(chart.File);
                set.LoadBmx();
                Assert.Equal("テスト", set.Title);
                var sound = new SoundPlayer();
                sound.Run();
                // Loading runs in the background; the loop below polls every 10 ms for up to five
                // seconds, and the next assert fails if the loader never finished.
                var loader = BmxPlayer.LoadAsync(set);
                var wait = Stopwatch.StartNew();
                while (!loader.Completed && wait.ElapsedMilliseconds < 5000) Thread.Sleep(10);
                Assert.True(loader.Completed);
                // Two of the three sounds load, kick.wav directly and snare.wav through snare.ogg,
                // while gone.wav is absent; the one image loads.
                Assert.Equal(new[] { 2, 3, 1, 1 }, new[] { loader.LoadedSounds, loader.TotalSounds, loader.LoadedGraphs, loader.TotalGraphs });

                var output = new TimedWriter();
                var stdout = Console.Out;
                // Output is captured only while the chart plays; the finally block restores it
                // even if a frame throws.
                Console.SetOut(output);
                try
                {
                    loader.Instance.Run(sound);
                    core.Drawer.List.Add(0, loader.Instance.Drawer);
                    core.Vsync = true;
                    // With Vsync on, the 120 frames take real time, and the sounds of both bars
                    // fall due during them.
                    GameRunner.Frames(core, 120);
                }
                finally
                {
                    Console.SetOut(stdout);
                    sound.Stop();
                    loader.Instance.Dispose();
                }

                // At 240 BPM a bar lasts 1 s; the missing sound 03 plays nothing, and notes play their sound.
                var names = output.Lines.Select(l => Path.GetFileName(l.Item2)).ToArray();
                Assert.Equal(new[] { "kick.wav", "snare.ogg", "kick.wav", "snare.ogg" }, names);
                // Times are taken relative to the first recorded line, so the first sound counts
                // as 0 however long loading and start-up took.
                var times = output.Lines.Select(l => l.Item1 - output.Lines[0].Item1).ToArray();
                var expected = new[] { 0.0, 0.25, 1.0, 1.5 };
                // Each time may be up to 0.05 s early or 0.1 s late.
                for (int i = 0; i < expected.Length; i++)
                    Assert.InRange(times[i], expected[i] - 0.05, expected[i] + 0.1);
            }
        }

        [Fact]
        public void AnAbortedLoadIsNotReportedCompleted()
        {
            using (var chart = new Chart("#WAV01 a.wav\n#BMP01 b.bmp\n", "a.wav"))
            using (TestWindow.NewCore())
            {
                var set = new MusicSet(chart.File);
                set.LoadBmx();
                BmxPlayer.AsyncLoader loader;
                // The sound thread waits on the library's lock at its first file until the abort.
                using (Lorbetia.DxLib.Lib.Lock())
                {
                    // LoadAsync starts while the library lock is held, so the loader cannot get
                    // past its first file before Abort runs.
                    loader = BmxPlayer.LoadAsync(set);
                    loader.Abort();
                }
                // The half-second wait gives the loader thread time to finish if the abort had not
                // stopped it, so a false Completed below means something.
                Thread.Sleep(500);
                Assert.False(loader.Completed);
                Assert.Null(loader.Instance);
            }
        }

        [Fact]
        public void CancelingTheChartSelectionEndsTheGameWithoutAnError()
        {
            // The game is only created here; GameRunner.Start below runs it, and that is where the
            // chart dialog opens.
            var game = GameMain.GameInfo.GameStarter();
            // Closes the open-file dialog as soon as it shows, as its Cancel button does.
            using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                // A Forms timer ticks on the UI thread's message loop, which keeps running while a
                // modal dialog is shown, so the dialog can be closed from this handler.
                timer.Tick += (s, e) =>
                {
                    // ToArray copies the matching forms first, because closing a form changes
                    // OpenForms while it would still be enumerated.
                    foreach (var form in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => f.Modal).ToArray())
                        form.Close();
                };
                timer.Start();
                using (var core = GameRunner.Start(game))
                {
                    // Stopped as soon as Start returns, so no later modal window gets closed.
                    timer.Stop();
                    GameRunner.Frames(core, 5);
                    // A zero TickCount after five frames shows the game did not go on running once
                    // the selection was cancelled.
                    Assert.Equal(0, core.TickCount);
                    game.Terminate();
                }
            }
        }
    }

    public class BmxRuleTests
    {
        [Fact]
        public void Base36ConvertsBothWaysAndRejectsOtherCharacters()
        {
            // Letters count in both cases: z and Z are each 35, so zZ is 35 * 36 + 35 = 1295.
            Assert.Equal(1295, Base36.ToInt("zZ"));
            // Without a length only two characters are read: 0A gives 10 and the trailing 9 is
            // ignored.
            Assert.Equal(10, Base36.ToInt("0A9"));
            // With a length of 3, AA9 is 10 * 1296 + 10 * 36 + 9 = 13329, and 13329 / 36 is 370 in
            // integer division.
            Assert.Equal(370, Base36.ToInt("AA9", 3) / 36);
            // ToBase36 writes upper case and pads to two digits, as 05 shows.
            Assert.Equal("ZZ", Base36.ToBase36(1295));
            Assert.Equal("05", Base36.ToBase36(5));
            // A character outside 0–9 and A–Z throws, and the exception names the parameter b36.
            Assert.Equal("b36", Assert.Throws<ArgumentException>(() => Base36.ToInt("1-")).ParamName);
        }

        [Fact]
        public void HeaderLooksUpByAnyCaseAndFallsBackToTheLongNames()
        {
            var h = new BmxHeader();
            // A null stored under a lower-case key reads back as an empty string through the
            // upper-case key, while a key never set reads as null.
            h["title"] = null;
            h["EXBPM0A"] = "150";
            h["STP0A"] = "12";
            h["stop0b"] = "24";
            Assert.Equal("", h["TITLE"]);
            Assert.Null(h["ARTIST"]);
            // GetBPM(10) finds EXBPM0A, 10 being 0A in base 36; GetSTOP(10) finds the short STP0A
            // and GetSTOP(11) finds STOP0B.
            Assert.Equal("150", h.GetBPM(10));
            Assert.Equal("12", h.GetSTOP(10));
            Assert.Equal("24", h.GetSTOP(11));
        }

        /// <summary>
        /// The #RANDOM 2 block puts either 01 on channel 01 or 2 on channel 02 of bar 0. The
        /// #SWITCH 3 block fills channel 01 of bar 1 by case; case 2 has no #SKIP and runs on into
        /// case 3. The last line puts 05 into bar 2 after #ENDSW.
        /// </summary>
        const string Branches = "#WAV01 a.wav\n#RANDOM 2\n#IF 1\n#00001:01\n#ELSE\n#00002:2\n#ENDIF\n#ENDRANDOM\n" +
            "#SWITCH 3\n#CASE 1\n#00101:01\n#SKIP\n#CASE 2\n#00101:02\n#CASE 3\n#00101:03\n#SKIP\n#DEF\n#00101:04\n#SKIP\n#ENDSW\n#00201:05\n";

        [Fact]
        public void RandomTakesTheIfOrTheElseBranch()
        {
            using (var chart = new Chart(Branches))
            {
                // Score is indexed by channel, then bar; pick 0 takes #IF 1, filling channel 01 of
                // bar 0 and leaving channel 02 empty.
                var first = chart.Load(0, 1);
                Assert.True(first.Score[1][0].IsValid);
                Assert.Null(first.Score[2][0]);
                // Pick 1 takes #ELSE, whose single slot holds the value 2.
                var second = chart.Load(1, 1);
                Assert.Null(second.Score[1][0]);
                Assert.Equal(2f, second.Score[2][0][0][0]);
                // Pattern records the branch numbers taken: 2 for the #RANDOM and 2 for the
                // #SWITCH.
                Assert.Equal(new List<int> { 2, 2 }, second.Pattern);
            }
        }

        [Fact]
        public void SwitchRunsFromTheMatchingCaseToSkipOrTheDefault()
        {
            using (var chart = new Chart(Branches))
            {
                // Flattens every value on channel 01 of bar 1 across all its slots, whatever its
                // division.
                Func<int, float[]> bar1 = pick =>
                {
                    var be = chart.Load(0, pick).Score[1][1];
                    return Enumerable.Range(0, be.DivisionNum).SelectMany(i => be[i]).ToArray();
                };
                // Pick 0 gives case 1, which stops at its #SKIP. Pick 1 gives case 2, which runs
                // on into case 3. Pick 2 gives case 3 alone, and the #DEF value 04 appears in none
                // of them.
                Assert.Equal(new[] { 1f }, bar1(0));
                Assert.Equal(new[] { 2f, 3f }, bar1(1));
                Assert.Equal(new[] { 3f }, bar1(2));
                // The line after #ENDSW is read whatever case was taken, here case 3.
                Assert.Equal(new[] { 5f }, chart.Load(0, 2).Score[1][2][0].ToArray());
            }
        }

        [Fact]
        public void BarDataOfDifferentDivisionsMergesOnTheirCommonGrid()
        {
            var be = new BmxScore.BarEvent();
            // A line of zeros adds no event, so the bar is not yet valid.
            be.AddData(new List<float> { 0, 0 });
            Assert.False(be.IsValid);
            be.AddData(new List<float> { 1, 2 });
            // Divisions 2 and 3 merge onto 6 slots: the halves land on slots 0 and 3 and the
            // thirds on 0, 2 and 4, and zeros are dropped, leaving slots 1, 2 and 5 empty.
            be.AddData(new List<float> { 3, 0, 4 });
            Assert.Equal(6, be.DivisionNum);
            Assert.Equal(new[] { 1f, 3f }, be[0]);
            Assert.Null(be[1]);
            Assert.Equal(new[] { 4f }, be[4]);
            Assert.Equal(new[] { 2f }, be[3]);
        }

        static double[] Times<T>(IEnumerable<T> events) where T : Event
        {
            // Rounding to six places lets computed times equal expected fractions exactly.
            return events.Select(e => Math.Round(e.Time, 6)).ToArray();
        }

        [Fact]
        public void TempoChangesOnChannels03And08SetEachSlotsTime()
        {
            using (var chart = new Chart("#BPM 120\n#BPM01 60\n#00003:0078F0\n#00001:01010101\n#00108:0001\n#00101:01010101\n#00201:01\n"))
            {
                var table = chart.Table();
                // Bar 0: thirds at 120, 120 and 240 BPM; bar 1: halves at 240, then 60 through #BPM01.
                double bar1 = 4 / 3.0 + 1 / 3.0;
                // At 120 BPM a beat is 0.5 s, so the first two thirds of bar 0 (8/3 beats) take
                // 4/3 s and its last third at 240 BPM takes 1/3 s. The quarter at 0.75 lies 1/12
                // of a bar past the change, which is 1/12 s. Bar 1 spends 0.5 s on its half at 240
                // and 2 s on its half at 60.
                Assert.Equal(new[] { 0, 0.5, 1.0, 4 / 3.0 + 1 / 12.0, bar1, bar1 + 0.25, bar1 + 0.5, bar1 + 1.5, bar1 + 2.5 }.Select(t => Math.Round(t, 6)),
                    Times(table.Sounds));
                var bpm = table.Score.Where(e => e.Type == ScoreEvent.EventType.ChangeBpm).Select(e => e.Val).ToArray();
                Assert.Equal(new[] { 120.0, 240.0, 60.0 }, bpm);
            }
            // An empty slot on channel 08 keeps the tempo of the slot before it.
            using (var chart = new Chart("#BPM 120\n#BPM01 240\n#00008:0100\n#00001:01010101\n#00101:01\n"))
            {
                var table = chart.Table();
                // #BPM01 applies from the start of bar 0, so its four quarters take 0.25 s each at
                // 240 BPM, and bar 1 begins at 1 s.
                Assert.Equal(new[] { 0, 0.25, 0.5, 0.75, 1.0 }, Times(table.Sounds));
                Assert.Equal(2, table.Score.Count(e => e.Type == ScoreEvent.EventType.ChangeBpm));
            }
        }

        [Fact]
        public void LinesOfDifferentDivisionsKeepTheirOwnTimes()
        {
            using (var chart = new Chart("#BPM 240\n#00001:010101\n#00001:0101\n"))
            {
                // Both lines keep their own grids on the 1 s bar at 240 BPM: the thirds at 0, 1/3
                // and 2/3 s, and the halves at 0 and 0.5 s.
                Assert.Equal(new[] { 0, 0, 1 / 3.0, 0.5, 2 / 3.0 }.Select(t => Math.Round(t, 6)), Times(chart.Table().Sounds));
            }
        }

        [Fact]
        public void StopPushesLaterEventsBack()
        {
            using (var chart = new Chart("#BPM 120\n#STOP01 96\n#00009:0100\n#00001:0101\n#00101:01\n"))
            {
                var table = chart.Table();
                // 96/192 of a bar at 120 BPM is one second; the event at the stop keeps its time.
                Assert.Equal(new[] { 0.0, 2.0, 3.0 }, Times(table.Sounds));
                var stop = table.Score.Single(e => e.Type == ScoreEvent.EventType.Stop);
                Assert.Equal(1.0, stop.Val);
                // Play resumes at 1.0, which is the stop at 0 plus its one second.
                Assert.Equal(1.0, table.Score.Single(e => e.Type == ScoreEvent.EventType.Resume).Time);
                // Two bars of 2 s each plus the 1 s stop give a length of 5 s.
                Assert.Equal(5.0, table.TimeLength);
            }
            // A STOP a third into a bar whose tempo doubles at its middle counts at the first tempo.
            using (var chart = new Chart("#BPM 120\n#BPM01 240\n#STOP01 48\n#00008:0001\n#00009:000100\n#00101:01\n"))
            {
                var table = chart.Table();
                // 48/192 of a bar is one beat, 0.5 s at the 120 BPM still in force at the stop.
                Assert.Equal(0.5, table.Score.Single(e => e.Type == ScoreEvent.EventType.Stop).Val);
                // Bar 0 takes 1 s for its first half and 0.5 s for its second, and the 0.5 s stop
                // moves bar 1 to 2.0.
                Assert.Equal(new[] { 2.0 }, Times(table.Sounds));
            }
        }

        [Fact]
        public void LnObjAndLongNoteChannelsPairStartsAndEnds()
        {
            using (var chart = new Chart("#BPM 240\n#LNOBJ ZZ\n#00011:01ZZZZ00\n#00051:0203\n#00151:04\n#00151:05\n"))
            {
                // Ordered by time: two starts at 0, the LNOBJ end at 0.25, the second ZZ and the
                // channel 51 end at 0.5, then bar 1's pair, where two lines at the same slot still
                // alternate.
                var notes = chart.Table().Notes.Select(n => n.Type).ToArray();
                // LNOBJ closes the normal note before it; a second LNOBJ is a normal note. Channel 51
                // alternates start and end, across bars too.
                Assert.Equal(new[] {
                    NoteEvent.NoteType.LongStart, NoteEvent.NoteType.LongStart, NoteEvent.NoteType.LongEnd, NoteEvent.NoteType.Normal,
                    NoteEvent.NoteType.LongEnd, NoteEvent.NoteType.LongStart, NoteEvent.NoteType.LongEnd }, notes);
            }
        }

        [Fact]
        public void BgaChannelsChangeTheirLayerAndSetItsOpacityAndColour()
        {
            using (var chart = new Chart("#BPM 240\n#ARGB01 128,255,0,64\n#00004:01\n#00007:02\n#0000A:03\n#00006:04\n#0000C:80\n#000A3:01\n#000A1:02\n"))
            {
                // Only events at time 0 or later are kept, and the chart's seven channel lines
                // give one event each.
                var bga = chart.Table().Bga.Where(e => e.Time >= 0)
                    .Select(e => Tuple.Create(e.Type, e.Action, e.Val)).ToList();
                Assert.Equal(7, bga.Count);
                Assert.Contains(Tuple.Create(BgaEvent.EventType.Normal, BgaEvent.ActionType.Change, 1), bga);
                Assert.Contains(Tuple.Create(BgaEvent.EventType.Layer1, BgaEvent.ActionType.Change, 2), bga);
                Assert.Contains(Tuple.Create(BgaEvent.EventType.Layer2, BgaEvent.ActionType.Change, 3), bga);
                Assert.Contains(Tuple.Create(BgaEvent.EventType.Miss, BgaEvent.ActionType.Change, 4), bga);
                // Channel 0C's value 80 is read as hex, 0x80, and sets layer 1's opacity.
                Assert.Contains(Tuple.Create(BgaEvent.EventType.Layer1, BgaEvent.ActionType.Alpha, 0x80), bga);
                // #ARGB01 128,255,0,64 packs alpha, red, green and blue into 0x80FF0040, applied
                // to layer 2 by channel A3.
                Assert.Contains(Tuple.Create(BgaEvent.EventType.Layer2, BgaEvent.ActionType.Argb, unchecked((int)0x80FF0040)), bga);
                // An undefined colour is opaque white.
                Assert.Contains(Tuple.Create(BgaEvent.EventType.Normal, BgaEvent.ActionType.Argb, -1), bga);
            }
        }

        [Fact]
        public void MissingFilesAreRecordedAndOtherExtensionsTried()
        {
            using (var chart = new Chart("#WAV01 a.wav\n#WAV02 b.wav\n#WAV03 c.wav\n#WAV04  \n#BMP01 x.bmp\n", "b.mp3", "a.wav"))
            {
                var set = new MusicSet(chart.File);
                set.LoadBmx();
                var player = BmxPlayer.Load(set);
                // a.wav exists under its own name.
                Assert.NotNull(player.GetSound(1));
                // b.wav is not there, but b.mp3 is found in its place.
                Assert.NotNull(player.GetSound(2));
                Assert.Null(player.GetSound(3));
                var errors = GameRunner.Private<List<BmxLoadError>>(player, "errors");
                // Errors follow header order: c.wav missing, WAV04 with a blank name, and x.bmp
                // never created.
                Assert.Equal(new[] { "WAV03", "WAV04", "BMP01" }, errors.Select(e => e.Header));
                player.Dispose();
            }
        }
    }
}
