/*
 * Checks index.aspx and TextSearch.aspx through Browser: the redirects for missing words, the
 * Label5 summary, ten rows per page, the tree and the page links. Results mix products and
 * documents, 6 and 120 for 手机, so the summary counts 126 while 资讯 alone counts 120. Links returns
 * the two tabs followed by the page links, and the current page never shows as a link. At most ten
 * page numbers are shown at once; going past page 10 moves to the next group. The paging tests
 * chain clicks, so each assertion depends on the page that came before it.
 */
using Xunit;

namespace Tests
{
	/// <summary>
	/// index.aspx and TextSearch.aspx: the keyword, the summary line and results, the paging, the
	/// tree, the search box and the tab links.
	/// </summary>
	public class TextSearchTests
	{
		/// <summary>
		/// The id is 手机 percent-encoded as UTF-8.
		/// </summary>
		private const string Phone = "TextSearch.aspx?id=%E6%89%8B%E6%9C%BA";	//手机: 6 products, 120 documents
		/// <summary>
		/// The full tree for 手机: the product trees plus 资讯, under which the documents are filed.
		/// </summary>
		private const string Tree = "0 功能, 0.0 拍照, 0.0.0 百万像素, 0.0.0.0 自动对焦, 0.1 音乐, 0.1.0 MP3, 0.1.0.0 和弦铃声, " +
			"1 品牌, 1.0 诺基亚, 1.0.0 N系列, 1.0.0.0 N70, 1.0.1 6000系列, 1.1 V系列, 1.1.0 V3, 2 资讯, 2.0 新闻, 2.0.0 新品, 2.0.0.0 上市";

		[Fact]
		public void IndexSendsTheKeywordToTextSearchAndABlankBoxBackToIndex()
		{
			Browser index = Browser.Open("index.aspx");
			Assert.EndsWith("/TextSearch.aspx?id=手机", index.Search("text1", "手机").Path);
			// A box holding only spaces counts as empty.
			Assert.EndsWith("/index.aspx", index.Search("text1", "  ").Path);
		}

		[Fact]
		public void AnEmptyMissingOrBlankKeywordGoesBackToIndex()
		{
			Assert.EndsWith("/index.aspx", Browser.Open("TextSearch.aspx?id=").Path);
			Assert.EndsWith("/index.aspx", Browser.Open("TextSearch.aspx").Path);
			// A blank search from the results page also leads back to index.aspx.
			Assert.EndsWith("/index.aspx", Browser.Open(Phone).Search("TextBox1", " ").Path);
		}

		[Fact]
		public void ShowsTheTreeTheSummaryAndTheFirstTenDocumentsAndProducts()
		{
			Browser page = Browser.Open(Phone);
			Assert.Equal(Tree, page.TreeNodes());
			// 126 is 6 products plus 120 documents.
			Assert.Contains("约有<b>126</b>项符合<b><font color=red>手机</font></b>的查询结果，以下是第<b>1-10</b>项", page.Text("Label5"));
			Assert.Equal(10, page.Rows());
			Assert.Contains("<a href='" + Browser.Site + "productshow.aspx?id=1' target='_blank'>  <image src='blank.gif' border=0>", page.Html);
			Assert.Contains("诺基亚　N70（视频）</font></a><br><font size=-1>网络类型：GSM&nbsp;&nbsp;主屏材质：TFT&nbsp;&nbsp;主屏色位数：26万色&nbsp;&nbsp;铃声：64和弦&lt;MIDI&gt;", page.Html);
			// A document row shows its title, a snippet, its path in green and then its date.
			Assert.Contains("<a href='" + Browser.Site + "docs/2.htm' target='_blank'><font size='3'>手机资讯 第2篇（图像）</font></a><br>" +
				"<font size=-1>第2篇关于手机的资讯。<br><font color=#008000>/docs/2.htm&nbsp;&nbsp2007-05-20", page.Html);
			// On the first page there is no 上一页, and page 1 is not a link.
			Assert.Equal("网页 产品 2 3 4 5 6 7 8 9 10 下一页", page.Links());
		}

		[Fact]
		public void WordsThatMatchNothingShowTheNotFoundText()
		{
			Browser page = Browser.Open("TextSearch.aspx?id=xyz");
			Assert.Contains("抱歉，没有找到与“<font color='#C60A00'>xyz</font>” 相关的信息。", page.Html);
			// With no match the tree is empty and only the two tabs remain.
			Assert.Equal("", page.TreeNodes());
			Assert.Equal("网页 产品", page.Links());
		}

		[Fact]
		public void EveryWordMustMatchAndTheTreeHoldsOnlyTheUsersTrees()
		{
			// 诺基亚 N70, with the space between the two words encoded as %20.
			Browser page = Browser.Open("TextSearch.aspx?id=%E8%AF%BA%E5%9F%BA%E4%BA%9A%20N70");	//诺基亚 N70
			Assert.Contains("约有<b>2</b>项符合<b><font color=red>诺基亚 N70</font></b>", page.Text("Label5"));
			// Only the nodes that hold matches appear, renumbered from 0.
			Assert.Equal("0 功能, 0.0 自动对焦, 1 品牌, 1.0 N70, 2 资讯, 2.0 评测", page.TreeNodes());
			Assert.Contains("<font size=-1>诺基亚 N70 的拍照与视频评测 &lt;上篇&gt;。<br>", page.Html);
			// 旧闻 is filed under a tree of another user: found, but not in the tree.
			page = Browser.Open("TextSearch.aspx?id=%E6%97%A7%E9%97%BB");
			Assert.Contains("约有<b>1</b>项", page.Text("Label5"));
			Assert.Equal("", page.TreeNodes());
		}

		[Fact]
		public void PagesMoveThroughAllMatchesWithTheButtonsPreviousAndNext()
		{
			Browser page = Browser.Open(Phone).Click("LinkButton2");
			Assert.Contains("以下是第<b>11-20</b>项", page.Text("Label5"));
			Assert.Contains("手机资讯 第5篇", page.Html);
			Assert.Equal("网页 产品 上一页 1 3 4 5 6 7 8 9 10 下一页", page.Links());
			Assert.Equal(Tree, page.TreeNodes());
			// Both clicks start from page 2, so next gives 21-30 and previous gives 1-10.
			Assert.Contains("以下是第<b>21-30</b>项", page.Click("LinkButtonn").Text("Label5"));
			Assert.Contains("以下是第<b>1-10</b>项", page.Click("LinkButtonp").Text("Label5"));
		}

		[Fact]
		public void PastOneHundredResultsNextShowsTheNextGroupOfPages()
		{
			// LinkButton10 is page 10, items 91-100, the last page of the first group.
			Browser page = Browser.Open(Phone).Click("LinkButton10");
			Assert.Contains("以下是第<b>91-100</b>项", page.Text("Label5"));
			page = page.Click("LinkButtonn");
			Assert.Contains("以下是第<b>101-110</b>项", page.Text("Label5"));
			Assert.Contains("手机资讯 第95篇", page.Html);
			// 126 items make 13 pages, so the second group shows only 12 and 13 besides the
			// current page 11.
			Assert.Equal("网页 产品 上一页 12 13 下一页", page.Links());
			// A new search and a node start again from the first page of the first group.
			Assert.Equal("网页 产品 上一页 1 3 4 5 6 7 8 9 10 下一页", page.Search("TextBox1", "手机").Click("LinkButtonn").Links());
			Browser node = page.Click("tree", "2").Click("LinkButtonn");
			Assert.Contains("以下是第<b>11-20</b>项", node.Text("Label5"));
			Assert.Equal("网页 产品 上一页 1 3 4 5 6 7 8 9 10 下一页", node.Links());
			// On this page the buttons are numbered within the group: LinkButton3 is 11 + 3 - 1 =
			// page 13.
			Browser last = page.Click("LinkButton3");
			// The last page holds only 6 rows and has no 下一页.
			Assert.Contains("以下是第<b>121-126</b>项", last.Text("Label5"));
			Assert.Equal(6, last.Rows());
			Assert.Equal("网页 产品 上一页 11 12", last.Links());
			page = page.Click("LinkButtonp");
			Assert.Contains("以下是第<b>91-100</b>项", page.Text("Label5"));
			// Going back to page 10 returns to the first group: 1 to 9 are links, and 下一页 stays
			// because more pages follow.
			Assert.Equal("网页 产品 上一页 1 2 3 4 5 6 7 8 9 下一页", page.Links());
		}

		[Fact]
		public void ANodeListsOnlyTheResultsUnderItAndARootThoseOfItsTree()
		{
			Browser home = Browser.Open(Phone);
			Browser page = home.Click("tree", "1.0");	//品牌 > 诺基亚, with N系列 and N70 under it
			Assert.Contains("约有<b>3</b>项", page.Text("Label5"));
			Assert.Contains("诺基亚　N73", page.Html);
			Assert.Equal(Tree, page.TreeNodes());
			// The root 品牌 counts every product filed anywhere in its tree, which here comes to 5.
			Assert.Contains("约有<b>5</b>项", home.Click("tree", "1").Text("Label5"));
			page = home.Click("tree", "2").Click("LinkButtonn");	//资讯: the documents, then their second page
			// The node filter survives paging, and the summary still names the searched word.
			Assert.Contains("约有<b>120</b>项符合<b><font color=red>手机</font></b>的查询结果，以下是第<b>11-20</b>项", page.Text("Label5"));
			Assert.Contains("手机资讯 第11篇", page.Html);
		}

		[Fact]
		public void TheSearchBoxRunsANewSearchAndTheTabsCarryTheWords()
		{
			Browser page = Browser.Open(Phone).Search("TextBox1", "摩托罗拉");
			Assert.Contains("约有<b>2</b>项符合<b><font color=red>摩托罗拉</font></b>", page.Text("Label5"));
			Assert.Equal("0 功能, 0.0 拍照, 0.1 MP3, 1 品牌, 1.0 V系列, 1.0.0 V3", page.TreeNodes());
			Assert.Contains("onkeypress=\"getFocus(&#39;ImageButton1&#39;)\"", page.Html);
			// The tabs here are LinkButton11 and LinkButton12, while LinkButton2 to LinkButton10
			// are page numbers.
			Assert.EndsWith("/ProductSearch.aspx?id=摩托罗拉", page.Click("LinkButton11").Path);
			Assert.EndsWith("/TextSearch.aspx?id=摩托罗拉", page.Click("LinkButton12").Path);
		}
	}
}
