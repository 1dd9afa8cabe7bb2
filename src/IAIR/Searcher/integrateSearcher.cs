using System.Data;

namespace IAIR.Searcher
{
	/// <summary>
	/// The integrated search over documents and products.
	/// </summary>
	public class integrateSearcher
	{
		private string _query = "";

		public DataTable[] Results(string q, int start)
		{
			return Results(q, "", start);
		}

		/// <summary>
		/// [0] the knowledge nodes found; [1] up to ten matching items from row start, each with
		/// filesCount, the number of all matches.
		/// </summary>
		public DataTable[] Results(string q, string node, int start)
		{
			Matcher matcher = new Matcher(q, node, false);
			_query = matcher.Query;
			DataTable all = matcher.Select("SELECT f.dataid, f.fileTitle, f.fileType, f.fileUrl, f.fileAbstract, f.fileDate " +
				"FROM fileIndex f WHERE {0} ORDER BY f.fileId");
			DataTable page = all.Clone();
			page.Columns.Add("filesCount", typeof(int));
			for (int i = start; i < all.Rows.Count && i < start + 10; i++)
			{
				DataRow row = page.Rows.Add(all.Rows[i].ItemArray);
				row["filesCount"] = all.Rows.Count;
			}
			return new DataTable[] { matcher.KnowNodes(), page };
		}

		/// <summary>
		/// The words that the last search ran.
		/// </summary>
		public string GetQuery()
		{
			return _query;
		}
	}
}
