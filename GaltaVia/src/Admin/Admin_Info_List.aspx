<%@ Page Language="c#" AutoEventWireup="false" Inherits="GaltaVia.Admin.Admin_Info_List" %>
<%@ Register TagPrefix="lcy" Namespace="WebControlForLcy" Assembly="WebControlForLcy" %>
<html>
<head><title>个人房源管理</title></head>
<body>
<form id="Form1" method="post" runat="server">
<b>个人房源管理</b>
<p>地址：<asp:TextBox id="TitleSeach" runat="server" /> <asp:Button id="Button1" runat="server" Text="搜索" /></p>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="false" OnItemDataBound="myDataGrid_OnItemDataBound" CellPadding="3" BorderWidth="1">
	<Columns>
		<asp:TemplateColumn HeaderText="选择">
			<ItemTemplate><asp:CheckBox id="Ch" runat="server" /><asp:Label id="LabelNewsID" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem,"InfoID") %>' /></ItemTemplate>
		</asp:TemplateColumn>
		<asp:BoundColumn DataField="Num" HeaderText="编号" />
		<asp:TemplateColumn HeaderText="地址">
			<ItemTemplate><a href='../ShowHouse.aspx?InfoID=<%# DataBinder.Eval(Container.DataItem,"InfoID") %>' target="_blank"><%# DataBinder.Eval(Container.DataItem,"Address") %></a></ItemTemplate>
		</asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="类别">
			<ItemTemplate><%# GetInfoType(DataBinder.Eval(Container.DataItem,"InfoType").ToString()) %></ItemTemplate>
		</asp:TemplateColumn>
		<asp:BoundColumn DataField="ShiName" HeaderText="区域" />
		<asp:BoundColumn DataField="UserID" HeaderText="会员" />
		<asp:BoundColumn DataField="AddTime" HeaderText="发布时间" />
		<asp:TemplateColumn HeaderText="状态">
			<ItemTemplate><%# GetIsShow(DataBinder.Eval(Container.DataItem,"IsShow").ToString()) %></ItemTemplate>
		</asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<lcy:AspNetPager id="AspNetPager1" runat="server" />
<p>选中的房源：<asp:Button id="ButtonShow" runat="server" Text="发布" /> <asp:Button id="Stop" runat="server" Text="暂停" /> <asp:Button id="Del" runat="server" Text="删除" OnClientClick="return confirm('是否要删除选中的纪录吗?');" /></p>
</form>
</body>
</html>
