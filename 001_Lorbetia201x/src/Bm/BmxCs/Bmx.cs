/*
 * Holds one loaded chart. It keeps the header definitions, the per-channel bar data, the source
 * file name and the numbers drawn for branch commands. The constructor creates each of these
 * empty, and BmxLoader fills them in. CreateTimingTable passes this whole chart to a new
 * BmxTimingTable.
 */
using System;using System.Collections.Generic;using System.Collections;using System.Diagnostics;using System.Configuration;

namespace Lorbetia._201x.Bm.BmxCs
{
	/// <summary>
	/// BMSON形式で、BMS/PMS/BMXの譜面情報を格納します。
	/// </summary>
	public class Bmx
	{
		private BmxHeader header;
		private BmxScore score;
		private string filename;
		/// <summary>
		/// Numbers drawn for each #RANDOM and #SWITCH, in the order they appear in the file.
		/// </summary>
		private List<int> pattern;

		public BmxHeader Header { get { return header; } }
		public BmxScore Score { get { return score; } }
		public string FileName { get { return filename; } }
		public List<int> Pattern { get { return pattern; } }

		public Bmx(string filename)
		{
			this.filename = filename;

			header = new BmxHeader();
			score = new BmxScore();
			pattern = new List<int>();
		}

		public BmxTimingTable CreateTimingTable()
		{
			return new BmxTimingTable(this);
		}
	}
}
