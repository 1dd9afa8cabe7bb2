/*
 * Runs a product search page whose query arrives in the id query-string parameter. A search
 * returns an array of tables: rows of table 0 carry KnowNode objects, and table 1 or table 2
 * carries product rows. The KnowNode rows are grouped by tree name and rebuilt into a TreeView
 * hierarchy by level and ancestry. Product rows become an image cell and a details cell in the
 * list table. Selecting a tree node posts back through a registered client script, and the search
 * is rerun limited to that node. The fields spanTotalSeconds, iCount, sShow and knSelected carry
 * state within one request from the search handlers to the summary label.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using IAIR;
using IAIR.Searcher;
using IAIR.GenerelTree;
using Connet;
using IAIR.Utility;
using TreeNode=Microsoft.Web.UI.WebControls.TreeNode;

namespace WebSearch
{
	/// <summary>
	/// ProductSearch 的摘要说明。
	/// </summary>
	public class _ProductSearch : System.Web.UI.Page
	{
		/// <summary>
		/// Collects, for one tree name, the distinct KnowNode results and the smallest and largest
		/// level among them; inside this page the simple name resolves to this nested class, not to
		/// the top-level class of the same name.
		/// </summary>
		public  class treeNameAndIndexList
		{
			private string _treeName ;//树名
			/// <summary>
			/// Largest level seen so far, where a level is Serial length divided by 4.
			/// </summary>
			private int _knowNodeSerLength;//结点的深度
			/// <summary>
			/// Smallest level seen so far; nodes at this level become direct children of the tree's
			/// root node.
			/// </summary>
			private int _minLength;//树的第一层的结点深度
			private ArrayList _KnowNodeList;//结果集
			public treeNameAndIndexList(string treeName)
			{
				_treeName=treeName;
				_KnowNodeList=new ArrayList();			
				_knowNodeSerLength=0;
				_minLength=0;
			}
			public treeNameAndIndexList(string treeName,int length)
			{
				_treeName=treeName;
				_KnowNodeList=new ArrayList();			
				_knowNodeSerLength=length;
				_minLength=0;
			}
			/// <summary>
			/// TreeListTreeNodes passes one node's level as both bounds, so the first node of a
			/// tree seeds min and max.
			/// </summary>
			public treeNameAndIndexList(string treeName,int maxLength,int minLength)
			{
				_treeName=treeName;
				_KnowNodeList=new ArrayList();			
				_knowNodeSerLength=maxLength;
				_minLength=minLength;
			}

			public  int minLength
			{
				get
				{
					return _minLength;
				}
				set
				{
					_minLength=value;
				}
			}
			public string TreeName
			{
				get
				{
					return _treeName;
				}
			}

			public int KnowNodeSerialLength
			{
				get
				{
					return _knowNodeSerLength;
				}
				set
				{
					_knowNodeSerLength=value;
				}
			}
			/// <summary>
			/// Returns the live list; ShowNodesToRootNodesLevels removes items from it while
			/// building the tree.
			/// </summary>
			public System.Collections.ArrayList KnowNodeList
			{
				get
				{
					return _KnowNodeList;
				}
				set
				{
					_KnowNodeList=value;
				}
			}
		} 
		protected System.Web.UI.WebControls.Table list;
		protected System.Web.UI.WebControls.Label Label1;
		/// <summary>
		/// Elapsed seconds of the latest search as text; it must be set before TableShow runs,
		/// because LabelList prints it.
		/// </summary>
		string spanTotalSeconds="";
		string sShow="";
		/// <summary>
		/// Number of product rows shown, set by TableShow for the summary label.
		/// </summary>
		private int iCount=0;
		string sValue="";
		/// <summary>
		/// Set when a tree node is selected; when non-null, LabelList shows this node's name
		/// instead of the query text.
		/// </summary>
		KnowNode knSelected;
		/// <summary>
		/// Used by ImageButton1_Click, while TableList and the first load each create their own
		/// search object.
		/// </summary>
		ProductSearcher searcher=new ProductSearcher();
	
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.WebControls.TextBox node;
		protected Microsoft.Web.UI.WebControls.TreeView tree;
		protected System.Web.UI.WebControls.Image Image1;
		protected System.Web.UI.WebControls.LinkButton LinkButton2;
		protected System.Web.UI.WebControls.LinkButton LinkButton1;
		protected System.Web.UI.WebControls.TextBox Query;
		protected System.Web.UI.HtmlControls.HtmlForm form1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			//在回传的窗体中添加客户端脚本  
			string sScript="tree";  
			// The tree's postback reference is embedded in the script, so a client-side selection
			// change queues the event and then posts the page back, which raises
			// tree_SelectedIndexChange; single quotes in it are escaped because it sits inside a
			// quoted setTimeout string.
			string eRefScript = Page.GetPostBackEventReference(tree);
			//构建客户端脚本  
			string sScripts="<script  language=\"JavaScript\">  \n<!--  \n"+
				"        function  initTree()  {  \n        "+sScript+
				".onSelectedIndexChange  =  function()  {  \nif  (event.oldTreeNodeIndex  !=  event.newTreeNodeIndex)  \n"+
				"this.queueEvent('onselectedindexchange', event.oldTreeNodeIndex + ',' + event.newTreeNodeIndex);  \n"+
				"window.setTimeout('"+eRefScript.Replace("'","\\'")+"',  0,  'JavaScript');\n                        }  \n            }  \n"+
				"//  -->  \n</script>";  
			Page.RegisterClientScriptBlock("initTree",sScripts);  

			// Each key press in the query box calls the client function getFocus with the search
			// button's client ID.
			Query.Attributes["onkeypress"]="getFocus('"+ImageButton1.ClientID + "')";

			// An empty id redirects on every request, postbacks included, while a missing id
			// redirects only on the first load, so postbacks without an id go on to the event
			// handlers.
			if(Request.QueryString["id"]=="")
			{
				Response.Redirect("index.aspx");
			}
			else if(!IsPostBack)
			{
				if(Request.QueryString["id"]==null)
				{
					Response.Redirect("index.aspx");
				}
				else
				{
					Query.Text=Request.QueryString["id"].Trim();
					// Elapsed time is the absolute difference of two tick readings, taken through
					// Duration, so the value is never negative.
					TimeSpan start = new TimeSpan(DateTime.Now.Ticks);//计算产品搜索时间
					Search search=new Search();
					// The first load uses Search, with table 0 for the tree and table 2 for the
					// products; a null result leaves the tree and list empty and shows no message.
					DataTable[] dts=search.Results(Query.Text.Trim(),0);
					node.Text="";
					TimeSpan end = new TimeSpan(DateTime.Now.Ticks);
					TimeSpan ts = end.Subtract(start).Duration();
					this.spanTotalSeconds=ts.TotalSeconds.ToString();
					if(dts!=null)
					{

						DataTable dt1=dts[0];
						create_tree(Query.Text.Trim(),dt1);
						TableShow(dts[2],Query.Text.Trim());

					}
				}
			}
		}

		/// <summary>
		/// Clears the tree before each build so nodes from an earlier search don't remain; sSearch
		/// is not read.
		/// </summary>
		private void create_tree(string sSearch,DataTable dt)
		{
			this.tree.Visible=true;
			tree.Nodes.Clear();
			
			tree.DefaultStyle["font-size"]="12pt";//树中的结点字体大小
			tree.Height=Unit.Pixel(800);
			tree.Width=Unit.Pixel(200);
			
			TreeListTreeNodes(tree,dt);
		}

		protected void tree_SelectedIndexChange(object sender, Microsoft.Web.UI.WebControls.TreeViewSelectEventArgs e)
		{
			if(e.NewNode!=e.OldNode)
			{
				Microsoft.Web.UI.WebControls.TreeNode tn=tree.GetNodeFromIndex(tree.SelectedNodeIndex);
				// Node IDs are tree name followed by serial and NodeData holds the serial, so
				// cutting NodeData's length off the end leaves the tree name: for tree T and
				// serial 00010002, the ID T00010002 loses 8 characters from index 1, leaving T.
				string tnName=tn.ID.Trim().Remove(tn.ID.Length-tn.NodeData.Length,tn.NodeData.Length);
				knSelected=PublicModel.FindKnowNode(tnName,tn.NodeData.Trim());
				// A found node gives the filter treeName_serial; otherwise the node's display text
				// is used as the filter.
				if(knSelected!=null)
				{
					node.Text=knSelected.KnowTree.TreeName+"_"+knSelected.Serial;
				}
				else
				{
					node.Text=tn.Text;
				}
				//获取结点结果 
				TableList(Query.Text.Trim(),node.Text);
			}
		}

		private void TableShowImg(DataTable dt,string sSearch)
		{
		

		}
		/// <summary>
		/// Reruns the search, with a node filter unless sNode is empty, and shows table 1 of the
		/// result, where the full-search paths show table 2.
		/// </summary>
		private void TableList(string sSearch,string sNode)
		{
			list.Width=Unit.Pixel(686);

			list.Rows.Clear();

			TimeSpan s1 = new TimeSpan(DateTime.Now.Ticks);//计算产品搜索时间
			ProductSearcher searcher=new ProductSearcher();
			DataTable[] dts;
			if(sNode=="")
			{
				dts=searcher.Results(sSearch,0);
			}
			else
			{
				dts=searcher.Results(sSearch,sNode,0);
			}
			TimeSpan e1 = new TimeSpan(DateTime.Now.Ticks);
			TimeSpan t1 = e1.Subtract(s1).Duration();
			this.spanTotalSeconds=t1.TotalSeconds.ToString();
			if(dts!=null)
			{

				DataTable dt1=dts[1];
				TableShow(dt1,sSearch);

			}
			else
			{
				// With no results, the summary label is emptied, the tree is collapsed to zero
				// width, and a single cell says nothing matched, echoing the HTML-encoded query.
				Label1.Text="";
				this.tree.Width=Unit.Pixel(0);
				this.tree.Height=Unit.Pixel(100);
				TableRow tr=new TableRow();
				TableCell tc=new TableCell();
				tc.Text="抱歉，没有找到与“<font color='#C60A00'>"+HttpUtility.HtmlEncode(this.Query.Text)+"</font>” 相关的信息。<br>";
				tc.Text+="建议：<br>&nbsp;&nbsp;请检查输入字词有无错误。<br>&nbsp;&nbsp;请换用另外的查询字词。<br>&nbsp;&nbsp;请改用较常见的字词。";
				tr.Cells.Add(tc);
				list.Rows.Add(tr);
				list.Width=Unit.Pixel(900);
				return ;
			}
		}

		/// <summary>
		/// Count and shown text are stored before LabelList runs, because the label reads them.
		/// </summary>
		private void TableShow(DataTable dt,string sSearch)
		{
			iCount=dt.Rows.Count;
			this.sShow=sSearch;
			list.Width=Unit.Pixel(686);

			LabelList();//为Label赋值

			//获得路径
			string serName=Request.ServerVariables["HTTP_HOST"]+Request.ApplicationPath;
			// ApplicationPath is "/" for an application at the site root, so the trailing slash is
			// dropped to avoid a double slash before productshow.aspx.
			if(serName[serName.Length-1]=='/')
			{
				serName=serName.Remove(serName.Length-1,1);
			}
			//创建行
			for(int i=0;i<dt.Rows.Count;i++)
			{
				TableRow tr=new TableRow();//创建行
				//创建图片
				TableCell tc1=new TableCell();
				// Split('/')[1] takes the segment between the first and second slash, so an img of
				// pics/a.jpg gives a.jpg; the value needs at least one slash, or indexing throws
				// IndexOutOfRangeException.
				tc1.Text="<a href='http://"+serName+"/productshow.aspx?id="+dt.Rows[i]["dataid"].ToString()+"' target='_blank'><image src='"+HttpUtility.HtmlEncode(dt.Rows[i]["img"].ToString().Split('/')[1])+"' border=0></image></a>";
				tc1.Width=Unit.Pixel(150);
				tc1.VerticalAlign=VerticalAlign.Top;
				tr.Cells.Add(tc1);
				//创建内容
				TableCell tc2=new TableCell();

				// Brand and code are joined by a full-width space and HTML-encoded together.
				tc2.Text+="<a href='http://"+serName+"/productshow.aspx?id="+dt.Rows[i]["dataid"].ToString()+"' target='_blank'><b><font  color='#ff6303'>"+HttpUtility.HtmlEncode(dt.Rows[i]["brand"].ToString()+"　"+dt.Rows[i]["code"].ToString())+"</b></font></a>";
				tc2.Text+="<br>";//换行
			

				tc2.Text+="网络类型："+HttpUtility.HtmlEncode(dt.Rows[i]["netType"].ToString())+"&nbsp;&nbsp;";
				tc2.Text+="主屏材质："+HttpUtility.HtmlEncode(dt.Rows[i]["zpcz"].ToString())+"&nbsp;&nbsp;";
				tc2.Text+="主屏色位数："+HttpUtility.HtmlEncode(dt.Rows[i]["zpsws"].ToString())+"&nbsp;&nbsp;";
				tc2.Text+="铃声："+HttpUtility.HtmlEncode(dt.Rows[i]["mp3ls"].ToString());
				
				tc2.Width=Unit.Pixel(536);
				tc2.VerticalAlign =VerticalAlign.Top;
				// Wrapping is off so the attribute line stays on one line in the 536-pixel cell.
				tc2.Wrap=false;
				tr.Cells.Add(tc2);
				list.Rows.Add(tr);
			}
		}

		/// <summary>
		/// Builds the summary line from iCount, sShow and spanTotalSeconds, with a selected node's
		/// Name replacing the query text.
		/// </summary>
		private void LabelList()//为Label赋值
		{
			if(knSelected!=null)
				this.sShow=knSelected.Name;
			string s1="<font size=-1>";
			s1 += "&nbsp;本次搜索为您检索到<b><font color=red>"+this.iCount+"</font></b>项";
			s1 += "符合<b><font color=red>"+HttpUtility.HtmlEncode(this.sShow)+"</font></b>的产品";
			s1 +="（搜索用时<b>"+this.spanTotalSeconds+"</b>秒）";
			s1 +="</font>";
			this.Label1.Text=s1;
		}

		/*********************************树*****************************/
		/// <summary>
		/// 将查询结果中的结点按树名分组，每棵树生成一个根结点并添加到treeView中
		/// </summary>
		/// <param name="treeViewRoot">treeView</param>
		/// <param name="dt">查询到的结点结果集</param>
		private void TreeListTreeNodes(Microsoft.Web.UI.WebControls.TreeView treeViewRoot,DataTable dt)
		{
			// Groups are found by a linear scan of treeList by tree name, one group per distinct
			// name in row order.
			ArrayList treeList=new ArrayList();
			for(int i=0;i<dt.Rows.Count;i++)
			{
				KnowNode kn=(KnowNode)dt.Rows[i]["KnowNode"];
				string treeName=kn.KnowTree.TreeName;
				// Every four characters of Serial are one level, so a serial of length 8 is level
				// 2.
				int level=kn.Serial.Length/4;
				bool isFound=false;
				for(int j=0;j<treeList.Count;j++)
				{
					treeNameAndIndexList item=(treeNameAndIndexList)treeList[j];
					if(item.TreeName==treeName)
					{
						isFound=true;
						bool isExist=false;
						foreach(KnowNode k in item.KnowNodeList)
						{
							// A node is a duplicate when both Name and Serial match a node already
							// collected for the same tree.
							if(k.Name==kn.Name && k.Serial==kn.Serial)
							{
								isExist=true;
								break;
							}
						}
						if(!isExist)
						{
							item.KnowNodeList.Add(kn);
							// The bounds widen to include the new level: for levels 2, 1, 3 in
							// that order they end at 1 and 3.
							if(item.minLength>=level)
							{
								item.minLength=level;
							}
							if(item.KnowNodeSerialLength<=level)
							{
								item.KnowNodeSerialLength=level;
							}
						}
					}
				}
				if(!isFound)
				{
					treeNameAndIndexList newItem=new treeNameAndIndexList(treeName,level,level);
					newItem.KnowNodeList.Add(kn);
					treeList.Add(newItem);
				}
			}
			ArrayList rootNodes=new ArrayList();
			for(int i=0;i<treeList.Count;i++)
			{
				treeNameAndIndexList item=(treeNameAndIndexList)treeList[i];
				TreeNode root=new TreeNode();
				root.Text=item.TreeName;
				// The fixed ID FFFFFF marks a tree-name root, and no NodeData is set on it, unlike
				// the KnowNode items below it.
				root.ID="FFFFFF";
				root=ShowNodesToRootNodesLevels(item,root);
				rootNodes.Add(root);
			}
			foreach(TreeNode tn in rootNodes)
			{
				treeViewRoot.Nodes.Add(tn);
			}
			if(treeList.Count>0)
			{
				treeList.Clear();
			}
		}
		/// <summary>
		/// 把结果集KnowNodeList中的所有结点都添加到根结点下
		///  </summary>
		/// <param name="treeNameKnowNode">TreeNameAndIndexList，树名，结果结点集等</param>
		/// <param name="rootNode">treeView结点根root的儿子</param>
		/// <returns>TreeNode多个儿子结点列表</returns>
		private TreeNode ShowNodesToRootNodes(treeNameAndIndexList treeNameKnowNode,TreeNode rootNode)
		{
			// Adds every collected node directly under rootNode, with no nesting and without
			// setting NodeData; TreeListTreeNodes calls the leveled variant instead.
			foreach(KnowNode k in treeNameKnowNode.KnowNodeList)
			{
				TreeNode tn=new TreeNode();
				tn.ID=k.KnowTree.TreeName+k.Serial;
				tn.Text=k.Name;
				rootNode.Nodes.Add(tn);
			}
			return rootNode;		
		}
		/// <summary>
		/// 把结果集KnowNodeList中第一层的结点添加到根结点 <br />
		/// 其余结点添加到其祖先结点下，找不到祖先结点的添加到根结点<br />
		///  </summary>
		/// <param name="treeNameKnowNode">TreeNameAndIndexList，树名，结果结点集等</param>
		/// <param name="rootNode">treeView结点根root的儿子</param>
		/// <returns>TreeNode多个儿子结点列表</returns>
		private TreeNode ShowNodesToRootNodesLevels(treeNameAndIndexList treeNameKnowNode,TreeNode rootNode)
		{
			// Consumes KnowNodeList: on return the list is empty and every node has been placed
			// somewhere under rootNode.
			for(int i=0;i<treeNameKnowNode.KnowNodeList.Count;i++)
			{
				KnowNode kn=(KnowNode) treeNameKnowNode.KnowNodeList[i];
				// Nodes at the group's smallest level go straight under the root; i is decremented
				// after RemoveAt because the next item shifts into index i.
				if(kn.Serial.Length/4==treeNameKnowNode.minLength)//是第一层次的小结点
				{//从list中把该节点添加到rootnode中
					TreeNode tn=new TreeNode();
					tn.ID=kn.KnowTree.TreeName+kn.Serial;
					tn.Text=kn.Name;
					tn.NodeData=kn.Serial;
					rootNode.Nodes.Add(tn);
					treeNameKnowNode.KnowNodeList.RemoveAt(i);
					i--;
				}
			}
			//把每一个结点都添加到子结点中
			while(treeNameKnowNode.KnowNodeList.Count>0)
			{
				KnowNode kn=(KnowNode) treeNameKnowNode.KnowNodeList[0];
				// rootNode is passed in and reassigned through out, and the method hands back the
				// same node it was given.
				bool isShow=KnowNodeShowOnInTreeNode(kn,rootNode,out rootNode);
				if(!isShow)
				{
					TreeNode tn=new TreeNode();
					tn.ID=kn.KnowTree.TreeName+kn.Serial;
					tn.Text=kn.Name;
					tn.NodeData=kn.Serial;
					rootNode.Nodes.Add(tn);
				}
				// The front item is removed whether or not an ancestor was found, so the loop
				// always ends.
				treeNameKnowNode.KnowNodeList.RemoveAt(0);
			}
			return rootNode;		
		}
		/// <summary>
		/// Searches depth-first for a node that is an ancestor of kn and adds kn as a child of the
		/// first one found. A node that already has children is descended into first and tested
		/// itself after, so the deepest ancestor takes kn. Returns false when no node qualifies.
		/// </summary>
		private  bool KnowNodeShowOnInTreeNode(KnowNode kn,TreeNode tNodeIn,out TreeNode tNode)
		{
			bool isShow=false;
			TreeNode tNodeTemp=tNodeIn;
			for(int t=0;t<tNodeTemp.Nodes.Count;t++)
			{
				TreeNode tn=tNodeTemp.Nodes[t];
				// A node with children is searched first; if nothing deeper takes kn, the node
				// itself is still tested below.
				if(tn.Nodes.Count!=0)
				{
					if(KnowNodeShowOnInTreeNode(kn,tn,out tn))
					{
						isShow=true;
						break;
					}
					// The recursive call's out value is the node passed to it, so this puts the
					// same child back at index t and keeps the order.
					tNodeTemp.Nodes.RemoveAt(t);
					tNodeTemp.Nodes.AddAt(t,tn);
				}
				// The same ID-minus-NodeData step as in tree_SelectedIndexChange gives the tree
				// name; a child whose lookup returns null is skipped as a candidate.
				string parent=tn.ID.Trim().Remove(tn.ID.Length-tn.NodeData.Length,tn.NodeData.Length);
				KnowNode knParent=PublicModel.FindKnowNode(parent,tn.NodeData.Trim());
				if(knParent!=null)
				{//添加子结点并修改原来结点属性
					if(isParentNode(knParent,kn))
					{
						TreeNode tnTemp=new TreeNode();
						tnTemp.ID=kn.KnowTree.TreeName+kn.Serial;
						tnTemp.Text=kn.Name;
						tnTemp.NodeData=kn.Serial;
						tn.Nodes.Add(tnTemp);
						isShow=true;
						break;
					}
				}
			}
			tNode=tNodeTemp;
			return isShow;
		}
		/// <summary>
		/// 判断parent是不是child的祖先
		///  </summary>
		/// <param name="parent">KnowNode</param>
		/// <param name="child">KnowNode</param>
		/// <returns>如果parent是child的祖先，则返回True，否则返回false</returns>
		private bool isParentNode(KnowNode parent,KnowNode child)
		{
			// A parent must have a strictly shorter serial, which rejects the node itself and any
			// node at the same or a deeper level before the walk.
			if(parent.Serial.Length>=child.Serial.Length)
			{
				return false;
			}
			bool isParent=false;
			// Walks up child's Parent chain comparing Name and Serial rather than references, and
			// a null Parent ends the walk with no match; reassigning child changes only the local
			// parameter.
			while(child.Parent!=null)
			{
				if(child.Parent.Name==parent.Name && child.Parent.Serial==parent.Serial)
				{
					isParent=true;
					break;	
				}
				else
				{
					child=child.Parent;
				}
			}
			return isParent;
		}
		protected void LinkButton1_Click(object sender, System.EventArgs e)
		{
            sValue=this.Query.Text.Trim();
            // The query is URL-encoded so spaces and non-ASCII text stay intact in the id
            // parameter.
            Response.Redirect("TextSearch.aspx?id="+HttpUtility.UrlEncode(sValue));
	
		}

		/// <summary>
		/// Repeats the first-load search with the shared ProductSearcher, showing table 0 as the
		/// tree and table 2 as products, or the no-results message on null; knSelected stays null
		/// here, so the label names the query.
		/// </summary>
		protected void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			TimeSpan start = new TimeSpan(DateTime.Now.Ticks);//计算搜索时间
			DataTable[] dts=searcher.Results(Query.Text.Trim(),0);
			TimeSpan end = new TimeSpan(DateTime.Now.Ticks);
			TimeSpan ts = end.Subtract(start).Duration();
			this.spanTotalSeconds=ts.TotalSeconds.ToString();
			if(dts!=null)
			{
				create_tree(Query.Text,dts[0]);
				TableShow(dts[2],Query.Text);
			}
			else
			{
				Label1.Text="";
				this.tree.Width=Unit.Pixel(0);
				this.tree.Height=Unit.Pixel(100);
				TableRow tr=new TableRow();
				TableCell tc=new TableCell();
				tc.Text="抱歉，没有找到与“<font color='#C60A00'>"+HttpUtility.HtmlEncode(this.Query.Text)+"</font>” 相关的信息。<br>";
				tc.Text+="建议：<br>&nbsp;&nbsp;请检查输入字词有无错误。<br>&nbsp;&nbsp;请换用另外的查询字词。<br>&nbsp;&nbsp;请改用较常见的字词。";
				tr.Cells.Add(tc);
				list.Rows.Add(tr);
				list.Width=Unit.Pixel(900);
				return ;
			}
		}

		protected void LinkButton2_Click(object sender, System.EventArgs e)
		{
            sValue=this.Query.Text.Trim();

            // Redirecting to this page with the query makes the next request take the first-load
            // branch of Page_Load.
            Response.Redirect("ProductSearch.aspx?id="+HttpUtility.UrlEncode(sValue));

		}
	}
}
