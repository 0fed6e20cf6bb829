/*
 * The player's ship. X and Y are clamped into the field on every set, and Act turns the pad state
 * of the running Stg game into a step of 4 units. A private drawer places the model at the
 * position plus the field offset and banks it by recent sideways motion.
 */
using Lorbetia.DxLib;
using Lorbetia.DxLib.Graphics3D;
using Lorbetia.DxLib.Inputs;
using static Lorbetia.DxLib.Lib;

namespace Lorbetia._201x.Stg
{
    class Player
    {
        public IDrawer Drawer { get; set; }

        PlayerDrawer drawer;

        public float X
        {
            get { return x; }
            set
            {
                // Clamps into 0 to 400, so 398 + 4 gives 400; Y is kept between 25 and 575 the
                // same way.
                x = value < MinX ? MinX : value > MaxX ? MaxX : value;
            }
        }
        public float Y
        {
            get { return y; }
            set
            {
                y = value < MinY ? MinY : value > MaxY ? MaxY : value;
            }
        }

        public Player()
        {
            // Reset runs before the drawer is created, so PlayerDrawer reads the start position
            // 200, 100.
            this.Reset();
            drawer = new PlayerDrawer(this);
            this.Drawer = drawer;
        }

        public bool Enable { get; set; }

        private float x;
        private float y;

        const int StartupX = 200;
        const int StartupY = 100;
        const int MinX = 0;
        const int MinY = 25;
        const int MaxX = 400;
        const int MaxY = 575;
        const float MoveSpeed = 4f;

        public void Reset()
        {
            this.X = StartupX;
            this.Y = StartupY;
        }

        public void Act()
        {
            // Throws InvalidCastException unless Program.Game is the Stg GameMain.
            var game = (GameMain)Program.Game;
            var pad = game.PadInput;

            float dx = 0, dy = 0;
            if (pad.Check(PadInputButton.Up))
            {
                dy = 1;
            }
            // Checked after Up, so pressing both gives dy -1; Right overrides Left the same way.
            if (pad.Check(PadInputButton.Down))
            {
                dy = -1;
            }
            if (pad.Check(PadInputButton.Left))
            {
                dx = -1;
            }
            if (pad.Check(PadInputButton.Right))
            {
                dx = 1;
            }
            float realDeltaX, realDeltaY;
            // Diagonal steps divide by 1.4, close to the square root of 2. Each axis then moves 4
            // / 1.4 ≈ 2.86, about 4.04 in total.
            if (dx != 0 && dy != 0)
            {
                realDeltaX = dx * MoveSpeed / 1.4f;
                realDeltaY = dy * MoveSpeed / 1.4f;
            }
            else
            {
                realDeltaX = dx * MoveSpeed;
                realDeltaY = dy * MoveSpeed;
            }

            this.X += realDeltaX;
            this.Y += realDeltaY;

            this.drawer.Update(realDeltaX, realDeltaY);

            // Debug text: the pad bits as eight hex digits, then the position.
            Lib.DrawString(0, 0, pad.Current.ToString("X08"), Lib.GetColor(0,0,0));
            Lib.DrawString(0, 16, string.Format("{0}, {1}", this.x, this.y), Lib.GetColor(0, 0, 0));
        }

        private class PlayerDrawer : IDrawer
        {
            private const float ExtentRate = 0.5f;
            Player player;
            Model model;
            PosZYAxisModelTransform pos;
            Vector location;

            public PlayerDrawer(Player p)
            {
                this.player = p;
                this.model = new Model("Resources\\fighter.mqo");
                pos = new PosZYAxisModelTransform();
                this.location = new Vector() { x = p.x, y = p.y, z = 0 };
                this.Update(0, 0);
                pos.Size = new Vector() { x = ExtentRate, y = ExtentRate, z = ExtentRate };
                pos.ZAxis = new Vector() { x = 0, y = -1, z = 0 };
                pos.YAxis = new Vector() { x = 0, y = 0, z = 1 };
                this.model.Transform = pos;
            }

            public void Update(float deltaX, float deltaY)
            {
                // Twist eases toward deltaX / 8. Holding Right at 4 per frame settles at 0.5,
                // since 0.75 × 0.5 + 4 / 32 = 0.5, and after release it shrinks by a quarter each
                // frame.
                pos.Twist = pos.Twist * (3f/4f) + deltaX * (1f/32f);
                // Model coordinates are field coordinates shifted by the field offset (200, 0).
                this.location.x = player.x + GameMain.GameFieldOffsetX;
                this.location.y = player.y + GameMain.GameFieldOffsetY;
                this.pos.Position = location;
            }

            public void Draw()
            {
                this.model.Draw();
            }
        }

    }
}
