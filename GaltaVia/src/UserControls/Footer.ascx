<%@ Control Language="c#" AutoEventWireup="false" Inherits="GaltaVia.UserControls.Footer" %>
<table width="100%" border="0" cellpadding="3">
	<tr><td align="center">
		<a href="Help.aspx?ID=1">付款方式</a> |
		<a href="Help.aspx?ID=2">常见问题</a> |
		<a href="Help.aspx?ID=3">购物指南</a> |
		<a href="Help.aspx?ID=4">站内公告</a>
	</td></tr>
	<tr><td align="center">版权所有 房产信息网</td></tr>
</table>
