<%@ Control Language="c#" AutoEventWireup="false" Inherits="GaltaVia.UserControls.Top" %>
<table width="100%" border="0" cellpadding="3">
	<tr><td><b>房产信息网</b></td></tr>
	<tr><td>
		<a href="index.aspx">首页</a> |
		<a href="HouseList1.aspx">出租</a> |
		<a href="HouseList2.aspx">出售</a> |
		<a href="HouseList3.aspx">求租</a> |
		<a href="HouseList4.aspx">求购</a> |
		<a href="Newslist.aspx?ClassID=1">房产动态</a> |
		<a href="Newslist.aspx?ClassID=2">政策法规</a> |
		<a href="Newslist.aspx?ClassID=3">相关资讯</a> |
		<a href="Newslist.aspx?ClassID=4">合同范文</a> |
		<a href="ListAgency.aspx">中介公司</a> |
		<a href="ListCom.aspx">房产企业</a> |
		<a href="Default.aspx">会员中心</a>
	</td></tr>
</table>
