<%@ Control Language="c#" AutoEventWireup="false" Inherits="GaltaVia.UserControls.UserMyInfo" %>
<table border="0" cellpadding="3">
	<tr><td><b>我发布的信息</b></td></tr>
	<tr><td>
	<asp:DataList id="DataList1" runat="server" CellPadding="3">
		<HeaderTemplate>选择 | 编号 | 类型 | 区域 | 地址 | 状态 | 发布时间</HeaderTemplate>
		<ItemTemplate>
			<asp:CheckBox id="CheckBox1" runat="server" /><asp:Label id="LabelItemID" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem,"InfoID") %>' />
			| <%# DataBinder.Eval(Container.DataItem,"Num") %>
			| <%# GetInfoType(DataBinder.Eval(Container.DataItem,"InfoType").ToString()) %>
			| <%# DataBinder.Eval(Container.DataItem,"ShiName") %>
			| <a href='ShowHouse.aspx?InfoID=<%# DataBinder.Eval(Container.DataItem,"InfoID") %>' target="_blank"><%# DataBinder.Eval(Container.DataItem,"Address") %></a>
			| <%# GetIsShow(DataBinder.Eval(Container.DataItem,"IsShow").ToString()) %>
			| <%# GaltaVia.Tool.GetDate(DataBinder.Eval(Container.DataItem,"AddTime").ToString(),4) %>
		</ItemTemplate>
	</asp:DataList>
	</td></tr>
	<tr><td><asp:Button id="Del" runat="server" Text="删除选中" /> <asp:Button id="Stop" runat="server" Text="暂停选中" /></td></tr>
</table>
