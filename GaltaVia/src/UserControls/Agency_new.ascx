<%@ Control Language="c#" AutoEventWireup="false" Inherits="GaltaVia.UserControls.Agency_new" %>
<%@ Register TagPrefix="lcy" Namespace="WebControlForLcy" Assembly="WebControlForLcy" %>
<table border="0" cellpadding="3">
	<tr><td colspan="2"><b>发表文章</b>（文章须经管理员审核后显示）</td></tr>
	<tr><td>标题：</td><td><input id="Title" type="text" size="50" runat="server" /> *
		<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="Title" ErrorMessage="请填写标题" /></td></tr>
	<tr><td>分类：</td><td><asp:DropDownList id="DropDownList1" runat="server" /> *
		<asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="DropDownList1" ErrorMessage="请选择文章分类" /></td></tr>
	<tr><td valign="top">内容：</td><td><lcy:RichEdit id="RichEdit1" runat="server" /></td></tr>
	<tr><td></td><td><asp:Button id="EditButton" runat="server" Text="发表" /></td></tr>
</table>
