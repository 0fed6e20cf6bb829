using System;
using System.Reflection;
using System.Windows.Forms;
using Lorbetia._201x;
using Lorbetia.DxLib;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Lorbetia.Tests
{
    /// <summary>
    /// A windowed Core as the program makes it, and key presses sent to its window.
    /// </summary>
    static class TestWindow
    {
        public static Core NewCore(int width = 320, int height = 240)
        {
            var core = new Core(true, null, height, width, 32, 60);
            // Only the test's own Dispose may end the library, not a finalizer during a later test.
            GC.SuppressFinalize(core);
            return core;
        }

        static void Raise(Form form, string method, EventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { e });
        }

        public static void KeyDown(Core core, Keys key) { Raise(core.Form, "OnKeyDown", new KeyEventArgs(key)); }
        public static void KeyUp(Core core, Keys key) { Raise(core.Form, "OnKeyUp", new KeyEventArgs(key)); }
        public static void MouseDown(Core core) { Raise(core.Form, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)); }
    }

    /// <summary>
    /// Starts a game the way Program.Main does, and runs its frames.
    /// </summary>
    static class GameRunner
    {
        static void SetProgram(string property, object value)
        {
            typeof(Program).GetProperty(property).SetValue(null, value);
        }

        public static Core Start(IGame game)
        {
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            var settings = game.GetGameSettings();
            var core = new Core(settings.WindowMode, null, settings.WindowHeight, settings.WindowWidth, settings.ColorDepth, settings.TargetFPS);
            GC.SuppressFinalize(core);
            SetProgram("DxLib", core);
            SetProgram("Game", game);
            game.Initialize();
            core.MainLoop += game.Run;
            core.Vsync = true;
            core.UpdateMode = ScreenUpdateMode.Flip;
            core.AutoClearScreen = true;
            return core;
        }

        public static T Private<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// The lines "play ..." that the library printed while run ran.
        /// </summary>
        public static string[] Plays(Action run)
        {
            var output = new System.IO.StringWriter();
            var stdout = Console.Out;
            Console.SetOut(output);
            try
            {
                run();
            }
            finally
            {
                Console.SetOut(stdout);
            }
            return Array.FindAll(output.ToString().Split('\n'), l => l.StartsWith("play "));
        }

        /// <summary>
        /// Runs count frames; perFrame is called after the game's own step with the frame number.
        /// </summary>
        public static void Frames(Core core, int count, Action<int> perFrame = null)
        {
            System.Threading.ThreadStart step = () =>
            {
                if (perFrame != null) perFrame(core.TickCount);
                if (core.TickCount + 1 >= count) core.StopFlag = true;
            };
            core.MainLoop += step;
            core.Run();
            core.MainLoop -= step;
        }
    }
}
