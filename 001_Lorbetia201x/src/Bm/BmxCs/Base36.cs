/*
 * Converts between base-36 text and integers. ToInt folds each digit, left to right, into a
 * running value and accepts 0-9 and letters in either case. ToBase36 builds uppercase digits by
 * recursion and pads a one-digit result to two digits.
 */
using System;using System.Collections.Generic;using System.Collections;using System.Diagnostics;using System.Configuration;using System.Text;

namespace Lorbetia._201x.Bm.BmxCs
{
	/// <summary>
	/// 基数36変換クラス
	/// </summary>
	public static class Base36
	{

		/// <summary>
		/// 基数36→10に変換
		/// </summary>
		/// <param name="b36"></param>
		/// <returns></returns>
		public static int ToInt(string b36, int length)
		{
			int ret = 0;
			// Clamps the digit count to the string, so a short string is read whole instead of
			// indexing past its end.
			if (b36.Length < length) length = b36.Length;
			for (int i = 0; i < b36.Length && i < length; i++)
			{
				// 1. 文字が36進数領域内にあるか確認
				// 2. 10足す
				char c = b36[i];
				// Each digit multiplies the total so far by 36; for example "ZZ" gives 35*36+35 =
				// 1295.
				if ('0' <= c && c <= '9') ret = ret * 36 + (c - '0');
				else if ('a' <= c && c <= 'z') ret = ret * 36 + (c - 'a') + 10;
				else if ('A' <= c && c <= 'Z') ret = ret * 36 + (c - 'A') + 10;
				else throw new ArgumentException(string.Format("不正な文字が含まれています : {0}文字目 '{1}'", i, c), "b36");
			}
			return ret;
		}

		public static int ToInt(string b36)
		{
			// By default only the first two characters are read, which matches two-digit
			// definition indexes.
			return ToInt(b36, 2);
		}

		public static string ToBase36(int i)
		{
			StringBuilder sb = new StringBuilder();
			ToBase36(sb, i);
			// Pads a single digit, so 5 becomes "05".
			if (sb.Length == 1) sb.Insert(0, '0');
			return sb.ToString();
		}

		private static void ToBase36(StringBuilder sb, int i)
		{
			// Stops the recursion once the quotient reaches zero.
			if (i == 0) return;
			int rest;
			int n = Math.DivRem(i, 36, out rest);
			char c;
			if (rest < 10) c = (char)('0' + rest);
			else c = (char)('A' + rest - 10);
			// Higher digits are appended before this one, so the text comes out most significant
			// first; for example 46 gives DivRem 1 rest 10, which is "1A".
			ToBase36(sb, n);
			sb.Append(c);
		}
	}
}
