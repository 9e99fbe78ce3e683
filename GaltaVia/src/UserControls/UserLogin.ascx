<%@ Control Language="c#" AutoEventWireup="false" Inherits="GaltaVia.UserControls.UserLogin" %>
<asp:Panel id="Panel1" runat="server">
<table border="0" cellpadding="2">
	<tr><td>用户名：</td><td><input id="Text2" type="text" runat="server" size="12" /></td></tr>
	<tr><td>密　码：</td><td><input id="Password1" type="password" runat="server" size="12" /></td></tr>
	<tr><td></td><td><input id="Submit1" type="submit" value="登录" runat="server" /> <a href="reg_more.aspx?HyType=1">注册</a></td></tr>
</table>
</asp:Panel>
<asp:Panel id="Panel2" runat="server">
	欢迎您，<%= Server.HtmlEncode(Convert.ToString(Session["UserId"])) %>！<a href="Default.aspx">进入会员中心</a>
</asp:Panel>
