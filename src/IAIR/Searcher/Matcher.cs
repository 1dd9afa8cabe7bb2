using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using Connet;
using IAIR.Utility;

namespace IAIR.Searcher
{
	/// <summary>
	/// The condition on the index (fileIndex f) that a query and a node filter give, shared by the
	/// searchers: every word must stand in the title, the abstract or the keywords.
	/// </summary>
	internal class Matcher
	{
		private string[] _words;
		private string _where;
		private Hashtable _parameters = new Hashtable();

		/// <summary>
		/// node: "TreeName_Serial" for that node and those under it, a tree's name alone for that
		/// tree, or "" for no filter. products: only the products (fileType 3).
		/// </summary>
		public Matcher(string q, string node, bool products)
		{
			_words = q.Split(new char[] { ' ', '　' }, StringSplitOptions.RemoveEmptyEntries);
			_where = _words.Length == 0 ? "1 = 0" : "1 = 1";
			if (products)
				_where += " AND f.fileType = 3";
			for (int i = 0; i < _words.Length; i++)
			{
				_where += " AND (f.fileTitle LIKE @w" + i + " OR f.fileAbstract LIKE @w" + i + " OR f.keywords LIKE @w" + i + ")";
				_parameters["@w" + i] = "%" + _words[i] + "%";
			}
			if (node != "")
			{
				string treeName = node;
				string serial = "";
				int k = node.LastIndexOf('_');
				if (k > 0 && PublicModel.FindKnowNode(node.Substring(0, k), node.Substring(k + 1)) != null)
				{
					treeName = node.Substring(0, k);
					serial = node.Substring(k + 1);
				}
				_where += " AND f.fileId IN (SELECT n.fileId FROM nodeItem n WHERE n.treeName = @tree AND n.serial LIKE @serial)";
				_parameters["@tree"] = treeName;
				_parameters["@serial"] = serial + "%";
			}
		}

		/// <summary>
		/// The words that the search ran, joined by spaces.
		/// </summary>
		public string Query
		{
			get
			{
				return String.Join(" ", _words);
			}
		}

		/// <summary>
		/// Runs a query whose {0} stands for the condition.
		/// </summary>
		public DataTable Select(string sql)
		{
			SqlCommand command = new SqlCommand(String.Format(sql, _where));
			foreach (DictionaryEntry parameter in _parameters)
				command.Parameters.AddWithValue((string)parameter.Key, parameter.Value);
			return Server.CurServer.Select(command);
		}

		/// <summary>
		/// The loaded knowledge nodes that matching items are filed under, in column KnowNode,
		/// ordered by tree and serial.
		/// </summary>
		public DataTable KnowNodes()
		{
			DataTable nodes = new DataTable();
			nodes.Columns.Add("KnowNode", typeof(KnowNode));
			foreach (DataRow row in Select("SELECT DISTINCT n.treeName, n.serial FROM nodeItem n, fileIndex f " +
				"WHERE n.fileId = f.fileId AND {0} ORDER BY n.treeName, n.serial").Rows)
			{
				KnowNode kn = PublicModel.FindKnowNode(row["treeName"].ToString(), row["serial"].ToString());
				if (kn != null)
					nodes.Rows.Add(new object[] { kn });
			}
			return nodes;
		}
	}
}
