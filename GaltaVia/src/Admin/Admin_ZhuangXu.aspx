<%@ Page Language="c#" AutoEventWireup="false" Inherits="GaltaVia.Admin.Admin_ZhuangXu" %>
<html>
<head><title>装修管理</title></head>
<body>
<form id="Form1" method="post" runat="server">
<b>装修管理</b>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="false" DataKeyField="ZhuangXuID" OnItemDataBound="myDataGrid_OnItemDataBound" CellPadding="3" BorderWidth="1">
	<Columns>
		<asp:BoundColumn DataField="ZhuangXuName" HeaderText="装修程度" />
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
	<tr><td colspan="2"><b>添加 / 修改</b></td></tr>
	<tr><td>装修程度：</td><td><input id="ZhuangXuName" type="text" runat="server" />
		<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="ZhuangXuName" ErrorMessage="请填写装修程度" Display="Dynamic" /></td></tr>
	<tr><td>排序：</td><td><input id="Sort" type="text" size="6" runat="server" />
		<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="Sort" ErrorMessage="请填写排序" Display="Dynamic" />
		<asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="Sort" ValidationExpression="\d+" ErrorMessage="请填写数字" Display="Dynamic" /></td></tr>
	<tr><td></td><td><asp:Button id="ConfirmButton" runat="server" Text="保存" /></td></tr>
</table>
</form>
</body>
</html>
