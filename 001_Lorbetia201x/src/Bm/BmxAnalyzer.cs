/*
 * Declares an analyzer class that is constructed from a BmxTimingTable.
 */
using Lorbetia._201x.Bm.BmxCs;

namespace Lorbetia._201x.Bm
{
	class BmxAnalyzer
	{
		public BmxAnalyzer(BmxTimingTable timingTable)
		{
		}
	}
}
