using System.Collections;
using System.Data;
using System.Data.SqlClient;
using Connet;
using IAIR.GenerelTree;

namespace IAIR.Utility
{
	/// <summary>
	/// The knowledge trees loaded at application start, shared by every page.
	/// </summary>
	public class PublicModel
	{
		private static Hashtable _trees = new Hashtable();	//tree name -> KnowTree

		/// <summary>
		/// Loads the trees that the user owns, with their nodes; parents sort before their children.
		/// </summary>
		internal static void LoadTrees(string userName)
		{
			SqlCommand command = new SqlCommand("SELECT t.treeName, n.serial, n.nodeName FROM KnowTree t, KnowNode n " +
				"WHERE t.treeName = n.treeName AND t.userName = @userName ORDER BY t.treeName, n.serial");
			command.Parameters.AddWithValue("@userName", userName);
			Hashtable trees = new Hashtable();
			foreach (DataRow row in Server.CurServer.Select(command).Rows)
			{
				string treeName = row["treeName"].ToString();
				string serial = row["serial"].ToString();
				KnowTree tree = (KnowTree)trees[treeName];
				if (tree == null)
				{
					tree = new KnowTree(treeName);
					trees[treeName] = tree;
				}
				KnowNode parent = (KnowNode)tree.Nodes[serial.Substring(0, serial.Length - 4)];
				tree.Nodes[serial] = new KnowNode(row["nodeName"].ToString(), serial, tree, parent);
			}
			_trees = trees;
		}

		/// <summary>
		/// The loaded node of that tree and serial, or null.
		/// </summary>
		public static KnowNode FindKnowNode(string treeName, string serial)
		{
			KnowTree tree = (KnowTree)_trees[treeName];
			return tree == null ? null : (KnowNode)tree.Nodes[serial];
		}
	}
}
