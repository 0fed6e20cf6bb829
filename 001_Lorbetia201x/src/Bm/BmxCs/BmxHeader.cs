/*
 * Stores header values under case-insensitive keys by uppercasing every key on both read and
 * write. It looks up indexed definitions by appending the index, as two base-36 digits, to a type
 * name such as WAV. BPM and STOP lookups try a second name when the first key is absent.
 */
using System;using System.Collections.Generic;using System.Collections;using System.Diagnostics;using System.Configuration;using System.Text;

namespace Lorbetia._201x.Bm.BmxCs
{
	/// <summary>
	/// BMS/BME/BMXのヘッダ情報
	/// </summary>
	public class BmxHeader
	{
		private Dictionary<string, string> headers = new Dictionary<string, string>();

		public string this[string key]
		{
			get
			{
				string s = key.ToUpper();
				string ret = null;
				if (headers.ContainsKey(s))
				{
					ret = headers[s];
					// A missing key yields null, while a stored key never yields null, so callers
					// can tell an absent key from an empty one.
					if (ret == null) ret = "";
				}

				return ret;
			}
			set { headers[key.ToUpper()] = value ?? ""; }
		}

		public string GetDefinition(string type, int index)
		{
			// For example, GetWAV(46) reads the key "WAV1A".
			return this[type.ToUpper() + Base36.ToBase36(index)];
		}

		public string GetWAV(int index)
		{
			return GetDefinition("WAV", index);
		}

		public string GetBMP(int index)
		{
			return GetDefinition("BMP", index);
		}

		public string GetBPM(int index)
		{
			// The ?? fallback depends on the indexer returning null only for keys that were never
			// set.
			return GetDefinition("BPM", index) ?? GetDefinition("EXBPM", index);
		}

		public string GetTEXT(int index)
		{
			return GetDefinition("TEXT", index);
		}

		public string GetSTOP(int index)
		{
			return GetDefinition("STOP", index) ?? GetDefinition("STP", index);
		}
	}
}
