using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// Opens the pages that host/start.sh serves and posts their forms back as a browser does:
	/// every hidden and text field of the form, and the control that was clicked.
	/// </summary>
	public class Browser
	{
		public const string Site = "http://127.0.0.1:8080/";

		public string Html;
		public Uri Url;

		public static Browser Open(string path)
		{
			return Request("GET", new Uri(Site + path), null);
		}

		/// <summary>
		/// One HTTP/1.0 exchange, following redirects as a browser does: the Location header is
		/// read as UTF-8, as the pages send it.
		/// </summary>
		private static Browser Request(string method, Uri url, string form)
		{
			byte[] body = Encoding.ASCII.GetBytes(form ?? "");
			string head = method + " " + url.PathAndQuery + " HTTP/1.0\r\nHost: " + url.Authority + "\r\n" +
				(form == null ? "" : "Content-Type: application/x-www-form-urlencoded\r\nContent-Length: " + body.Length + "\r\n") + "\r\n";
			MemoryStream answer = new MemoryStream();
			using (TcpClient tcp = new TcpClient(url.Host, url.Port))
			{
				tcp.ReceiveTimeout = 60000;
				Stream stream = tcp.GetStream();
				byte[] request = Encoding.ASCII.GetBytes(head);
				stream.Write(request, 0, request.Length);
				stream.Write(body, 0, body.Length);
				stream.CopyTo(answer);
			}
			string text = Encoding.UTF8.GetString(answer.ToArray());
			int split = text.IndexOf("\r\n\r\n");
			string headers = text.Substring(0, split);
			Match location = Regex.Match(headers, "\r\nLocation: ([^\r]*)");
			if (location.Success)
				return Request("GET", new Uri(url, location.Groups[1].Value), null);
			Assert.StartsWith("HTTP/1.1 200", headers);
			Browser b = new Browser();
			b.Html = text.Substring(split + 4);
			b.Url = url;
			return b;
		}

		public string Path
		{
			get { return HttpUtility.UrlDecode(Url.PathAndQuery); }
		}

		/// <summary>
		/// Posts the form with the given fields changed; __EVENTTARGET names a link or the tree.
		/// </summary>
		public Browser Post(params string[] fields)
		{
			Dictionary<string, string> form = new Dictionary<string, string>();
			foreach (Match input in Regex.Matches(Html, "<input [^>]*>"))
			{
				string type = Attribute(input.Value, "type");
				if (type == "hidden" || type == "text")
					form[Attribute(input.Value, "name")] = Attribute(input.Value, "value") ?? "";
			}
			for (int i = 0; i < fields.Length; i += 2)
				form[fields[i]] = fields[i + 1];
			string action = Attribute(Regex.Match(Html, "<form [^>]*>").Value, "action");
			string data = "";
			foreach (KeyValuePair<string, string> field in form)
				data += "&" + HttpUtility.UrlEncode(field.Key) + "=" + HttpUtility.UrlEncode(field.Value);
			return Request("POST", new Uri(Url, action), data.Substring(1));
		}

		/// <summary>
		/// Clicks a link button, or the tree node at an index such as "1.0".
		/// </summary>
		public Browser Click(string target, string argument = "")
		{
			return Post("__EVENTTARGET", target, "__EVENTARGUMENT", argument);
		}

		/// <summary>
		/// Types into a search box and clicks its image button.
		/// </summary>
		public Browser Search(string box, string words)
		{
			return Post(box, words, "ImageButton1.x", "5", "ImageButton1.y", "5");
		}

		private static string Attribute(string tag, string name)
		{
			Match m = Regex.Match(tag, " " + name + "=\"([^\"]*)\"");
			return m.Success ? HttpUtility.HtmlDecode(m.Groups[1].Value) : null;
		}

		/// <summary>
		/// The text of the element with that id, tags left in.
		/// </summary>
		public string Text(string id)
		{
			return Regex.Match(Html, "id=\"" + id + "\"[^>]*>(.*?)</span>", RegexOptions.Singleline).Groups[1].Value;
		}

		/// <summary>
		/// The tree's nodes in order, each index with its text: "1.0.0 N系列, 1.0.0.0 N70".
		/// </summary>
		public string TreeNodes()
		{
			ArrayList nodes = new ArrayList();
			foreach (Match m in Regex.Matches(Html, "__doPostBack\\(&#39;tree&#39;,&#39;([0-9.]+)&#39;\\)\">(?:<b>)?([^<]*)<"))
				nodes.Add(m.Groups[1].Value + " " + m.Groups[2].Value);
			return String.Join(", ", (string[])nodes.ToArray(typeof(string)));
		}

		/// <summary>
		/// How many rows the results table holds.
		/// </summary>
		public int Rows()
		{
			string list = Regex.Match(Html, "<table id=\"list\".*?</table>", RegexOptions.Singleline).Value;
			return Regex.Matches(list, "<tr>").Count;
		}

		/// <summary>
		/// The texts of the links that are shown and can be clicked, in order.
		/// </summary>
		public string Links()
		{
			ArrayList links = new ArrayList();
			foreach (Match m in Regex.Matches(Html, "<a id=\"LinkButton\\w+\" href=\"javascript[^\"]*\">([^<]*)</a>"))
				links.Add(m.Groups[1].Value);
			return String.Join(" ", (string[])links.ToArray(typeof(string)));
		}
	}
}
