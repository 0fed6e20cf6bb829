/*
 * Groups blocks under a numeric ID and a Hand. The private constructor allows instances to be made
 * only inside the class, and GetVanishHandle returns null for every block.
 */
using System.Collections.Generic;

namespace Lorbetia._201x.Snow
{
    class VanishHandle
    {
        static int nextID = 0;
        List<Block> blocks;
        private VanishHandle() { }

        public int ID
        {
            get;
            private set;
        }

        public Hand Hand
        {
            get;
            private set;
        }

        public ICollection<Block> Blocks
        {
            get { return this.blocks; }
        }

        /// <summary>
        /// 消えるハンドルを取得します
        /// </summary>
        /// <param name="blk"></param>
        /// <returns></returns>
        public static VanishHandle GetVanishHandle(Block blk)
        {
            return null;
        }
    }
}
