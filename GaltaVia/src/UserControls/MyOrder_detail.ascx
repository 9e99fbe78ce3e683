<%@ Control Language="c#" AutoEventWireup="false" Inherits="GaltaVia.UserControls.MyOrder_detail" %>
<table border="0" cellpadding="3">
	<tr><td colspan="2"><b>订单详情</b></td></tr>
	<tr><td>订单号：</td><td><asp:Label id="OrderNumText" runat="server" /></td></tr>
	<tr><td>下单时间：</td><td><asp:Label id="OrderTime" runat="server" /></td></tr>
	<tr><td>收货人：</td><td><asp:Label id="UserName" runat="server" /></td></tr>
	<tr><td>电话：</td><td><asp:Label id="HomePhone" runat="server" /></td></tr>
	<tr><td>电子邮件：</td><td><asp:Label id="UserMail" runat="server" /></td></tr>
	<tr><td>地址：</td><td><asp:Label id="Address" runat="server" /></td></tr>
	<tr><td>邮编：</td><td><asp:Label id="ZipCode" runat="server" /></td></tr>
	<tr><td>支付方式：</td><td><asp:Label id="PayType" runat="server" /></td></tr>
	<tr><td>运费：</td><td><asp:Label id="PayPrice" runat="server" /></td></tr>
	<tr><td>备注：</td><td><asp:Label id="ReMark" runat="server" /></td></tr>
	<tr><td colspan="2">
	<asp:DataList id="DataList1" runat="server" CellPadding="3">
		<HeaderTemplate>商品 | 单价 | 数量 | 小计</HeaderTemplate>
		<ItemTemplate>
			<%# DataBinder.Eval(Container.DataItem,"ProdName") %>
			| <%# DataBinder.Eval(Container.DataItem,"BuyPrice") %>
			| <%# DataBinder.Eval(Container.DataItem,"ShopSum") %>
			| <asp:Label id="Price" runat="server" Text='<%# GetAllPrice(DataBinder.Eval(Container.DataItem,"ShopSum").ToString(),DataBinder.Eval(Container.DataItem,"BuyPrice").ToString()) %>' />
		</ItemTemplate>
	</asp:DataList>
	</td></tr>
	<tr><td>商品合计：</td><td><asp:Label id="lblTotal" runat="server" /></td></tr>
	<tr><td>会员折扣：</td><td><asp:Label id="UserRate" runat="server" /></td></tr>
	<tr><td>运费：</td><td><asp:Label id="lblPayPrice" runat="server" /></td></tr>
	<tr><td>应付总额：</td><td><asp:Label id="AllPriceText" runat="server" /></td></tr>
	<tr><td colspan="2"><asp:Label id="Memo" runat="server" /> <a href="?p=MyOrder">返回订单列表</a></td></tr>
</table>
