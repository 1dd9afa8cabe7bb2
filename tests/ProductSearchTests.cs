/*
 * Drives ProductSearch.aspx through the Browser helper and checks what it returns: the tree as
 * "path text" pairs, the Label1 summary, the row count and fragments of the HTML. Each test opens
 * a page from a URL, then clicks or searches to get a new Browser; the earlier Browser stays
 * usable, so one opened page can be clicked more than once. The expected counts (6 for 手机, 3 for
 * 诺基亚, 2 for 摩托罗拉) come from the site's data.
 */
using Xunit;

namespace Tests
{
	/// <summary>
	/// ProductSearch.aspx: the tree and the product table, the tree filter, new searches, the
	/// not-found text and the tab links.
	/// </summary>
	public class ProductSearchTests
	{
		/// <summary>
		/// The id is 手机 percent-encoded as UTF-8, so the summaries compare against the decoded
		/// word.
		/// </summary>
		private const string Phone = "ProductSearch.aspx?id=%E6%89%8B%E6%9C%BA";	//手机: 6 products

		[Fact]
		public void ShowsTheTreeTheSummaryAndTheProducts()
		{
			Browser page = Browser.Open(Phone);
			Assert.Equal("0 功能, 0.0 拍照, 0.0.0 百万像素, 0.0.0.0 自动对焦, 0.1 音乐, 0.1.0 MP3, 0.1.0.0 和弦铃声, " +
				"1 品牌, 1.0 诺基亚, 1.0.0 N系列, 1.0.0.0 N70, 1.0.1 6000系列, 1.1 V系列, 1.1.0 V3", page.TreeNodes());
			Assert.Contains("本次搜索为您检索到<b><font color=red>6</font></b>项符合<b><font color=red>手机</font></b>的产品", page.Text("Label1"));
			Assert.Equal(6, page.Rows());
			Assert.Contains("<a href='" + Browser.Site + "productshow.aspx?id=1' target='_blank'><image src='blank.gif' border=0>", page.Html);
			// The attributes are joined by two non-breaking spaces, and the angle brackets of
			// <MIDI> are HTML-encoded.
			Assert.Contains("诺基亚　N70</b></font></a><br>网络类型：GSM&nbsp;&nbsp;主屏材质：TFT&nbsp;&nbsp;主屏色位数：26万色&nbsp;&nbsp;铃声：64和弦&lt;MIDI&gt;", page.Html);
		}

		[Fact]
		public void ANodeListsItsProductsUnderItsNameAndARootThoseOfItsTree()
		{
			Browser home = Browser.Open(Phone);
			// The click narrows the count to 3, while the tree stays that of the whole 手机 search.
			Browser page = home.Click("tree", "1.0");	//品牌 > 诺基亚
			Assert.Contains("检索到<b><font color=red>3</font></b>项符合<b><font color=red>诺基亚</font></b>的产品", page.Text("Label1"));
			Assert.Equal(home.TreeNodes(), page.TreeNodes());
			// A root node brings back all 6 products, and the summary names the searched word
			// rather than the node.
			Assert.Contains("检索到<b><font color=red>6</font></b>项符合<b><font color=red>手机</font></b>", home.Click("tree", "0").Text("Label1"));
			// 2 is the count for V系列 alone, which is not under 诺基亚, so the second click replaces
			// the first filter instead of narrowing it.
			Assert.Contains("检索到<b><font color=red>2</font></b>项", page.Click("tree", "1.1").Text("Label1"));	//V系列, after another click
		}

		[Fact]
		public void ANewSearchShowsItsProductsOrTheNotFoundText()
		{
			Browser page = Browser.Open(Phone).Search("Query", "摩托罗拉");
			Assert.Contains("检索到<b><font color=red>2</font></b>项符合<b><font color=red>摩托罗拉</font></b>", page.Text("Label1"));
			// The tree is rebuilt from the new matches and renumbered, so V系列 is now 1.0.
			Assert.Equal("0 功能, 0.0 拍照, 0.1 MP3, 1 品牌, 1.0 V系列, 1.0.0 V3", page.TreeNodes());
			Assert.Contains("抱歉，没有找到与“<font color='#C60A00'>xyz</font>” 相关的信息。", page.Search("Query", "xyz").Html);
			// Opened from a URL, a word with no match gives an empty table without the not-found
			// text.
			Browser first = Browser.Open("ProductSearch.aspx?id=xyz");
			Assert.Equal(0, first.Rows());
			Assert.DoesNotContain("抱歉", first.Html);
		}

		[Fact]
		public void TheTabsCarryTheWordsAndAnEmptyIdGoesBackToIndex()
		{
			Browser page = Browser.Open(Phone);
			// The tabs carry the word unencoded.
			Assert.EndsWith("/TextSearch.aspx?id=手机", page.Click("LinkButton1").Path);
			Assert.EndsWith("/ProductSearch.aspx?id=手机", page.Click("LinkButton2").Path);
			// An empty id and a missing id both lead to index.aspx.
			Assert.EndsWith("/index.aspx", Browser.Open("ProductSearch.aspx?id=").Path);
			Assert.EndsWith("/index.aspx", Browser.Open("ProductSearch.aspx").Path);
		}
	}
}
