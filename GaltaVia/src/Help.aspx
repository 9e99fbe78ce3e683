<%@ Page Language="c#" AutoEventWireup="false" Inherits="GaltaVia.Help" %>
<html>
<head><title>帮助</title></head>
<body>
<form id="Form1" method="post" runat="server">
<table align="center" width="760" border="0" cellpadding="3">
	<tr><td>
		<a href="Help.aspx?ID=1">付款方式</a> | <a href="Help.aspx?ID=2">常见问题</a> | <a href="Help.aspx?ID=3">购物指南</a> | <a href="Help.aspx?ID=4">站内公告</a>
	</td></tr>
	<tr><td><b><%= ViewState["Title"] %></b></td></tr>
	<tr><td><asp:Label id="Content" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
