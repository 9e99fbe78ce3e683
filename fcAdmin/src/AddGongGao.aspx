<%@ Page Language="c#" AutoEventWireup="false" Inherits="fc.Admin.AddGongGao" %>
<html>
<head><title>网站公告</title></head>
<body>
<form id="Form1" method="post" runat="server">
<p><a href="Main.aspx">返回管理首页</a></p>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="false" DataKeyField="GID" OnItemDataBound="myDataGrid_OnItemDataBound" CellPadding="3">
	<Columns>
		<asp:BoundColumn DataField="Title" HeaderText="标题" />
		<asp:BoundColumn DataField="AddTime" HeaderText="时间" />
		<asp:TemplateColumn HeaderText="操作">
			<ItemTemplate>
				<asp:LinkButton id="Edit" runat="server" CommandName="Edit">编辑</asp:LinkButton>
				<asp:LinkButton id="Delete" runat="server" CommandName="Delete">删除</asp:LinkButton>
			</ItemTemplate>
		</asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<table border="0" cellpadding="3">
	<tr><td colspan="2"><b>添加 / 修改公告</b></td></tr>
	<tr><td>标题：</td><td><asp:TextBox id="Title" runat="server" Columns="50" /></td></tr>
	<tr><td>内容：</td><td><asp:TextBox id="Content" runat="server" TextMode="MultiLine" Rows="8" Columns="60" /></td></tr>
	<tr><td></td><td><asp:Button id="OkButton" runat="server" Text="确定" /></td></tr>
</table>
</form>
</body>
</html>
