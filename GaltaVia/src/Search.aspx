<%@ Page Language="c#" AutoEventWireup="false" Inherits="GaltaVia.Search" %>
<%@ Register TagPrefix="lcy" Namespace="WebControlForLcy" Assembly="WebControlForLcy" %>
<%@ Register TagPrefix="uc1" TagName="SiteSearch" Src="UserControls/SiteSearch.ascx" %>
<html>
<head><title>房源搜索</title></head>
<body>
<form id="Form1" method="post" runat="server">
<table align="center" width="760" border="0" cellpadding="3">
	<tr><td><uc1:SiteSearch id="SiteSearch1" runat="server" /></td></tr>
	<tr><td><b>搜索结果</b></td></tr>
	<tr><td>
		<table width="100%" border="0" cellpadding="2"><tr><td width="34%">地址</td><td width="14%">地区</td><td width="14%">价格 <%= PriceUnitText %></td><td width="10%">面积</td><td width="8%">类别</td><td width="8%">来源</td><td width="12%">发布时间</td></tr></table>
		<asp:DataList id="DataList1" runat="server" Width="100%">
			<ItemTemplate>
				<table width="100%" border="0" cellpadding="2"><tr>
					<td width="34%"><%# Getlink(DataBinder.Eval(Container.DataItem,"Address").ToString(),DataBinder.Eval(Container.DataItem,"InfoID").ToString()) %></td>
					<td width="14%"><%# DataBinder.Eval(Container.DataItem,"ShiName") %></td>
					<td width="14%"><%# DataBinder.Eval(Container.DataItem,"Price") %></td>
					<td width="10%"><%# DataBinder.Eval(Container.DataItem,"Area") %>㎡</td>
					<td width="8%"><%# GetInfoType(DataBinder.Eval(Container.DataItem,"InfoType").ToString()) %></td>
					<td width="8%"><%# GetHyType(DataBinder.Eval(Container.DataItem,"HyType").ToString()) %></td>
					<td width="12%"><%# DataBinder.Eval(Container.DataItem,"AddTime","{0:yyyy-MM-dd}") %></td>
				</tr></table>
			</ItemTemplate>
		</asp:DataList>
	</td></tr>
	<tr><td align="right"><lcy:AspNetPager id="AspNetPager1" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
