<%@ Control Language="c#" AutoEventWireup="false" Inherits="GaltaVia.UserControls.HomeCz" %>
<table width="100%" border="0" cellpadding="2">
	<tr><td><b>最新出租</b></td><td align="right"><a href="HouseList1.aspx">更多</a></td></tr>
</table>
<asp:DataList id="DataList1" runat="server" Width="100%">
	<ItemTemplate>
		[<%# HttpUtility.HtmlEncode(Convert.ToString(DataBinder.Eval(Container.DataItem,"ShiName"))) %>]
		<%# Getlink(Convert.ToString(DataBinder.Eval(Container.DataItem,"Address")),Convert.ToString(DataBinder.Eval(Container.DataItem,"InfoID"))) %>
		<%# DataBinder.Eval(Container.DataItem,"Price") %>元/月
		<%# DataBinder.Eval(Container.DataItem,"AddTime","{0:yyyy-MM-dd}") %>
	</ItemTemplate>
</asp:DataList>
