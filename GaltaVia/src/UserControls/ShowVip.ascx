<%@ Control Language="c#" AutoEventWireup="false" Inherits="GaltaVia.UserControls.ShowVip" %>
<%@ Register TagPrefix="lcy" Namespace="WebControlForLcy" Assembly="WebControlForLcy" %>
<table width="100%" border="0" cellpadding="2">
	<tr><td><b>出售房源</b></td></tr>
	<tr><td>
		<asp:DataList id="DataList1" runat="server" Width="100%">
			<ItemTemplate>
				<table width="100%" border="0" cellpadding="2"><tr>
					<td width="40%"><%# Getlink(DataBinder.Eval(Container.DataItem,"Address").ToString(),DataBinder.Eval(Container.DataItem,"InfoID").ToString()) %></td>
					<td width="15%"><%# DataBinder.Eval(Container.DataItem,"ShiName") %></td>
					<td width="15%"><%# DataBinder.Eval(Container.DataItem,"Price") %>万元</td>
					<td width="15%"><%# DataBinder.Eval(Container.DataItem,"Area") %>㎡</td>
					<td><%# GetHyType(DataBinder.Eval(Container.DataItem,"HyType").ToString()) %></td>
				</tr></table>
			</ItemTemplate>
		</asp:DataList>
		<lcy:AspNetPager id="AspNetPager1" runat="server" />
	</td></tr>
	<tr><td><b>出租房源</b></td></tr>
	<tr><td>
		<asp:DataList id="DataList2" runat="server" Width="100%">
			<ItemTemplate>
				<table width="100%" border="0" cellpadding="2"><tr>
					<td width="40%"><%# Getlink(DataBinder.Eval(Container.DataItem,"Address").ToString(),DataBinder.Eval(Container.DataItem,"InfoID").ToString()) %></td>
					<td width="15%"><%# DataBinder.Eval(Container.DataItem,"ShiName") %></td>
					<td width="15%"><%# DataBinder.Eval(Container.DataItem,"Price") %>元/月</td>
					<td width="15%"><%# DataBinder.Eval(Container.DataItem,"Area") %>㎡</td>
					<td><%# GetHyType(DataBinder.Eval(Container.DataItem,"HyType").ToString()) %></td>
				</tr></table>
			</ItemTemplate>
		</asp:DataList>
		<lcy:AspNetPager id="AspNetPager2" runat="server" />
	</td></tr>
</table>
