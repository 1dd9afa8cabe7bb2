using System.Data;

namespace IAIR.Searcher
{
	/// <summary>
	/// The product search as Search gives it, with a node filter, but null when no product
	/// matches.
	/// </summary>
	public class ProductSearcher : Search
	{
		public new DataTable[] Results(string q, int start)
		{
			return Found(base.Results(q, start));
		}

		public DataTable[] Results(string q, string node, int start)
		{
			return Found(Products(q, node, start));
		}

		private static DataTable[] Found(DataTable[] results)
		{
			return results[1].Rows.Count == 0 ? null : results;
		}
	}
}
