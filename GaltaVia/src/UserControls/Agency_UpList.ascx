<%@ Control Language="c#" AutoEventWireup="false" Inherits="GaltaVia.UserControls.Agency_UpList" %>
<%@ Register TagPrefix="lcy" Namespace="WebControlForLcy" Assembly="WebControlForLcy" %>
<table border="0" cellpadding="3">
	<tr><td><b>全部房源管理</b></td></tr>
	<tr><td>
		<asp:DataList id="DataList1" runat="server">
			<HeaderTemplate>选择 | 编号 | 类型 | 区域 | 地址 | 状态 | 发布时间</HeaderTemplate>
			<ItemTemplate>
				<asp:CheckBox id="CheckBox1" runat="server" />
				<asp:Label id="LabelItemID" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem,"InfoID") %>' />
				<a href="ShowHouse.aspx?InfoID=<%# DataBinder.Eval(Container.DataItem,"InfoID") %>" target="_blank"><%# DataBinder.Eval(Container.DataItem,"Num") %></a>
				| <%# GetInfoType(DataBinder.Eval(Container.DataItem,"InfoType").ToString()) %>
				| <%# DataBinder.Eval(Container.DataItem,"ShiName") %>
				| <%# DataBinder.Eval(Container.DataItem,"Address") %>
				| <%# GetIsShow(DataBinder.Eval(Container.DataItem,"IsShow").ToString()) %>
				| <%# DataBinder.Eval(Container.DataItem,"AddTime") %>
			</ItemTemplate>
		</asp:DataList>
	</td></tr>
	<tr><td>
		<asp:Button id="Del" runat="server" Text="删除" OnClientClick="return confirm('确定删除选中的信息吗？');" />
		<asp:Button id="Stop" runat="server" Text="暂停" />
		<asp:Button id="Button1" runat="server" Text="重新发布" />
		<asp:Button id="ButtonPm" runat="server" Text="置顶" /> （置顶仅限认证会员）
	</td></tr>
	<tr><td><lcy:AspNetPager id="AspNetPager1" runat="server" /></td></tr>
</table>
