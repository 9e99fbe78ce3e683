<%@ Control Language="c#" AutoEventWireup="false" Inherits="GaltaVia.UserControls.Agency_UserEditPwd" %>
<table border="0" cellpadding="3">
	<tr><td colspan="2"><b>修改密码</b></td></tr>
	<tr><td>用户名：</td><td><asp:Label id="UserId" runat="server" /></td></tr>
	<tr><td>原密码：</td><td><input id="OldUserPassword" type="password" runat="server" /></td></tr>
	<tr><td>新密码：</td><td><input id="UserPassword" type="password" runat="server" /></td></tr>
	<tr><td></td><td><asp:Button id="EditButton" runat="server" Text="修改" /></td></tr>
</table>
