<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebSearch.TextSearch" %>
<%@ Register TagPrefix="iewc" Namespace="Microsoft.Web.UI.WebControls" Assembly="Microsoft.Web.UI.WebControls" %>
<!DOCTYPE html>
<html>
<head>
<meta charset="utf-8" />
<title>综合搜索</title>
<script type="text/javascript">
// Enter in a search box presses that box's button.
function getFocus(buttonId) {
	if (window.event && window.event.keyCode == 13) { window.event.preventDefault(); document.getElementById(buttonId).click(); }
}
</script>
</head>
<body>
<form id="Form1" runat="server">
<asp:Image ID="Image1" runat="server" ImageUrl="blank.gif" AlternateText="Logo" Width="120" Height="40" />
<asp:LinkButton ID="LinkButton12" runat="server" Text="网页" OnClick="LinkButton12_Click" />
<asp:LinkButton ID="LinkButton11" runat="server" Text="产品" OnClick="LinkButton11_Click" /><br />
<asp:TextBox ID="TextBox1" runat="server" Width="300" />
<asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="blank.gif" AlternateText="搜索" Width="60" Height="22" BorderWidth="1" />
<hr />
<asp:Label ID="Label5" runat="server" />
<table><tr>
<td valign="top"><iewc:TreeView ID="tree" runat="server" /></td>
<td valign="top">
<asp:Table ID="list" runat="server" />
<asp:LinkButton ID="LinkButtonp" runat="server" Text="上一页" OnClick="LinkButtonp_Click" />
<asp:LinkButton ID="LinkButton1" runat="server" Text="1" OnClick="LinkButton1_Click" />
<asp:LinkButton ID="LinkButton2" runat="server" Text="2" OnClick="LinkButton2_Click" />
<asp:LinkButton ID="LinkButton3" runat="server" Text="3" OnClick="LinkButton3_Click" />
<asp:LinkButton ID="LinkButton4" runat="server" Text="4" OnClick="LinkButton4_Click" />
<asp:LinkButton ID="LinkButton5" runat="server" Text="5" OnClick="LinkButton5_Click" />
<asp:LinkButton ID="LinkButton6" runat="server" Text="6" OnClick="LinkButton6_Click" />
<asp:LinkButton ID="LinkButton7" runat="server" Text="7" OnClick="LinkButton7_Click" />
<asp:LinkButton ID="LinkButton8" runat="server" Text="8" OnClick="LinkButton8_Click" />
<asp:LinkButton ID="LinkButton9" runat="server" Text="9" OnClick="LinkButton9_Click" />
<asp:LinkButton ID="LinkButton10" runat="server" Text="10" OnClick="LinkButton10_Click" />
<asp:LinkButton ID="LinkButtonn" runat="server" Text="下一页" OnClick="LinkButtonn_Click" />
</td>
</tr></table>
<div style="display:none">
<asp:TextBox ID="node" runat="server" /><asp:TextBox ID="TextBox2" runat="server" />
<asp:Label ID="Label1" runat="server" /><asp:Label ID="Label2" runat="server" /><asp:Label ID="Label3" runat="server" />
<asp:Label ID="LabelAllcount" runat="server" /><asp:Label ID="Labeltabcount" runat="server" />
<asp:Label ID="Labelpagecount" runat="server" /><asp:Label ID="Label4" runat="server" /><asp:Label ID="Label6" runat="server" />
</div>
</form>
</body>
</html>
