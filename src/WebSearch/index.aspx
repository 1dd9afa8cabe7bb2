<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebSearch.index" %>
<!DOCTYPE html>
<html>
<head>
<meta charset="utf-8" />
<title>搜索</title>
<script type="text/javascript">
// Enter in a search box presses that box's button.
function getFocus(buttonId) {
	if (window.event && window.event.keyCode == 13) { window.event.preventDefault(); document.getElementById(buttonId).click(); }
}
</script>
</head>
<body>
<form id="form1" runat="server">
<asp:Image ID="Image1" runat="server" ImageUrl="blank.gif" AlternateText="Logo" Width="200" Height="60" /><br />
<asp:TextBox ID="text1" runat="server" Width="300" />
<asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="blank.gif" AlternateText="搜索" Width="60" Height="22" BorderWidth="1" OnClick="ImageButton1_Click1" />
</form>
</body>
</html>
