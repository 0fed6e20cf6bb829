/*
 * Starts the program: it sends error output to errout.txt, asks GameSelecter for a game, and
 * builds the Core wrapper from that game's settings. It then hooks game.Run into the main loop and
 * runs until the loop ends. Any exception is written to the error file, and Main returns 0 in
 * every path.
 */
using System;

using Lorbetia.DxLib;

namespace Lorbetia._201x
{
	/// <summary>
	/// プログラム初期化と終了処理を担当
	/// </summary>
	public class Program
	{
		/// <summary>
		/// メイン処理
		/// </summary>
		/// <param name="args"></param>
		[STAThread]
		public static int Main(string[] args)
		{
			using (var sw = new System.IO.StreamWriter("errout.txt"))
			{
				Console.SetError(sw);

				try
				{
					IGame game = GameSelecter.GetGame(args);

					// Game is published before the null check, so it can be null when no game was
					// selected.
					Game = game;

					if (game == null) return 0;

					var settings = game.GetGameSettings();

					DxLib = new Core(settings.WindowMode, null, settings.WindowHeight, settings.WindowWidth, settings.ColorDepth, settings.TargetFPS);

					using (DxLib)
					{
						game.Initialize();

						DxLib.MainLoop += game.Run;

						// If the display refresh rate differs from the target FPS, vsync is turned
						// off and a GameTimer paces the frames. A negative Wait result turns on
						// FrameSkip for that frame. This handler is added after game.Run, so it is
						// invoked after it.
						if (DxLib.RefreshRate != settings.TargetFPS)
						{
							DxLib.Vsync = false;

							var timer = new Util.GameTimer(settings.TargetFPS);
							timer.UpdateStartPoint();

							DxLib.MainLoop += () =>
								{
									DxLib.FrameSkip = timer.Wait() < 0;

								};
						}
						else
							DxLib.Vsync = true;


						DxLib.UpdateMode = Lorbetia.DxLib.ScreenUpdateMode.Flip;
						DxLib.AutoClearScreen = true;

						DxLib.Run();
						// Terminate runs only when Run returns normally; an exception skips it and
						// goes straight to the log.
						game.Terminate();
					}
				}
				catch (Exception e)
				{
					Console.Error.WriteLine(e);
				}
			}
			return 0;
		}


		/// <summary>
		/// DxLibライブラリのラッパーへの参照
		/// </summary>
		public static Core DxLib { get; private set; }

		/// <summary>
		/// 起動中のゲームへの参照
		/// </summary>
		public static IGame Game { get; private set; }
	}
}
