<%@ Page Language="c#" AutoEventWireup="false" Inherits="GaltaVia.Admin.AddGongGao" %>
<html>
<head><title>网站公告</title></head>
<body>
<form id="Form1" method="post" runat="server">
<b>网站公告</b>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="false" DataKeyField="GID" OnItemDataBound="myDataGrid_OnItemDataBound" CellPadding="3" BorderWidth="1">
	<Columns>
		<asp:TemplateColumn HeaderText="标题">
			<ItemTemplate><a href='../GongGao.aspx?GID=<%# DataBinder.Eval(Container.DataItem,"GID") %>' target="_blank"><%# DataBinder.Eval(Container.DataItem,"Title") %></a></ItemTemplate>
		</asp:TemplateColumn>
		<asp:BoundColumn DataField="AddTime" HeaderText="发布时间" />
		<asp:TemplateColumn HeaderText="操作">
			<ItemTemplate>
				<asp:LinkButton id="Edit" runat="server" CommandName="Edit">编辑</asp:LinkButton>
				<asp:LinkButton id="Delete" runat="server" CommandName="Delete">删除</asp:LinkButton>
			</ItemTemplate>
		</asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<table border="0" cellpadding="4">
	<tr><td colspan="2"><b>添加 / 修改公告</b></td></tr>
	<tr><td>标题：</td><td><asp:TextBox id="Title" runat="server" Columns="50" /></td></tr>
	<tr><td>内容：</td><td><asp:TextBox id="Content" runat="server" TextMode="MultiLine" Columns="60" Rows="10" /></td></tr>
	<tr><td></td><td><asp:Button id="OkButton" runat="server" Text="保存" /></td></tr>
</table>
</form>
</body>
</html>
