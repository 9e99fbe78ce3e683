<%@ Control Language="c#" AutoEventWireup="false" Inherits="GaltaVia.UserControls.Login" %>
<asp:Panel id="Panel1" runat="server">
<table border="0" cellpadding="2">
	<tr><td>用户名：</td><td><asp:TextBox id="UserName" runat="server" Columns="12" /></td></tr>
	<tr><td>密　码：</td><td><asp:TextBox id="Pwd" runat="server" TextMode="Password" Columns="12" /></td></tr>
	<tr><td></td><td><asp:ImageButton id="ImageButton1" runat="server" AlternateText="登录" CausesValidation="false" /></td></tr>
	<tr><td colspan="2">注册：<a href="reg_more.aspx?HyType=1">个人会员</a> <a href="reg_more.aspx?HyType=2">中介会员</a> <a href="reg_more.aspx?HyType=3">企业会员</a></td></tr>
</table>
</asp:Panel>
<asp:Panel id="Panel2" runat="server">
<table border="0" cellpadding="2">
	<tr><td>欢迎您，<%= Server.HtmlEncode(Convert.ToString(Session["UserId"])) %>！</td></tr>
	<tr><td>会员类型：<asp:Label id="InfoType" runat="server" /> <asp:Label id="Meg" runat="server" /></td></tr>
	<tr><td><asp:Label id="LoginText" runat="server" /> <a href="Default.aspx">进入会员中心</a></td></tr>
</table>
</asp:Panel>
