/*
 * Loads one sprite sheet image and cuts it into named sub-images for notes, long-note states,
 * buttons, timing bars, the BPM label and digits. The constructor builds every piece in one pass
 * and routes each through Register, so a single DisposeStack holds the sheet and all its slices.
 * Dispose then releases them together through that stack. Callers read the pieces through the
 * properties, which only the constructor sets.
 */
using System;
using Lorbetia.DxLib;
using Lorbetia.DxLib.Graphics2D;
using Lorbetia.DxLib.GraphDecorator;
using Lorbetia.DxLib.Sounds;
using static Lorbetia.DxLib.Lib;
using Lorbetia.Util;

namespace Lorbetia._201x.Bm.Groove {
    class GraphSet : IDisposable {
        /// <summary>
        /// Collects every disposable made in the constructor, the sheet included, so one Dispose
        /// call releases them all.
        /// </summary>
        DisposeStack disposeStack;

        public Graph     Parts          { get; private set; }
        public DerivedGraph NoteNormal     { get; private set; }
        public DerivedGraph NoteLnNormal   { get; private set; }
        public DerivedGraph NoteLnActive   { get; private set; }
        public DerivedGraph NoteLnDisabled { get; private set; }
        public DerivedGraph NoteNormalLarge { get; private set; }
        public DerivedGraph NoteLnNormalLarge { get; private set; }
        public DerivedGraph NoteLnActiveLarge { get; private set; }
        public DerivedGraph NoteLnDisabledLarge { get; private set; }
        public DerivedGraph ButtonNormal    { get; private set; }
        public DerivedGraph ButtonPushed    { get; private set; }
        public DerivedGraph TimingBar       { get; private set; }
        public DerivedGraph TimingBarLarge  { get; private set; }
        public DerivedGraph Bpm            { get; private set; }
        public DerivedGraph DigitDot       { get; private set; }
        public DerivedGraph[] Digits        { get; private set; }

        /// <summary>
        /// Adds the resource to the stack and returns the same object, so each property can be
        /// created, registered and assigned in one expression.
        /// </summary>
        T Register<T>(T t) where T : IDisposable {
            disposeStack.Add(t);
            return t;
        }

        public GraphSet() {
            this.disposeStack = new DisposeStack();
            // Resources/parts.png
            this.Parts = Register(new Graph("Resources\\parts.png"));
            // The numbers after Parts are the x, y, width and height of the cut. The four 24x8
            // small-note cells stack down column x=64 at y 0, 8, 16 and 24. The large 32x8
            // variants stack at x=0 from y=32 to 56.
            this.NoteNormal = Register(new DerivedGraph(Parts, 64, 0, 24, 8));
            this.NoteLnNormal = Register(new DerivedGraph(Parts, 64, 8, 24, 8));
            this.NoteLnActive = Register(new DerivedGraph(Parts, 64, 16, 24, 8));
            this.NoteLnDisabled = Register(new DerivedGraph(Parts, 64, 24, 24, 8));
            this.NoteNormalLarge = Register(new DerivedGraph(Parts, 0, 32, 32, 8));
            this.NoteLnNormalLarge = Register(new DerivedGraph(Parts, 0, 40, 32, 8));
            this.NoteLnActiveLarge = Register(new DerivedGraph(Parts, 0, 48, 32, 8));
            this.NoteLnDisabledLarge = Register(new DerivedGraph(Parts, 0, 56, 32, 8));
            // The buttons are 32x32 cells side by side in the top-left corner, with the pushed
            // state directly right of the normal one.
            this.ButtonNormal = Register(new DerivedGraph(Parts, 0, 0, 32, 32));
            this.ButtonPushed = Register(new DerivedGraph(Parts, 32, 0, 32, 32));
            this.TimingBar = Register(new DerivedGraph(Parts, 64, 32, 24, 8));
            this.TimingBarLarge = Register(new DerivedGraph(Parts, 32, 32, 32, 8));
            this.Bpm = Register(new DerivedGraph(Parts, 0, 64, 32, 16));
            this.DigitDot = Register(new DerivedGraph(Parts, 40, 64, 8, 16));
            // Ten 8x16 cells in index order. The first two continue row y=64 after DigitDot, at
            // x=48 and 56. The row then wraps, so index 2 starts at x=0, y=80 and the rest step
            // right by 8 up to x=56.
            this.Digits = new[] {
                Register(new DerivedGraph(Parts, 48, 64, 8, 16)),
                Register(new DerivedGraph(Parts, 56, 64, 8, 16)),
                Register(new DerivedGraph(Parts, 0, 80, 8, 16)),
                Register(new DerivedGraph(Parts, 8, 80, 8, 16)),
                Register(new DerivedGraph(Parts, 16, 80, 8, 16)),
                Register(new DerivedGraph(Parts, 24, 80, 8, 16)),
                Register(new DerivedGraph(Parts, 32, 80, 8, 16)),
                Register(new DerivedGraph(Parts, 40, 80, 8, 16)),
                Register(new DerivedGraph(Parts, 48, 80, 8, 16)),
                Register(new DerivedGraph(Parts, 56, 80, 8, 16)),
            };
        }

        /// <summary>
        /// The properties still refer to the released objects after this call.
        /// </summary>
        public void Dispose() {
            disposeStack.Dispose();
        }
    }
}
