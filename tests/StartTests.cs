using Xunit;

namespace Tests
{
	/// <summary>
	/// The start: each app's Global.Application_Start loads the user's knowledge trees, so a node
	/// click finds its KnowNode and filters by "TreeName_Serial" rather than by the node's text.
	/// </summary>
	public class StartTests
	{
		[Fact]
		public void BothAppsLoadTheTreesAtStart()
		{
			Browser text = Browser.Open("TextSearch.aspx?id=%E6%89%8B%E6%9C%BA").Click("tree", "1.0.0");
			Assert.Contains("value=\"品牌_00010001\" name=\"node\"", text.Html);
			Browser video = Browser.Open("VideoShow/videoSearch.aspx").Post("Query", "诺基亚", "Button1", "搜索").Click("tree", "1.0");
			Assert.Contains("value=\"品牌_0001\" name=\"node\"", video.Html);
		}
	}
}
