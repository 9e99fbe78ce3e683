<%@ Page Language="c#" AutoEventWireup="false" Inherits="GaltaVia.ShowNews" %>
<html>
<head><title>新闻</title></head>
<body>
<form id="Form1" method="post" runat="server">
<table align="center" width="760" border="0" cellpadding="3">
	<tr><td align="center"><b><asp:Label id="Title" runat="server" /></b></td></tr>
	<tr><td><asp:Label id="Content" runat="server" /></td></tr>
	<tr><td>
		<asp:Panel id="Panel1" runat="server" Visible="false">本文由诚信认证中介 <asp:Label id="UserName" runat="server" /> 提供</asp:Panel>
	</td></tr>
</table>
</form>
</body>
</html>
