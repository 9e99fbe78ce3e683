<%@ Page Language="c#" AutoEventWireup="false" Inherits="GaltaVia.Admin.Admin_User" %>
<%@ Register TagPrefix="lcy" Namespace="WebControlForLcy" Assembly="WebControlForLcy" %>
<html>
<head><title>会员管理</title></head>
<body>
<form id="Form1" method="post" runat="server">
<b>会员管理</b>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="false" DataKeyField="id" OnItemDataBound="myDataGrid_OnItemDataBound" CellPadding="3" BorderWidth="1">
	<Columns>
		<asp:TemplateColumn HeaderText="用户名">
			<ItemTemplate><a href='<%# GetUrlType(DataBinder.Eval(Container.DataItem,"UserId").ToString(),DataBinder.Eval(Container.DataItem,"HyType").ToString()) %>'><%# DataBinder.Eval(Container.DataItem,"UserId") %></a></ItemTemplate>
		</asp:TemplateColumn>
		<asp:BoundColumn DataField="UserName" HeaderText="姓名" />
		<asp:BoundColumn DataField="UserMail" HeaderText="电子邮件" />
		<asp:BoundColumn DataField="RegTime" HeaderText="注册时间" />
		<asp:BoundColumn DataField="LoginTime" HeaderText="最后登录" />
		<asp:TemplateColumn HeaderText="操作">
			<ItemTemplate>
				<a href='<%# GetUrlType(DataBinder.Eval(Container.DataItem,"UserId").ToString(),DataBinder.Eval(Container.DataItem,"HyType").ToString()) %>'>详细</a>
				<a href='<%# GetInfoListUrl(DataBinder.Eval(Container.DataItem,"UserId").ToString(),DataBinder.Eval(Container.DataItem,"HyType").ToString()) %>'>房源</a>
				<a href='SendMeg.aspx?UserId=<%# Server.UrlEncode(DataBinder.Eval(Container.DataItem,"UserId").ToString()) %>'>发消息</a>
				<asp:LinkButton id="LinkButton2" runat="server" CommandName="Delete" CausesValidation="false">删除</asp:LinkButton>
			</ItemTemplate>
		</asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<lcy:AspNetPager id="AspNetPager1" runat="server" />
</form>
</body>
</html>
