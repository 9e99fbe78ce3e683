<%@ Control Language="c#" AutoEventWireup="false" Inherits="GaltaVia.UserControls.MyOrder" %>
<table border="0" cellpadding="3">
	<tr><td><b>我的订单</b></td></tr>
	<tr><td>
	<asp:DataList id="DataList1" runat="server" CellPadding="3">
		<HeaderTemplate>订单号 | 下单时间 | 收货人 | 支付方式 | 总金额 | 状态</HeaderTemplate>
		<ItemTemplate>
			<a href='?p=MyOrder_detail&OrderNum=<%# Server.UrlEncode(DataBinder.Eval(Container.DataItem,"OrderNum").ToString()) %>'><%# DataBinder.Eval(Container.DataItem,"OrderNum") %></a>
			| <%# GaltaVia.Tool.GetDate(DataBinder.Eval(Container.DataItem,"OrderTime").ToString(),4) %>
			| <%# DataBinder.Eval(Container.DataItem,"RecName") %>
			| <%# DataBinder.Eval(Container.DataItem,"PayType") %>
			| <%# GetAllPrice(DataBinder.Eval(Container.DataItem,"OrderNum").ToString(),DataBinder.Eval(Container.DataItem,"PayPrice").ToString(),DataBinder.Eval(Container.DataItem,"UserRate").ToString()) %>
			| <%# GetState(DataBinder.Eval(Container.DataItem,"State").ToString()) %>
		</ItemTemplate>
	</asp:DataList>
	</td></tr>
</table>
