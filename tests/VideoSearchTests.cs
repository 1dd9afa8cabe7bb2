/*
 * Exercises videoSearch.aspx of the VideoShow app, where Post sends the Query text together with
 * Button1 or Button2. A first visit lists the products that have a video. Button1 runs a product
 * search whose tree then filters the results, and Button2 lists the plain search's matches. The
 * counts are read from Label1.
 */
using Xunit;

namespace Tests
{
	/// <summary>
	/// videoSearch.aspx of the VideoShow app: the products that have a video, the product search
	/// with its tree, and the plain search's list.
	/// </summary>
	public class VideoSearchTests
	{
		private const string Video = "VideoShow/videoSearch.aspx";

		[Fact]
		public void TheFirstVisitListsTheProductsThatHaveAVideo()
		{
			Browser page = Browser.Open(Video);
			Assert.Contains("检索到<b><font color=red>2</font></b>项", page.Text("Label1"));
			// Each product links to videoShow.aspx with its id, and the link opens in a new
			// window.
			Assert.Contains("<a href='" + Browser.Site + "VideoShow/videoShow.aspx?id=1' target='_blank'><img src=images/blank.gif /></a>", page.Html);
			// Unlike ProductSearch.aspx, the attributes here are separated by slashes.
			Assert.Contains("诺基亚　N70</b></font></a><br>网络制式：GSM/主屏材质：TFT/主屏色位数：26万色/铃声：64和弦&lt;MIDI&gt;", page.Html);
		}

		[Fact]
		public void Button1SearchesProductsWithTheTreeAndANodeFiltersThem()
		{
			Browser page = Browser.Open(Video).Post("Query", "诺基亚", "Button1", "搜索");
			Assert.Contains("检索到<b><font color=red>3</font></b>项符合<b><font color=red>诺基亚</font></b>", page.Text("Label1"));
			// The tree holds only the nodes of 诺基亚's matches, so V系列 is absent and the children of
			// 功能 are renumbered.
			Assert.Equal("0 功能, 0.0 百万像素, 0.0.0 自动对焦, 0.1 和弦铃声, 1 品牌, 1.0 诺基亚, 1.0.0 N系列, 1.0.0.0 N70, 1.0.1 6000系列", page.TreeNodes());
			page = page.Click("tree", "1.0.0");	//N系列: N73 and, under it, N70
			// The count is 2 because N系列 also takes in the products filed under its child N70.
			Assert.Contains("检索到<b><font color=red>2</font></b>项", page.Text("Label1"));
			Assert.DoesNotContain("6230i", page.Html);
			Assert.Contains("抱歉，没有找到与“<font color='#C60A00'>xyz</font>” 相关的信息。", page.Post("Query", "xyz", "Button1", "搜索").Html);
		}

		[Fact]
		public void Button2ListsThePlainSearchsProductsEvenWhenNoneMatch()
		{
			Browser page = Browser.Open(Video);
			Assert.Contains("检索到<b><font color=red>2</font></b>项符合<b><font color=red>摩托罗拉</font></b>", page.Post("Query", "摩托罗拉", "Button2", "列表").Text("Label1"));
			page = page.Post("Query", "xyz", "Button2", "列表");
			// With no match Button2 shows a count of 0 and an empty table.
			Assert.Contains("检索到<b><font color=red>0</font></b>项", page.Text("Label1"));
			Assert.Equal(0, page.Rows());
		}
	}
}
