/*
 * Reads stage definitions from the text file Resources\Castanet.StageData when a RhythmMaster is
 * constructed. The file is read one line at a time. Blank lines and lines whose first non-space
 * character is a hyphen are skipped, and every other line is split at '=' into a key and a value.
 * Integer keys fill the Stage being built, and a "rhythm" key reads the following raw lines as
 * Blocks until a line that is exactly "end" or the end of the file. Each Block line is turned into
 * groups of booleans.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Lorbetia.DxLib;
using Lorbetia.DxLib.Graphics2D;

namespace Lorbetia._201x.MiniGame.Castanet
{
	class RhythmMaster
	{
		public IDrawer Drawer
		{
			get { return null; }
		}

		public RhythmMaster()
		{
			readStage();
		}

		/// <summary>
		/// ステージ情報を読み込みます
		/// </summary>
		/// <returns></returns>
		private void readStage()
		{
			//ステージを保存しておくリスト
			List<Stage> stages = new List<Stage>();

			//ファイルを開いて
			using (System.IO.StreamReader sr = new System.IO.StreamReader("Resources\\Castanet.StageData"))
			{
				//現在記入中のステージ情報
				//本当はこんなの作る必要はないんだけど、これしか解らんかった
				Stage stage = new Stage();

				//終わりに来るまでぐるぐる回す
				while (!sr.EndOfStream)
				{
					//一行読み取って
					string line = sr.ReadLine();

					//空だったらスルー
					//先頭がハイフンだったらスルー(途中にあった場合は消えるけど)
					if (!string.IsNullOrWhiteSpace(line) && line.Trim()[0] != '-')
					{
						//Dropはステージ情報とリズム情報の確認
						string title, content;
						{
							// Only the text before the first '=' and the text between the first
							// and second '=' are used. With no '=', content is null, and a known
							// integer key then makes int.Parse throw.
							string[] split = line.Split('=');
							title = split[0];
							content = split.Length >= 2 ? split[1] : null;
						}

						#region リズムとブロック一個が読み取れる状態か
						// The key is compared exactly, so surrounding spaces or a different case
						// stop it from matching. Unknown keys fall through the switch below and
						// are ignored.
						if (title == "rhythm")
						{
							// Rows after "rhythm=" are block lines up to "end" or the end of the
							// file.
							string bLine = sr.ReadLine();

							List<Block> blocks = new List<Block>();

							// Lines inside the rhythm section are not filtered, so a blank or
							// hyphen line there becomes a Block of its own, and a blank line gives
							// one empty group.
							while (bLine != null && bLine!="end")
							{
								blocks.Add(new Block(bLine));
								bLine = sr.ReadLine();
							}

							// A later "rhythm" section replaces the Blocks read earlier instead of
							// appending to them.
							stage.Blocks = blocks.ToArray();
						}
						#endregion

						#region ステージ情報
						else
						{
							switch (title)
							{
								case "stage":
									stage.StageNumber = int.Parse(content);
									break;

								case "bpm":
									stage.BPM = int.Parse(content);
									break;

								case "beat":
									stage.Beat = int.Parse(content);
									break;

								case "difficulty":
									stage.Difficulty = int.Parse(content);
									break;
							}
						} 
						#endregion
					}
				}
			}
		}

		/// <summary>
		/// ステージをセットアップ
		/// </summary>
		/// <param name="stageIndex"></param>
		public void Setup(int stageIndex)
		{

		}

		/// <summary>
		/// 一小節分進む
		/// </summary>
		public void Move()
		{

		}

		public class Block
		{
			/// <summary>
			/// 押すリズムと間隔。1のときは鳴らす、2と3のときは止める
			/// </summary>
			public bool[][] Session { get; private set; }

			public Block(string srcline)
			{
				List<bool[]> l = new List<bool[]>();

				//スペースで分けて、分けたものを1とそれ以外で分けて、boolの配列を作って、配列のリストに入れる。
				foreach (var sec in srcline.Split(' '))
				{
					// Every character other than '1' becomes false. For example, "1010 0110" gives
					// [[T,F,T,F],[F,T,T,F]], and two spaces in a row produce an empty group
					// between them.
					l.Add(Array.ConvertAll(sec.ToCharArray(), c => c == '1'));
				}

				//Blockの値に代入
				Session = l.ToArray();
			}
		}

		/// <summary>
		/// レベルデザインの入れ物のクラス。
		/// LevelはBlockをテンポ順にならべたもの、つまり一枚の譜面
		/// </summary>
		public class Stage
		{
			/// <summary>
			/// ステージ番号
			/// </summary>
			public int StageNumber { get; set; }

			/// <summary>
			/// テンポ。BPMで割ると一小節。
			/// </summary>
			public int BPM { get; set; }

			/// <summary>
			/// 4/4拍子、3/4拍子かの指針
			/// </summary>
			public int Beat { get; set; }

			/// <summary>
			/// 難易度。今登録されているBlockの数で計算する。
			/// </summary>
			public int Difficulty { get; set; }

			//実際のレベルデータ
			public Block[] Blocks { get; set; }
		}

	}
}
