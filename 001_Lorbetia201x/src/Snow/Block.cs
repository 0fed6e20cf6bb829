/*
 * Implements one cell of the shared Field grid, holding grid coordinates X and Y, a screen draw
 * position and a state machine that Act advances once per frame. A block with a Blank cell below
 * it falls by swapping places with that cell: the blank is teleported up while the block animates
 * down over DropFrames frames. Sideways moves animate over MoveFrames frames. After settling, a
 * block waits a delay and queues TryVanish on Field.PostAction. Field[x,y] is rewritten whenever a
 * block changes cell, so grid references follow every move. All instances share one chipset image
 * loaded by the first constructor.
 */
using Lorbetia;
using Lorbetia.DxLib;
using Lorbetia.DxLib.Graphics2D;

namespace Lorbetia._201x.Snow
{
    /// <summary>
    /// ブロック
    /// </summary>
    class Block
    {
        #region 終了した？
        /// <summary>
        /// 移動中のフレーム数
        /// </summary>
        const int MoveFrames = 6;

        /// <summary>
        /// 落下中のフレーム数
        /// </summary>
        const int DropFrames = 6;

        /// <summary>
        /// 横移動終了から落下開始までに空けるフレーム数
        /// </summary>
        const int DelayFramesAfterMove = 10;

        /// <summary>
        /// 落下終了から待機状態になるまでのフレーム数
        /// </summary>
        const int DelayFramesAfterDrop = 10;

        /// <summary>
        /// ブロック { 幅(pixcel) }
        /// </summary>
        public const int BlockWidth = 48;

        /// <summary>
        /// ブロック { 高さ(pixcel) }
        /// </summary>
        public const int BlockHeight = BlockWidth * 5 / 6; // (48 <- 40) 高さ詰め

        /// <summary>
        /// ブロックの種類数
        /// </summary>
        public const int BlockTypeNum = 6;

        /// <summary>
        /// 2次元配列になったブロックの配列
        /// </summary>
        static Chipset chipset;
        #endregion

        /// <summary>
        /// 描画要素
        /// </summary>
        GraphDrawer drawer;

        /// <summary>
        /// The Prev and Target fields hold the draw positions that UpdateDrawPosition interpolates
        /// between. StateCounter counts down the frames left in the current timed state.
        /// </summary>
        int TargetDrawX;
        int TargetDrawY;
        int PrevDrawX;
        int PrevDrawY;
        int StateCounter;

        BlockStatus state;

        /// <summary>
        /// 描画要素を取得します。
        /// blockがnullの場合はEmptyDrawerを返します。
        /// </summary>
        public IDrawer Drawer { get { return (IDrawer)drawer ?? EmptyDrawer.Instance; } }

        /// <summary>
        /// ブロックのx座標
        /// </summary>
        public int X { get; private set; }

        /// <summary>
        /// ブロックのy座標
        /// </summary>
        public int Y { get; private set; }

        /// <summary>
        /// 描画位置のx座標
        /// </summary>
        public int DrawX { get; private set; }

        /// <summary>
        /// 描画位置のy座標
        /// </summary>
        public int DrawY { get; private set; }

        /// <summary>
        /// 消去するとき、一緒に消えるブロックのリスト
        /// </summary>
        public VanishHandle VanishHandle { get; private set; }

        /// <summary>
        /// 状態フラグ
        /// </summary>
        public BlockStatus State
        {
            get { return this.state; }
            private set { this.state = value; }
        }

        /// <summary>
        /// ブロック種類(0～5, -1で空、6で壁)
        /// </summary>
        public int BlockType { get; private set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="type">ブロック種</param>
        public Block(int type)
        {
            BlockType = type;

            // デザインの初期化。static由来なので直に引数使う。
            if (chipset == null)
            {
                // The chipset has 8 cells of 48×48, indexed by BlockType. This covers the playable
                // types 0 to 5 and Wall (6).
                chipset = new Chipset(@"Resources\hex.png", 8, 1, BlockWidth, BlockWidth);
            }

            // Every non-negative type, Wall included, gets a drawer. Blank and any other negative
            // value leave drawer null, so Drawer returns EmptyDrawer.Instance.
            if (type >= 0)
            {
                drawer = new GraphDrawer(chipset[BlockType]);
                drawer.Translation = true;
                drawer.Enabled = true;
            }
            else if (type == Types.Blank)
                drawer = null;

            State = BlockStatus.Placed;
            StateCounter = 0;


        }


        /// <summary>
        /// 1フレーム分の状態を進める
        /// </summary>
        public void Act()
        {
            // スローダウンは一番最初に処理する
            if (StateCounter > 0) StateCounter--;

            // The counter was decremented above, so a counter set to 6 reaches 0 on the sixth Act
            // that follows.
            switch (State)
            {
                // A settled block tries to fall on every frame.
                case BlockStatus.Placed:
                    TryDrop();

                    break;

                // When the move animation ends, both branches wait DelayFramesAfterMove. Only a
                // block that cannot fall from its new cell queues a vanish check.
                case BlockStatus.Moving:
                    if (StateCounter == 0)
                    {
                        StateCounter = DelayFramesAfterMove;

                        if (CheckDrop())
                        {
                            // 回りくどいけど……
                            // 移動した場所に空きがあって、上にブロックがあったときに落下するようにしてる
                            State = BlockStatus.StartDropping;
                        }
                        else
                        {
                            State = BlockStatus.Moved;
                            Field.Instance.PostAction += TryVanish;
                        }
                    }
                    break;

                // After the post-move delay, the block falls if the cell below is free; otherwise
                // it settles without a further vanish check.
                case BlockStatus.Moved:
                    if (StateCounter == 0)
                    {
                        if (TryDrop())
                            AdjustDrawPosition();
                        else
                            State = BlockStatus.Placed;
                    }
                    break;

                case BlockStatus.StartDropping:
                    if (StateCounter == 0)
                    {
                        if (TryDrop())
                            AdjustDrawPosition();
                        else
                            State = BlockStatus.Placed;
                    }
                    break;

                // On landing in a cell, the block tries to fall again at once, so a fall through
                // several cells has no pause. Only when it stops does it wait DelayFramesAfterDrop
                // and queue a vanish check.
                case BlockStatus.Dropping:
                    if (StateCounter == 0)
                    {
                        if (TryDrop())
                            AdjustDrawPosition();
                        else
                        {
                            StateCounter = DelayFramesAfterDrop;
                            State = BlockStatus.Dropped;
                            Field.Instance.PostAction += TryVanish;
                        }
                    }
                    break;

                case BlockStatus.Dropped:
                    if (StateCounter == 0)
                        State = BlockStatus.Placed;
                    break;

                // No transition happens here, so a Vanishing block stays in that state until it is
                // changed from outside Act.
                case BlockStatus.Vanishing:
                    break;

            }

            // This runs in every state, so the drawer follows the grid or the current
            // interpolation every frame.
            UpdateDrawPosition();


        }

        /// <summary>
        /// 落下できるかどうかを確かめるメソッド
        /// </summary>
        /// <returns></returns>
        private bool CheckDrop()
        {
            // スペースなら落下しない
            if (BlockType == Types.Blank || BlockType == Types.Wall) return false;

            // Y - 1 is the cell below this block. The block counts as falling only if that cell is
            // Blank and settled, not still moving.
            Block under = Field.Instance[X, Y - 1];

            // 下のブロックがブランクで、待機状態の時落下させる
            // 逆に下のブロックがなくて上のブロックがある状態が本当は不正な状態だけど、
            // 下のブロックの足場がなくなった場合もこの処理が動くので、状況は正しい？
            return (under.BlockType == Types.Blank && under.State == BlockStatus.Placed);
        }

        /// <summary>
        /// 自分を下に動かせる条件が揃ってるか
        /// </summary>
        /// <returns></returns>
        private bool TryDrop()
        {
            if (BlockType == Types.Blank || BlockType == Types.Wall) return false;

            // This is the same test as CheckDrop, but on success it also carries out the swap.
            Block under = Field.Instance[X, Y - 1];

            // ブロックが下にあるかどうか判定する
            bool dropable = (under.BlockType == Types.Blank && under.State == BlockStatus.Placed);

            // The blank is written into this block's cell first, and then StartDrop claims the
            // lower cell. This way each of the two cells ends up holding exactly one of the pair.
            if (dropable)
            {
                // 下のブロックをずずずっと上にやる
                under.MoveTo(X, Y, true);

                // 自分は落下開始
                StartDrop(X, Y - 1);
                return true;
            }

            return false;

        }

        /// <summary>
        /// 落下を開始する
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        private void StartDrop(int x, int y)
        {
            // The animation starts from wherever the block is currently drawn, so a fall that
            // follows another fall or a move continues smoothly.
            PrevDrawX = DrawX;
            PrevDrawY = DrawY;

            XY drawPos = Field.Instance.GetBlockPosition(x, y);
            TargetDrawX = drawPos.X;
            TargetDrawY = drawPos.Y;

            X = x;
            Y = y;

            // フィールドの参照も変える
            Field.Instance[x, y] = this;

            StateCounter = DropFrames;
            State = BlockStatus.Dropping;
        }

        /// <summary>
        /// 消滅処理
        /// </summary>
        private void TryVanish()
        {
            // オブジェクトは外で使わないので返さない("void"が"get"に変わるだけ)
            // 外に出して変数に入れると多分アクションと処理の順番がごちゃごちゃする。
            // 色に変更があるので、このメソッド内で実行する必要性がある。よって、
            // 変数への代入結果が得られないという問題を解決する必要がある。
			GetVanish();
        }

		/// <summary>
		/// Passes this block to VanishHandle.GetVanishHandle.
		/// </summary>
		private VanishHandle GetVanish()
		{
			return VanishHandle.GetVanishHandle(this);
		}

        /// <summary>
        /// 描画座標を調整する
        /// </summary>
        private void AdjustDrawPosition()
        {
            // Snaps the draw position to the grid cell without interpolating.
            XY drawPos = Field.Instance.GetBlockPosition(X, Y);
            DrawX = drawPos.X;
            DrawY = drawPos.Y;

            if (drawer != null)
            {
                drawer.X = DrawX;
                drawer.Y = DrawY;
            }
        }

        private void UpdateDrawPosition()
        {
            switch (State)
            {
                case BlockStatus.Moving:
                    // This is a linear blend that moves from Prev to Target as StateCounter falls.
                    // For example, Prev 100, Target 148 and counter 4 give (400+296)/6=116.
                    // Integer division truncates, and a counter of 0 lands exactly on Target.
                    DrawX = (PrevDrawX * StateCounter + TargetDrawX * (MoveFrames - StateCounter)) / MoveFrames;
                    DrawY = (PrevDrawY * StateCounter + TargetDrawY * (MoveFrames - StateCounter)) / MoveFrames;
                    break;

                case BlockStatus.Dropping:
                    DrawX = (PrevDrawX * StateCounter + TargetDrawX * (DropFrames - StateCounter)) / DropFrames;
                    DrawY = (PrevDrawY * StateCounter + TargetDrawY * (DropFrames - StateCounter)) / DropFrames;
                    break;

                // Blocks that are not animating are re-snapped to their cell each frame.
                default:
                    XY pos = Field.Instance.GetBlockPosition(X, Y);
                    this.DrawX = pos.X;
                    this.DrawY = pos.Y;
                    break;
            }

            if (drawer != null)
            {
                drawer.X = DrawX;
                drawer.Y = DrawY;
            }

        }

        /// <summary>
        /// 移動や落下が可能かどうか確認する
        /// </summary>
        public bool CanMove
        {
            // A block can move if any MovableFlag bit is set in its state, or if it is Dropping
            // with its counter already at 0.
            get { return (State & BlockStatus.MovableFlag) != 0 || (State == BlockStatus.Dropping && StateCounter == 0); }
        }

        /// <summary>
        /// ブロックを移動する
        /// </summary>
        /// <param name="x">移動先x座標</param>
        /// <param name="y">移動先y座標</param>
        public bool MoveTo(int x, int y, bool immidiate)
        {
            // Blanks and immediate requests teleport with no animation and end Placed, even if the
            // block was busy.
            if (immidiate || BlockType == Types.Blank)
            {
                SetPosition(x, y);
                return true;
            }

            if (CanMove)
            {
                StartMove(x, y);
                return true;
            }

            // False means the block is busy, and nothing has changed.
            return false;

        }

        /// <summary>
        /// 移動開始する
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        private void StartMove(int x, int y)
        {
            // Only the destination cell is written. The old cell keeps pointing at this block
            // until the caller puts another block there.
            PrevDrawX = DrawX;
            PrevDrawY = DrawY;

            XY drawPos = Field.Instance.GetBlockPosition(x, y);
            TargetDrawX = drawPos.X;
            TargetDrawY = drawPos.Y;

            X = x;
            Y = y;

            // フィールドの参照も変えないとね
            Field.Instance[x, y] = this;

            StateCounter = MoveFrames;
            State = BlockStatus.Moving;
        }

        /// <summary>
        /// 自分の座標を変える
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        private void SetPosition(int x, int y)
        {
            // Unlike StartMove, this also resets the counter and the state, cancelling any
            // animation in progress.
            X = x;
            Y = y;
            Field.Instance[x, y] = this;

            XY drawPos = Field.Instance.GetBlockPosition(x, y);
            DrawX = drawPos.X;
            DrawY = drawPos.Y;

            StateCounter = 0;
            State = BlockStatus.Placed;
        }





        /// <summary>
        /// 特別なブロック種類の値
        /// </summary>
        public class Types
        {
            /// <summary>
            /// Blank and Wall lie just outside the playable types 0 to BlockTypeNum-1.
            /// </summary>
            public const int Blank = -1;
            public const int Wall = 6;
        }



    }
}
