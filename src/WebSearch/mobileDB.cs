/*
 * Reads one row of the mobile table by dataID and formats parts of it for display: a title, an
 * image file name and an HTML line of specs. Each method takes its connection from
 * Server.CurServer.Database, throws if that is null, fills a DataSet through a parameterized query
 * and then closes the connection. When no row matches, each method returns an empty string.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Web.Configuration;
using System.Drawing.Drawing2D;

using System.Drawing.Imaging;
using System.Drawing.Text;

using Connet;
namespace WebSearch
{
    public class mobileDB
    {
        public mobileDB()
        {

        }

        /// <summary>
        /// Returns brand and code, each trimmed, joined by a full-width space; e.g. brand "Nova"
        /// and code "X1" give "Nova", that space, then "X1".
        /// </summary>
        public String FindTitle(int mobileID)
        {
            if (Server.CurServer.Database == null)
                throw new ArgumentNullException("数据库没有连接成功！");
            SqlConnection con = Server.CurServer.Database;

            string Title = "";

            string strCom = "SELECT brand,code FROM mobile WHERE dataID = @dataID";
            SqlDataAdapter com = new SqlDataAdapter(strCom, con);
            com.SelectCommand.Parameters.AddWithValue("@dataID", mobileID);
            DataSet data = new DataSet();
            // Fill opens and closes a closed connection by itself; the Close after it also covers
            // a connection that was already open.
            com.Fill(data, "Query");
            con.Close();
            // The table is filled as "Query" but read as "query"; table lookup ignores case when
            // only one name matches, so both refer to the same table.
            if (data.Tables["query"].Rows.Count > 0)
            {
                Title = data.Tables["query"].Rows[0]["brand"].ToString().Trim() + "　" + data.Tables["query"].Rows[0]["code"].ToString().Trim();
            }
            return Title;
        }
        /// <summary>
        /// Returns the img value, or, if it holds a '/', only the segment after the first slash:
        /// "pics/n1.jpg" gives "n1.jpg", while "a/b/c" gives "b".
        /// </summary>
        public String FindImg(int mobileID)
        {
            if (Server.CurServer.Database == null)
                throw new ArgumentNullException("数据库没有连接成功！");
            SqlConnection con = Server.CurServer.Database;

            string Img = "";
            int k;
            string strCom = "SELECT dataid,img FROM mobile WHERE dataID = @dataID";
            SqlDataAdapter com = new SqlDataAdapter(strCom, con);
            com.SelectCommand.Parameters.AddWithValue("@dataID", mobileID);
            DataSet data = new DataSet();
            com.Fill(data, "Query");
            con.Close();
            if (data.Tables["query"].Rows.Count > 0)
            {
                // A DBNull img also converts to an empty string, so it takes this branch.
                if (data.Tables["query"].Rows[0]["img"].ToString() == "")
                    Img = "";
                else
                {
                    k = data.Tables["query"].Rows[0]["img"].ToString().IndexOf('/');
                    if (k >= 0)
                    {
                        Img = data.Tables["query"].Rows[0]["img"].ToString().Split('/')[1];
                    }
                    else
                    {
                        Img = data.Tables["query"].Rows[0]["img"].ToString();
                    }
                }
            }
            return Img;
        }
        /// <summary>
        /// Builds one HTML line of four Chinese-labelled fields separated by two non-breaking
        /// spaces, ready to be placed directly into the page markup.
        /// </summary>
        public String FindVideo(int mobileID)
        {
            if (Server.CurServer.Database == null)
                throw new ArgumentNullException("数据库没有连接成功！");
            SqlConnection con = Server.CurServer.Database;

            string Video = "";

            string strCom = "SELECT netType,zpcz,zpsws,mp3ls FROM mobile WHERE dataID = @dataID";
            SqlDataAdapter com = new SqlDataAdapter(strCom, con);
            com.SelectCommand.Parameters.AddWithValue("@dataID", mobileID);
            DataSet data = new DataSet();
            com.Fill(data, "Query");
            con.Close();
            if (data.Tables["query"].Rows.Count > 0)
            {
                // Column values are HTML-encoded, as the line goes into the markup.
                Video = "网络类型：" + HttpUtility.HtmlEncode(data.Tables["query"].Rows[0]["netType"].ToString()) +
                "&nbsp;&nbsp;主屏材质：" + HttpUtility.HtmlEncode(data.Tables["query"].Rows[0]["zpcz"].ToString()) +
                "&nbsp;&nbsp;主屏色位数：" + HttpUtility.HtmlEncode(data.Tables["query"].Rows[0]["zpsws"].ToString()) +
                "&nbsp;&nbsp;铃声：" + HttpUtility.HtmlEncode(data.Tables["query"].Rows[0]["mp3ls"].ToString());
            }
            return Video;
        }
    }
}
