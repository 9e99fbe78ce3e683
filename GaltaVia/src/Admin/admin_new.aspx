<%@ Page Language="c#" AutoEventWireup="false" Inherits="GaltaVia.Admin.Admin_New" %>
<%@ Register TagPrefix="FCKeditorV2" Namespace="FredCK.FCKeditorV2" Assembly="FredCK.FCKeditorV2" %>
<html>
<head><title>发布文章</title></head>
<body>
<form id="Form1" method="post" runat="server">
<table border="0" cellpadding="4">
	<tr><td colspan="2"><b>发布文章</b> <a href="Admin_new_list.aspx">文章列表</a></td></tr>
	<tr><td>标题：</td><td><input id="Title" type="text" size="60" runat="server" />
		<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="Title" ErrorMessage="请填写标题" Display="Dynamic" /></td></tr>
	<tr><td>分类：</td><td><asp:DropDownList id="DropDownList1" runat="server" />
		<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="DropDownList1" ErrorMessage="请选择分类" Display="Dynamic" /></td></tr>
	<tr><td>内容：</td><td><FCKeditorV2:FCKeditor id="FCKeditor1" runat="server" /></td></tr>
	<tr><td></td><td><asp:Button id="ConfirmButton" runat="server" Text="发布" /></td></tr>
</table>
</form>
</body>
</html>
