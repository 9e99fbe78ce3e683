<%@ Page Language="c#" AutoEventWireup="false" Inherits="fc.AddAdmin.AddVip" %>
<html>
<head><title>管理员帐号</title></head>
<body>
<form id="Form1" method="post" runat="server">
<p><a href="../../Main.aspx">返回管理首页</a></p>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="false" DataKeyField="AdminID" OnItemDataBound="myDataGrid_OnItemDataBound" CellPadding="3">
	<Columns>
		<asp:BoundColumn DataField="Admin" HeaderText="管理员" />
		<asp:TemplateColumn HeaderText="操作">
			<ItemTemplate>
				<asp:LinkButton id="LinkButton1" runat="server" CommandName="Edit" CausesValidation="false">编辑</asp:LinkButton>
				<asp:LinkButton id="LinkButton2" runat="server" CommandName="Delete" CausesValidation="false">删除</asp:LinkButton>
			</ItemTemplate>
		</asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<table border="0" cellpadding="3">
	<tr><td colspan="2"><b>添加 / 修改管理员</b></td></tr>
	<tr><td>用户名：</td><td><input id="Admin" type="text" runat="server" />
		<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="Admin" ErrorMessage="请填写用户名" /></td></tr>
	<tr><td>密码：</td><td><input id="Pwd" type="password" runat="server" />
		<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="Pwd" ErrorMessage="请填写密码" /></td></tr>
	<tr><td>确认密码：</td><td><input id="ComPwd" type="password" runat="server" />
		<asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="ComPwd" ErrorMessage="请再填一次密码" />
		<asp:CompareValidator id="CompareValidator1" runat="server" ControlToValidate="ComPwd" ControlToCompare="Pwd" ErrorMessage="两次密码不一致" /></td></tr>
	<tr><td></td><td><asp:LinkButton id="okButton" runat="server">确定</asp:LinkButton></td></tr>
</table>
</form>
</body>
</html>
