<%@ Page Language="c#" AutoEventWireup="false" Inherits="GaltaVia.Admin.SendMeg" %>
<html>
<head><title>发送消息</title></head>
<body>
<form id="Form1" method="post" runat="server">
<table border="0" cellpadding="4">
	<tr><td colspan="2"><b>发送消息</b></td></tr>
	<tr><td>标题：</td><td><asp:TextBox id="Title" runat="server" Columns="50" />
		<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="Title" ErrorMessage="请填写标题" Display="Dynamic" /></td></tr>
	<tr><td>内容：</td><td><asp:TextBox id="Content" runat="server" TextMode="MultiLine" Columns="60" Rows="8" />
		<asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="Content" ErrorMessage="请填写内容" Display="Dynamic" /></td></tr>
	<tr><td></td><td><asp:LinkButton id="LinkButton1" runat="server">发送给所有会员</asp:LinkButton></td></tr>
	<tr><td>会员：</td><td><asp:TextBox id="UserId" runat="server" /> <asp:LinkButton id="LinkButton2" runat="server">发送给该会员</asp:LinkButton></td></tr>
	<tr><td colspan="2"><b>清理消息</b></td></tr>
	<tr><td>删除</td><td><asp:DropDownList id="DropDownList1" runat="server">
			<asp:ListItem Value="">--选择--</asp:ListItem>
			<asp:ListItem Value="1">一个月</asp:ListItem>
			<asp:ListItem Value="3">三个月</asp:ListItem>
			<asp:ListItem Value="6">六个月</asp:ListItem>
			<asp:ListItem Value="12">一年</asp:ListItem>
		</asp:DropDownList> 以前的消息
		<asp:LinkButton id="DelButton" runat="server" CausesValidation="false">删除</asp:LinkButton></td></tr>
	<tr><td></td><td><asp:LinkButton id="DelAll" runat="server" CausesValidation="false" OnClientClick="return confirm('是否要删除全部消息吗?');">删除全部消息</asp:LinkButton></td></tr>
</table>
</form>
</body>
</html>
