<%@ Page Language="c#" AutoEventWireup="false" Inherits="GaltaVia.Admin.AddClass" %>
<html>
<head><title>文章分类</title></head>
<body>
<form id="Form1" method="post" runat="server">
<b>文章分类</b>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="false" DataKeyField="ClassID" OnItemDataBound="myDataGrid_OnItemDataBound" CellPadding="3" BorderWidth="1">
	<Columns>
		<asp:BoundColumn DataField="ClassID" HeaderText="编号" />
		<asp:TemplateColumn HeaderText="分类名称">
			<ItemTemplate><a href='Admin_new_list.aspx?ClassID=<%# DataBinder.Eval(Container.DataItem,"ClassID") %>'><%# DataBinder.Eval(Container.DataItem,"ClassName") %></a></ItemTemplate>
		</asp:TemplateColumn>
		<asp:BoundColumn DataField="Sort" HeaderText="排序" />
		<asp:TemplateColumn HeaderText="操作">
			<ItemTemplate>
				<asp:LinkButton id="LinkButton1" runat="server" CommandName="Edit" CausesValidation="false">编辑</asp:LinkButton>
				<asp:LinkButton id="LinkButton2" runat="server" CommandName="Delete" CausesValidation="false">删除</asp:LinkButton>
			</ItemTemplate>
		</asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<table border="0" cellpadding="4">
	<tr><td colspan="2"><b>添加 / 修改分类</b></td></tr>
	<tr><td>分类名称：</td><td><input id="ClassName" type="text" runat="server" />
		<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="ClassName" ErrorMessage="请填写分类名称" Display="Dynamic" /></td></tr>
	<tr><td>排序：</td><td><input id="Sort" type="text" size="6" runat="server" />
		<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="Sort" ErrorMessage="请填写排序" Display="Dynamic" />
		<asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="Sort" ValidationExpression="\d+" ErrorMessage="请填写数字" Display="Dynamic" /></td></tr>
	<tr><td></td><td><asp:Button id="ConfirmButton" runat="server" Text="保存" /></td></tr>
</table>
</form>
</body>
</html>
