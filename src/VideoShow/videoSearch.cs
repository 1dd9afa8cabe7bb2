/*
 * An ASP.NET search page that lists products, each linking to videoShow.aspx. On a first,
 * non-postback load it lists every row of a join between two tables. Button1 runs a
 * ProductSearcher query, builds a tree of the matched knowledge nodes grouped by tree name, and
 * lists the matching products. Selecting a tree node posts back through the injected client script
 * and reruns the search filtered by that node. Each search times itself into spanTotalSeconds
 * before TableShow runs, because TableShow calls LabelList, which reads that field along with
 * iCount and sShow to write the summary line.
 */
namespace VideoShow
{
    using System;
    using System.Data;
    using System.Drawing;
    using System.Data.SqlClient;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using System.Collections;
    using IAIR.Utility;
    using Microsoft.Web.UI.WebControls;
    using TreeNode = Microsoft.Web.UI.WebControls.TreeNode;

    /// <summary>
    /// Search 的摘要说明。
    /// </summary>
    public class videoSearch : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Image Image1;
        protected System.Web.UI.WebControls.TextBox Query;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Button Button2;
        protected System.Web.UI.WebControls.TextBox node;
        protected System.Web.UI.WebControls.Label Label1;
        protected Microsoft.Web.UI.WebControls.TreeView tree;
        protected System.Web.UI.WebControls.Table list;

        /// <summary>
        /// Row count of the table last rendered by TableShow, shown in the summary written by
        /// LabelList.
        /// </summary>
        private int iCount;
        /// <summary>
        /// Elapsed search time in seconds as text; it must be set before TableShow runs, otherwise
        /// the summary shows the previous value or an empty string.
        /// </summary>
        private string spanTotalSeconds = "";
        private string sShow = "";
        /// <summary>
        /// Shared searcher used by Button1_Click; TableList creates its own instance instead.
        /// </summary>
        private IAIR.Searcher.ProductSearcher searcher = new IAIR.Searcher.ProductSearcher();
        /// <summary>
        /// Knowledge node resolved from the tree node clicked on the last selection postback; null
        /// when the lookup finds nothing.
        /// </summary>
        private Connet.KnowNode knSelected;
        //节点存储对应的知识树,以及知识树中关联节点列表

        public class treeNameAndIndexList
        {
            /// <summary>
            /// Deepest level seen, where a level is Serial.Length / 4 as computed in
            /// TreeListTreeNodes.
            /// </summary>
            private int _knowNodeSerLength;//节点序列长度
            /// <summary>
            /// Shallowest level seen; TreeListTreeNodes creates each group with both bounds set to
            /// the first node's level, so the zero default of the first two constructors is never
            /// used there.
            /// </summary>
            private int _minLength;//节点的最小长度
            private string _treeName;
            /// <summary>
            /// Filled with Connet.KnowNode items; ShowNodesToRootNodesLevels empties this list as
            /// it builds the tree, so a group can be rendered only once.
            /// </summary>
            private System.Collections.ArrayList _KnowNodeList;
            
            public treeNameAndIndexList(string treeName)
            {
                _treeName = treeName;
                _KnowNodeList = new System.Collections.ArrayList();
                _knowNodeSerLength = 0;
                _minLength = 0;
            }
            public treeNameAndIndexList(string treeName, int length)
            {
                _treeName = treeName;
                _KnowNodeList = new System.Collections.ArrayList();
                _knowNodeSerLength = length;
                _minLength = 0;
            }
            public treeNameAndIndexList(string treeName, int maxLength,int minLength)
            {
                _treeName = treeName;
                _KnowNodeList = new System.Collections.ArrayList();
                _knowNodeSerLength = maxLength;
                _minLength = minLength;
            }
            public int minLength
            {
                get
                {
                    return _minLength;
                }
                set
                {
                    _minLength = value;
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
                    _knowNodeSerLength = value;
                }
            }
            public System.Collections.ArrayList KnowNodeList
            {
                get
                {
                    return _KnowNodeList;
                }
                set
                {
                    _KnowNodeList = value;
                }
            }
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Client-side id of the TreeView that the script below attaches to; it has to match
            // the tree control's rendered id.
            string clientID = "tree";//"启动树的编程功能 。
            string strpostbackscript = this.Page.GetPostBackEventReference(tree);//客户端回传脚本。
            // Defines initTree, which hooks the tree's selection change: when the index really
            // changes it queues an onselectedindexchange event with "old,new" indexes and runs the
            // postback reference on a zero-delay timer, so the server raises
            // tree_SelectedIndexChange. Single quotes in the postback script are escaped because
            // it is embedded in a single-quoted string.
            string s = "<script  language=\"JavaScript\">  \n" +
                "<!--  \n" +
                "        function  initTree()  {  \n" +
                "        " + clientID + ".onSelectedIndexChange  =  function()  {  \n" +
                "if  (event.oldTreeNodeIndex  !=  event.newTreeNodeIndex)  \n" +
                "this.queueEvent('onselectedindexchange', event.oldTreeNodeIndex + ',' + event.newTreeNodeIndex);  \n" +
                "window.setTimeout('" + strpostbackscript.Replace("'", "\\'") + "',  0,  'JavaScript');\n" +
                "                        }  \n" +
                "            }  \n" +
                "//  -->  \n" +
                "</script>";
            this.Page.RegisterClientScriptBlock("initTree", s);

            // On every key press in the query box, passes Button1's client id to the page script
            // getFocus.
            Query.Attributes["onkeypress"] = "getFocus('" + Button1.ClientID + "')";

            // Stops only when the id parameter is present but empty; a missing parameter gives
            // null, which does not equal "", so loading continues.
            if (Request.QueryString["id"] == "")
            {
                return;
            }
            if (!IsPostBack)//如果提交不是回送过来的
            {
                // The elapsed time is measured around GetData and stored before TableShow so that
                // the summary label can show it.
                TimeSpan tsStart = new TimeSpan(DateTime.Now.Ticks);
                DataTable dt = GetData();
                node.Text = "";
                TimeSpan tsEnd = new TimeSpan(DateTime.Now.Ticks);
                TimeSpan tsExecute = tsEnd.Subtract(tsStart).Duration();
                spanTotalSeconds = tsExecute.TotalSeconds.ToString();
                // With an empty result, for example when the database connection fails, nothing is
                // listed and Label1 is left as it was.
                if (dt.Rows.Count != 0)
                {
                    TableShow(dt, Query.Text.Trim());

                }
            }

        }
        /// <summary>
        /// Loads every product row joined with its embedHTML value, matching dataId to mobileId. If
        /// the connection cannot be opened it returns an empty table rather than throwing. The
        /// connection is closed in the finally block even when Fill throws, and errors from Update
        /// are swallowed.
        /// </summary>
        private DataTable GetData()
        {
            DataTable sourceTable = new DataTable();
            string ConStr = System.Configuration.ConfigurationSettings.AppSettings.Get("ConnectionStr");
            SqlConnection sqlConn = new SqlConnection(ConStr);
            try
            {
                sqlConn.Open();
            }
            catch
            {
                return sourceTable;
            }

            string cmdStr = "select a.*,b.embedHTML from mobile a,mv b where a.dataId=b.mobileId";
            SqlCommand sqlComm = new SqlCommand(cmdStr, sqlConn);
            SqlDataAdapter sqlAdapter = new SqlDataAdapter(sqlComm);
            SqlCommandBuilder cb = new SqlCommandBuilder(sqlAdapter);
            try
            {
                sqlAdapter.Fill(sourceTable);
                try
                {
                    sqlAdapter.Update(sourceTable);
                }
                catch (Exception)
                {
                }
            }
            finally
            {
                sqlConn.Close();
            }

            return sourceTable;


        }

        protected void Button1_Click(object sender, System.EventArgs e)
        {
            TimeSpan tsStart = new TimeSpan(DateTime.Now.Ticks);

            // Results returns an array of tables. This handler uses index 0 as knowledge-node rows
            // for the tree and index 2 as product rows; TableList reads index 1.
            DataTable[] dtResult = searcher.Results(Query.Text.Trim(), 0);

            TimeSpan tsEnd = new TimeSpan(DateTime.Now.Ticks);
            TimeSpan tsExecute = tsEnd.Subtract(tsStart).Duration();
            spanTotalSeconds = tsExecute.TotalSeconds.ToString();
            if (dtResult != null)
            {

                //判断是否搜出知识，显示相关知识树
                create_tree(Query.Text, dtResult[0]);
                TableShow(dtResult[2], Query.Text);
            }
            else
            {
                // No results: the label is cleared, the tree is collapsed to zero width, and a
                // single apology row is shown with the query text HTML-encoded before it is
                // inserted.
                Label1.Text = "";
                tree.Width = 0;
                tree.Height = 100;
                TableRow tr = new TableRow();
                TableCell td = new TableCell();
                td.Text = @"抱歉，没有找到与“<font color='#C60A00'>" + Server.HtmlEncode(Query.Text) + @"</font>” 相关的信息。<br>";
                td.Text += @"建议：<br>&nbsp;&nbsp;请检查输入字词有无错误。<br>&nbsp;&nbsp;请换用另外的查询字词。<br>&nbsp;&nbsp;请改用较常见的字词。";
                tr.Cells.Add(td);
                list.Rows.Add(tr);
                list.Width = 900;

            }
        }

        //初始化控件树形菜单
        private void create_tree(string sSearch, DataTable dt)
        {
            // Clears any tree from an earlier search before rebuilding it from dt, which must
            // carry a KnowNode column.
            this.tree.Visible = true;
            tree.Nodes.Clear();
            tree.DefaultStyle["font-size"] = "12pt";
            tree.Height = 800;
            tree.Width = 200;

            TreeListTreeNodes(tree, dt);
        }

        protected void tree_SelectedIndexChange(object sender, Microsoft.Web.UI.WebControls.TreeViewSelectEventArgs e)
        {
            if (e.NewNode != e.OldNode)   //如果点击新的节点通过此方法达到触发服务器取得数据的目的
            {
                TreeNode clickedNode = tree.GetNodeFromIndex(tree.SelectedNodeIndex);
                // Recovers the tree name by cutting the serial from the end of the node ID, since
                // child IDs are TreeName + Serial and NodeData holds Serial; for example ID
                // "Phones00010002" with NodeData "00010002" gives "Phones".
                string treeName = clickedNode.ID.Trim().Remove(clickedNode.ID.Length - clickedNode.NodeData.Length, clickedNode.NodeData.Length);
                knSelected = PublicModel.FindKnowNode(treeName, clickedNode.NodeData.Trim());
                if (knSelected != null)
                {
                    // Stores the filter as "TreeName_Serial"; when the lookup fails the node's
                    // display text is used instead. TableList treats this value as the node
                    // filter.
                    node.Text = knSelected.KnowTree.TreeName + "_" + knSelected.Serial;
                }
                else
                {
                    node.Text = clickedNode.Text;
                }
                TableList(Query.Text.Trim(), node.Text);
            }
        }

        /// <summary>
        /// Reruns the search, filtered by sNode when it is non-empty and unfiltered when it is "",
        /// and lists table index 1 of the results. The tree itself is not rebuilt here.
        /// </summary>
        private void TableList(string sSearch, string sNode)
        {
            list.Width = 686;
            list.Rows.Clear();
            TimeSpan tsStart = new TimeSpan(DateTime.Now.Ticks);
            IAIR.Searcher.ProductSearcher searcher = new IAIR.Searcher.ProductSearcher();

            DataTable[] dtResult;

            // An empty node string selects the two-argument overload, so no tree filter is
            // applied.
            if (sNode == "")
            {
                dtResult = searcher.Results(sSearch, 0);
            }
            else
            {
                dtResult = searcher.Results(sSearch, sNode, 0);
            }
            TimeSpan tsEnd = new TimeSpan(DateTime.Now.Ticks);
            TimeSpan tsExecute = tsEnd.Subtract(tsStart).Duration();
            spanTotalSeconds = tsExecute.TotalSeconds.ToString();
            if (dtResult != null)
            {
                DataTable dt = dtResult[1];
                TableShow(dt, sSearch);
            }
            else
            {
                Label1.Text = "";
                tree.Width = 0;
                tree.Height = 100;
                TableRow tr = new TableRow();
                TableCell td = new TableCell();
                td.Text = @"抱歉，没有找到与“<font color='#C60A00'>" + Server.HtmlEncode(Query.Text) + @"</font>” 相关的信息。<br>";
                td.Text += @"建议：<br>&nbsp;&nbsp;请检查输入字词有无错误。<br>&nbsp;&nbsp;请换用另外的查询字词。<br>&nbsp;&nbsp;请改用较常见的字词。";
                tr.Cells.Add(td);
                list.Rows.Add(tr);
                list.Width = 900;

            }
        }

        /// <summary>
        /// Writes one table row per data row. dt must have the columns img, dataid, brand, code,
        /// netType, zpcz, zpsws and mp3ls, otherwise the indexers throw. The summary label is
        /// written before the loop, using the fields set just above.
        /// </summary>
        private void TableShow(DataTable dt, string sSearch)
        {
            iCount = dt.Rows.Count;
            sShow = sSearch;
            list.Width = 686;
            LabelList();
            string sURL = Request.ServerVariables["HTTP_HOST"] + Request.ApplicationPath;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                TableRow tr = new TableRow();
                TableCell td = new TableCell();
                // A null image gives an empty link, so the row still has its 150-pixel first cell.
                if (dt.Rows[i]["img"] == System.DBNull.Value)
                {
                    td.Text = @"<a href='http://" + sURL + @"/videoShow.aspx?id=" + dt.Rows[i]["dataid"].ToString() + @"' target='_blank'></a>";
                }
                else
                {
                    td.Text = @"<a href='http://" + sURL + @"/videoShow.aspx?id=" + dt.Rows[i]["dataid"].ToString() + @"' target='_blank'><img src=" + Server.HtmlEncode(dt.Rows[i]["img"].ToString()) + @" /></a>";
                }

                // Cell widths of 150 and 536 add up to the 686 list width set above.
                td.Width = 150;
                td.VerticalAlign = VerticalAlign.Top;
                tr.Cells.Add(td);


                td = new TableCell();
                // Every database value is HTML-encoded before it is concatenated, while dataid is
                // placed into the link unencoded.
                td.Text = @"<a href='http://" + sURL + @"/videoShow.aspx?id=" + dt.Rows[i]["dataid"].ToString() + @"' target='_blank'><b><font  color='#ff6303'>" +
                    Server.HtmlEncode(dt.Rows[i]["brand"].ToString() + "　" + dt.Rows[i]["code"].ToString()) + @"</b></font></a><br>" + @"网络制式：" + Server.HtmlEncode(dt.Rows[i]["netType"].ToString()) +
                    "/主屏材质：" + Server.HtmlEncode(dt.Rows[i]["zpcz"].ToString()) + "/主屏色位数：" + Server.HtmlEncode(dt.Rows[i]["zpsws"].ToString()) + "/铃声：" + Server.HtmlEncode(dt.Rows[i]["mp3ls"].ToString());

                td.Width = 536;
                td.VerticalAlign = VerticalAlign.Top;
                td.Wrap = false;

                tr.Cells.Add(td);

                //加入表中
                list.Rows.Add(tr);
            }
        }

        /// <summary>
        /// Builds the summary HTML from iCount, the encoded search text in sShow, and
        /// spanTotalSeconds, so all three must be current when it runs.
        /// </summary>
        private void LabelList()
        {
            string s = @"<font size=-1>";
            s = s + "&nbsp;本次搜索为您检索到<b><font color=red>" + iCount + "</font></b>项";
            s = s + "符合<b><font color=red>" + Server.HtmlEncode(sShow) + "</font></b>的产品";
            s = s + "（搜索用时<b>" + spanTotalSeconds + "</b>秒）";
            s += "</font>";
            Label1.Text = s;
        }

        /// <summary>
        /// Groups the rows' KnowNode objects by tree name, removing duplicates that match on both
        /// Name and Serial. It records each group's shallowest and deepest level, then builds one
        /// root TreeNode per group, in order of first appearance, and adds them to the view.
        /// </summary>
        private void TreeListTreeNodes(Microsoft.Web.UI.WebControls.TreeView treeViewRoot, DataTable dt)
        {
            ArrayList trees = new ArrayList();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Connet.KnowNode kn = (Connet.KnowNode)dt.Rows[i]["KnowNode"];
                string treeName = kn.KnowTree.TreeName;
                // Treats every four characters of Serial as one level; for example a 12-character
                // serial gives level 3.
                int knowNodeLength = kn.Serial.Length / 4;

                bool isNodeTreeExists = false;
                for (int k = 0; k < trees.Count; k++)
                {
                    treeNameAndIndexList tree = (treeNameAndIndexList)trees[k];
                    if (tree.TreeName == treeName)
                    {
                        isNodeTreeExists = true;
                        bool isNodeAdded = false;
                        foreach (Connet.KnowNode node in tree.KnowNodeList)
                        {
                            if (node.Name == kn.Name && node.Serial == kn.Serial)
                            {
                                isNodeAdded = true;
                                break;
                            }
                        }
                        if (!isNodeAdded)
                        {
                            tree.KnowNodeList.Add(kn);
                            // Widens the bounds only for newly added nodes; for example a group
                            // spanning levels 2 to 2 that receives a level-1 node becomes 1 to 2.
                            if (tree.minLength >= knowNodeLength)
                            {
                                tree.minLength = knowNodeLength;
                            }
                            if (tree.KnowNodeSerialLength <= knowNodeLength)
                            {
                                tree.KnowNodeSerialLength = knowNodeLength;
                            }
                        }
                    }
                }
                if (!isNodeTreeExists)
                {
                    treeNameAndIndexList item = new treeNameAndIndexList(treeName, knowNodeLength, knowNodeLength);
                    item.KnowNodeList.Add(kn);
                    trees.Add(item);
                }
            }
            ArrayList nodes = new ArrayList();

            for (int k = 0; k < trees.Count; k++)
            {
                treeNameAndIndexList treeNameKnowNode = (treeNameAndIndexList)trees[k];
                TreeNode rootNode = new TreeNode();
                rootNode.Text = treeNameKnowNode.TreeName;
                // Every root gets this same literal ID, and no NodeData is set on it.
                rootNode.ID = "FFFFFF";

                rootNode = ShowNodesToRootNodesLevels(treeNameKnowNode, rootNode);

                nodes.Add(rootNode);
            }
            foreach (TreeNode node in nodes)
            {
                treeViewRoot.Nodes.Add(node);
            }
            if (trees.Count > 0)
            {
                trees.Clear();
            }
        }
        /// <summary>
        /// Adds every node of the group as a direct child of the root, with no nesting and no
        /// NodeData, whereas the selection handler needs NodeData to recover the tree name.
        /// </summary>
        private TreeNode ShowNodesToRootNodes(treeNameAndIndexList treeNameKnowNode, TreeNode rootNode)
        {
            foreach (Connet.KnowNode kn in treeNameKnowNode.KnowNodeList)
            {
                TreeNode childNode = new TreeNode();
                childNode.ID = kn.KnowTree.TreeName + kn.Serial;
                childNode.Text = kn.Name;
                rootNode.Nodes.Add(childNode);
            }
            return rootNode;
        }
        /// <summary>
        /// Puts the nodes at the group's minimum level directly under the root. It then takes the
        /// remaining nodes in list order and attaches each one under an already placed ancestor
        /// when one exists, or under the root when none does. A node whose ancestor appears later
        /// in the list therefore lands at the root. The group's list is emptied as a side effect.
        /// </summary>
        private TreeNode ShowNodesToRootNodesLevels(treeNameAndIndexList treeNameKnowNode, TreeNode rootNode)
        {
            //先找到长度等于最小长度的节点
            for (int i = 0; i < treeNameKnowNode.KnowNodeList.Count; i++)
            {
                Connet.KnowNode kn = (Connet.KnowNode)treeNameKnowNode.KnowNodeList[i];
                if ((kn.Serial.Length / 4) == treeNameKnowNode.minLength)
                {
                    TreeNode childNode = new TreeNode();
                    childNode.ID = kn.KnowTree.TreeName + kn.Serial;
                    childNode.Text = kn.Name;
                    childNode.NodeData = kn.Serial;
                    rootNode.Nodes.Add(childNode);
                    treeNameKnowNode.KnowNodeList.RemoveAt(i);
                    // Steps back after RemoveAt so that the element shifted into slot i is not
                    // skipped.
                    i--;
                }
            }


            //将节点依次添加并实现父子关系
            while (treeNameKnowNode.KnowNodeList.Count > 0)
            {
                Connet.KnowNode kn = (Connet.KnowNode)treeNameKnowNode.KnowNodeList[0];
                TreeNode childNode;
                // The out argument hands back the same root after its children may have been
                // rewritten, so rootNode stays valid for the Add below.
                bool isShown = KnowNodeShowOnInTreeNode(kn, rootNode, out rootNode);
                if (!isShown)
                {
                    childNode = new TreeNode();
                    childNode.ID = kn.KnowTree.TreeName + kn.Serial;
                    childNode.Text = kn.Name;
                    childNode.NodeData = kn.Serial;
                    rootNode.Nodes.Add(childNode);
                }
                treeNameKnowNode.KnowNodeList.RemoveAt(0);
            }
            return rootNode;
        }
        /// <summary>
        /// Searches the subtree depth-first: for each child it first recurses into that child's own
        /// children, and only if none of them accepts kn does it test the child itself with
        /// isParentNode. A match adds kn there and stops the search, so kn goes under the first
        /// ancestor found in the deepest branch examined first.
        /// </summary>
        private bool KnowNodeShowOnInTreeNode(Connet.KnowNode kn, TreeNode tNodeIn, out TreeNode tNode)
        {
            //kn--需要添加的节点，tNodeIn--某个树的根节点,tNode--表示tNodeIn已被处理过了
            bool isShown = false;//判断当前kn能否作为tNode的子节点
            TreeNode tNodeInner = tNodeIn;
            for (int i = 0; i < tNodeInner.Nodes.Count; i++)
            {
                TreeNode node = tNodeInner.Nodes[i];
                if (node.Nodes.Count != 0)
                {
                    if (KnowNodeShowOnInTreeNode(kn, node, out node))
                    {
                        isShown = true;
                        break;
                    }
                    else
                    {
                        // Writes the recursively processed node back at the same index, keeping
                        // child order unchanged.
                        tNodeInner.Nodes.RemoveAt(i);
                        tNodeInner.Nodes.AddAt(i, node);
                    }
                }
                // Recovers the tree name from ID and NodeData as in tree_SelectedIndexChange, then
                // looks up the stored knowledge node so its Parent chain can be checked.
                string treeName = node.ID.Trim().Remove(node.ID.Length - node.NodeData.Length, node.NodeData.Length);
                Connet.KnowNode kn1 = PublicModel.FindKnowNode(treeName, node.NodeData.Trim());
                if (kn1 != null)
                {
                    //node的子节点都不是kn的祖先，那么看kn是否为node的子节点
                    if (isParentNode(kn1, kn))
                    {
                        TreeNode childNode = new TreeNode();
                        childNode.ID = kn.KnowTree.TreeName + kn.Serial;
                        childNode.Text = kn.Name;
                        childNode.NodeData = kn.Serial;
                        node.Nodes.Add(childNode);
                        isShown = true;
                        break;
                    }
                }

            }
            tNode = tNodeInner;
            return isShown;
        }
        /// <summary>
        /// Returns true when parent appears anywhere on child's Parent chain, comparing by Name and
        /// Serial. For example, a parent with serial "0001" and a child "00010003" whose Parent is
        /// that node gives true.
        /// </summary>
        private bool isParentNode(Connet.KnowNode parent, Connet.KnowNode child)
        {
            bool flagIsParentNode;
            // A serial that is no shorter cannot belong to an ancestor, so the chain walk is
            // skipped; this also returns false for the node itself.
            if (parent.Serial.Length >= child.Serial.Length)
            {
                return false;
            }
            flagIsParentNode = false;
            while (child.Parent != null)
            {
                if (child.Parent.Name == parent.Name && child.Parent.Serial == parent.Serial)
                {
                    flagIsParentNode = true;
                    break;
                }
                else
                {
                    // Reassigns only the local parameter to step up the chain; the caller's node
                    // is not changed.
                    child = child.Parent;
                }
            }
            return flagIsParentNode;
        }
        protected void Button2_Click(object sender, System.EventArgs e)
        {
            // Uses a different searcher class and lists index 1 of its results.
            IAIR.Searcher.Search cSearch = new IAIR.Searcher.Search();
            DataTable[] dt = cSearch.Results(Query.Text.Trim(), 0);
            TableShow(dt[1], Query.Text.Trim());
        }
    }
}
