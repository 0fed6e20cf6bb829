/*
 * Declares a data-table class that has only a parameterless constructor.
 */
namespace Lorbetia._201x.Bm.BmxCs
{
	class BmxDataTable
	{

		public BmxDataTable()
		{
		}
	}
}
