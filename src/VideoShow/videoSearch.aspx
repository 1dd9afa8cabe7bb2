<%@ Page Language="C#" AutoEventWireup="true" Inherits="VideoShow.videoSearch" %>
<%@ Register TagPrefix="iewc" Namespace="Microsoft.Web.UI.WebControls" Assembly="Microsoft.Web.UI.WebControls" %>
<!DOCTYPE html>
<html>
<head>
<meta charset="utf-8" />
<title>视频搜索</title>
<script type="text/javascript">
// Enter in a search box presses that box's button.
function getFocus(buttonId) {
	if (window.event && window.event.keyCode == 13) { window.event.preventDefault(); document.getElementById(buttonId).click(); }
}
</script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="Image1" runat="server" ImageUrl="images/blank.gif" AlternateText="Logo" Width="120" Height="40" /><br />
<asp:TextBox ID="Query" runat="server" Width="300" />
<asp:Button ID="Button1" runat="server" Text="搜索" OnClick="Button1_Click" />
<asp:Button ID="Button2" runat="server" Text="列表" OnClick="Button2_Click" />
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
