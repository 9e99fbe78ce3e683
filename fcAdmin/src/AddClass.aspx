<%@ Page Language="c#" AutoEventWireup="false" Inherits="fc.Admin.AddClass" %>
<html>
<head><title>新闻类别</title></head>
<body>
<form id="Form1" method="post" runat="server">
<p><a href="Main.aspx">返回管理首页</a></p>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="false" DataKeyField="ClassID" OnItemDataBound="myDataGrid_OnItemDataBound" CellPadding="3">
	<Columns>
		<asp:BoundColumn DataField="ClassName" HeaderText="名称" />
		<asp:BoundColumn DataField="Sort" HeaderText="排序" />
		<asp:TemplateColumn HeaderText="操作">
			<ItemTemplate>
				<asp:LinkButton id="LinkButton1" runat="server" CommandName="Edit" CausesValidation="false">编辑</asp:LinkButton>
				<asp:LinkButton id="LinkButton2" runat="server" CommandName="Delete" CausesValidation="false">删除</asp:LinkButton>
			</ItemTemplate>
		</asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<table border="0" cellpadding="3">
	<tr><td colspan="2"><b>添加 / 修改新闻类别</b></td></tr>
	<tr><td>名称：</td><td><input id="ClassName" type="text" runat="server" />
		<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="ClassName" ErrorMessage="请填写名称" /></td></tr>
	<tr><td>排序：</td><td><input id="Sort" type="text" runat="server" size="6" />
		<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="Sort" ErrorMessage="请填写排序" />
		<asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="Sort" ValidationExpression="-?\d+" ErrorMessage="请填写数字" /></td></tr>
	<tr><td></td><td><asp:Button id="ConfirmButton" runat="server" Text="确定" /></td></tr>
</table>
</form>
</body>
</html>
