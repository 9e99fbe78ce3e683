<%@ Control Language="c#" AutoEventWireup="false" Inherits="GaltaVia.UserControls.MegShow" %>
<table border="0" cellpadding="3">
	<tr><td><b><asp:Label id="Title" runat="server" /></b></td></tr>
	<tr><td>时间：<asp:Label id="AddTime" runat="server" /></td></tr>
	<tr><td><asp:Label id="Content" runat="server" /></td></tr>
	<tr><td><a href="?p=MyMegs">返回短信列表</a></td></tr>
</table>
