/*
 * A drawable interface initialised with a BmxPlayer that acts, reports game over and returns a
 * GameResult on exit.
 */
using Lorbetia.DxLib;

namespace Lorbetia._201x.Bm
{
    interface IBmxUserInterface : IDrawer
    {
        void Init(BmxPlayer player);
        void Reset();
        bool IsGameOver { get; }
        GameResult Exit();
        void Act();
    }
}
