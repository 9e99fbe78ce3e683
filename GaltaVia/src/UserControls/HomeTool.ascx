<%@ Control Language="c#" AutoEventWireup="false" Inherits="GaltaVia.UserControls.HomeTool" %>
<table width="100%" border="0" cellpadding="2">
	<tr><td><b>服务指南</b></td></tr>
	<tr><td><a href="Help.aspx?ID=1">付款方式</a></td></tr>
	<tr><td><a href="Help.aspx?ID=2">常见问题</a></td></tr>
	<tr><td><a href="Help.aspx?ID=3">购物指南</a></td></tr>
	<tr><td><a href="Help.aspx?ID=4">站内公告</a></td></tr>
</table>
