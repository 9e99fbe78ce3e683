<%@ Page Language="c#" %>
<%@ Register TagPrefix="uc1" TagName="UserLogin" Src="UserControls/UserLogin.ascx" %>
<html>
<head><title>登录失败</title></head>
<body>
<form id="Form1" method="post" runat="server">
<table align="center" border="0" cellpadding="3">
	<tr><td><b>登录失败：用户名或密码不正确！</b></td></tr>
	<tr><td>请重新登录：</td></tr>
	<tr><td><uc1:UserLogin id="UserLogin1" runat="server" /></td></tr>
	<tr><td><a href="index.aspx">返回首页</a></td></tr>
</table>
</form>
</body>
</html>
