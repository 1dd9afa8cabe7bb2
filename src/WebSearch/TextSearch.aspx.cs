/*
 * Shows search results for a term that comes from the id query string or the search box, using
 * IAIR.Searcher.integrateSearcher. The first result table it returns builds a knowledge tree, and
 * the second fills a result list of ten rows per page. Fields are rebuilt on every request, so
 * state that must survive a postback is kept in control values. Labelpagecount holds the current
 * page, TextBox2 the search term and node the tree filter, while several labels hold count figures
 * for the pager. Each request first shows and enables every pager button in Page_Load. A handler
 * then searches again through TableList or TablePostList, and TableShow renders the rows and hides
 * buttons beyond the last page. Choosing a tree node repeats the search, filtered by that node.
 */
namespace WebSearch
{
	using System;
	using System.Collections;
	using System.Data;
	using System.Drawing;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

    /// <summary>
    /// Code-behind page: the protected control fields are bound by ID to server controls in the
    /// page markup. The ten numbered LinkButtons form a window of page numbers whose Text values
    /// move ten at a time.
    /// </summary>
    public class TextSearch : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.WebControls.Image Image1;
        protected System.Web.UI.WebControls.TextBox TextBox1;
        protected System.Web.UI.WebControls.ImageButton ImageButton1;
        /// <summary>
        /// Tree filter passed to TableList. Empty means an unfiltered search; otherwise it holds
        /// TreeName_Serial or a node's text, set by tree_SelectedIndexChange1.
        /// </summary>
        protected System.Web.UI.WebControls.TextBox node;
        protected System.Web.UI.WebControls.Label Label5;
        protected Microsoft.Web.UI.WebControls.TreeView tree;
        protected System.Web.UI.WebControls.Table list;
        protected System.Web.UI.WebControls.LinkButton LinkButtonp;
        protected System.Web.UI.WebControls.LinkButton LinkButton1;
        protected System.Web.UI.WebControls.LinkButton LinkButton2;
        protected System.Web.UI.WebControls.LinkButton LinkButton3;
        protected System.Web.UI.WebControls.LinkButton LinkButton4;
        protected System.Web.UI.WebControls.LinkButton LinkButton5;
        protected System.Web.UI.WebControls.LinkButton LinkButton6;
        protected System.Web.UI.WebControls.LinkButton LinkButton7;
        protected System.Web.UI.WebControls.LinkButton LinkButton8;
        protected System.Web.UI.WebControls.LinkButton LinkButton9;
        protected System.Web.UI.WebControls.LinkButton LinkButton10;
        protected System.Web.UI.WebControls.LinkButton LinkButtonn;
        /// <summary>
        /// Current 1-based page number kept as text across postbacks. After a new search it is "0",
        /// which LinkButtonn_Click treats as page 1 and LinkButtonp_Click and TableShow treat as a
        /// first page.
        /// </summary>
        protected System.Web.UI.WebControls.Label Labelpagecount;
        /// <summary>
        /// Total result count as text. The pager handlers compare it with 100 to decide whether
        /// buttons past the last page need hiding.
        /// </summary>
        protected System.Web.UI.WebControls.Label Label1;
        /// <summary>
        /// Number of ten-page blocks still ahead of the current button window. It is seeded from
        /// Label3 after each search, decremented when LinkButtonn_Click moves the window forward
        /// and incremented when LinkButtonp_Click moves it back; "0" means the window is the last
        /// block.
        /// </summary>
        protected System.Web.UI.WebControls.Label Label2;
        /// <summary>
        /// Set by TableShow to iCount / 100, the number of whole hundred-result blocks.
        /// </summary>
        protected System.Web.UI.WebControls.Label Label3;
        /// <summary>
        /// Set by TableShow to iCount % 100, the results in the last partial block; checkbutton
        /// divides it by ten to count that block's pages.
        /// </summary>
        protected System.Web.UI.WebControls.Label LabelAllcount;
        /// <summary>
        /// Set by TableShow to iCount % 100 % 10, which equals iCount % 10: the rows on a final
        /// partial page, or 0 when the last page is full.
        /// </summary>
        protected System.Web.UI.WebControls.Label Labeltabcount;
        /// <summary>
        /// Search term saved at the last search. Paging and tree handlers search with this value
        /// and copy it back into TextBox1, so edits to TextBox1 count only when the search button
        /// is clicked.
        /// </summary>
        protected System.Web.UI.WebControls.TextBox TextBox2;
        protected System.Web.UI.WebControls.Label Label4;
        protected System.Web.UI.WebControls.Label Label6;
        /// <summary>
        /// Total number of matches, read by TableShow from the filesCount column of the first
        /// result row. It is used for the summary range and the pager limits.
        /// </summary>
        private int iCount;
        /// <summary>
        /// 1-based page used by LabelList to compute the shown range. It is set to 1 for a new
        /// search and taken from Labelpagecount by the paging handlers before they call TableList.
        /// </summary>
        private int pageCount;
        /// <summary>
        /// Elapsed search time in seconds as text, shown in the summary built by LabelList.
        /// </summary>
        private string spanTotalSeconds = "";
        /// <summary>
        /// Search term read by the redirect handlers; LabelList declares its own local of the same
        /// name.
        /// </summary>
        private string sValue = "";
        /// <summary>
        /// Query text returned by integrateSearcher.GetQuery; it ends up in the summary as the
        /// highlighted term.
        /// </summary>
        private string sList = "";
        /// <summary>
        /// Knowledge node found for the last tree selection; null when the lookup finds nothing.
        /// </summary>
        private Connet.KnowNode knSelected;

		/// <summary>
		/// Runs on every request. It sets no-cache headers, registers the tree's client script and
		/// resets the pager buttons; only on the first, non-postback request does it run the search
		/// named by the id query string.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
            // An absolute expiry that has already passed, together with the private and no-cache
            // headers, makes browsers fetch the page again instead of reusing a stored copy.
            Response.ExpiresAbsolute = new DateTime(1981, 8, 18, 8, 0, 0);
            //防止一些浏览器用缓存中的内容刷新页面时直接显示旧内容
            Response.CacheControl = "private";
            Response.AppendHeader("Pragma", "no-cache");
            // Substituted as {0} in the script below, so the handler is attached to the
            // client-side object named tree.
            string  doPostBackFuncName  =  "tree";
			
            // The postback call string for the tree control. Once this code runs, the server
            // raises the tree's SelectedIndexChange event and tree_SelectedIndexChange1 runs.
            string  doPostBackCode  =  this.Page.GetPostBackEventReference(this.tree );   

            //为WebForm.js加载onSelectedIndexChange脚本
            string  initTreeScript  =    
                "<script  language=\"JavaScript\">  \n"  +  
                "<!--  \n"  +  
                "        function  initTree()  {{  \n"  +  
                "        {0}.onSelectedIndexChange  =  function()  {{  \n"  +  
                "if  (event.oldTreeNodeIndex  !=  event.newTreeNodeIndex)  \n"  +
                "this.queueEvent('onselectedindexchange', event.oldTreeNodeIndex + ',' + event.newTreeNodeIndex);  \n"  +
                "window.setTimeout('{1}',  0,  'JavaScript');\n"  +
                "                        }}  \n"  +  
                "            }}  \n"  +  
                "//  -->  \n</script>";
                
            // Braces in the template are doubled so String.Format keeps them as literal braces.
            // Single quotes in the postback call are escaped because the call is placed inside
            // setTimeout('...'). The script only defines initTree; it queues the index change and
            // posts back when the selected node really changes.
            initTreeScript  =  String.Format  (initTreeScript,  doPostBackFuncName,  doPostBackCode.Replace("'",  "\\'"));   
            // Registering under the key "initTree" emits the block once per page, however often it
            // is registered.
            this.Page.RegisterClientScriptBlock( "initTree",  initTreeScript);

            // Each key press in the search box calls the client function getFocus with the search
            // button's client ID.
            TextBox1.Attributes["onkeypress"] = "getFocus('" + ImageButton1.ClientID + "')";

            // An id parameter that is present but empty sends the user back to the start page. A
            // missing id (null) is checked only on the first request, inside the non-postback
            // branch.
            if(Request.QueryString["id"]=="")
            {
             Response.Redirect("index.aspx");   
            }

            else
            {

            
            // Every request starts with all pager buttons enabled and visible. TableShow and the
            // click handlers then disable or hide buttons from this known state, since their
            // earlier settings are not simply kept.
            showButton();
			showall();
			

			// Postbacks skip the search here; the event handler that caused the postback runs its
			// own search afterwards.
			if (!IsPostBack)
			{
                if (Request.QueryString["id"] == null)
                {
                    Response.Redirect("index.aspx");
                }
                else
                {
                    // "0" marks a fresh search. The previous button is disabled for it, and
                    // LinkButtonn_Click moves it straight to page 2.
                    Labelpagecount.Text = "0";
                    pageCount = 1;
                    TextBox1.Text = Request.QueryString["id"].Trim();	//返回搜索引擎首页时保存搜索词
                    //得到检索开始当时的时间


                    System.TimeSpan oTimeStart = new TimeSpan(System.DateTime.Now.Ticks);  //搜索文件计算开始时间
                    // Results returns an array of tables: index 0 feeds the knowledge tree, and
                    // index 1, read in TablePostList, holds the file rows for the list.
                    IAIR.Searcher.integrateSearcher oISeeker = new IAIR.Searcher.integrateSearcher();
                    System.Data.DataTable[] oSeekResults = oISeeker.Results(TextBox1.Text.Trim(), 0);  //搜索词条
                    // The query text is read after Results has run and is passed to TablePostList
                    // as the summary term.
                    sList = oISeeker.GetQuery();  //设置搜索项
                    TextBox2.Text = TextBox1.Text.Trim();  //保存搜索词

                    //记录检索结束时的时间记录，并记录计算时间长度
                    node.Text = "";
                    System.TimeSpan oTimeEnd = new TimeSpan(System.DateTime.Now.Ticks);  //搜索文件计算结束时间
                    // Duration makes the difference positive, even if the clock moved backwards
                    // between the two reads.
                    System.TimeSpan oTimeSpan = oTimeEnd.Subtract(oTimeStart).Duration();   //计算搜索文件时间长度
                    this.spanTotalSeconds = oTimeSpan.TotalSeconds.ToString();   //计算搜索文件的总时间长度
                    System.Data.DataTable oDataTableKnowNode = oSeekResults[0];  //搜索词条树
                    // The tree is built only when knowledge nodes were found. Otherwise it keeps
                    // the state the markup gave it.
                    if (oDataTableKnowNode.Rows.Count != 0)
                        this.create_tree(TextBox1.Text.Trim(), oDataTableKnowNode);  //建立树结构
                    // TablePostList runs the search again to get the file rows. That second search
                    // happens after the timer stopped, so it is not in the reported time.
                    this.TablePostList(TextBox1.Text.Trim(), 0, this.sList);  //列出所有搜索出来的目录和文件，本产品目录

                    //设置导航栏的属性值
                    this.LinkButtonp.Visible = false;
                    this.LinkButton1.Enabled = false;
                    // Label3 has just been set by TableShow, so Label2 starts as the number of
                    // whole ten-page blocks ahead.
                    Label2.Text = Label3.Text;
                }
			}
            }

		}	
		#region Web 窗体设计器生成的代码
		/// <summary>
		/// InitializeComponent attaches the search button and tree handlers before base.OnInit
		/// runs, so they are in place when postback events are raised later in the request.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
            this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
            this.tree.SelectedIndexChange += new Microsoft.Web.UI.WebControls.SelectEventHandler(this.tree_SelectedIndexChange1);

        }
		#endregion
        //点击查询按钮
        public void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {

            // An empty search box, or an id parameter that is present but empty, returns the user
            // to the start page.
            if (TextBox1.Text.Trim() == "" || Request.QueryString["id"] == "")
            {
                Response.Redirect("index.aspx");
            }
            else
            {
                // A new search starts again at page 1, using the same "0" marker as the first
                // load.
                Labelpagecount.Text = "0";
                pageCount = 1;

                System.TimeSpan oTimeStart = new TimeSpan(System.DateTime.Now.Ticks);  //搜索文件计算开始时间
                IAIR.Searcher.integrateSearcher oISeeker = new IAIR.Searcher.integrateSearcher();
                // The search runs with offset 0. TablePostList then repeats it to render the first
                // ten rows.
                System.Data.DataTable[] oSeekResults = oISeeker.Results(TextBox1.Text.Trim(), 0);  //搜索词条
                sList = oISeeker.GetQuery();  //设置搜索项
                TextBox2.Text = TextBox1.Text.Trim();  //保存搜索词

                //记录检索结束时的时间记录，并记录计算时间长度
                node.Text = "";
                System.TimeSpan oTimeEnd = new TimeSpan(System.DateTime.Now.Ticks);  //搜索文件计算结束时间
                System.TimeSpan oTimeSpan = oTimeEnd.Subtract(oTimeStart).Duration();   //计算搜索文件时间长度
                this.spanTotalSeconds = oTimeSpan.TotalSeconds.ToString();   //计算搜索文件的总时间长度

                System.Data.DataTable oDataTableKnowNode = oSeekResults[0];  //搜索词条树
                if (oDataTableKnowNode.Rows.Count != 0)
                    this.create_tree(TextBox1.Text.Trim(), oDataTableKnowNode);  //建立树结构
                this.TablePostList(TextBox1.Text.Trim(), 0, this.sList);  //列出所有搜索出来的目录和文件，本产品目录
                // Textshezhi puts the numbered buttons back to 1–10, since a new search must start
                // from the first block whatever window was shown before.
                Textshezhi();
                Label2.Text = Label3.Text;

                //导航条的设置
                LinkButtonp.Visible = false;
                // LinkButton1 is the current page, so it is disabled.
                LinkButton1.Enabled = false;
            }
        }

        //建立树结构
        //dataTable KnowTree,知识树名，知识节点名和serial
        //dt,搜索出来的数据，包括datatable的id，type等
        private void create_tree(string sSearch, System.Data.DataTable dt)
        {

            //清空先前的节点
            this.tree.Visible = true;
            // Nodes from a previous search are removed so the tree shows only the new results.
            this.tree.Nodes.Clear(); //先前的节点
            this.tree.DefaultStyle["font-size"] = "12pt";
            this.tree.Height = 800;
            this.tree.Width = 200;

            // TreeListTreeNodes groups the rows by tree name and adds one root node per knowledge
            // tree.
            this.TreeListTreeNodes(this.tree, dt);//增加新的节点
        }

        /// <summary>
        /// Builds the summary line in Label5: the total count, the term, the 1-based range of
        /// results on this page and the search time.
        /// </summary>
        private void LabelList(string sShow)
        {
            // With ten results per page, page 2 gives 11–20. With iCount 25 on page 3, iFrom is 21
            // and iTo is capped from 30 to 25, giving "21-25".
            int iFrom = (pageCount - 1) * 10 + 1;
            int iTo = (pageCount - 1) * 10 + 10;
            if (iTo > this.iCount) iTo = this.iCount;
            string sValue = "";
            // When only one result falls on the last page, for example iCount 21 on page 3, a
            // single number "21" is shown instead of a range.
            if (iFrom == this.iCount)
            {
                sValue = iFrom.ToString();
            }
            else
            {
                sValue = iFrom.ToString() + "-" + iTo.ToString();
            }

            string sTop = "";
            sTop += "<font size=-1>";
            sTop += "&nbsp;约有<b>" + this.iCount + "</b>项";
            // The term is HTML-encoded before it is placed into the markup of the label.
            sTop += "符合<b><font color=red>" + Server.HtmlEncode(sShow) + "</font></b>的查询结果，";
            sTop += "以下是第<b>" + sValue + "</b>项 ";
            sTop += "（搜索用时<b>" + this.spanTotalSeconds + "</b>秒）";
            sTop += "</font>";
            this.Label5.Text = sTop;
        }

       //树状结构的事件，树的节点值改变时触发的事件
        protected void tree_SelectedIndexChange1(object sender, Microsoft.Web.UI.WebControls.TreeViewSelectEventArgs e)
        {

            if (e.NewNode != e.OldNode)
            {
                // The node is looked up by SelectedNodeIndex rather than taken from the event
                // arguments.
                Microsoft.Web.UI.WebControls.TreeNode nodeSelected = this.tree.GetNodeFromIndex(this.tree.SelectedNodeIndex);
                // Node IDs are tree name followed by serial, and NodeData holds the serial, so
                // removing the trailing NodeData.Length characters leaves the tree name. For
                // example, ID "Books00010002" with NodeData "00010002" gives "Books".
                string strTreeName = nodeSelected.ID.Trim().Remove(nodeSelected.ID.Length - nodeSelected.NodeData.Length, nodeSelected.NodeData.Length);
                this.knSelected = IAIR.Utility.PublicModel.FindKnowNode(strTreeName, nodeSelected.NodeData.Trim());
                if (this.knSelected != null)
                {
                    // A resolved node is passed to the searcher as TreeName_Serial. If the lookup
                    // fails, the node's display text is used as the filter.
                    node.Text = this.knSelected.KnowTree.TreeName + "_" + this.knSelected.Serial;
                }
                else
                {
                    node.Text = nodeSelected.Text;
                }

                // The filtered result set starts at its first page with the "0" marker. TableList
                // gets page index 0, which is offset 0.
                this.pageCount = 1;
                Labelpagecount.Text = "0";
                TextBox1.Text = TextBox2.Text.Trim();
                TableList(TextBox2.Text.Trim(), node.Text, 0);	//搜索页同时显示的条数
                // The button window goes back to 1–10, and Label2 is re-seeded from the Label3
                // value that TableShow just computed for the filtered count.
                Textshezhi();
                Label2.Text = Label3.Text;
                LinkButton1.Enabled = false;

            }
        }

        //检索结果产品目录，只在Showpost取值的时候调用
        private void TablePostList(string sSearch, int iPageNo, string sTop)
        {
            // The list is cleared and set to its normal width. TableShow widens it to 798 pixels
            // when there are no results.
            list.Width = Unit.Pixel(585);
            list.Rows.Clear();


            IAIR.Searcher.integrateSearcher oISeeker = new IAIR.Searcher.integrateSearcher();
            System.Data.DataTable[] oSeekResults;
            // Both branches ask for offset iPageNo * 10, since 0 * 10 is 0.
            if (iPageNo == 0)
            {
                oSeekResults = oISeeker.Results(sSearch, 0);
            }
            else
            {
                oSeekResults = oISeeker.Results(sSearch, iPageNo * 10);
            }
            // Index 1 of the result array holds the file rows. Index 0, the knowledge nodes, is
            // not used here.
            System.Data.DataTable dt = oSeekResults[1];  //搜索到的文件条目

            this.TableShow(dt, sSearch, sTop);
        }

        //检索结果列表
        private void TableList(string sSearch, string sNode, int iPageNo)
        {
            list.Width = Unit.Pixel(585);
            list.Rows.Clear();
            IAIR.Searcher.integrateSearcher oISeeker = new IAIR.Searcher.integrateSearcher();
            System.Data.DataTable[] oSeekResults;
            System.TimeSpan oTimeStart = new TimeSpan(System.DateTime.Now.Ticks);  //搜索文件计算开始时间
            // An empty node string uses the unfiltered overload of Results; otherwise the overload
            // taking the node filter is used. Both start at row iPageNo * 10, so index 12 reads
            // from row 120.
            if (sNode == "")
            {
                oSeekResults = oISeeker.Results(sSearch, iPageNo * 10);
            }
            else
            {
                oSeekResults = oISeeker.Results(sSearch, sNode, iPageNo * 10);
            }

            // The query text is refreshed for each search and passed on to TableShow for the
            // summary.
            this.sList = oISeeker.GetQuery();  //设置搜索项

            //记录检索结束时的时间记录，并记录计算时间长度
            System.TimeSpan oTimeEnd = new TimeSpan(System.DateTime.Now.Ticks);  //搜索文件计算结束时间
            System.TimeSpan oTimeSpan = oTimeEnd.Subtract(oTimeStart).Duration();   //计算搜索文件时间长度
            this.spanTotalSeconds = oTimeSpan.TotalSeconds.ToString();   //计算搜索文件的总时间长度

            System.Data.DataTable dt = oSeekResults[1];  //搜索到的主体列表

            this.TableShow(dt, sSearch, sList); //展示表
        }
        /// <summary>
        /// Renders one result page into the list table and adjusts the pager. With no rows it shows
        /// a not-found message and hides the pager; otherwise it updates the count labels, adds one
        /// table row per result, and hides or disables pager buttons according to iCount and
        /// Labelpagecount.
        /// </summary>
        private void TableShow(System.Data.DataTable dt, string sSearch, string sTop)
        {
            // With no results the summary is cleared and the tree is shrunk to zero width. hideall
            // then hides every pager button, including previous and next.
            if (dt.Rows.Count == 0)
            {
                Label5.Text = "";
                this.tree.Width = Unit.Pixel(0);
                this.tree.Height = Unit.Pixel(100);

                System.Web.UI.WebControls.TableRow oTR = new System.Web.UI.WebControls.TableRow();
                System.Web.UI.WebControls.TableCell oTD = new System.Web.UI.WebControls.TableCell();
                // The search term is HTML-encoded before it is placed inside the message markup.
                oTD.Text = "抱歉，没有找到与“<font color='#C60A00'>" + Server.HtmlEncode(sSearch) + "</font>” 相关的信息。<br>";
                oTD.Text += "建议：<br>&nbsp;&nbsp;请检查输入字词有无错误。<br>&nbsp;&nbsp;请换用另外的查询字词。<br>&nbsp;&nbsp;请改用较常见的字词。";
                oTR.Cells.Add(oTD);
                this.list.Rows.Add(oTR);
                this.list.Width = Unit.Pixel(798);
                hideall();
            }
            else
            {
                // The total is read from the first row only. It must parse as an integer, or
                // int.Parse throws.
                this.iCount = int.Parse(dt.Rows[0]["filesCount"].ToString());
                this.LabelList(sTop);

                //这是底部的页码，点击时执行某些事件
                LinkButton1.Enabled = true;
                LinkButtonp.Visible = true;
                LinkButtonp.Enabled = true;
                LinkButtonn.Enabled = true;
                LinkButtonn.Visible = true;

                Label1.Text = iCount.ToString();
                // The count is split for the pager. With iCount 257, Label3 is "2", LabelAllcount
                // is "57" and Labeltabcount is "7".
                Label3.Text = System.Convert.ToString(iCount / 100);
                LabelAllcount.Text = System.Convert.ToString(iCount % 100);
                Labeltabcount.Text = System.Convert.ToString(iCount % 100 % 10);
                //end记录当前总页数的值}

                string sHost = Request.ServerVariables["HTTP_HOST"] + Request.ApplicationPath;
                // ApplicationPath is "/" for an application at the site root, which would leave
                // host plus "/". The trailing slash is removed so later links of the form sHost +
                // "/productshow.aspx" do not get a double slash.
                if (sHost[sHost.Length - 1] == '/')
                {
                    sHost = sHost.Remove(sHost.Length - 1, 1);
                }
                mobileDB mobile = new mobileDB();
                string strImgurl = @"";	//图片路径
                // Each result becomes one table row, which has two cells for a type-3 row and one
                // cell spanning both columns for any other type.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    System.Web.UI.WebControls.TableRow oTR = new System.Web.UI.WebControls.TableRow();

                    System.Web.UI.WebControls.TableCell oTD = new System.Web.UI.WebControls.TableCell();
                    string fileTitle = Server.HtmlEncode(dt.Rows[i]["fileTitle"].ToString());
                    // Rows with fileType 3 show an image column, a title and a third line, all
                    // looked up through mobileDB by the row's dataid. They link to
                    // productshow.aspx with that id.
                    if (int.Parse(dt.Rows[i]["fileType"].ToString()) == 3)
                    {
                        System.Web.UI.WebControls.TableCell ImgCell = new System.Web.UI.WebControls.TableCell();
                        //图片
                        strImgurl = mobile.FindImg(int.Parse(dt.Rows[i]["dataid"].ToString()));
                        // An empty image path leaves the image cell blank but keeps its 150-pixel
                        // width, so titles stay aligned.
                        if (strImgurl != "")
                        {
                            ImgCell.Text = "<a href='http://" + sHost + "/productshow.aspx?id=" + dt.Rows[i]["dataid"].ToString() + "' target='_blank'>" +
                                "  <image src='" + Server.HtmlEncode(strImgurl) + "' border=0></image></a>";
                        }//end
                        else
                            ImgCell.Text = "";
                        ImgCell.Width = Unit.Pixel(150);
                        ImgCell.VerticalAlign = VerticalAlign.Top;
                        oTR.Cells.Add(ImgCell);

                        oTD.Text = "<a href='http://" + sHost + "/productshow.aspx?id=" + dt.Rows[i]["dataid"].ToString() + "' target='_blank'>" +
                            "<font  color='#ff6303'size='3'>" + Server.HtmlEncode(mobile.FindTitle(int.Parse(dt.Rows[i]["dataid"].ToString()))) + fileTypeName(int.Parse(dt.Rows[i]["fileType"].ToString())) +
                            "</font></a><br><font size=-1>" + mobile.FindVideo(int.Parse(dt.Rows[i]["dataid"].ToString())) + "</font>";
                    }
                    else
                    {
                        // A single cell spans the two columns so these rows line up with the
                        // two-cell rows.
                        oTD.ColumnSpan = 2;
                        oTD.Text = "<a href='http://" + sHost + Server.HtmlEncode(Server.UrlDecode(dt.Rows[i]["fileUrl"].ToString())) + "' target='_blank'><font size='3'>" +
                            fileTitle + fileTypeName(int.Parse(dt.Rows[i]["fileType"].ToString())) +
                            "</font></a><br><font size=-1>" + Server.HtmlEncode(dt.Rows[i]["fileAbstract"].ToString()) +
                            "<br><font color=#008000>" +
                            Server.HtmlEncode(dt.Rows[i]["fileUrl"].ToString().Replace("http://", "")) +
                            "&nbsp;&nbsp" + Server.HtmlEncode(dt.Rows[i]["fileDate"].ToString()) + "</font></font>";
                    }

                    oTR.Cells.Add(oTD);
                    this.list.Rows.Add(oTR);
                }

                // Fewer than ten rows means this is the last page, so next is hidden.
                if (dt.Rows.Count < 10)
                {
                    LinkButtonn.Visible = false;

                }

                // Page "0" (fresh search) and page "1" have no previous page.
                if (Labelpagecount.Text == "1" || Labelpagecount.Text == "0")
                {
                    LinkButtonp.Enabled = false;
                }

                //检查页码是否已经到最后一页.一样则取消页码
                if (System.Convert.ToInt32(Labelpagecount.Text) == iCount / 10 && iCount % 10 == 0)
                {

                    LinkButtonn.Enabled = false;
                }

                //检查后面页码是否可见
                if (iCount / 10 < 10)
                {
                    int iBtn;
                    if (System.Convert.ToInt32(Labeltabcount.Text) > 0)
                    {
                        iBtn = iCount / 10 + 1;
                    }
                    else
                    {
                        iBtn = iCount / 10;
                    }

                    for (int i = 10; i > iBtn; i--)
                    {
                        // Buttons are matched by building the ID "LinkButton" + i and comparing it
                        // with each control's ID. The order of the tests does not matter.
                        string result = "LinkButton" + i;
                        if (result.Equals(this.LinkButton3.ID))
                            this.LinkButton3.Visible = false;
                        if (result.Equals(this.LinkButton4.ID))
                            this.LinkButton4.Visible = false;
                        if (result.Equals(this.LinkButton5.ID))
                            this.LinkButton5.Visible = false;
                        if (result.Equals(this.LinkButton6.ID))
                            this.LinkButton6.Visible = false;
                        if (result.Equals(this.LinkButton7.ID))
                            this.LinkButton7.Visible = false;
                        if (result.Equals(this.LinkButton8.ID))
                            this.LinkButton8.Visible = false;
                        if (result.Equals(this.LinkButton9.ID))
                            this.LinkButton9.Visible = false;
                        if (result.Equals(this.LinkButton10.ID))
                            this.LinkButton10.Visible = false;
                        if (result.Equals(this.LinkButton1.ID))
                            this.LinkButton1.Visible = false;
                        if (result.Equals(this.LinkButton2.ID))
                            this.LinkButton2.Visible = false;
                    }
                }
            }
        }
        /// <summary>
        /// Returns the suffix added after a result title: type 1 gives the image suffix and type 3
        /// the video suffix. Type 0 and any other value give an empty string.
        /// </summary>
        private string fileTypeName(int iType)
        {
            string strType = "";
            switch (iType)
            {
                case 0://txt\doc\xls
                    strType += "";
                    break;
                case 1:
                    strType += "（图像）";
                    break;
                case 3:
                    strType += "（视频）";
                    break;
                default:
                    strType += "";
                    break;
            }
            return strType;
        }


        //分页按钮

        /// <summary>
        /// 初始化页数按钮的值
        /// </summary>
        public void Textshezhi()
        {
            LinkButton1.Text = "1";
            LinkButton2.Text = "2";
            LinkButton3.Text = "3";
            LinkButton4.Text = "4";
            LinkButton5.Text = "5";
            LinkButton6.Text = "6";
            LinkButton7.Text = "7";
            LinkButton8.Text = "8";
            LinkButton9.Text = "9";
            LinkButton10.Text = "10";
        }
      
        /// <summary>
        /// Hides every pager control, including previous and next. showall reverses this on the
        /// next request.
        /// </summary>
        public void hideall()
        {
            this.LinkButton1.Visible = false;
            this.LinkButton2.Visible = false;
            this.LinkButton3.Visible = false;
            this.LinkButton4.Visible = false;
            this.LinkButton5.Visible = false;
            this.LinkButton6.Visible = false;
            this.LinkButton7.Visible = false;
            this.LinkButton8.Visible = false;
            this.LinkButton9.Visible = false;
            this.LinkButton10.Visible = false;
            this.LinkButtonp.Visible = false;
            this.LinkButtonn.Visible = false;
        }

        /// <summary>
        /// Enables the ten numbered buttons only. Previous and next keep whatever state they had.
        /// </summary>
        public void showButton()
        {
            this.LinkButton1.Enabled = true;
            this.LinkButton2.Enabled = true;
            this.LinkButton3.Enabled = true;
            this.LinkButton4.Enabled = true;
            this.LinkButton5.Enabled = true;
            this.LinkButton6.Enabled = true;
            this.LinkButton7.Enabled = true;
            this.LinkButton8.Enabled = true;
            this.LinkButton9.Enabled = true;
            this.LinkButton10.Enabled = true;
        }

        /// <summary>
        /// Makes every pager control visible. Page_Load calls it on each request so the hiding done
        /// by TableShow or checkbutton is worked out again for each response.
        /// </summary>
        public void showall()
        {
            this.LinkButton1.Visible = true;
            this.LinkButton2.Visible = true;
            this.LinkButton3.Visible = true;
            this.LinkButton4.Visible = true;
            this.LinkButton5.Visible = true;
            this.LinkButton6.Visible = true;
            this.LinkButton7.Visible = true;
            this.LinkButton8.Visible = true;
            this.LinkButton9.Visible = true;
            this.LinkButton10.Visible = true;
            this.LinkButtonp.Visible = true;
            this.LinkButtonn.Visible = true;
        }

        /// <summary>
        /// Goes back one page. When the current page is the first of a window that is not 1–10, the
        /// window first moves back ten, for example 11–20 to 1–10, and Label2 goes up by one.
        /// </summary>
        protected void LinkButtonp_Click(object sender, System.EventArgs e)
        {
            // The three tests together: the window does not start at 1, the current page ends in 1
            // (such as 11 or 21), and a page has been chosen.
            if (System.Convert.ToInt32(LinkButton1.Text) != 1 && System.Convert.ToInt32(Labelpagecount.Text) % 10 == 1 && System.Convert.ToInt32(Labelpagecount.Text) > 0)
            {
                showButton();
                button_jian();
                showall();

                Label2.Text = System.Convert.ToString(System.Convert.ToInt32(Label2.Text) + 1);
            }
            // On page 1 there is nothing before, so previous is disabled and no search runs. Any
            // other page is decreased by one and searched with a zero-based index, so page 11
            // becomes 10 and is read from offset 90.
            if (Labelpagecount.Text == "1")
            {
                LinkButtonp.Enabled = false;
            }
            else
            {
                TextBox1.Text = TextBox2.Text.Trim();
                Labelpagecount.Text = System.Convert.ToString(System.Convert.ToInt32(Labelpagecount.Text) - 1);
                pageCount = int.Parse(Labelpagecount.Text);
                TableList(TextBox2.Text.Trim(), node.Text, System.Convert.ToInt32(Labelpagecount.Text) - 1);

            }

            // All numbered buttons are enabled again, and the one whose text equals the new page
            // number is disabled to mark it as current.
            string sCommandName = Labelpagecount.Text;
            showButton();
            if (sCommandName.Equals(this.LinkButton3.Text))
                this.LinkButton3.Enabled = false;
            if (sCommandName.Equals(this.LinkButton4.Text))
                this.LinkButton4.Enabled = false;
            if (sCommandName.Equals(this.LinkButton5.Text))
                this.LinkButton5.Enabled = false;
            if (sCommandName.Equals(this.LinkButton6.Text))
                this.LinkButton6.Enabled = false;
            if (sCommandName.Equals(this.LinkButton7.Text))
                this.LinkButton7.Enabled = false;
            if (sCommandName.Equals(this.LinkButton8.Text))
                this.LinkButton8.Enabled = false;
            if (sCommandName.Equals(this.LinkButton9.Text))
                this.LinkButton9.Enabled = false;
            if (sCommandName.Equals(this.LinkButton10.Text))
                this.LinkButton10.Enabled = false;
            if (sCommandName.Equals(this.LinkButton1.Text))
                this.LinkButton1.Enabled = false;
            if (sCommandName.Equals(this.LinkButton2.Text))
                this.LinkButton2.Enabled = false;
            // This is the same as Label1 > 100 and Label2 == "0": there are more than 100 results
            // and the window is in the last block, so checkbutton hides buttons past the last
            // page.
            if (!(System.Convert.ToInt32(Label1.Text) <= 100 || Label2.Text != "0"))
            {
                checkbutton();
            }
        }


        /// <summary>
        /// Sets the background of the ten numbered buttons to white.
        /// </summary>
        public void ShowColor()
        {
            LinkButton1.BackColor = System.Drawing.Color.White;
            LinkButton2.BackColor = System.Drawing.Color.White;
            LinkButton3.BackColor = System.Drawing.Color.White;
            LinkButton4.BackColor = System.Drawing.Color.White;
            LinkButton5.BackColor = System.Drawing.Color.White;
            LinkButton6.BackColor = System.Drawing.Color.White;
            LinkButton7.BackColor = System.Drawing.Color.White;
            LinkButton8.BackColor = System.Drawing.Color.White;
            LinkButton9.BackColor = System.Drawing.Color.White;
            LinkButton10.BackColor = System.Drawing.Color.White;
        }

        /// <summary>
        /// Shows the page whose number is this button's current text. The text follows the window,
        /// so after one shift LinkButton1 reads "11" and the search uses index 10, offset 100.
        /// </summary>
        protected void LinkButton1_Click(object sender, System.EventArgs e)
        {
            Labelpagecount.Text = LinkButton1.Text;
            pageCount = int.Parse(Labelpagecount.Text);
            TextBox1.Text = TextBox2.Text.Trim();
            // The zero-based index is the button text minus one.
            TableList(TextBox2.Text.Trim(), node.Text, System.Convert.ToInt32(LinkButton1.Text) - 1);
            showButton();
            // The clicked button is disabled to mark the current page, after showButton has
            // enabled all the others.
            LinkButton1.Enabled = false;

            // Only when there are more than 100 results and the window is the last block does
            // checkbutton hide buttons past the last page.
            if (!(System.Convert.ToInt32(Label1.Text) <= 100 || Label2.Text != "0"))
            {
                checkbutton();
            }

        }

        /// <summary>
        /// Same as LinkButton1_Click for the second button. It also makes previous visible, because
        /// a page past the first window slot has been chosen.
        /// </summary>
        protected void LinkButton2_Click(object sender, System.EventArgs e)
        {
            Labelpagecount.Text = LinkButton2.Text;
            pageCount = int.Parse(Labelpagecount.Text);
            TextBox1.Text = TextBox2.Text.Trim();
            TableList(TextBox2.Text.Trim(), node.Text, System.Convert.ToInt32(LinkButton2.Text) - 1);
            LinkButtonp.Visible = true;
            showButton();
            LinkButton2.Enabled = false;

            if (!(System.Convert.ToInt32(Label1.Text) <= 100 || Label2.Text != "0"))
            {
                checkbutton();
            }



        }

        /// <summary>
        /// Same steps for the third button: its text gives the page, and text minus one gives the
        /// index for TableList.
        /// </summary>
        protected void LinkButton3_Click(object sender, System.EventArgs e)
        {
            Labelpagecount.Text = LinkButton3.Text;
            pageCount = int.Parse(Labelpagecount.Text);
            TextBox1.Text = TextBox2.Text.Trim();
            TableList(TextBox2.Text.Trim(), node.Text, System.Convert.ToInt32(LinkButton3.Text) - 1);
            showButton();
            LinkButton3.Enabled = false;

            if (!(System.Convert.ToInt32(Label1.Text) <= 100 || Label2.Text != "0"))
            {
                checkbutton();
            }


        }

        /// <summary>
        /// Same steps for the fourth button.
        /// </summary>
        protected void LinkButton4_Click(object sender, System.EventArgs e)
        {
            Labelpagecount.Text = LinkButton4.Text;
            pageCount = int.Parse(Labelpagecount.Text);
            TextBox1.Text = TextBox2.Text.Trim();
            TableList(TextBox2.Text.Trim(), node.Text, System.Convert.ToInt32(LinkButton4.Text) - 1);
            showButton();
            LinkButton4.Enabled = false;

            if (!(System.Convert.ToInt32(Label1.Text) <= 100 || Label2.Text != "0"))
            {
                checkbutton();
            }


        }

        /// <summary>
        /// Same steps for the fifth button. From here on checkbutton runs before the clicked button
        /// is disabled; both only change Visible or Enabled, so the order does not change the
        /// result.
        /// </summary>
        protected void LinkButton5_Click(object sender, System.EventArgs e)
        {
            Labelpagecount.Text = LinkButton5.Text;
            pageCount = int.Parse(Labelpagecount.Text);
            TextBox1.Text = TextBox2.Text.Trim();
            TableList(TextBox2.Text.Trim(), node.Text, System.Convert.ToInt32(LinkButton5.Text) - 1);
            showButton();
            if (!(System.Convert.ToInt32(Label1.Text) <= 100 || Label2.Text != "0"))
            {
                checkbutton();
            }
            LinkButton5.Enabled = false;


        }

        /// <summary>
        /// Same steps for the sixth button.
        /// </summary>
        protected void LinkButton6_Click(object sender, System.EventArgs e)
        {
            Labelpagecount.Text = LinkButton6.Text;
            pageCount = int.Parse(Labelpagecount.Text);
            TextBox1.Text = TextBox2.Text.Trim();
            TableList(TextBox2.Text.Trim(), node.Text, System.Convert.ToInt32(LinkButton6.Text) - 1);
            showButton();
            if (!(System.Convert.ToInt32(Label1.Text) <= 100 || Label2.Text != "0"))
            {
                checkbutton();
            }
            LinkButton6.Enabled = false;


        }

        /// <summary>
        /// Same steps for the seventh button.
        /// </summary>
        protected void LinkButton7_Click(object sender, System.EventArgs e)
        {
            Labelpagecount.Text = LinkButton7.Text;
            pageCount = int.Parse(Labelpagecount.Text);
            TextBox1.Text = TextBox2.Text.Trim();
            TableList(TextBox2.Text.Trim(), node.Text, System.Convert.ToInt32(LinkButton7.Text) - 1);
            showButton();
            if (!(System.Convert.ToInt32(Label1.Text) <= 100 || Label2.Text != "0"))
            {
                checkbutton();
            }
            LinkButton7.Enabled = false;


        }

        /// <summary>
        /// Same steps for the eighth button.
        /// </summary>
        protected void LinkButton8_Click(object sender, System.EventArgs e)
        {
            Labelpagecount.Text = LinkButton8.Text;
            pageCount = int.Parse(Labelpagecount.Text);
            TextBox1.Text = TextBox2.Text.Trim();
            TableList(TextBox2.Text.Trim(), node.Text, System.Convert.ToInt32(LinkButton8.Text) - 1);
            showButton();
            if (!(System.Convert.ToInt32(Label1.Text) <= 100 || Label2.Text != "0"))
            {
                checkbutton();
            }
            LinkButton8.Enabled = false;


        }

        /// <summary>
        /// Same steps for the ninth button.
        /// </summary>
        protected void LinkButton9_Click(object sender, System.EventArgs e)
        {
            Labelpagecount.Text = LinkButton9.Text;
            pageCount = int.Parse(Labelpagecount.Text);
            TextBox1.Text = TextBox2.Text.Trim();
            TableList(TextBox2.Text.Trim(), node.Text, System.Convert.ToInt32(LinkButton9.Text) - 1);
            showButton();
            if (!(System.Convert.ToInt32(Label1.Text) <= 100 || Label2.Text != "0"))
            {
                checkbutton();
            }
            LinkButton9.Enabled = false;


        }

        /// <summary>
        /// Same steps for the tenth button, the last page of the current window.
        /// </summary>
        protected void LinkButton10_Click(object sender, System.EventArgs e)
        {
            Labelpagecount.Text = LinkButton10.Text;
            pageCount = int.Parse(Labelpagecount.Text);
            TextBox1.Text = TextBox2.Text.Trim();
            TableList(TextBox2.Text.Trim(), node.Text, System.Convert.ToInt32(LinkButton10.Text) - 1);
            showButton();
            if (!(System.Convert.ToInt32(Label1.Text) <= 100 || Label2.Text != "0"))
            {
                checkbutton();
            }
            LinkButton10.Enabled = false;



        }

        #region"向前向后翻页都是+-10"
        /// <summary>
        /// Moves the window forward by adding ten to each numbered button's text, so 1–10 becomes
        /// 11–20. Each text must parse as an integer.
        /// </summary>
        public void button_jia()
        {
            LinkButton1.Text = System.Convert.ToString(System.Convert.ToInt32(LinkButton1.Text) + 10);
            LinkButton2.Text = System.Convert.ToString(System.Convert.ToInt32(LinkButton2.Text) + 10);
            LinkButton3.Text = System.Convert.ToString(System.Convert.ToInt32(LinkButton3.Text) + 10);
            LinkButton4.Text = System.Convert.ToString(System.Convert.ToInt32(LinkButton4.Text) + 10);
            LinkButton5.Text = System.Convert.ToString(System.Convert.ToInt32(LinkButton5.Text) + 10);
            LinkButton6.Text = System.Convert.ToString(System.Convert.ToInt32(LinkButton6.Text) + 10);
            LinkButton7.Text = System.Convert.ToString(System.Convert.ToInt32(LinkButton7.Text) + 10);
            LinkButton8.Text = System.Convert.ToString(System.Convert.ToInt32(LinkButton8.Text) + 10);
            LinkButton9.Text = System.Convert.ToString(System.Convert.ToInt32(LinkButton9.Text) + 10);
            LinkButton10.Text = System.Convert.ToString(System.Convert.ToInt32(LinkButton10.Text) + 10);
        }

        /// <summary>
        /// Moves the window back by subtracting ten from each numbered button's text, so 11–20
        /// becomes 1–10.
        /// </summary>
        public void button_jian()
        {
            LinkButton1.Text = System.Convert.ToString(System.Convert.ToInt32(LinkButton1.Text) - 10);
            LinkButton2.Text = System.Convert.ToString(System.Convert.ToInt32(LinkButton2.Text) - 10);
            LinkButton3.Text = System.Convert.ToString(System.Convert.ToInt32(LinkButton3.Text) - 10);
            LinkButton4.Text = System.Convert.ToString(System.Convert.ToInt32(LinkButton4.Text) - 10);
            LinkButton5.Text = System.Convert.ToString(System.Convert.ToInt32(LinkButton5.Text) - 10);
            LinkButton6.Text = System.Convert.ToString(System.Convert.ToInt32(LinkButton6.Text) - 10);
            LinkButton7.Text = System.Convert.ToString(System.Convert.ToInt32(LinkButton7.Text) - 10);
            LinkButton8.Text = System.Convert.ToString(System.Convert.ToInt32(LinkButton8.Text) - 10);
            LinkButton9.Text = System.Convert.ToString(System.Convert.ToInt32(LinkButton9.Text) - 10);
            LinkButton10.Text = System.Convert.ToString(System.Convert.ToInt32(LinkButton10.Text) - 10);
        }
        #endregion
        //判断当前页码按钮是否已经到了最后一页，页数按钮是否可见
        public void checkbutton()
        {
            int iBtn;
            // With iCount 257, LabelAllcount is 57 and Labeltabcount is 7, so iBtn is 5 + 1 = 6
            // and LinkButton10 down to LinkButton7 are hidden. With iCount 200, LabelAllcount is 0
            // and iBtn is 0, so all ten are hidden.
            if (System.Convert.ToInt32(Labeltabcount.Text) <= 0)
            {
                iBtn = System.Convert.ToInt32(LabelAllcount.Text) / 10;
            }
            else
            {
                iBtn = System.Convert.ToInt32(LabelAllcount.Text) / 10 + 1;
            }

            for (int i = 10; i > iBtn; i--)
            {
                // The button to hide is found by comparing the built ID with each control's ID.
                string result = "LinkButton" + i;
                if (result.Equals(this.LinkButton3.ID))
                    this.LinkButton3.Visible = false;
                if (result.Equals(this.LinkButton4.ID))
                    this.LinkButton4.Visible = false;
                if (result.Equals(this.LinkButton5.ID))
                    this.LinkButton5.Visible = false;
                if (result.Equals(this.LinkButton6.ID))
                    this.LinkButton6.Visible = false;
                if (result.Equals(this.LinkButton7.ID))
                    this.LinkButton7.Visible = false;
                if (result.Equals(this.LinkButton8.ID))
                    this.LinkButton8.Visible = false;
                if (result.Equals(this.LinkButton9.ID))
                    this.LinkButton9.Visible = false;
                if (result.Equals(this.LinkButton10.ID))
                    this.LinkButton10.Visible = false;
                if (result.Equals(this.LinkButton1.ID))
                    this.LinkButton1.Visible = false;
                if (result.Equals(this.LinkButton2.ID))
                    this.LinkButton2.Visible = false;


            }
        }

        /// <summary>
        /// Goes forward one page. When the current page is the last of a window (10, 20, …) and
        /// more blocks remain, the window first moves forward ten and Label2 goes down. Reaching
        /// "0" means the last block, so checkbutton hides buttons past the last page.
        /// </summary>
        protected void LinkButtonn_Click(object sender, System.EventArgs e)
        {
            // Example with 257 results: on page 10, Label2 is 2, so the buttons become 11–20 and
            // Label2 becomes 1.
            if (System.Convert.ToInt32(Labelpagecount.Text) % 10 == 0 && System.Convert.ToInt32(Labelpagecount.Text) > 0 && System.Convert.ToInt32(Label2.Text) > 0)
            {
                showButton();
                button_jia();
                Label2.Text = System.Convert.ToString(System.Convert.ToInt32(Label2.Text) - 1);

                if (Label2.Text == "0")
                {
                    checkbutton();
                }
            }

            // After a fresh search Labelpagecount is "0" while page 1 is shown, so next moves to
            // page 2. The index passed is LinkButton1's text, which is 1 in the first window,
            // giving offset 10.
            if (Labelpagecount.Text == "0")
            {
                Labelpagecount.Text = System.Convert.ToString(System.Convert.ToInt32(Labelpagecount.Text) + 2);
                pageCount = int.Parse(Labelpagecount.Text);
                TextBox1.Text = TextBox2.Text.Trim();
                TableList(TextBox2.Text.Trim(), node.Text, System.Convert.ToInt32(LinkButton1.Text));
            }
            else
            {
                // Otherwise the page number goes up by one and is searched with a zero-based
                // index. Page 10 becomes 11 and is read from offset 100.
                Labelpagecount.Text = System.Convert.ToString(System.Convert.ToInt32(Labelpagecount.Text) + 1);
                pageCount = int.Parse(Labelpagecount.Text);
                TextBox1.Text = TextBox2.Text.Trim();
                TableList(TextBox2.Text.Trim(), node.Text, System.Convert.ToInt32(Labelpagecount.Text) - 1);
            }
            // All numbered buttons are enabled again, and the one showing the new page number is
            // disabled.
            string sCommandName = Labelpagecount.Text;
            showButton();
            if (sCommandName.Equals(this.LinkButton3.Text))
                this.LinkButton3.Enabled = false;
            if (sCommandName.Equals(this.LinkButton4.Text))
                this.LinkButton4.Enabled = false;
            if (sCommandName.Equals(this.LinkButton5.Text))
                this.LinkButton5.Enabled = false;
            if (sCommandName.Equals(this.LinkButton6.Text))
                this.LinkButton6.Enabled = false;
            if (sCommandName.Equals(this.LinkButton7.Text))
                this.LinkButton7.Enabled = false;
            if (sCommandName.Equals(this.LinkButton8.Text))
                this.LinkButton8.Enabled = false;
            if (sCommandName.Equals(this.LinkButton9.Text))
                this.LinkButton9.Enabled = false;
            if (sCommandName.Equals(this.LinkButton10.Text))
                this.LinkButton10.Enabled = false;
            if (sCommandName.Equals(this.LinkButton1.Text))
                this.LinkButton1.Enabled = false;
            if (sCommandName.Equals(this.LinkButton2.Text))
                this.LinkButton2.Enabled = false;
            if (!(System.Convert.ToInt32(Label1.Text) <= 100 || Label2.Text != "0"))
            {
                checkbutton();
            }

            // After moving forward there is always an earlier page, so previous is shown.
            LinkButtonp.Visible = true;
        }
        //结束页码


        //多树的建立，并为每一棵树增加它的根
        private void TreeListTreeNodes(Microsoft.Web.UI.WebControls.TreeView treeViewRoot, System.Data.DataTable dt)
        {
            System.Collections.ArrayList list = new System.Collections.ArrayList();

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Each row must carry a Connet.KnowNode object in its KnowNode column; the cast
                // throws otherwise.
                Connet.KnowNode kn = (Connet.KnowNode)dt.Rows[i]["KnowNode"];
                string strTreeName = kn.KnowTree.TreeName;
                // The serial's length divided by four is used as the node's level. For example, a
                // 12-character serial gives 3.
                int iSerialLength = kn.Serial.Length / 4;
                bool isTreeFound = false;  //是否已经有了树名知识树名
                //查找是否有相同的数TreeName属性，如果没有就新建一个
                for (int k = 0; k < list.Count; k++)
                {
                    // Groups are found by a linear scan of list, so the work grows with the number
                    // of distinct tree names.
                    treeNameAndIndexList kns = (treeNameAndIndexList)list[k];
                    string tmpTreeName = kns.TreeName;
                    if (tmpTreeName == strTreeName)
                    {
                        isTreeFound = true;	//是否有了树名知识树名
                        //判断是否已经有了节点
                        bool isNodeFound = false;
                        foreach (Connet.KnowNode kns1 in kns.KnowNodeList)
                        {
                            // A node counts as a duplicate when both Name and Serial match one
                            // already in the group; duplicates are skipped.
                            if (kns1.Name == kn.Name && kns1.Serial == kn.Serial)
                            {
                                isNodeFound = true;  //已经有了该节点
                                break;
                            }
                        }

                        if (!isNodeFound)
                        {
                            kns.KnowNodeList.Add(kn);

                            // minLength keeps the smallest level in the group;
                            // ShowNodesToRootNodesLevels puts nodes at that level directly under
                            // the root.
                            if (kns.minLength >= iSerialLength)
                            {
                                kns.minLength = iSerialLength;
                            }

                            //查找出树的最大深度
                            if (kns.KnowNodeSerialLength <= iSerialLength)
                            {
                                kns.KnowNodeSerialLength = iSerialLength;
                            }
                        }

                        break;
                    }
                }
                if (!isTreeFound)
                {
                    // A new group is created for an unseen tree name; its constructor gets this
                    // node's level for both numeric arguments.
                    treeNameAndIndexList kns2 = new treeNameAndIndexList(strTreeName, iSerialLength,iSerialLength);
                    kns2.KnowNodeList.Add(kn);
                    list.Add(kns2);
                }
            }

            System.Collections.ArrayList listRootNodes = new System.Collections.ArrayList();    //集合保存每个树的根

            for (int j = 0; j < list.Count; j++)
            {
                treeNameAndIndexList nodes1 = (treeNameAndIndexList)list[j];
                Microsoft.Web.UI.WebControls.TreeNode trn = new Microsoft.Web.UI.WebControls.TreeNode();
                trn.Text = nodes1.TreeName;  //父结点显示，树的名字属性
                // All root nodes share this fixed ID. Unlike the nodes under them, they get no
                // NodeData.
                trn.ID = "FFFFFF";

                // The group's KnowNodeList is emptied while its nodes are placed into the tree.
                trn = this.ShowNodesToRootNodesLevels(nodes1, trn);
                listRootNodes.Add(trn);
            }

            //将结点加入到tree RootTrees
            foreach (Microsoft.Web.UI.WebControls.TreeNode p in listRootNodes)
            {
                treeViewRoot.Nodes.Add(p);
            }

            if (list.Count > 0)
                list.Clear();
           
        }

        /// <summary>
        /// Adds every node of the group directly under rootNode with an ID of tree name plus
        /// serial. It does not nest them and does not set NodeData.
        /// </summary>
        private Microsoft.Web.UI.WebControls.TreeNode ShowNodesToRootNodes(treeNameAndIndexList treeNameKnowNode, Microsoft.Web.UI.WebControls.TreeNode rootNode)
        {
            foreach (Connet.KnowNode kn in treeNameKnowNode.KnowNodeList)
            {
                Microsoft.Web.UI.WebControls.TreeNode tNode = new Microsoft.Web.UI.WebControls.TreeNode();
                tNode.ID = kn.KnowTree.TreeName + kn.Serial;
                tNode.Text = kn.Name;

                rootNode.Nodes.Add(tNode);
            }
            return rootNode;
        }

        /// <summary>
        /// Builds the tree for one group in two passes. Nodes at the smallest level go directly
        /// under the root; each remaining node then goes under an ancestor already in the tree, or
        /// under the root if none is found. Nodes are removed from KnowNodeList as they are placed,
        /// leaving the list empty.
        /// </summary>
        private Microsoft.Web.UI.WebControls.TreeNode ShowNodesToRootNodesLevels(treeNameAndIndexList treeNameKnowNode, Microsoft.Web.UI.WebControls.TreeNode rootNode)
        {
            //将节点树的最上层插入到根树节点下,并将该节点从集合中删除
            for (int i = 0; i < treeNameKnowNode.KnowNodeList.Count; i++)
            {
                Connet.KnowNode mKn = (Connet.KnowNode)treeNameKnowNode.KnowNodeList[i];

                // A node whose level equals minLength becomes a direct child of the root. NodeData
                // is given the serial so the tree handler can recover the tree name from the ID
                // later.
                if (mKn.Serial.Length / 4 == treeNameKnowNode.minLength)
                {
                    Microsoft.Web.UI.WebControls.TreeNode eNode = new Microsoft.Web.UI.WebControls.TreeNode();
                    eNode.ID = mKn.KnowTree.TreeName + mKn.Serial;
                    eNode.Text = mKn.Name;
                    eNode.NodeData = mKn.Serial;

                    rootNode.Nodes.Add(eNode);
                    treeNameKnowNode.KnowNodeList.RemoveAt(i);
                    // Stepping the index back keeps the loop on the element that moved into the
                    // slot of the removed one, so no node is skipped.
                    i--;
                }
            }

            //知识节点树还原结点
            while (treeNameKnowNode.KnowNodeList.Count > 0)
            {
                // Nodes are taken in list order. A node can nest under an ancestor only if that
                // ancestor is already in the tree.
                Connet.KnowNode kn = (Connet.KnowNode)treeNameKnowNode.KnowNodeList[0];

                // The search walks the tree depth-first and adds kn under the first node it finds
                // that is one of kn's ancestors; false means no such node was found.
                bool flag = this.KnowNodeShowOnInTreeNode(kn, rootNode, out rootNode);

                // With no ancestor in the tree, the node goes directly under the root so it is
                // still shown.
                if (!flag)
                {
                    Microsoft.Web.UI.WebControls.TreeNode tNode = new Microsoft.Web.UI.WebControls.TreeNode();
                    tNode.ID = kn.KnowTree.TreeName + kn.Serial;
                    tNode.Text = kn.Name;
                    tNode.NodeData = kn.Serial;

                    rootNode.Nodes.Add(tNode);
                }

                treeNameKnowNode.KnowNodeList.RemoveAt(0);
            }

            return rootNode;
        }

        /// <summary>
        /// 查找知识节点父结点在结点树中的位置，若存在插入变量"tnode"中
        /// </summary>
        private bool KnowNodeShowOnInTreeNode(Connet.KnowNode kn, Microsoft.Web.UI.WebControls.TreeNode tNodeIn, out Microsoft.Web.UI.WebControls.TreeNode tNode)
        {
            bool flag = false;
            Microsoft.Web.UI.WebControls.TreeNode root = tNodeIn;
            //是否已经插入
            for (int j = 0; j < root.Nodes.Count; j++)
            {
                Microsoft.Web.UI.WebControls.TreeNode tnode = root.Nodes[j];  //一棵树

                // A child's own subtree is searched before the child itself, so kn goes under the
                // deepest matching node in that branch.
                if (tnode.Nodes.Count != 0)  //不是树叶，先在它的子树中查找
                {
                    if (this.KnowNodeShowOnInTreeNode(kn, tnode, out tnode))
                    {
                        flag = true;
                        break;
                    }
                    else
                    {
                        // The child is put back at the same index with the node the recursive call
                        // returned; that is the same node, so the order of children stays the
                        // same.
                        root.Nodes.RemoveAt(j);
                        root.Nodes.AddAt(j, tnode);
                    }
                }

                //子树中没有父结点时，看该结点本身是否是父结点
                string strTreeName = tnode.ID.Trim().Remove(tnode.ID.Length - tnode.NodeData.Length, tnode.NodeData.Length);
                Connet.KnowNode kns = IAIR.Utility.PublicModel.FindKnowNode(strTreeName, tnode.NodeData.Trim());

                if (kns != null)
                {
                    // Only a node that resolves to a KnowNode and is one of kn's ancestors
                    // receives kn; otherwise the scan continues with the next child.
                    if (this.isParentNode(kns, kn))
                    {
                        Microsoft.Web.UI.WebControls.TreeNode newChild = new Microsoft.Web.UI.WebControls.TreeNode();
                        newChild.ID = kn.KnowTree.TreeName + kn.Serial;
                        newChild.Text = kn.Name;
                        newChild.NodeData = kn.Serial;
                        tnode.Nodes.Add(newChild);
                        flag = true;
                        break;
                    }

                }
            }

            tNode = root;
            return flag;

        }

        /// <summary>
        /// Returns true when parent appears anywhere in child's chain of Parent links, not only as
        /// its direct parent, matching on both Name and Serial.
        /// </summary>
        private bool isParentNode(Connet.KnowNode parent, Connet.KnowNode child)
        {
            bool flag;
            // A possible ancestor must have a shorter serial, so equal or longer serials return
            // false without walking the chain.
            if (parent.Serial.Length >= child.Serial.Length)
            {
                return false;
            }
            flag = false;
            while (child.Parent != null)
            {
                if (child.Parent.Name == parent.Name && child.Parent.Serial == parent.Serial)
                {
                    flag = true;
                    break;
                }
                // Only the local parameter moves up the chain; the caller's node is not changed.
                child = child.Parent;
            }

            return flag;
        
        }
        #region"没有用的方法——btn_Click不用，"+"和"-"内容和功能相同Click没有用处"
        //检索按钮
        protected void ImageButton1_Click1(object sender, System.Web.UI.ImageClickEventArgs e)
        {
        }

        /// <summary>
        /// Redirects to this page with the current search box text, URL-encoded, as id, so the
        /// search runs again as a first load.
        /// </summary>
        protected void LinkButton12_Click(object sender, System.EventArgs e)
        {
            sValue = TextBox1.Text.Trim();
            Response.Redirect("TextSearch.aspx?id=" + Server.UrlEncode(sValue));
        }

        //到产品查询页面

        protected void LinkButton11_Click(object sender, System.EventArgs e)
        {
            // Redirects to ProductSearch.aspx, passing the current search box text, URL-encoded,
            // as id.
            sValue = TextBox1.Text.Trim();
            Response.Redirect("ProductSearch.aspx?id=" + Server.UrlEncode(sValue));
        }

        #endregion
	}
}
