/*
 * Tests the drawing, input, sound and model wrappers over the native library. DrawerList and its
 * decorators are checked with drawers whose callbacks log names or read library state during Draw,
 * so both the order of calls and the state in force at each call can be asserted. Fixtures that
 * touch the library create a core through TestWindow as a field and release it in Dispose, so each
 * test gets its own window.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Lorbetia.DxLib;
using Lorbetia.DxLib.GraphDecorator;
using Lorbetia.DxLib.Graphics2D;
using Lorbetia.DxLib.Graphics3D;
using Lorbetia.DxLib.Inputs;
using Xunit;
using Color = Lorbetia.DxLib.Color;

namespace Lorbetia.Tests
{
    public class DrawerListTests
    {
        [Fact]
        public void DrawsByKeyAndAddNeedsAnIncrementer()
        {
            var log = new List<string>();
            // Each drawer logs its name when drawn, so the log records drawing order.
            Func<string, IDrawer> d = name => { var x = new Drawer(); x.DrawCallback += () => log.Add(name); return x; };
            var list = new DrawerList<int>();
            list.List.Add(5, d("five"));
            list.List.Add(1, d("one"));
            // Add without a key fails until Incrementer is set, and the message names it.
            var ex = Assert.Throws<InvalidOperationException>(() => list.Add(d("late")));
            Assert.Contains("Incrementer", ex.Message);

            // The next key comes from the highest existing key, 5, not from the last one added, 1:
            // 5 + 10 gives 15.
            list.Incrementer = k => k + 10;
            list.Add(d("fifteen"));
            list.Draw();
            // Drawing follows key order, not the order the drawers were added.
            Assert.Equal(new[] { "one", "five", "fifteen" }, log);
            Assert.Contains(15, list.List.Keys);
        }

        [Fact]
        public void CustomDecoratorRunsAroundItsChildren()
        {
            var log = new List<string>();
            var child = new Drawer();
            child.DrawCallback += () => log.Add("child");
            var deco = new CustomDecorator<int> { List = { { 0, child } } };
            deco.BeforeDraw += (o, e) => log.Add("before");
            deco.AfterDraw += (o, e) => log.Add("after");
            deco.Draw();
            // BeforeDraw and AfterDraw bracket the drawing of the children.
            Assert.Equal(new[] { "before", "child", "after" }, log);
        }
    }

    public class DecoratorTests : IDisposable
    {
        Core core = TestWindow.NewCore();
        public void Dispose() { core.Dispose(); }

        [Fact]
        public void BlendDecoratorDrawsInItsModeThenPutsTheOldOneBack()
        {
            // Add mode with parameter 40 is set first, so the check after Draw can see it put
            // back.
            Lib.SetDrawBlendMode((int)BlendMode.Add, 40);
            int seenMode = -1, seenParam = -1;
            var probe = new Drawer();
            // The probe reads the blend mode in force while the decorator's children draw.
            probe.DrawCallback += () => Lib.GetDrawBlendMode(out seenMode, out seenParam);
            new BlendDecorator<int> { BlendMode = BlendMode.Alpha, BlendParam = 128, List = { { 0, probe } } }.Draw();

            Assert.Equal((int)BlendMode.Alpha, seenMode);
            Assert.Equal(128, seenParam);
            int mode, param;
            Lib.GetDrawBlendMode(out mode, out param);
            Assert.Equal((int)BlendMode.Add, mode);
            Assert.Equal(40, param);
        }

        [Fact]
        public void DrawTargetDecoratorDrawsIntoItsScreenThenReturnsToThePreviousTarget()
        {
            var outer = new DrawScreen(32, 32);
            var inner = new DrawScreen(32, 32);
            // A screen cannot be drawn onto itself, which tells which one is the target.
            Func<DrawScreen, bool> isTarget = s => Lib.DrawGraph(0, 0, s.Handle, 0) != 0;
            var seen = new List<bool[]>();
            Action look = () => seen.Add(new[] { isTarget(outer), isTarget(inner) });
            var beforeInner = new Drawer(); beforeInner.DrawCallback += look;
            var inInner = new Drawer(); inInner.DrawCallback += look;
            var afterInner = new Drawer(); afterInner.DrawCallback += look;

            // The inner decorator sits between two of the outer one's drawers, so the three looks
            // should see outer, then inner, then outer again as the target.
            var deco = new DrawTargetDecorator<int>(core, outer)
            {
                List = { { 0, beforeInner }, { 1, new DrawTargetDecorator<int>(core, inner) { List = { { 0, inInner } } } }, { 2, afterInner } }
            };
            deco.Draw();

            Assert.Equal(new[] { true, false }, seen[0]);
            Assert.Equal(new[] { false, true }, seen[1]);
            Assert.Equal(new[] { true, false }, seen[2]);
            // Once the outer decorator finishes, neither screen is the target, so the target from
            // before it is back.
            Assert.False(isTarget(outer) || isTarget(inner));
        }
    }

    public class FilterTests
    {
        [Fact]
        public void GaussTakesOnly8_16Or32()
        {
            Assert.Equal(16, new Filter.Gauss(16, 100).PixelWidth);
            // Any width other than 8, 16 or 32 throws, naming pixelWidth.
            Assert.Equal("pixelWidth", Assert.Throws<ArgumentException>(() => new Filter.Gauss(12, 100)).ParamName);
        }

        [Fact]
        public void DownScaleTakesOnly2_4Or8()
        {
            Assert.Equal(8, new Filter.DownScale(8).SizeDiv);
            // Any divisor other than 2, 4 or 8 throws, naming sizediv.
            Assert.Equal("sizediv", Assert.Throws<ArgumentException>(() => new Filter.DownScale(3)).ParamName);
        }
    }

    public class ColorTests
    {
        [Fact]
        public void CodePacksChannelsAndUnpacksBack()
        {
            // Code packs R, G and B into one int with red highest: 0x12, 0x34 and 0x56 give
            // 0x123456.
            Color c = Color.FromRGB(0x12, 0x34, 0x56);
            Assert.Equal(0x123456, c.Code);
            c.G = 0xFF;
            // Setting one channel changes the packed value, seen here through the int conversion.
            Assert.Equal(0x12FF56, (int)c);
            // The conversion from int unpacks in the same order.
            Color d = 0xABCDEF;
            Assert.Equal(new byte[] { 0xAB, 0xCD, 0xEF }, new[] { d.R, d.G, d.B });
        }
    }

    public class PadInputTests : IDisposable
    {
        Core core = TestWindow.NewCore();
        public void Dispose() { core.Dispose(); }

        [Fact]
        public void PushedAndReleasedAreSeenOnTheEdgeFramesOnly()
        {
            // The second argument lets the keyboard feed the pad, so the Z key reads as the KeyZ
            // button.
            var pad = new PadInput(PadInputType.Pad1, true);
            TestWindow.KeyDown(core, Keys.Z);
            // Each Update compares the new state with the last one, so Pushed holds only on the
            // first frame a key is down and Released only on the first frame it is up.
            pad.Update();
            Assert.True(pad.CheckPushed(PadInputButton.KeyZ));
            Assert.True(pad.Check(PadInputButton.KeyZ));
            // Current equals KeyZ's value while Z is the only key held.
            Assert.Equal((int)PadInputButton.KeyZ, pad.Current);

            pad.Update();
            Assert.False(pad.CheckPushed(PadInputButton.KeyZ));
            Assert.True(pad.Check(PadInputButton.KeyZ));

            TestWindow.KeyUp(core, Keys.Z);
            pad.Update();
            Assert.True(pad.CheckReleased(PadInputButton.KeyZ));
            Assert.False(pad.Check(PadInputButton.KeyZ));
            pad.Update();
            Assert.False(pad.CheckReleased(PadInputButton.KeyZ));
        }

        [Fact]
        public void WithoutTheKeyboardFlagKeysAreNotRead()
        {
            var pad = new PadInput(PadInputType.Pad1, false);
            TestWindow.KeyDown(core, Keys.Up);
            pad.Update();
            // With the flag false, a held key leaves Current at 0.
            Assert.Equal(0, pad.Current);
        }
    }

    public class SoundTests : IDisposable
    {
        Core core = TestWindow.NewCore();
        public void Dispose() { core.Dispose(); }

        [Fact]
        public void OnlyALoadedSoundThatWasPlayedIsPlaying()
        {
            // The empty temporary file serves as the sound: Playing turns true only after Play,
            // and false again once the sound is disposed.
            var file = Path.GetTempFileName();
            var sound = new Lorbetia.DxLib.Sounds.Sound(file);
            Assert.False(sound.Playing);
            sound.Play(true);
            Assert.True(sound.Playing);
            sound.Dispose();
            Assert.False(sound.Playing);
            // A path with no file behind it gives a sound that does not report Playing.
            Assert.False(new Lorbetia.DxLib.Sounds.Sound("no-such-sound.wav").Playing);
            File.Delete(file);
        }
    }

    public class ModelTests : IDisposable
    {
        Core core = TestWindow.NewCore();
        public void Dispose() { core.Dispose(); }

        [Fact]
        public void AMissingFileThrowsWithItsName()
        {
            // A missing file throws a plain Exception, matched by exact type, whose message
            // carries the file name.
            var ex = Assert.Throws<Exception>(() => new Model("no-such-model.mqo"));
            Assert.Contains("no-such-model.mqo", ex.Message);
        }

        [Fact]
        public void MaterialsAreMadeOnceAndKeepWhatIsSet()
        {
            var file = Path.GetTempFileName();
            // A minimal model text with two materials and one empty object.
            File.WriteAllText(file, "Metasequoia Document\nFormat Text Ver 1.0\n\nMaterial 2 {\n\t\"a\" col(1 1 1 1)\n\t\"b\" col(1 1 1 1)\n}\nObject \"o\" {\n}\nEof\n");
            var model = new Model(file);
            Assert.Equal(2, model.Materials.Count);
            // Indexing returns the same material object each time, so a value set through it is
            // kept.
            Assert.Same(model.Materials[1], model.Materials[1]);
            model.Materials[1].Diffuse = new Lib.ColorF { r = 0.5f, a = 1 };
            Assert.Equal(0.5f, model.Materials[1].Diffuse.r);
            // Changing material 1 leaves material 0 untouched.
            Assert.Equal(0f, model.Materials[0].Diffuse.r);
            Assert.Single(model.Frames);

            // The copy gets a handle of its own, and disposing it leaves the source visible.
            var copy = new Model(model);
            Assert.NotEqual(model.Handle, copy.Handle);
            copy.Dispose();
            Assert.True(model.Visible);
            File.Delete(file);
        }
    }
}
