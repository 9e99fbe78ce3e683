<%@ Page Language="c#" AutoEventWireup="false" Inherits="fc.Admin.Admin_Com" %>
<%@ Register TagPrefix="lcy" Namespace="WebControlForLcy" Assembly="WebControlForLcy" %>
<html>
<head><title>会员管理</title></head>
<body>
<form id="Form1" method="post" runat="server">
<p><a href="Main.aspx">返回管理首页</a> |
	<a href="Admin_Com.aspx?HyType=1">个人会员</a> | <a href="Admin_Com.aspx?HyType=2">中介会员</a> | <a href="Admin_Com.aspx?HyType=3">公司会员</a></p>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="false" DataKeyField="id" OnItemDataBound="myDataGrid_OnItemDataBound" CellPadding="3">
	<Columns>
		<asp:TemplateColumn HeaderText="用户名">
			<ItemTemplate><a href="<%# GetUrlType(DataBinder.Eval(Container.DataItem,"UserId").ToString(),DataBinder.Eval(Container.DataItem,"HyType").ToString()) %>"><%# DataBinder.Eval(Container.DataItem,"UserId") %></a></ItemTemplate>
		</asp:TemplateColumn>
		<asp:BoundColumn DataField="UserName" HeaderText="姓名" />
		<asp:BoundColumn DataField="UserMail" HeaderText="电子邮件" />
		<asp:BoundColumn DataField="RegTime" HeaderText="注册时间" />
		<asp:TemplateColumn HeaderText="信息">
			<ItemTemplate><a href="<%# GetInfoListUrl(DataBinder.Eval(Container.DataItem,"UserId").ToString(),DataBinder.Eval(Container.DataItem,"HyType").ToString()) %>">查看信息</a></ItemTemplate>
		</asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="操作">
			<ItemTemplate><asp:LinkButton id="LinkButton2" runat="server" CommandName="Delete">删除</asp:LinkButton></ItemTemplate>
		</asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<lcy:AspNetPager id="AspNetPager1" runat="server" />
</form>
</body>
</html>
