// Stand-in for the TreeView of the Internet Explorer Web Controls (Microsoft.Web.UI.WebControls),
// which no package registry serves. It holds only what the pages call: the nodes, the selected
// node index and the SelectedIndexChange event. Each node renders as a link that posts back to the
// tree; the nodes and the selected index are kept in view state, since the pages build the tree
// only on the first request.
using System;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Microsoft.Web.UI.WebControls
{
	public delegate void SelectEventHandler(object sender, TreeViewSelectEventArgs e);

	/// <summary>
	/// The indexes of the node selected before and after a click, such as "0" and "0.1.2".
	/// </summary>
	public class TreeViewSelectEventArgs : EventArgs
	{
		private string _oldNode;
		private string _newNode;

		public TreeViewSelectEventArgs(string oldNode, string newNode)
		{
			_oldNode = oldNode;
			_newNode = newNode;
		}

		public string OldNode
		{
			get { return _oldNode; }
		}

		public string NewNode
		{
			get { return _newNode; }
		}
	}

	public class TreeNode
	{
		private string _id;
		private string _text;
		private string _nodeData = "";
		private TreeNodeCollection _nodes = new TreeNodeCollection(null);

		public string ID
		{
			get { return _id; }
			set { _id = value; }
		}

		public string Text
		{
			get { return _text; }
			set { _text = value; }
		}

		public string NodeData
		{
			get { return _nodeData; }
			set { _nodeData = value; }
		}

		public TreeNodeCollection Nodes
		{
			get { return _nodes; }
		}
	}

	public class TreeNodeCollection
	{
		private ArrayList _list = new ArrayList();
		private TreeView _owner;	//the tree whose top level this is, or null

		internal TreeNodeCollection(TreeView owner)
		{
			_owner = owner;
		}

		public TreeNode this[int index]
		{
			get { return (TreeNode)_list[index]; }
		}

		public int Count
		{
			get { return _list.Count; }
		}

		public void Add(TreeNode node)
		{
			_list.Add(node);
		}

		public void AddAt(int index, TreeNode node)
		{
			_list.Insert(index, node);
		}

		public void RemoveAt(int index)
		{
			_list.RemoveAt(index);
		}

		/// <summary>
		/// Clearing the tree's top level also forgets its selection, which named a node of the old
		/// tree.
		/// </summary>
		public void Clear()
		{
			_list.Clear();
			if (_owner != null)
				_owner.SelectedNodeIndex = "";
		}
	}

	public class TreeView : WebControl, IPostBackEventHandler
	{
		private TreeNodeCollection _nodes;

		public event SelectEventHandler SelectedIndexChange;

		public TreeView()
		{
			_nodes = new TreeNodeCollection(this);
		}

		public TreeNodeCollection Nodes
		{
			get { return _nodes; }
		}

		/// <summary>
		/// The style that every node takes, such as DefaultStyle["font-size"].
		/// </summary>
		public CssStyleCollection DefaultStyle
		{
			get { return Style; }
		}

		/// <summary>
		/// The index of the selected node, its position at each level joined by dots; "" when no
		/// node is selected.
		/// </summary>
		public string SelectedNodeIndex
		{
			get
			{
				object o = ViewState["SelectedNodeIndex"];
				return o == null ? "" : (string)o;
			}
			set { ViewState["SelectedNodeIndex"] = value; }
		}

		/// <summary>
		/// The node at an index such as "0.1.2", or null when no node stands there.
		/// </summary>
		public TreeNode GetNodeFromIndex(string index)
		{
			TreeNodeCollection nodes = _nodes;
			TreeNode node = null;
			foreach (string part in index.Split('.'))
			{
				int i = int.Parse(part);
				if (i < 0 || i >= nodes.Count)
					return null;
				node = nodes[i];
				nodes = node.Nodes;
			}
			return node;
		}

		public void RaisePostBackEvent(string eventArgument)
		{
			string oldNode = SelectedNodeIndex;
			SelectedNodeIndex = eventArgument;
			if (SelectedIndexChange != null)
				SelectedIndexChange(this, new TreeViewSelectEventArgs(oldNode, eventArgument));
		}

		protected override HtmlTextWriterTag TagKey
		{
			get { return HtmlTextWriterTag.Div; }
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			RenderNodes(writer, _nodes, "");
		}

		private void RenderNodes(HtmlTextWriter writer, TreeNodeCollection nodes, string prefix)
		{
			for (int i = 0; i < nodes.Count; i++)
			{
				string index = prefix + i;
				writer.Write("<div style=\"margin-left:" + (prefix == "" ? 0 : 16) + "px\"><a href=\"" +
					HttpUtility.HtmlAttributeEncode(Page.ClientScript.GetPostBackClientHyperlink(this, index, true)) + "\">");
				string text = HttpUtility.HtmlEncode(nodes[i].Text);
				writer.Write(index == SelectedNodeIndex ? "<b>" + text + "</b>" : text);
				writer.Write("</a>");
				RenderNodes(writer, nodes[i].Nodes, index + ".");
				writer.Write("</div>");
			}
		}

		protected override object SaveViewState()
		{
			return new Pair(base.SaveViewState(), SaveNodes(_nodes));
		}

		protected override void LoadViewState(object savedState)
		{
			Pair state = (Pair)savedState;
			base.LoadViewState(state.First);
			LoadNodes(_nodes, (object[])state.Second);
		}

		private static object[] SaveNodes(TreeNodeCollection nodes)
		{
			object[] saved = new object[nodes.Count];
			for (int i = 0; i < nodes.Count; i++)
				saved[i] = new object[] { nodes[i].ID, nodes[i].Text, nodes[i].NodeData, SaveNodes(nodes[i].Nodes) };
			return saved;
		}

		private static void LoadNodes(TreeNodeCollection nodes, object[] saved)
		{
			foreach (object[] s in saved)
			{
				TreeNode node = new TreeNode();
				node.ID = (string)s[0];
				node.Text = (string)s[1];
				node.NodeData = (string)s[2];
				LoadNodes(node.Nodes, (object[])s[3]);
				nodes.Add(node);
			}
		}
	}
}
