/*
 * Search entry page: on load the text box's keypress is wired to a client script, and the image
 * button's click redirects the typed keyword to the results page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace WebSearch
{
    public class index : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected System.Web.UI.WebControls.Image Image1;
        protected TextBox text1;
        protected ImageButton ImageButton1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Registers the postback script for the text box; the returned reference string is not
            // used.
            this.Page.GetPostBackEventReference(this.text1);
            this.text1.Attributes["onkeypress"] = "getFocus('" + ImageButton1.ClientID + "')";

        }

        protected void ImageButton1_Click1(object sender, ImageClickEventArgs e)
        {
            string strKeyword = text1.Text;
            // Whitespace-only input reloads this page; otherwise the untrimmed text is URL-encoded
            // into id, e.g. "a b" becomes id=a+b.
            if (strKeyword.Trim() == "")
                Response.Redirect("index.aspx");
            else
                Response.Redirect("TextSearch.aspx?id=" + Server.UrlEncode(strKeyword));
        }
    }
}
