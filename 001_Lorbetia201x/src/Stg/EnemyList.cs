/*
 * Holds enemies in a Pool<Enemy> of 512 and acts every active one, then passes Enabled as the
 * predicate to Repository. Generate hands each new behavior a pooled enemy, and Draw does nothing.
 */
using Lorbetia.DxLib;
using Lorbetia.Util;

namespace Lorbetia._201x.Stg
{
    class EnemyList : IDrawer
    {
        Pool<Enemy> pool;

        public EnemyList()
        {
            this.pool = new Pool<Enemy>(512);
        }

        public void ActAll()
        {
            pool.ForEachActives(e => e.Act());
            pool.Repository(e => e.Enabled);
        }

        public void Generate(Enemy.EnemyBehavior beh)
        {
            var x = pool.Get(true);
            x.Initialize(beh);
        }

        public void Draw()
        {
            
        }
    }
}
