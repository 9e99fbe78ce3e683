<%@ Page Language="c#" AutoEventWireup="false" Inherits="fc.Admin.BaseConfing" %>
<html>
<head><title>基本设置</title></head>
<body>
<form id="Form1" method="post" runat="server">
<p><a href="Main.aspx">返回管理首页</a></p>
<table border="0" cellpadding="3">
	<tr><td colspan="2"><b>基本设置</b></td></tr>
	<tr><td>公司名称：</td><td><input id="ComName" type="text" runat="server" size="40" />
		<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="ComName" ErrorMessage="请填写公司名称" /></td></tr>
	<tr><td>电子邮件：</td><td><input id="Email" type="text" runat="server" size="40" />
		<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="Email" ErrorMessage="请填写电子邮件" />
		<asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="Email" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*" ErrorMessage="电子邮件格式不对" /></td></tr>
	<tr><td>网站首页：</td><td><input id="Homepage" type="text" runat="server" size="40" />
		<asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="Homepage" ErrorMessage="请填写网站首页" /></td></tr>
	<tr><td>公司数：</td><td><input id="ComSum" type="text" runat="server" size="8" />
		<asp:RequiredFieldValidator id="RequiredFieldValidator4" runat="server" ControlToValidate="ComSum" ErrorMessage="请填写公司数" />
		<asp:RegularExpressionValidator id="RegularExpressionValidator2" runat="server" ControlToValidate="ComSum" ValidationExpression="\d+" ErrorMessage="请填写数字" /></td></tr>
	<tr><td>会员数：</td><td><input id="UserSum" type="text" runat="server" size="8" />
		<asp:RequiredFieldValidator id="RequiredFieldValidator6" runat="server" ControlToValidate="UserSum" ErrorMessage="请填写会员数" />
		<asp:RegularExpressionValidator id="RegularExpressionValidator3" runat="server" ControlToValidate="UserSum" ValidationExpression="\d+" ErrorMessage="请填写数字" /></td></tr>
	<tr><td></td><td><asp:ImageButton id="OkImageButton" runat="server" AlternateText="确定" /></td></tr>
</table>
</form>
</body>
</html>
