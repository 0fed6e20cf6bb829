/*
 * Tests how the program picks its game, both inside the test process and as a separate process.
 * Inside the process, Selection writes GameSelecter's private static fields forceStart and
 * defaultGame, and the test then calls GetGame or shows the dialog. For a separate process,
 * ProgramFolder copies the built program and its Resources into a fresh temporary folder and
 * rewrites its config. It can also compile a plug-in into Games, then runs the copy under mono and
 * reads its errout.txt.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Lorbetia._201x;
using Lorbetia.DxLib;
using Xunit;

namespace Lorbetia.Tests
{
    /// <summary>
    /// The program's settings for one in-process test.
    /// </summary>
    class Selection : IDisposable
    {
        /// <summary>
        /// GetField returns null for a missing name, so a renamed field shows up here as a
        /// NullReferenceException.
        /// </summary>
        static void Set(string field, object value)
        {
            typeof(GameSelecter).GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, value);
        }

        // The program makes this folder for plug-ins beside itself, here beside the test host.
        string games = Application.StartupPath + "\\Games";
        /// <summary>
        /// This records whether Games existed at construction, so Dispose removes only a folder
        /// that appeared during the test; Directory.Delete without recursion throws if the folder
        /// is not empty.
        /// </summary>
        bool hadGames;

        public Selection(bool forceStart, string defaultGame)
        {
            Set("forceStart", forceStart);
            Set("defaultGame", defaultGame);
            hadGames = Directory.Exists(games);
        }

        /// <summary>
        /// Both fields are written back to fixed values, true and "Dbp", so the next test starts
        /// from the same state.
        /// </summary>
        public void Dispose()
        {
            Set("forceStart", true);
            Set("defaultGame", "Dbp");
            if (!hadGames && Directory.Exists(games)) Directory.Delete(games);
        }
    }

    /// <summary>
    /// A copy of the program in a folder of its own, started as the README starts it.
    /// </summary>
    class ProgramFolder : IDisposable
    {
        /// <summary>
        /// The GUID in "N" format is 32 hex digits without hyphens, which gives each instance its
        /// own folder.
        /// </summary>
        public string Dir = Path.Combine(Path.GetTempPath(), "app" + Guid.NewGuid().ToString("N"));

        public ProgramFolder(string defaultGame, bool forceStart)
        {
            var from = AppDomain.CurrentDomain.BaseDirectory;
            Directory.CreateDirectory(Path.Combine(Dir, "Resources"));
            // File.Copy throws if any listed file is missing from the test output folder, or if it
            // already exists in the target.
            foreach (var f in new[] { "Lorbetia201x.exe", "Lorbetia201x.exe.config", "LorbetiaDxLib.dll", "LorbetiaUtil.dll", "DxLib.dll" })
                File.Copy(Path.Combine(from, f), Path.Combine(Dir, f));
            foreach (var f in Directory.GetFiles(Path.Combine(from, "Resources")))
                File.Copy(f, Path.Combine(Dir, "Resources", Path.GetFileName(f)));
            var config = Path.Combine(Dir, "Lorbetia201x.exe.config");
            // A bool formats as "True" or "False", which matches the casing of the text being
            // replaced; ProgramFolder("Probe", true) writes "<value>True</value>".
            File.WriteAllText(config, File.ReadAllText(config)
                .Replace("<value>Dbp</value>", "<value>" + defaultGame + "</value>")
                .Replace("<value>False</value>", "<value>" + forceStart + "</value>"));
        }

        /// <summary>
        /// Compiles a plug-in into Games/name/name.dll beside the program.
        /// </summary>
        public string AddPlugin(string name, string source)
        {
            var dir = Path.Combine(Dir, "Games", name);
            Directory.CreateDirectory(dir);
            // The plug-in is compiled against the assemblies that define GameInformation, Core,
            // Lib, Form and IComponent, which are the types its source uses.
            var options = new CompilerParameters { OutputAssembly = Path.Combine(dir, name + ".dll") };
            foreach (var t in new[] { typeof(GameInformation), typeof(Core), typeof(Lib), typeof(Form), typeof(System.ComponentModel.IComponent) })
                options.ReferencedAssemblies.Add(t.Assembly.Location);
            var result = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(options, source);
            // If compiling fails, the assert's message carries every compiler error, one per line.
            Assert.False(result.Errors.HasErrors, string.Join("\n", result.Errors.Cast<CompilerError>()));
            return dir;
        }

        public int Run()
        {
            // UseShellExecute must be false for EnvironmentVariables to take effect.
            // MONO_IOMAP=all lets mono resolve paths regardless of case and of backslash
            // separators.
            var start = new ProcessStartInfo("mono", "Lorbetia201x.exe") { WorkingDirectory = Dir, UseShellExecute = false };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (var p = Process.Start(start))
            {
                // A run longer than 30 seconds fails the test here instead of hanging it.
                Assert.True(p.WaitForExit(30000));
                return p.ExitCode;
            }
        }

        /// <summary>
        /// errout.txt is read from the copy's own folder, where the program wrote it while running
        /// there.
        /// </summary>
        public string ErrOut { get { return File.ReadAllText(Path.Combine(Dir, "errout.txt")); } }

        /// <summary>
        /// The recursive delete also removes any plug-in folders and output files the run created.
        /// </summary>
        public void Dispose() { Directory.Delete(Dir, true); }
    }

    public class SelectionTests
    {
        [Fact]
        public void ForceStartStartsTheGameByIdAndAnUnknownIdIsWrittenToErrout()
        {
            using (new Selection(true, "Stg2011"))
            {
                // With forceStart set, GetGame with no arguments returns the game whose id matches
                // defaultGame, without showing a dialog.
                Assert.IsType<Lorbetia._201x.Stg.GameMain>(GameSelecter.GetGame(new string[0]));
            }
            using (var app = new ProgramFolder("NoSuchGame", true))
            {
                // An unknown id still gives exit code 0; the failure appears only as a line in
                // errout.txt.
                Assert.Equal(0, app.Run());
                Assert.Contains("Game not found : NoSuchGame", app.ErrOut);
            }
        }

        [Fact]
        public void TheDialogPreselectsTheDefaultGameAndStartsOnlyASelection()
        {
            using (new Selection(true, "Snowdrops"))
            {
                GameSelecter.GetGame(new string[0]);
                using (var dialog = new GameSelecter())
                {
                    dialog.Show();
                    var list = dialog.Controls.OfType<ListBox>().Single();
                    // Item 1 is "Snowdrops", so the preselection at index 1 matches the default
                    // game set above.
                    Assert.Equal(new[] { "Dogmatic Bms Player", "Snowdrops", "Shooting Game 2011", "かちかちマニア", "雪避け" }, list.Items.Cast<object>().Select(i => i.ToString()));
                    Assert.Equal(1, list.SelectedIndex);
                    Assert.Contains(dialog.Controls.OfType<Label>(), l => l.Text == "パズルゲーム(未完成)");

                    var start = dialog.Controls.OfType<Button>().Single();
                    // Index 3 selects the Castanet game; a built-in game is expected to have no
                    // SelectedGamePath.
                    list.SelectedIndex = 3;
                    start.PerformClick();
                    Assert.Equal(DialogResult.OK, dialog.DialogResult);
                    Assert.Same(Lorbetia._201x.MiniGame.Castanet.GameMain.GameInfo, dialog.SelectedGame);
                    Assert.Null(dialog.SelectedGamePath);
                }
            }
            // With an unknown default, nothing is preselected; clicking start with no selection
            // leaves DialogResult at None and SelectedGame null.
            using (new Selection(false, "NoSuchGame"))
            using (var dialog = new GameSelecter())
            {
                dialog.Show();
                Assert.Equal(-1, dialog.Controls.OfType<ListBox>().Single().SelectedIndex);
                dialog.Controls.OfType<Button>().Single().PerformClick();
                Assert.Equal(DialogResult.None, dialog.DialogResult);
                Assert.Null(dialog.SelectedGame);
            }
        }

        /// <summary>
        /// The probe adds up GetWaitVSyncFlag over its frames and closes the form on frame 30.
        /// Terminate writes the frame count, elapsed milliseconds and the vsync sum to a relative
        /// path, so the file lands in the current directory.
        /// </summary>
        const string Plugin = @"
using System;
using System.IO;
using Lorbetia._201x;
public class ProbeInfo : GameInformation {
    public ProbeInfo() : base(""Probe"", ""Probe Game"", ""a plug-in"", () => new ProbeGame()) {}
}
public class ProbeGame : IGame {
    int frames, vsync;
    DateTime started;
    public void Initialize() { started = DateTime.Now; }
    public void Run() { vsync += Lorbetia.DxLib.Lib.GetWaitVSyncFlag(); if (++frames == 30) Program.DxLib.Form.Close(); }
    public void Terminate() { File.WriteAllText(""probe.txt"", frames + "" "" + (DateTime.Now - started).TotalMilliseconds + "" "" + vsync); }
    public GameSettings GetGameSettings() { return new GameSettings(160, 120, -1, true, 30); }
}";

        [Fact]
        public void APluginStartsInItsOwnFolderAndClosingItsWindowEndsIt()
        {
            using (var app = new ProgramFolder("Probe", true))
            {
                // AddPlugin returns the plug-in's folder; finding probe.txt there shows the
                // plug-in ran with that folder as its current directory.
                var dir = app.AddPlugin("probe", Plugin);
                Assert.Equal(0, app.Run());
                Assert.DoesNotContain("Exception", app.ErrOut);
                // Terminate ran in the plug-in's folder after 30 frames, which the program's own
                // timer paced at 30 per second with vsync off, since the display runs at 60 Hz.
                var result = File.ReadAllText(Path.Combine(dir, "probe.txt")).Split(' ');
                Assert.Equal("30", result[0]);
                // This is 30 frames divided by elapsed seconds, divided by 30: 1000 ms gives 1.0
                // and 2000 ms gives 0.5. The range therefore accepts rates from 12 to 45 frames
                // per second.
                Assert.InRange(30 / (double.Parse(result[1]) / 1000) / 30, 0.4, 1.5);
                Assert.Equal("0", result[2]);
            }
        }
    }
}
