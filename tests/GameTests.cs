/*
 * Runs built-in games through GameRunner and TestWindow, checking each game's state after the
 * frame loop stops. Each test starts a game, runs a fixed number of frames, and raises key events
 * on the core's form at chosen frame numbers. Frame numbers given to the callback are
 * core.TickCount, and the callback runs after the game's own step in the same frame.
 * Cursor.Instance, Field.Instance and Yuki.ActiveYukiCount are static and shared by the whole
 * process, so the tests read them relative to what the game has just set up.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Lorbetia._201x;
using Lorbetia._201x.Snow;
using Cursor = Lorbetia._201x.Snow.Cursor;
using Xunit;

namespace Lorbetia.Tests
{
    public class GameJobTests
    {
        [Fact]
        public void SnowdropsMovesTheCursorAndRotatesItsThreeBlocks()
        {
            // Start sets Program.DxLib and Program.Game, calls Initialize and hooks Run to
            // MainLoop; the using block disposes the core afterwards.
            var game = Lorbetia._201x.Snow.GameMain.GameInfo.GameStarter();
            using (var core = GameRunner.Start(game))
            {
                var cursor = Cursor.Instance;
                Block[] blocks = null;
                int[][] cells = null;
                GameRunner.Frames(core, 40, f =>
                {
                    if (f == 1) TestWindow.KeyDown(core, Keys.Right);
                    if (f == 3) TestWindow.KeyUp(core, Keys.Right);
                    // At frame 5, after the move, it records the three blocks and their cells
                    // before pressing Z, so the asserts can compare cells before and after the
                    // rotation.
                    if (f == 5)
                    {
                        blocks = cursor.GetControlBlocks();
                        // The coordinates are copied into plain int arrays, so they keep the cells
                        // from before the rotation even if the blocks' X and Y change later.
                        cells = blocks.Select(b => new[] { b.X, b.Y }).ToArray();
                        TestWindow.KeyDown(core, Keys.Z);
                    }
                    if (f == 7) TestWindow.KeyUp(core, Keys.Z);
                });

                // Boxing the three values into object arrays checks position and side in a single
                // assert, comparing element by element with Equals.
                Assert.Equal(new object[] { 4, 2, Cursor.CursorSide.Left }, new object[] { cursor.X, cursor.Y, cursor.Side });
                Assert.Equal(Block.Types.Wall, Lorbetia._201x.Snow.Field.Instance[0, 0].BlockType);
                // Rotating left: block 0 takes block 2's cell, 2 takes 1's, 1 takes 0's.
                Assert.Same(blocks[0], Lorbetia._201x.Snow.Field.Instance[cells[2][0], cells[2][1]]);
                Assert.Same(blocks[2], Lorbetia._201x.Snow.Field.Instance[cells[1][0], cells[1][1]]);
                Assert.Same(blocks[1], Lorbetia._201x.Snow.Field.Instance[cells[0][0], cells[0][1]]);
                Assert.Equal(BlockStatus.Placed, blocks[0].State);
            }
        }

        [Fact]
        public void TheShipMovesWithTheArrowKeysAndButton8EndsTheGame()
        {
            // The cast is needed to reach game.Player.
            var game = (Lorbetia._201x.Stg.GameMain)Lorbetia._201x.Stg.GameMain.GameInfo.GameStarter();
            using (var core = GameRunner.Start(game))
            {
                GameRunner.Frames(core, 60, f =>
                {
                    if (f == 1) TestWindow.KeyDown(core, Keys.Right);
                    if (f == 11) TestWindow.KeyUp(core, Keys.Right);
                    // W is pressed and never released, so the loop ending well before frame 60 is
                    // what the tick count checks.
                    if (f == 20) TestWindow.KeyDown(core, Keys.W);
                });
                Assert.Equal(240f, game.Player.X);
                Assert.Equal(100f, game.Player.Y);
                Assert.InRange(core.TickCount, 21, 25);
            }
        }

        [Fact]
        public void TheCastanetClapsOncePerKeyPress()
        {
            var game = Lorbetia._201x.MiniGame.Castanet.GameMain.GameInfo.GameStarter();
            // Everything that could print, including Terminate, runs inside the lambda so Plays
            // captures it.
            var plays = GameRunner.Plays(() =>
            {
                using (var core = GameRunner.Start(game))
                {
                    GameRunner.Frames(core, 20, f =>
                    {
                        // Space is held from frame 2 to 6 and A from 10 to 14: two separate
                        // presses of different keys, each held for several frames.
                        if (f == 2 || f == 10) TestWindow.KeyDown(core, f == 2 ? Keys.Space : Keys.A);
                        if (f == 6 || f == 14) TestWindow.KeyUp(core, f == 6 ? Keys.Space : Keys.A);
                    });
                    game.Terminate();
                }
            });
            Assert.Equal(2, plays.Length);
            // Trim removes the '\r' that splitting on '\n' alone leaves at the end of a line.
            Assert.EndsWith("castanet.wav", plays[0].Trim());
        }

        [Fact]
        public void InYukiYokeThePlayerFollowsTheMouseAndSnowComesEvery30Frames()
        {
            var game = Lorbetia._201x.MiniGame.YukiYoke.GameMain.GameInfo.GameStarter();
            using (var core = GameRunner.Start(game))
            {
                // This moves the real mouse pointer to form point (400, 300) before any frame
                // runs.
                System.Windows.Forms.Cursor.Position = core.Form.PointToScreen(new System.Drawing.Point(400, 300));
                // The count is shared by every game made in this process, so only its changes count.
                var counts = new int[31];
                // counts[f] stores the count at each tick; 31 slots cover ticks 0 through 30.
                GameRunner.Frames(core, 31, f => counts[f] = Lorbetia._201x.MiniGame.YukiYoke.Yuki.ActiveYukiCount);
                // The player is read by reflection from the game's private field "player".
                var player = GameRunner.Private<Lorbetia._201x.MiniGame.YukiYoke.Player>(game, "player");
                Assert.Equal(new[] { 400, 300 }, new[] { player.X, player.Y });
                Assert.Equal(30000, player.Temperature);
                Assert.Equal(counts[0], counts[28]);
                Assert.Equal(counts[28] + 2, counts[29]);
                game.Terminate();
            }
        }
    }
}
