<%@ Control Language="c#" AutoEventWireup="false" Inherits="GaltaVia.UserControls.HomeQg" %>
<table width="100%" border="0" cellpadding="2">
	<tr><td><b>最新求购</b></td><td align="right"><a href="HouseList4.aspx">更多</a></td></tr>
</table>
<asp:DataList id="DataList1" runat="server" Width="100%">
	<ItemTemplate>
		[<%# HttpUtility.HtmlEncode(Convert.ToString(DataBinder.Eval(Container.DataItem,"ShiName"))) %>]
		<%# Getlink(Convert.ToString(DataBinder.Eval(Container.DataItem,"Address")),Convert.ToString(DataBinder.Eval(Container.DataItem,"InfoID"))) %>
		<%# DataBinder.Eval(Container.DataItem,"Price") %>万元
		<%# DataBinder.Eval(Container.DataItem,"AddTime","{0:yyyy-MM-dd}") %>
	</ItemTemplate>
</asp:DataList>
