<%@ Page Language="c#" AutoEventWireup="false" Inherits="GaltaVia.Admin.UserTopic" %>
<%@ Register TagPrefix="lcy" Namespace="WebControlForLcy" Assembly="WebControlForLcy" %>
<html>
<head><title>文章列表</title></head>
<body>
<form id="Form1" method="post" runat="server">
<b>文章列表</b> <a href="Admin_new_list.aspx">全部</a> <a href="admin_new.aspx">发布文章</a>
<p>标题：<asp:TextBox id="TitleSeach" runat="server" /> <asp:Button id="Button1" runat="server" Text="搜索" CausesValidation="false" /></p>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="false" OnItemDataBound="myDataGrid_OnItemDataBound" CellPadding="3" BorderWidth="1">
	<Columns>
		<asp:TemplateColumn HeaderText="选择">
			<ItemTemplate><asp:CheckBox id="Ch" runat="server" /><asp:Label id="LabelNewsID" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem,"NewsID") %>' /></ItemTemplate>
		</asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="标题">
			<ItemTemplate><a href='admin_new.aspx?NewsID=<%# DataBinder.Eval(Container.DataItem,"NewsID") %>'><%# DataBinder.Eval(Container.DataItem,"Title") %></a></ItemTemplate>
		</asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="分类">
			<ItemTemplate><a href='Admin_new_list.aspx?ClassID=<%# DataBinder.Eval(Container.DataItem,"ClassID") %>'><%# GetClassName(DataBinder.Eval(Container.DataItem,"ClassID").ToString()) %></a></ItemTemplate>
		</asp:TemplateColumn>
		<asp:BoundColumn DataField="UserID" HeaderText="发布者" />
		<asp:BoundColumn DataField="AddTime" HeaderText="发布时间" />
		<asp:TemplateColumn HeaderText="状态">
			<ItemTemplate><%# GetIsShow(DataBinder.Eval(Container.DataItem,"IsShow").ToString()) %></ItemTemplate>
		</asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<lcy:AspNetPager id="AspNetPager1" runat="server" />
<p>选中的文章：转移到 <asp:DropDownList id="DropDownList1" runat="server" />
	<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="DropDownList1" ErrorMessage="请选择分类" Display="Dynamic" />
	<asp:Button id="OkButton" runat="server" Text="转移" />
	<asp:Button id="Button3" runat="server" Text="发布" CausesValidation="false" />
	<asp:Button id="Button2" runat="server" Text="隐藏" CausesValidation="false" />
	<asp:Button id="Button4" runat="server" Text="删除" CausesValidation="false" OnClientClick="return confirm('是否要删除选中的纪录吗?');" /></p>
</form>
</body>
</html>
