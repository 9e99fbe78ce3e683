<%@ Page Language="c#" AutoEventWireup="false" Inherits="GaltaVia.Reg_more" %>
<html>
<head><title>会员注册</title></head>
<body>
<form id="Form1" method="post" runat="server">
<table align="center" border="0" cellpadding="3">
	<tr><td colspan="2"><b>会员注册</b>（带 * 号的为必填资料）</td></tr>
	<tr><td>用户名：</td><td><input id="UserId" type="text" runat="server" /> *
		<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="UserId" ErrorMessage="请填写用户名" />
		<asp:Button id="Button2" runat="server" Text="检查用户名" CausesValidation="false" /></td></tr>
	<tr><td>密码：</td><td><input id="UserPassword" type="password" runat="server" /> *
		<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="UserPassword" ErrorMessage="请填写密码" /></td></tr>
	<tr><td>确认密码：</td><td><input id="Password2" type="password" runat="server" /> *
		<asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="Password2" ErrorMessage="请再填一次密码" />
		<asp:CompareValidator id="CompareValidator1" runat="server" ControlToValidate="Password2" ControlToCompare="UserPassword" ErrorMessage="两次密码不一致" /></td></tr>
	<tr><td>电子邮件：</td><td><input id="UserMail" type="text" runat="server" /> *
		<asp:RequiredFieldValidator id="RequiredFieldValidator4" runat="server" ControlToValidate="UserMail" ErrorMessage="请填写电子邮件" />
		<asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="UserMail" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="电子邮件格式不对" /></td></tr>
	<tr><td>密码提示问题：</td><td><input id="Quest" type="text" runat="server" /> *
		<asp:RequiredFieldValidator id="RequiredFieldValidator7" runat="server" ControlToValidate="Quest" ErrorMessage="请填写提示问题" /></td></tr>
	<tr><td>问题答案：</td><td><input id="Anser" type="text" runat="server" /> *
		<asp:RequiredFieldValidator id="RequiredFieldValidator8" runat="server" ControlToValidate="Anser" ErrorMessage="请填写答案" /></td></tr>
	<tr><td>姓名：</td><td><input id="UserName" type="text" runat="server" /></td></tr>
	<tr><td>性别：</td><td><input id="Radio1" type="radio" name="Sex" runat="server" />男 <input id="Radio2" type="radio" name="Sex" runat="server" />女</td></tr>
	<tr><td>电话：</td><td><input id="HomePhone" type="text" runat="server" /></td></tr>
	<tr><td>手机：</td><td><input id="Mobile" type="text" runat="server" /></td></tr>
	<tr><td>QQ：</td><td><input id="UserQQ" type="text" runat="server" /></td></tr>
	<tr><td>MSN：</td><td><input id="UserMSN" type="text" runat="server" /></td></tr>
	<tr><td>国家：</td><td><input id="Country" type="text" runat="server" /></td></tr>
	<tr><td>省份：</td><td><input id="Province" type="text" runat="server" /></td></tr>
	<tr><td>城市：</td><td><input id="City" type="text" runat="server" /></td></tr>
	<tr><td>备注：</td><td><textarea id="ReMark" rows="4" cols="40" runat="server"></textarea></td></tr>
	<tr><td></td><td><asp:Button id="ButtonOk" runat="server" Text="注册" /></td></tr>
</table>
</form>
</body>
</html>
