<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebSearch._ProductSearch" %>
<%@ Register TagPrefix="iewc" Namespace="Microsoft.Web.UI.WebControls" Assembly="Microsoft.Web.UI.WebControls" %>
<!DOCTYPE html>
<html>
<head>
<meta charset="utf-8" />
<title>产品搜索</title>
<script type="text/javascript">
// Enter in a search box presses that box's button.
function getFocus(buttonId) {
	if (window.event && window.event.keyCode == 13) { window.event.preventDefault(); document.getElementById(buttonId).click(); }
}
</script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="Image1" runat="server" ImageUrl="blank.gif" AlternateText="Logo" Width="120" Height="40" />
<asp:LinkButton ID="LinkButton1" runat="server" Text="网页" OnClick="LinkButton1_Click" />
<asp:LinkButton ID="LinkButton2" runat="server" Text="产品" OnClick="LinkButton2_Click" /><br />
<asp:TextBox ID="Query" runat="server" Width="300" />
<asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="blank.gif" AlternateText="搜索" Width="60" Height="22" BorderWidth="1" OnClick="ImageButton1_Click" />
<hr />
<asp:Label ID="Label1" runat="server" />
<table><tr>
<td valign="top"><iewc:TreeView ID="tree" runat="server" OnSelectedIndexChange="tree_SelectedIndexChange" /></td>
<td valign="top"><asp:Table ID="list" runat="server" /></td>
</tr></table>
<div style="display:none"><asp:TextBox ID="node" runat="server" /></div>
</form>
</body>
</html>
