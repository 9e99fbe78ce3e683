<%@ Page Language="c#" AutoEventWireup="false" Inherits="fc.Admin.Login" %>
<html>
<head><title>管理员登录</title></head>
<body>
<form id="Form1" method="post" runat="server">
<table align="center" border="0" cellpadding="4">
	<tr><td colspan="2"><b>后台管理登录</b></td></tr>
	<tr><td>用户名：</td><td><asp:TextBox id="t1" runat="server" /><asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="t1" ErrorMessage="*" /></td></tr>
	<tr><td>密码：</td><td><asp:TextBox id="t2" runat="server" TextMode="Password" /><asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="t2" ErrorMessage="*" /></td></tr>
	<tr><td>认证码：</td><td><asp:TextBox id="compcn" runat="server" Columns="6" /> <asp:Label id="Card" runat="server" /></td></tr>
	<tr><td></td><td><input id="Submit1" type="submit" value="登录" runat="server" /><asp:TextBox id="My" runat="server" Visible="false" /></td></tr>
	<tr><td colspan="2">您的 IP：<asp:Label id="ip" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
