using System.Data;

namespace IAIR.Searcher
{
	/// <summary>
	/// The product search: [0] the knowledge nodes found; [1] and [2] the matching products from
	/// row start. The tables are empty when nothing matches.
	/// </summary>
	public class Search
	{
		public DataTable[] Results(string q, int start)
		{
			return Products(q, "", start);
		}

		protected DataTable[] Products(string q, string node, int start)
		{
			Matcher matcher = new Matcher(q, node, true);
			DataTable products = matcher.Select("SELECT m.dataID AS dataid, m.img, m.brand, m.code, m.netType, m.zpcz, m.zpsws, m.mp3ls " +
				"FROM mobile m, fileIndex f WHERE f.dataid = m.dataID AND {0} ORDER BY f.fileId");
			for (int i = 0; i < start && products.Rows.Count > 0; i++)
				products.Rows.RemoveAt(0);
			return new DataTable[] { matcher.KnowNodes(), products, products };
		}
	}
}
