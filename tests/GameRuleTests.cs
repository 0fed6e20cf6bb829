/*
 * Drives the games through GameRunner and TestWindow and checks the state their rules produce.
 * Each test starts a game on a core, then feeds it key or mouse input at chosen frames, or calls
 * its Run step directly. Where a rule keeps its state in private fields, the test reads them
 * through GameRunner.Private. Statics.Rank is static, so it holds whatever an earlier game in the
 * same process left there.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Lorbetia._201x.Snow;
using Lorbetia._201x.MiniGame.YukiYoke;
using Lorbetia.DxLib.Graphics3D;
using Xunit;
using Cursor = Lorbetia._201x.Snow.Cursor;
using SnowField = Lorbetia._201x.Snow.Field;

namespace Lorbetia.Tests
{
    public class GameRuleTests
    {
        [Fact]
        public void SnowdropsCursorStopsAtTheFieldsEdges()
        {
            var game = Lorbetia._201x.Snow.GameMain.GameInfo.GameStarter();
            using (GameRunner.Start(game))
            {
                var cursor = Cursor.Instance;
                Func<object[]> at = () => new object[] { cursor.X, cursor.Y, cursor.Side };
                // More steps are taken than the field needs: the cursor ends at column 6 going
                // right and column 2 going left, its Side following the direction.
                for (int i = 0; i < 6; i++) cursor.MoveDirection(Direction.Right);
                Assert.Equal(new object[] { 6, 2, Cursor.CursorSide.Right }, at());
                for (int i = 0; i < 8; i++) cursor.MoveDirection(Direction.Left);
                Assert.Equal(new object[] { 2, 2, Cursor.CursorSide.Left }, at());
                // Up and down step to the neighbouring column; odd columns sit half a row lower.
                cursor.MoveDirection(Direction.Up);
                Assert.Equal(new object[] { 1, 2, Cursor.CursorSide.Right }, at());
                cursor.MoveDirection(Direction.Up);
                Assert.Equal(new object[] { 2, 3, Cursor.CursorSide.Left }, at());
                cursor.MoveDirection(Direction.Down);
                Assert.Equal(new object[] { 1, 2, Cursor.CursorSide.Right }, at());
            }
        }

        [Fact]
        public void SnowdropsRotatesRightAndABlockFallsIntoTheBlankBelowIt()
        {
            var game = Lorbetia._201x.Snow.GameMain.GameInfo.GameStarter();
            using (var core = GameRunner.Start(game))
            {
                var field = SnowField.Instance;
                var cursor = Cursor.Instance;
                // The three blocks under the cursor before the rotation, compared with the field
                // afterwards.
                var right = cursor.GetControlBlocks();
                Block faller = null;
                // The callback gets each frame's number: X is held for frames 1–2 to rotate, and Z
                // for frames 20–21 after the cursor is moved.
                GameRunner.Frames(core, 70, f =>
                {
                    if (f == 1) TestWindow.KeyDown(core, Keys.X);
                    if (f == 3) TestWindow.KeyUp(core, Keys.X);
                    if (f == 20)
                    {
                        // Over the blank column: the block from (4, 6) goes to (3, 6) above a blank.
                        cursor.MoveTo(4, 6, Cursor.CursorSide.Left);
                        faller = field[4, 6];
                        TestWindow.KeyDown(core, Keys.Z);
                    }
                    if (f == 22) TestWindow.KeyUp(core, Keys.Z);
                });
                Assert.Same(right[0], field[3, 2]);
                Assert.Same(right[1], field[3, 1]);
                Assert.Same(right[2], field[2, 2]);

                // In the frames that remain, the block drops one row into the blank, updates its
                // own coordinates and settles as placed.
                Assert.Same(faller, field[3, 5]);
                Assert.Equal(new[] { 3, 5 }, new[] { faller.X, faller.Y });
                Assert.Equal(Block.Types.Blank, field[3, 6].BlockType);
                Assert.Equal(BlockStatus.Placed, faller.State);
            }
        }

        [Fact]
        public void TheShipIsClampedToTheFieldAndSlowerOnDiagonals()
        {
            var game = (Lorbetia._201x.Stg.GameMain)Lorbetia._201x.Stg.GameMain.GameInfo.GameStarter();
            using (var core = GameRunner.Start(game))
            {
                var player = game.Player;
                // Up and Left are held from frame 0 for all twelve frames.
                GameRunner.Frames(core, 12, f =>
                {
                    if (f == 0) { TestWindow.KeyDown(core, Keys.Up); TestWindow.KeyDown(core, Keys.Left); }
                });
                // Equal moves on both axes from (200, 100) show the diagonal; 11 * 4 / 1.4 is
                // eleven moving frames at speed 4 divided by 1.4 on a diagonal.
                Assert.Equal(200 - player.X, player.Y - 100, 3);
                Assert.Equal(11 * 4 / 1.4f, player.Y - 100, 3);

                // The setters clamp: X stays within 0 to 400 and Y within 25 to 575.
                player.X = -5; player.Y = 1000;
                Assert.Equal(new[] { 0f, 575f }, new[] { player.X, player.Y });
                player.X = 401; player.Y = 24;
                Assert.Equal(new[] { 400f, 25f }, new[] { player.X, player.Y });
            }
        }

        [Fact]
        public void YukiYokeTemperatureLosesOnHitsStopsAtZeroAndRestartsOnClick()
        {
            var game = Lorbetia._201x.MiniGame.YukiYoke.GameMain.GameInfo.GameStarter();
            using (var core = GameRunner.Start(game))
            {
                // The mouse is placed at client point (400, 300) before the game reads it.
                System.Windows.Forms.Cursor.Position = core.Form.PointToScreen(new System.Drawing.Point(400, 300));
                game.Run();
                var player = GameRunner.Private<Player>(game, "player");
                var flake = GameRunner.Private<Yuki[]>(game, "yuki")[0];
                // A hit enables the flake 5 to the right of the player and runs one step.
                Action hit = () => { flake.Enabled = true; flake.X = player.X + 5; flake.Y = player.Y; game.Run(); };

                hit();
                Assert.False(flake.Enabled);
                // Otherwise each step raises temperature by 1, as the next checks show.
                Assert.Equal(29001, player.Temperature);
                game.Run();
                Assert.Equal(29002, player.Temperature);

                // From 29999, two steps reach 30000 and go no further.
                player.Temperature = 29999;
                game.Run(); game.Run();
                Assert.Equal(30000, player.Temperature);

                player.Temperature = 600;
                hit();
                // From 600 a hit brings temperature to 0, where later steps leave it.
                Assert.Equal(0, player.Temperature);
                game.Run();
                Assert.Equal(0, player.Temperature);

                flake.Enabled = true;
                // At zero a click restarts the game: temperature returns to 30000 and the
                // re-enabled flake is cleared.
                TestWindow.MouseDown(core);
                game.Run();
                Assert.Equal(30000, player.Temperature);
                Assert.False(flake.Enabled);
                game.Terminate();
            }
        }

        [Fact]
        public void YukiYokeSendsOneMoreFlakeEachWaveEvery600Frames()
        {
            var game = Lorbetia._201x.MiniGame.YukiYoke.GameMain.GameInfo.GameStarter();
            using (var core = GameRunner.Start(game))
            {
                System.Windows.Forms.Cursor.Position = core.Form.PointToScreen(new System.Drawing.Point(400, 300));
                // For 599 steps interval stays 2 and Rank 0; the 600th step raises interval to 3
                // and Rank by 0.125.
                for (int frame = 1; frame < 600; frame++) game.Run();
                Assert.Equal(2, GameRunner.Private<int>(game, "interval"));
                Assert.Equal(0f, Statics.Rank);
                game.Run();
                Assert.Equal(3, GameRunner.Private<int>(game, "interval"));
                Assert.Equal(0.125f, Statics.Rank);
                game.Terminate();
            }
        }

        [Fact]
        public void TheCastanetClapsOnThePressOnlyAndReopensOverFiveFrames()
        {
            var game = Lorbetia._201x.MiniGame.Castanet.GameMain.GameInfo.GameStarter();
            var plays = GameRunner.Plays(() =>
            {
                using (var core = GameRunner.Start(game))
                {
                    var twist = GameRunner.Private<PosZYAxisModelTransform>(game, "transform");
                    var seen = new float[20];
                    GameRunner.Frames(core, 20, f =>
                    {
                        seen[f] = twist.Twist;
                        if (f == 1) TestWindow.KeyDown(core, Keys.Space);
                        if (f == 4) TestWindow.KeyDown(core, Keys.Z);
                        if (f == 8) { TestWindow.KeyUp(core, Keys.Space); TestWindow.KeyUp(core, Keys.Z); }
                    });
                    // Twist is 0.3 while open and 0 from frame 2 to 8 while keys are held. After
                    // release at frame 8 it climbs back over frames 9 to 13, is about 0.3 by frame
                    // 14 and stays there.
                    Assert.Equal(0.3f, seen[0]);
                    Assert.All(seen.Skip(2).Take(7), t => Assert.Equal(0f, t));
                    Assert.True(seen[13] < 0.3f);
                    Assert.True(seen[14] >= 0.29f);
                    Assert.Equal(seen[15], seen[19]);
                    game.Terminate();
                }
            });
            // A single entry shows one clap for the Space press; the Z press while Space was held
            // added none.
            Assert.Single(plays);
        }
    }
}
