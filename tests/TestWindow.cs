using System;
using System.Reflection;
using System.Windows.Forms;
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
}
