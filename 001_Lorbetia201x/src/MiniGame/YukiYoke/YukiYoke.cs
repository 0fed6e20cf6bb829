/*
 * Runs the snow-dodging game using a fixed pool of 4096 Yuki flakes and one Player. Every 30
 * frames it spawns `interval` flakes by reusing the first disabled ones, and every 600 frames it
 * raises `interval` and Statics.Rank. A flake within 16px of the player is disabled and costs 1000
 * temperature units, and the other flakes move. When the temperature reaches zero, mouse input
 * resets the round. Everything is drawn into an off-screen DrawScreen, and that screen is then
 * drawn to the window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorbetia.DxLib;
using Lorbetia.DxLib.Graphics2D;
using Lorbetia.DxLib.Graphics2D.Shape;
using Lorbetia.DxLib.GraphDecorator;
using System.Windows.Forms;

namespace Lorbetia._201x.MiniGame.YukiYoke
{
	public static class Statics
	{
		/// <summary>
		/// Advances the enumerator and returns its new value, or default(T) (0 for float) once it
		/// is exhausted. The random enumerator used here has no end.
		/// </summary>
		public static T Pop<T>(this System.Collections.Generic.IEnumerator<T> e)
		{
			if (!e.MoveNext())
				return default(T);

			return e.Current;
		}

		public static float Rank { get; set; }
	}

	class GameMain : IGame
	{
		private const string Description = "マウスで雪を避けるだけのくそゲー。\r\n(土日スレ投下作品)\r\n\r\nスタート時の温度を体温に近い値にするとか、マウスを画面端に持って行ったらインジケータの向きが変わるとか、無駄な所にこだわってそして時間が消えた。\r\n雪の動きも無駄に3次曲線的なものを使ってるけど、全然生かされていない。\r\nあげく、投下数時間後にゲームシステムの穴を指摘される始末。\r\n";
		private const int YukiCount = 4096;

		static GameMain()
		{
			// Registers a factory lambda, so a GameMain is created only when the game is actually
			// chosen.
			GameMain.GameInfo = new GameInformation("YukiYoke", "雪避け", Description, () => new GameMain());
		}
		/// <summary>
		/// ゲーム情報。
		/// インスタンス化せずに参照するだけ。
		/// </summary>
		public static GameInformation GameInfo { get; private set; }





		/// <summary>
		/// 雪画像
		/// </summary>
		Graph yukiGraph;

		/// <summary>
		/// プレイヤー画像
		/// </summary>
		Graph playerGraph;

		/// <summary>
		/// 雪集合
		/// </summary>
		Yuki[] yuki;

		/// <summary>
		/// 出現frameの初期化用
		/// </summary>
		int frames;

		/// <summary>
		/// 乱数
		/// </summary>
		IEnumerator<float> random;

		Core dxlib;
		DrawScreen screen;
		DrawTargetDecorator<double> screenDrawer;
		Player player;
		int interval;

		public GameMain()
		{

		}

		/// <summary>
		/// ゲーム開始時の初期化処理です。
		/// </summary>
		public void Initialize()
		{
			dxlib = Program.DxLib;

			//画像のロード
			if (yukiGraph == null) yukiGraph = new Graph("Resources\\yuki.bmp");
			if (playerGraph == null) playerGraph = new Graph("Resources\\player.bmp");

			//変数の初期化
			this.player = new Player();

			//画面設定
			dxlib.SetBackgroundColor(0, 0, 0);

			//画面描画要素の初期化
			{
				// Slot 0 renders into the off-screen screen, and slot 1 copies that screen to the
				// window.
				dxlib.Drawer.List[0] = screenDrawer = new DrawTargetDecorator<double>(dxlib, screen = new DrawScreen(Program.DxLib.WindowWidth, Program.DxLib.WindowHeight));
				{
					// A black rectangle the size of the window, blended at alpha 96, is placed
					// under key 0 of the off-screen target.
					screenDrawer.List.Add(0, new BlendDecorator<int>
						{
							BlendMode = BlendMode.Alpha,
							BlendParam = 96,

							List = { { 0, new Rectangle { Fill = true,
									FillColor = new Color { R = 0, G = 0, B = 0 },
									Left = 0,
									Top = 0,
									Width = Program.DxLib.WindowWidth,
									Height = Program.DxLib.WindowHeight
								} } }
						});

					screenDrawer.List.Add(3, player.Drawer);
				}

				dxlib.Drawer.List[1] = new GraphDrawer(screen)
				{
					Enabled = true,
					Translation = false,

					X = 0,
					Y = 0,
				};

				// The pool is built once. The key 2 + i/4096 gives each flake a distinct key
				// between 2 and 3, below the player's 3. On a later Initialize the flakes are only
				// disabled.
				if (yuki == null)
				{
					yuki = new Yuki[YukiCount];
					for (int i = 0; i < YukiCount; i++)
					{
						yuki[i] = new Yuki(yukiGraph);
						screenDrawer.List.Add(2 + (double)i / YukiCount, yuki[i].Drawer);
					}
				}
				else
				{
					foreach (var y in yuki)
						y.Enabled = false;
				}
			}

			// 色々と
			if (random == null)
				random = GetRandomEnumerator();

			frames = 0;

			interval = 2;

			Statics.Rank = 0f;
		}

		/// <summary>
		/// 1フレームの処理です。毎フレーム呼び出されます
		/// </summary>
		public void Run()
		{
			frames++;

			// create
			if ((frames % 30) == 0)
			{
				// For example, at frame 30 two flakes spawn, and after frame 600 three spawn every
				// 30 frames. If all 4096 are in use, FirstOrDefault returns null and that spawn is
				// skipped.
				for (int i = 0; i < interval; i++)
				{
					var s = yuki.FirstOrDefault(x => !x.Enabled);
					if (s != null)
						s.Initialize(random);
				}
			}

			if (frames % 600 == 0)
			{
				interval++;
				Statics.Rank += 0.125f;
			}

			foreach (var a in yuki.Where(x => x.Enabled))
			{
				// A squared distance below 256 means the flake is closer than 16px, which is
				// PlayerRadius. The player position is last frame's, because player.Move runs
				// afterwards.
				float d = (a.X - player.X) * (a.X - player.X) + (a.Y - player.Y) * (a.Y - player.Y);
				if (d < 256)
				{
					a.Enabled=false;
					player.Temperature -= 1000;
				}
				else
				{
					a.Move();
				}
			}

			player.Move();


			// This is exact equality, which works because Player.Move clamps the temperature to 0.
			// Reset runs when GetMouseInput returns 1.
			if (player.Temperature == 0)
			{
				if (DxLib.Lib.GetMouseInput() == 1)
					Reset();

			}
			else if (frames % 60 == 1)
			{

			}
		}

		/// <summary>
		/// Keeps the flake pool and the Player object, and only disables the flakes and restores
		/// the counters and temperature.
		/// </summary>
		private void Reset()
		{
			foreach (var p in yuki) p.Enabled = false;
			frames = 0;
			interval = 2;
			Statics.Rank = 0f;
			player.Reset();
		}


		private IEnumerator<float> GetRandomEnumerator()
		{
			var rand = new Random();

			while (true) yield return (float)rand.NextDouble();
		}

		/// <summary>
		/// ゲームの終了前に一回だけ呼ばれる処理です。
		/// </summary>
		public void Terminate()
		{
			yukiGraph.Dispose();
			playerGraph.Dispose();
			screen.Dispose();
		}

		/// <summary>
		/// ゲーム設定を返します
		/// </summary>
		/// <returns></returns>
		public GameSettings GetGameSettings()
		{
			// The 800 and 600 here match the clamp bounds in Player.Move and the spawn edges in
			// Yuki.Initialize.
			return new GameSettings(800, 600, -1, true, 60);
		}
	}
}
