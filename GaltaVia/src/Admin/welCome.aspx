<%@ Page Language="c#" AutoEventWireup="false" Inherits="GaltaVia.Admin.WelCome" %>
<html>
<head><title>欢迎信息</title></head>
<body>
<form id="Form1" method="post" runat="server">
<table border="0" cellpadding="4">
	<tr><td colspan="2"><b>新会员欢迎信息</b></td></tr>
	<tr><td>标题：</td><td><asp:TextBox id="Title" runat="server" Columns="50" /></td></tr>
	<tr><td>内容：</td><td><asp:TextBox id="Content" runat="server" TextMode="MultiLine" Columns="60" Rows="10" /></td></tr>
	<tr><td></td><td><asp:Button id="OkButton" runat="server" Text="保存" /></td></tr>
</table>
</form>
</body>
</html>
