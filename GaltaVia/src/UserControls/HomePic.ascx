<%@ Control Language="c#" AutoEventWireup="false" Inherits="GaltaVia.UserControls.HomePic" %>
<table width="100%" border="0" cellpadding="2">
	<tr><td><b>房源快讯</b></td></tr>
	<tr><td><a href="HouseList1.aspx">出租房源</a> <a href="HouseList2.aspx">出售房源</a></td></tr>
	<tr><td><a href="HouseList3.aspx">求租信息</a> <a href="HouseList4.aspx">求购信息</a></td></tr>
</table>
