<%@ Page Language="c#" AutoEventWireup="false" Inherits="GaltaVia.Login" %>
<html>
<head><title>会员登录</title></head>
<body>
<form id="Form1" method="post" runat="server">
<table align="center" border="0" cellpadding="3">
	<tr><td colspan="2"><b>会员登录</b></td></tr>
	<tr><td>用户名：</td><td><input id="UserName" type="text" runat="server" /></td></tr>
	<tr><td>密　码：</td><td><input id="Pwd" type="password" runat="server" /></td></tr>
	<tr><td></td><td><asp:ImageButton id="ImageButton1" runat="server" AlternateText="登录" /> <asp:Label id="Label1" runat="server" /></td></tr>
	<tr><td colspan="2">还不是会员？注册：<a href="reg_more.aspx?HyType=1">个人会员</a> <a href="reg_more.aspx?HyType=2">中介会员</a> <a href="reg_more.aspx?HyType=3">企业会员</a></td></tr>
</table>
</form>
</body>
</html>
