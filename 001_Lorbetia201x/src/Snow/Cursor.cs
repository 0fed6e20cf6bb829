/*
 * A single shared cursor selects three adjacent blocks of Field.Instance and lets the player shift
 * or rotate them. Move reads the joypad once per call, turns newly pressed bits into MoveDirection
 * calls and rotations, then refreshes two triangles that outline the selected blocks. Position and
 * Side together pick the blocks: every move that is not blocked flips Side, and GetControlBlocks
 * turns X, Y and Side into grid cells. Field must have built its block array before any call that
 * reaches GetControlBlocks.
 */
using System.Collections.Generic;
using System.Linq;
using Lorbetia.DxLib;
using Lorbetia.DxLib.Graphics2D.Shape;
using Lorbetia.DxLib.GraphDecorator;

namespace Lorbetia._201x.Snow
{
    /// <summary>
    /// 3マスのブロックを操作するカーソル
    /// </summary>
    class Cursor
    {
        /// <summary>
        /// カーソルの向き
        /// </summary>
        public enum CursorSide
        {
            /// <summary>
            /// 左げたの向き
            /// </summary>
            Left,

            /// <summary>
            /// 右げたの向き
            /// </summary>
            Right,
        }

        #region Drawer
        /// <summary>
        /// ブレンド用のカーソルの描画を行うDrawer
        /// </summary>
        DrawerList<int> drawer;

        /// <summary>
        /// 描画を行う三角形
        /// </summary>
        Triangle tri1;

        /// <summary>
        /// 描画を行う三角形
        /// </summary>
        Triangle tri2;

        /// <summary>
        /// ブレンド用のカーソルの描画を行うDrawer
        /// </summary>
        public IDrawer Drawer
        {
            get { return drawer; }
        }
        #endregion Drawer

        #region 現在の位置
        /// <summary>
        /// カーソルのX座標を取得する
        /// </summary>
        public int X
        {
            get;
            private set;
        }

        /// <summary>
        /// カーソルのY座標を取得する
        /// </summary>
        public int Y
        {
            get;
            private set;
        }

        /// <summary>
        /// カーソルの向きを取得する
        /// </summary>
        public CursorSide Side
        {
            get;
            private set;
        }
        #endregion 現在の位置


        #region Singleton
        static Cursor inst;
        public static Cursor Instance
        {
            get
            {
                return inst ?? (inst = new Cursor());
            }
        }

        private Cursor()
        {
            // Key 1 holds the white fill, drawn through a blend decorator with alpha parameter
            // 128; key 2 holds the dark outline. UpdateDrawers gives both triangles the same
            // vertices.
            DrawerList<int> drawList = new DrawerList<int>();
            drawList.List[1] = new BlendDecorator<int>() 
            { 
                BlendMode = BlendMode.Alpha, 
                BlendParam = 128, 
                List =
                {
                    { 1, tri1 = new Triangle()
                    {
                        Border = false, Fill = true, FillColor = new Color(){ R = 0xFF, G = 0xFF, B = 0xFF },
                    }},
                }
            };
            drawList.List[2] = tri2 = new Triangle()
            {
                Fill = false, Border = true, BorderColor = new Color(){R = 16, G = 16, B = 16 }
            };
            this.drawer = drawList;
        }
        #endregion Singleton

        /// <summary>
        /// Pad bits from the previous Move call, kept so that only fresh presses act and held
        /// buttons do not repeat.
        /// </summary>
        int lastInput;

        /// <summary>
        /// 移動処理を行います
        /// </summary>
        public void Move()
        {
            int input = Lib.GetJoypadInputState(4097);
            // Keeps only bits that are set now and were clear last time. For example, last 0b0101
            // and now 0b0110 give 0b0010, which only moves Left.
            int inputEdge = ~lastInput & input;

            if ((inputEdge & 8) > 0) MoveDirection(Direction.Up);
            if ((inputEdge & 1) > 0) MoveDirection(Direction.Down);
            if ((inputEdge & 2) > 0) MoveDirection(Direction.Left);
            if ((inputEdge & 4) > 0) MoveDirection(Direction.Right);
            // Fetched after the direction moves, so a rotation pressed in the same frame acts on
            // the blocks under the cursor's new position.
            var blk = GetControlBlocks();
            if ((inputEdge & 16) > 0) RotateLeft(blk);
            if ((inputEdge & 32) > 0) RotateRight(blk);
            lastInput = input;

            UpdateDrawers();

            // Debug text at the top-left corner showing X, Y and Side.
            Lib.DrawString(0, 0, string.Format("{0}, {1} : {2}", X, Y, Side), new Color(){ R = 0xFF, G = 0xFF, B = 0xFF });//debug
        }

        /// <summary>
        /// Cycles the three block positions: block 0 takes block 2's cell, block 2 takes block 1's,
        /// and block 1 takes block 0's old cell. That old cell is saved in px and py because block
        /// 0 moves first. Nothing moves unless all three blocks report CanMove.
        /// </summary>
        static void RotateLeft(Block[] blocks)
        {
            if (!blocks.All(x => x.CanMove))
                return;
            var px = blocks[0].X;
            var py = blocks[0].Y;
            blocks[0].MoveTo(blocks[2].X, blocks[2].Y, false);
            blocks[2].MoveTo(blocks[1].X, blocks[1].Y, false);
            blocks[1].MoveTo(px, py, false);
        }

        /// <summary>
        /// The same cycle in the other direction: block 0 goes to block 1's cell, block 1 to block
        /// 2's, and block 2 to block 0's saved cell.
        /// </summary>
        static void RotateRight(Block[] blocks)
        {
            if (!blocks.All(x => x.CanMove))
                return;
            var px = blocks[0].X;
            var py = blocks[0].Y;
            blocks[0].MoveTo(blocks[1].X, blocks[1].Y, false);
            blocks[1].MoveTo(blocks[2].X, blocks[2].Y, false);
            blocks[2].MoveTo(px, py, false);
        }

        /// <summary>
        /// カーソルを移動させます
        /// </summary>
        /// <param name="x">移動先のX座標（カーソルではなく、左のブロックの位置）</param>
        /// <param name="y">移動先のY座標</param>
        /// <param name="side">移動後の向き</param>
        public void MoveTo(int x, int y, CursorSide side)
        {
            // Sets the position directly, without flipping Side or refreshing the triangles; the
            // next Move call redraws them.
            X = x;
            Y = y;
            Side = side;
        }

        /// <summary>
        /// カーソルを移動させます
        /// </summary>
        /// <param name="dir">移動する方向</param>
        public void MoveDirection(Direction dir)
        {
            // Up and Down step to the neighbouring column and adjust Y by parity, because odd
            // columns sit half a row higher on screen. Left and Right either flip in place or jump
            // two columns. For example, with Side Right and X 2, Right gives X 4 and Side Left;
            // another Right keeps X 4 and flips back to Right.
            switch (Side)
            {
                case CursorSide.Left:
                    {
                        switch (dir)
                        {
                            case Direction.Up:
                                // Y grows upward in Field coordinates. From odd X, Up adds 1: X 3,
                                // Y 4 becomes X 2, Y 5 with Side Right.
                                Y += X % 2;
                                X--;
                                break;
                            case Direction.Down:
                                // Even X lowers Y by one and odd X keeps it, so X 4, Y 4 gives X
                                // 3, Y 3.
                                Y -= 1 - X % 2;
                                X--;
                                break;
                            case Direction.Left:
                                // Limit checks return before the flip, so a blocked press leaves
                                // Side and the triangles unchanged. On this side the horizontal
                                // limits are X 2 and 7.
                                if (X == 2) return;
                                X -= 2;
                                break;
                            case Direction.Right:
                                if (X == 7) return;
                                break;
                        }
                    }
                    break;
                case CursorSide.Right:
                default:
                    {
                        switch (dir)
                        {
                            case Direction.Up:
                                Y += X % 2;
                                X++;
                                break;
                            case Direction.Down:
                                Y -= 1 - X % 2;
                                X++;
                                break;
                            case Direction.Left:
                                // On this side the limits are X 1 and 6; a Left press at any other
                                // X only flips Side and keeps the same X.
                                if (X == 1) return;
                                break;
                            case Direction.Right:
                                if (X == 6) return;
                                X += 2;
                                break;
                        }
                    }
                    break;
            }
            // Turns Left (0) into Right (1) and back.
            this.Side = (CursorSide)(1 - (int)this.Side);

            this.UpdateDrawers();
        }

        /// <summary>
        /// ドロワーを更新する
        /// </summary>
        void UpdateDrawers()
        {
            // Screen positions of the three control blocks in GetControlBlocks order, so vertex 1
            // sits on the anchor block.
            var pos = this.GetControlBlocks().Select(x => Field.Instance.GetBlockPosition(x)).ToArray();

            // Every vertex is the block's screen position shifted by 24 across and 20 down.
            tri1.X1 = tri2.X1 = pos[0].X + 24;
            tri1.X2 = tri2.X2 = pos[1].X + 24;
            tri1.X3 = tri2.X3 = pos[2].X + 24;
            tri1.Y1 = tri2.Y1 = pos[0].Y + 20;
            tri1.Y2 = tri2.Y2 = pos[1].Y + 20;
            tri1.Y3 = tri2.Y3 = pos[2].Y + 20;
        }

        /// <summary>
        /// カーソルで操作するブロックを取得する
        /// </summary>
        /// <returns></returns>
        public Block[] GetControlBlocks()
        {
            // Element 0 is the anchor cell X, Y in every branch. The other two cells are in column
            // X-1 for Left or X+1 for Right, with rows picked by X's parity to match the half-row
            // stagger. For example, Left with X 2, Y 3 gives (2,3), (1,2), (1,3), while Left with
            // X 3, Y 3 gives (3,3), (2,3), (2,4).
            switch (this.Side)
            {
                case CursorSide.Left:
                    {
                        if (X % 2 == 0)
                        {
                            return new[]
                            {
                                Field.Instance[X, Y], Field.Instance[X-1, Y-1], Field.Instance[X-1, Y],
                            };
                        }
                        else
                        {
                            return new[]
                            {
                                Field.Instance[X, Y], Field.Instance[X-1, Y], Field.Instance[X-1, Y+1],
                            };
                        }
                    }
                case CursorSide.Right:
                default:
                    {
                        if (X % 2 == 0)
                        {
                            return new[]
                            {
                                Field.Instance[X, Y], Field.Instance[X+1, Y], Field.Instance[X+1, Y-1],
                            };
                        }
                        else
                        {
                            return new[]
                            {
                                Field.Instance[X, Y], Field.Instance[X+1, Y+1], Field.Instance[X+1, Y],
                            };
                        }
                    }
            }
        }
    }
}
