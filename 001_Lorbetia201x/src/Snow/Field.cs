/*
 * A single shared Field holds the block grid and the drawer list that draws it. Initialize must
 * run first: it creates the drawer list, fills the grid inside a wall border and places the
 * cursor, whose drawer joins the same list. Move then lets every block act in row order and runs
 * the queued PostAction handlers once. GetBlockPosition converts grid cells to screen pixels for
 * both the blocks and the cursor triangles.
 */
using System;
using System.Collections.Generic;
using Lorbetia.DxLib;

namespace Lorbetia._201x.Snow
{
    /// <summary>
    /// ゲームのフィールドを格納します
    /// </summary>
    class Field
    {
        /// <summary>
        /// フィールドの左下のX座標
        /// </summary>
        public const int FieldBottomX = 200;

        /// <summary>
        /// フィールドの左下のY座標
        /// </summary>
        public const int FieldBottomY = 580;

        /// <summary>
        /// フィールドの横のブロック数
        /// </summary>
        public const int FieldSizeX = 7;

        /// <summary>
        /// フィールドの縦のブロック数
        /// </summary>
        public const int FieldSizeY = 13;



        #region Drawer
        /// <summary>
        /// ブロックの描画に使うDrawerを取得する
        /// </summary>
        public IDrawer Drawer
        {
            get { return drawer; }
        }

        DrawerList<int> drawer;
        /// <summary>
        /// Sized FieldSizeX + 2 by FieldSizeY + 2 (9 by 15), so testInit can ring the inner 7 by 13
        /// area with walls; it stays null until Initialize.
        /// </summary>
        Block[,] blocks;
        #endregion Drawer

        #region Singleton
        static Field inst;
        public static Field Instance
        {
            get
            {
                return inst ?? (inst = new Field());
            }
        }

        private Field()
        {

        }
        #endregion Singleton


        #region Manage
        /// <summary>
        /// ブロックの指定座標の要素を設定、取得する
        /// </summary>
        /// <param name="x">X座標</param>
        /// <param name="y">Y座標</param>
        /// <returns></returns>
        public Block this[int x, int y]
        {
            get
            {
                // Indices run from 0 to 8 for x and 0 to 14 for y, border cells included.
                return blocks[x, y];
            }
            set
            {
                blocks[x, y] = value;
            }
        }

        /// <summary>
        /// フィールドを初期化する
        /// </summary>
        public void Initialize()
        {
            // The drawer list is created before SetupBlocks because testInit and the cursor both
            // add entries to it.
            this.drawer = new DrawerList<int>();
            this.SetupBlocks();
        }


        private void SetupBlocks()
        {
            blocks = new Block[FieldSizeX + 2, FieldSizeY + 2];
            this.testInit();

            // The cursor starts at X 2, Y 2 facing Right, which selects cells (2,2), (3,2) and
            // (3,1). Its drawer key 65536 is above every block key, the largest of which is 0x80E.
            cur = Cursor.Instance;
            cur.MoveTo(2, 2, Cursor.CursorSide.Right);
            drawer.List[65536] = cur.Drawer;
        }
        #endregion Manage


        #region Debug
        /// <summary>
        /// Border cells become walls, column 3 above row 5 is blank, and every other cell takes
        /// type w % Block.BlockTypeNum. Each block's drawer key packs w above the low byte and h in
        /// it, so w 3, h 7 gives 0x307.
        /// </summary>
        void testInit()
        {
            for (int h = 0; h < blocks.GetLength(1); h++)
            {
                for (int w = 0; w < blocks.GetLength(0); w++)
                {
                    if (w == 3 && h > 5)
                        blocks[w, h] = new Block(Block.Types.Blank);
                    else
                        blocks[w, h] = new Block(w == 0 || w == FieldSizeX + 1 || h == 0 || h == FieldSizeY + 1 ? Block.Types.Wall : w % Block.BlockTypeNum);
                    this.drawer.List[(w << 8) | h] = this.blocks[w, h].Drawer;
                    this.blocks[w, h].MoveTo(w, h, true);
                }
            }

        }
        #endregion Debug


        public void Move()
        {
            // Blocks act row by row from the bottom row upward, left to right within a row; null
            // cells are skipped.
            for (int h = 0; h < this.blocks.GetLength(1); h++)
            {
                for (int w = 0; w < this.blocks.GetLength(0); w++)
                {
                    var v = this.blocks[w, h];
                    if (v != null)
                        v.Act();
                }
            }
            // Handlers run after all blocks have acted, then the list is cleared, so each
            // subscription fires on one Move only. A handler added during the call is cleared too.
            if (postActions != null)
            {
                this.postActions();
                this.postActions = null;
            }
        }

        /// <summary>
        /// ブロックの更新処理のあとに一度だけ実行する処理
        /// </summary>
        public event Action PostAction
        {
            add 
            {
                // Lock-free update: the combined delegate is built from the value just read and
                // swapped in only if the field still holds that value; otherwise the loop retries
                // with the newer value.
                Action tmp, original = this.postActions;
                do
                {
                    tmp = original;
                    original = System.Threading.Interlocked.CompareExchange(ref this.postActions, tmp + value, tmp);
                } while (original != tmp);
            }
            remove
            {
                Action tmp, original = this.postActions;
                do
                {
                    tmp = original;
                    original = System.Threading.Interlocked.CompareExchange(ref this.postActions, tmp - value, tmp);
                } while (original != tmp);
            }
        }
        Action postActions;
        Cursor cur;

        /// <summary>
        /// ブロックの座標によって画面表示を行う座標を取得する
        /// </summary>
        /// <param name="x">ブロックのX座標</param>
        /// <param name="y">ブロックのY座標</param>
        /// <returns></returns>
        public XY GetBlockPosition(int x, int y)
        {
            // Columns are 36 px apart and rows 40 px apart, with odd columns raised 20 px. For
            // example, x 3, y 2 gives (308, 480).
            return new XY() { X = FieldBottomX + x * 36, Y = FieldBottomY - (x % 2) * 20 - y * 40 };
        }

        /// <summary>
        /// ブロックの座標によって画面表示を行う座標を取得する
        /// </summary>
        /// <param name="blk">ブロック</param>
        /// <returns></returns>
        public XY GetBlockPosition(Block blk)
        {
            return GetBlockPosition(blk.X, blk.Y);
        }
    }
}
