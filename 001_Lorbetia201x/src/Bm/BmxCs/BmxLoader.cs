/*
 * Reads a chart file line by line as Shift-JIS and fills a new Bmx. Branch commands push and
 * update BranchHelper frames on a stack. Each other #-line is kept only when every open frame
 * reports Status true. Branch numbers come from an INumberGenerator, which defaults to a fresh
 * RandomGenerator, and each drawn number is added to Bmx.Pattern. A tag followed by whitespace
 * becomes a header value. A tag followed by a colon is split into a bar number, a channel and
 * two-character data cells, which are stored in Score.
 */
using System;using System.Collections.Generic;using System.Collections;using System.Diagnostics;using System.Configuration;using System.Text;using System.IO;using System.Text.RegularExpressions;using System.Globalization;
using System.Linq;

namespace Lorbetia._201x.Bm.BmxCs
{
	public class RandomGenerator : INumberGenerator
	{
		private Random rnd;

		public RandomGenerator(int seed)
		{
			rnd = new Random(seed);
		}

		public RandomGenerator()
		{
			rnd = new Random();
		}

		/// <summary>
		/// 1以上、指定された値以下の整数を返します。
		/// </summary>
		/// <param name="maxNumber"></param>
		/// <returns></returns>
		public int Next(int maxNumber)
		{
			// Random.Next(max) returns 0 to max-1, so adding 1 gives the range 1 to max.
			return this.rnd.Next(maxNumber) + 1;
		}
	}

	public class TableGenerator : INumberGenerator
	{
		private int[] table;
		private int index;

		public TableGenerator(int[] table)
		{
			this.table = table;
			index = 0;
		}

		public int Next(int maxNumber)
		{
			// Wraps back to the start of the table so the values repeat in a cycle.
			if (index == table.Length) index = 0;
			// Maps a table entry into 1..maxNumber; for example, entry 4 with maxNumber 3 gives
			// 1+1 = 2.
			return 1 + table[index++] % maxNumber;
		}
	}

	/// <summary>
	/// Bmxを出力するクラス
	/// </summary>
	public static class BmxLoader
	{

		public static Bmx Load(string filename)
		{
			return Load(filename, null);
		}

		public static Bmx Load(string filename, INumberGenerator pattern)
		{
			StreamReader sr = new StreamReader(
				new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read),
				Encoding.GetEncoding("shift-jis"));  // shift-jisで開く
			Bmx bmx = new Bmx(filename);

			Stack<BranchHelper> brackets = new Stack<BranchHelper>();

			if (pattern == null)
			{
				pattern = new RandomGenerator();
			}

			// メインループ
			using (sr)
			while (!sr.EndOfStream)
			{
				string line = sr.ReadLine();

				// St_Malefice.bmeはメールアドレスに「#」がついているっぽい。
				if (line.StartsWith("%url", StringComparison.CurrentCultureIgnoreCase) ||
					line.StartsWith("%mail", StringComparison.CurrentCultureIgnoreCase))
				{
					// Rewrites these lines to begin with '#' so they go through the normal tag
					// parsing below.
					line = "#" + line.Substring(1);
				}

				// Only '#' lines longer than three characters are processed; all other lines are
				// ignored.
				if (line.Length > 3 && line[0] == '#')
				{
					int n = 0;
					// Moves n to the first whitespace or colon after '#'. If there is none, n is
					// stepped back to the last character. For example, "#TITLE foo" gives tag
					// "TITLE" and value "foo", and "#BACKBMP" gives tag "BACKBMP" with an empty
					// value.
					do
					{
						++n;
					} while (n < line.Length && !Char.IsWhiteSpace(line[n]) && line[n] != ':');
					if (n == line.Length) --n;

					char c = line[n];
					string tag = line.Substring(1, n).Trim().ToUpper();
					string value = line.Substring(n + 1).Trim();

					int k;

					switch (tag)
					{
						case "RANDOM":
							// Unlike SWITCH, RANDOM pushes a frame even inside a skipped switch.
							brackets.Push(new BranchHelper(BranchHelper.BranchMode.RANDOM, k = pattern.Next(int.Parse(value))));
							bmx.Pattern.Add(k);
							break;

						case "SETRANDOM":
							// Uses the given value directly, and that value is not recorded in
							// Pattern.
							brackets.Push(new BranchHelper(BranchHelper.BranchMode.RANDOM, int.Parse(value)));
							break;

						case "IF":
							// IF, ELSE, ENDIF and ENDRANDOM assume a frame is open, because Peek
							// on an empty stack throws.
							if (brackets.Peek().Mode != BranchHelper.BranchMode.RANDOM)
								break;
							brackets.Peek().Now = int.Parse(value);
							break;

						case "ELSE":
							if (brackets.Peek().Mode != BranchHelper.BranchMode.RANDOM)
								break;
							// Negating Now makes Status accept any value other than the one
							// tested. For example, with Generated 2, "#IF 1" sets Now to 1 and
							// Status is false; ELSE then sets Now to -1, and Status is true
							// because -2 differs from -1.
							brackets.Peek().Now = -brackets.Peek().Now;
							break;

						case "ENDIF":
							if (brackets.Peek().Mode != BranchHelper.BranchMode.RANDOM)
								break;
							// Setting Now to null lets every line pass again until the next IF.
							brackets.Peek().Now = null;
							break;

						case "ENDRANDOM":
							if (brackets.Peek().Mode != BranchHelper.BranchMode.RANDOM)
								break;
							brackets.Pop();
							break;

						case "SWITCH":
							if (brackets.Count > 0 && brackets.Peek().Skip) break;
							brackets.Push(new BranchHelper(BranchHelper.BranchMode.SWITCH, k = pattern.Next(int.Parse(value))));
							bmx.Pattern.Add(k);
							break;

						case "SETSWITCH":
							if (brackets.Count > 0 && brackets.Peek().Skip) break;
							brackets.Push(new BranchHelper(BranchHelper.BranchMode.SWITCH, int.Parse(value)));
							break;

						case "CASE":
							// A case activates only if its value equals the drawn number, no
							// earlier case or default is active, and no SKIP has been seen.
							if (brackets.Peek().Mode != BranchHelper.BranchMode.SWITCH || brackets.Peek().Skip || brackets.Peek().Now != null || int.Parse(value) != brackets.Peek().Generated)
								break;
							brackets.Peek().Now = int.Parse(value);
							break;

						case "SKIP":
							if (brackets.Peek().Mode != BranchHelper.BranchMode.SWITCH || brackets.Peek().Now == null)
								break;
							// Marks the active case as finished, so Status stays false until
							// ENDSW.
							brackets.Peek().Skip = true;
							break;

						case "DEF":
							if (brackets.Peek().Mode != BranchHelper.BranchMode.SWITCH || brackets.Peek().Skip || brackets.Peek().Now != null)
								break;
							// The default branch activates only when no case matched first.
							brackets.Peek().Now = brackets.Peek().Generated;
							break;

						case "ENDSW":
							if (brackets.Peek().Mode != BranchHelper.BranchMode.SWITCH)
								break;
							brackets.Pop();
							break;

						default:
							// All returns true on an empty stack, so lines outside any branch are
							// always kept.
							if (brackets.All(b => b.Status))
							{
								// Handles a tag with nothing after it, which is stored as an empty
								// header value.
								if (n == line.Length - 1 && !Char.IsWhiteSpace(c) && c != ':') bmx.Header[tag] = "";
								else if (Char.IsWhiteSpace(c)) bmx.Header[tag] = value;
								else if (c == ':')
								{
									string data = line.Substring(n + 1);
									// The tag holds three decimal digits for the bar and two hex
									// digits for the channel; for example, "#00211:0101" is bar 2,
									// channel 0x11.
									int bar = int.Parse(line.Substring(1, 3));
									int ch = int.Parse(line.Substring(4, 2), NumberStyles.AllowHexSpecifier);
									List<float> list;
									// Channel 2 holds a single decimal number instead of a list of
									// cells.
									if (ch == 2)
									{
										list = new List<float>(1);
										list.Add(float.Parse(data));
									}
									else if (ch == 3 || (0x0B <= ch && ch <= 0x0E))
									{
										list = new List<float>(4);
										// Channels 3 and 0x0B to 0x0E hold hexadecimal cells, read
										// two characters at a time.
										for (int i = 0; i < data.Length; i += 2)
											list.Add(int.Parse(data.Substring(i, 2).Trim(), NumberStyles.AllowHexSpecifier));
									}
									else
									{
										list = new List<float>(4);
										for (int i = 0; i < data.Length; i += 2)
											list.Add(Base36.ToInt(data.Substring(i).Trim()));
									}
									// GetBarEvent creates the bar if needed, so bars may be filled
									// in any order.
									bmx.Score[ch].GetBarEvent(bar).AddData(list);
								}
							}
							break;
					}
				}
			}

			return bmx;
		}

		/// <summary>
		/// One open RANDOM or SWITCH block. Generated is the number drawn, Now is the active IF or
		/// CASE value (null when none is active), and Skip records that a SKIP was seen.
		/// </summary>
		private class BranchHelper
		{
			public enum BranchMode { RANDOM, SWITCH };

			private BranchMode _mode;

			public BranchMode Mode
			{
				get { return _mode; }
				set { _mode = value; }
			}
			private int _generated;

			public int Generated
			{
				get { return _generated; }
				set { _generated = value; }
			}
			private int? _now;

			public int? Now
			{
				get { return _now; }
				set { _now = value; }
			}
			private bool _skip;

			public bool Skip
			{
				get { return _skip; }
				set { _skip = value; }
			}

			public BranchHelper(BranchMode mode, int pattern)
			{
				this._mode = mode;
				this._generated = pattern;
				this._now = null;
				this._skip = false;
			}

			public bool Status
			{
				get
				{
					// A SWITCH frame accepts lines only inside an active case or default, up to
					// its SKIP.
					if (Mode == BranchMode.SWITCH) return !Skip && Now != null;
					// A RANDOM frame accepts lines outside any IF, or when the tested value
					// matches the drawn one.
					if (Now == null || Generated == Now) return true;
					if (Now < 0) return -Generated != Now;
					return false;
				}
			}
		}

	}
}
