<%@ Control Language="c#" AutoEventWireup="false" Inherits="GaltaVia.UserControls.Agency_UserEdit" %>
<table border="0" cellpadding="3">
	<tr><td colspan="2"><b>联系资料</b>（带 * 号的为必填资料）</td></tr>
	<tr><td>用户名：</td><td><asp:Label id="UserIdText" runat="server" /></td></tr>
	<tr><td>姓名：</td><td><input id="UserName" type="text" runat="server" /></td></tr>
	<tr><td>性别：</td><td><input id="Radio1" type="radio" name="Sex" runat="server" />男 <input id="Radio2" type="radio" name="Sex" runat="server" />女</td></tr>
	<tr><td>电子邮件：</td><td><input id="UserMail" type="text" runat="server" /> *
		<asp:RequiredFieldValidator id="RequiredFieldValidator4" runat="server" ControlToValidate="UserMail" ErrorMessage="请填写电子邮件" />
		<asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="UserMail" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" ErrorMessage="电子邮件格式不对" /></td></tr>
	<tr><td>电话：</td><td><input id="HomePhone" type="text" runat="server" /></td></tr>
	<tr><td>手机：</td><td><input id="Mobile" type="text" runat="server" /></td></tr>
	<tr><td>QQ：</td><td><input id="UserQQ" type="text" runat="server" /></td></tr>
	<tr><td>MSN：</td><td><input id="UserMSN" type="text" runat="server" /></td></tr>
	<tr><td>国家：</td><td><input id="Country" type="text" runat="server" /></td></tr>
	<tr><td>省份：</td><td><input id="Province" type="text" runat="server" /></td></tr>
	<tr><td>城市：</td><td><input id="City" type="text" runat="server" /></td></tr>
	<tr><td>备注：</td><td><textarea id="ReMark" rows="4" cols="40" runat="server"></textarea></td></tr>
	<tr><td></td><td><asp:Button id="Button2" runat="server" Text="保存" /></td></tr>
</table>
