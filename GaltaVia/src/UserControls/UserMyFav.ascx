<%@ Control Language="c#" AutoEventWireup="false" Inherits="GaltaVia.UserControls.UserMyFav" %>
<%@ Register TagPrefix="lcy" Namespace="WebControlForLcy" Assembly="WebControlForLcy" %>
<table border="0" cellpadding="3">
	<tr><td><b>我的收藏夹</b></td></tr>
	<tr><td>
	<asp:DataList id="DataList1" runat="server" CellPadding="3">
		<HeaderTemplate>选择 | 编号 | 区域 | 地址 | 价格 | 收藏时间</HeaderTemplate>
		<ItemTemplate>
			<asp:CheckBox id="CheckBox1" runat="server" /><asp:Label id="LabelItemID" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem,"ItemID") %>' />
			| <%# DataBinder.Eval(Container.DataItem,"Num") %>
			| <%# DataBinder.Eval(Container.DataItem,"ShiName") %>
			| <a href='ShowHouse.aspx?InfoID=<%# DataBinder.Eval(Container.DataItem,"InfoID") %>' target="_blank"><%# DataBinder.Eval(Container.DataItem,"Address") %></a>
			| <%# DataBinder.Eval(Container.DataItem,"Price") %>
			| <%# GaltaVia.Tool.GetDate(DataBinder.Eval(Container.DataItem,"AddTime").ToString(),4) %>
		</ItemTemplate>
	</asp:DataList>
	</td></tr>
	<tr><td><lcy:AspNetPager id="AspNetPager1" runat="server" /></td></tr>
	<tr><td><input id="DelButton" type="button" value="删除选中" runat="server" /></td></tr>
</table>
