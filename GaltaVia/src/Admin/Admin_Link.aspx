<%@ Page Language="c#" AutoEventWireup="false" Inherits="GaltaVia.Admin.Admin_Link" %>
<html>
<head><title>友情链接</title></head>
<body>
<form id="Form1" method="post" runat="server">
<b>友情链接</b>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="false" DataKeyField="LinkID" OnItemDataBound="myDataGrid_OnItemDataBound" CellPadding="3" BorderWidth="1">
	<Columns>
		<asp:BoundColumn DataField="Title" HeaderText="网站名称" />
		<asp:TemplateColumn HeaderText="网址">
			<ItemTemplate><a href='<%# DataBinder.Eval(Container.DataItem,"Content") %>' target="_blank"><%# DataBinder.Eval(Container.DataItem,"Content") %></a></ItemTemplate>
		</asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="状态">
			<ItemTemplate><%# GetState(DataBinder.Eval(Container.DataItem,"IsShow").ToString()) %></ItemTemplate>
		</asp:TemplateColumn>
		<asp:BoundColumn DataField="AddTime" HeaderText="添加时间" />
		<asp:TemplateColumn HeaderText="操作">
			<ItemTemplate>
				<asp:LinkButton id="LinkButton1" runat="server" CommandName="Edit" CausesValidation="false">编辑</asp:LinkButton>
				<asp:LinkButton id="LinkButton2" runat="server" CommandName="Delete" CausesValidation="false">删除</asp:LinkButton>
			</ItemTemplate>
		</asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<table border="0" cellpadding="4">
	<tr><td colspan="2"><b>添加 / 修改链接</b></td></tr>
	<tr><td>网站名称：</td><td><input id="Title" type="text" size="40" runat="server" />
		<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="Title" ErrorMessage="请填写网站名称" Display="Dynamic" /></td></tr>
	<tr><td>网址：</td><td><input id="Content" type="text" size="40" runat="server" value="http://" />
		<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="Content" ErrorMessage="请填写网址" Display="Dynamic" />
		<asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="Content" ValidationExpression="https?://\S+" ErrorMessage="网址格式不正确" Display="Dynamic" /></td></tr>
	<tr><td></td><td><asp:Button id="ConfirmButton" runat="server" Text="保存" /></td></tr>
</table>
</form>
</body>
</html>
