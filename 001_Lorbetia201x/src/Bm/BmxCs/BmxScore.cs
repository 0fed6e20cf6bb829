/*
 * Keeps chart data as 255 channels, numbered 0x00 to 0xFE. Each channel is a growable list of
 * BarEvents, one per bar. A BarEvent divides its bar into equal slots. Adding a row of a different
 * length grows the slot count to the least common multiple of the two lengths, so both the old and
 * the new positions land on exact slots.
 */
using System;using System.Collections.Generic;using System.Diagnostics;using Lorbetia._201x.Bm.BmxCs;

namespace Lorbetia._201x.Bm.BmxCs
{
	/// <summary>
	/// 小節のリスト
	/// </summary>
	public class BmxScore
	{

		private Channel[] channels;

		public BmxScore()
		{
			// Sized 0xFF so that every two-digit hex channel number up to FE is a valid index.
			channels = new Channel[0xfe + 1];
			for (int i = 0; i <= 0xfe; ++i)
				channels[i] = new Channel();
		}

		public Channel this[int index]
		{
			get { return channels[index]; }
		}

		/// <summary>
		/// 譜面のみ格納
		/// </summary>
		public class BarEvent
		{
			/// <summary>
			/// 基数に対してtickを算出できるコレクション
			/// </summary>
			private List<float>[] data;

			/// <summary>
			/// あたり判定用 : dataが初期化されているか
			/// </summary>
			private bool initialized;

			/// <summary>
			/// 小節内位置 [0.0, division - 1] で取得できる配列
			/// </summary>
			/// <param name="tick"></param>
			/// <returns></returns>
			public IList<float> this[int tick]
			{
				// Returns null before any data is added; individual slots may also be null.
				get { return initialized ? data[tick] : null; }
			}

			/// <summary>
			/// 小節の分解能
			/// </summary>
			public int DivisionNum
			{
				get { return initialized ? data.Length : 0; }
			}

			public bool IsValid
			{
				get { return initialized; }
			}

			/// <summary>
			/// 小節線イベントにデータを追加する.
			/// </summary>
			/// <param name="src">ソースとなる小節線情報</param>
			public void AddData(IList<float> src)
			{
				int size = src.Count;

				// 配列に0データしかないならば何もしない
				bool containsNotEmpty = false;
				foreach (float f in src)
				{
					if (f != 0)
					{
						containsNotEmpty = true;
						break;
					}
				}
				// An all-zero row is dropped entirely, so a bar that only ever gets zeros stays
				// invalid.
				if (!containsNotEmpty) return;

				// 配列のサイズを拡張
				ExtendDivision(size);

				// The stride between source positions; for example, 6 slots and a row of 3 give
				// stride 2, so the cells go to slots 0, 2 and 4.
				int ext = data.Length / size;

				// データを突っ込む
				for (int i = 0; i < size; ++i)
				{
					// A list is created even for a zero cell, so that position has a non-null,
					// empty entry.
					if (data[i * ext] == null) data[i * ext] = new List<float>(1);
					if (src[i] != 0)
						data[i * ext].Add(src[i]);
				}
			}

			public void ExtendDivision(int size)
			{
				if (!initialized)
				{
					data = new List<float>[size];
					initialized = true;
					return;
				}

				// 拡張後のサイズ
				int ext = checked(data.Length / GCD(data.Length, size) * size);

				// When the new length divides the current one, ext equals the current length and
				// the array is kept as it is.
				if (ext > data.Length)
				{
					// 拡張
					int size0 = data.Length;  // 拡張前のサイズ
					int multi = ext / size0;  // この数ごとにinsert
					List<float>[] newData = new List<float>[ext];
					for (int i = 0; i < size0; ++i)
					{
						// Old slot i moves to slot i*multi; for example, going from 4 to 12 slots
						// moves slot 1 to slot 3.
						newData[i * multi] = data[i];
					}
					data = newData;
				}
			}

			/// <summary>
			/// 最大公約数を計算する。
			/// </summary>
			/// <param name="a"></param>
			/// <param name="b"></param>
			/// <returns></returns>
			private static int GCD(int a, int b)
			{
				if (a < 0) throw new ArgumentException("負の値は使用できません。", "a");
				if (b < 0) throw new ArgumentException("負の値は使用できません。", "b");
				// Euclid's algorithm; GCD(a, 0) returns a.
				if (b != 0)
				{
					do
					{
						int r = a % b;
						a = b;
						b = r;
					} while (b != 0);
				}
				return a;
			}
		}

		public class Channel
		{
			private List<BarEvent> events;

			public Channel()
			{
				events = new List<BarEvent>();
			}

			public int Size
			{
				get { return events.Count; }
			}

			public BarEvent this[int index]
			{
				// Returns null past the end or for a missing bar, and does not grow the list.
				get { return events.Count <= index ? null : events[index]; }
			}

			public BarEvent GetBarEvent(int index)
			{
				// Pads the list with nulls up to the requested bar, then creates that bar on first
				// access.
				while (events.Count <= index)
				{
					events.Add(null);
				}

				return events[index] ?? (events[index] = new BarEvent());
			}
		}
	}
}
