<%@ Page Language="c#" AutoEventWireup="false" Inherits="GaltaVia.Admin.BaseConfing" %>
<html>
<head><title>基本设置</title></head>
<body>
<form id="Form1" method="post" runat="server">
<table border="0" cellpadding="4">
	<tr><td colspan="2"><b>基本设置</b></td></tr>
	<tr><td>网站名称：</td><td><input id="ComName" type="text" size="40" runat="server" />
		<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="ComName" ErrorMessage="请填写网站名称" Display="Dynamic" /></td></tr>
	<tr><td>联系电话：</td><td><input id="Tel" type="text" size="40" runat="server" />
		<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="Tel" ErrorMessage="请填写联系电话" Display="Dynamic" /></td></tr>
	<tr><td>电子邮件：</td><td><input id="Email" type="text" size="40" runat="server" />
		<asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="Email" ErrorMessage="请填写电子邮件" Display="Dynamic" />
		<asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="Email" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="电子邮件格式不正确" Display="Dynamic" /></td></tr>
	<tr><td>网站首页：</td><td><input id="Homepage" type="text" size="40" runat="server" />
		<asp:RequiredFieldValidator id="RequiredFieldValidator4" runat="server" ControlToValidate="Homepage" ErrorMessage="请填写网站首页" Display="Dynamic" /></td></tr>
	<tr><td>个人会员可发布条数：</td><td><input id="ShopPage" type="text" size="6" runat="server" />
		<asp:RequiredFieldValidator id="RequiredFieldValidator5" runat="server" ControlToValidate="ShopPage" ErrorMessage="请填写条数" Display="Dynamic" />
		<asp:RegularExpressionValidator id="RegularExpressionValidator2" runat="server" ControlToValidate="ShopPage" ValidationExpression="\d+" ErrorMessage="请填写数字" Display="Dynamic" /></td></tr>
	<tr><td>未认证中介会员可发布条数：</td><td><input id="GbPage" type="text" size="6" runat="server" />
		<asp:RequiredFieldValidator id="RequiredFieldValidator6" runat="server" ControlToValidate="GbPage" ErrorMessage="请填写条数" Display="Dynamic" />
		<asp:RegularExpressionValidator id="RegularExpressionValidator3" runat="server" ControlToValidate="GbPage" ValidationExpression="\d+" ErrorMessage="请填写数字" Display="Dynamic" /></td></tr>
	<tr><td></td><td><asp:ImageButton id="OkImageButton" runat="server" AlternateText="保存设置" /></td></tr>
</table>
</form>
</body>
</html>
