<%@ Control Language="c#" AutoEventWireup="false" Inherits="GaltaVia.UserControls.Com_RenZheng" %>
<table border="0" cellpadding="3">
	<tr><td colspan="2"><b>申请认证</b></td></tr>
	<tr><td>认证状态：</td><td><asp:Label id="State" runat="server" /></td></tr>
	<tr><td>会员号码：</td><td><asp:TextBox id="Num" runat="server" MaxLength="9" /> *
		<asp:Button id="Button1" runat="server" Text="检查号码" />
		<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="Num" ErrorMessage="请填写会员号码" />
		<asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="Num" ValidationExpression="\d{1,9}" ErrorMessage="会员号码只能是数字" /></td></tr>
	<tr><td></td><td>认证后您的会员页面为：会员号码.aspx</td></tr>
	<tr><td></td><td><asp:Button id="OkButton" runat="server" Text="提交申请" /></td></tr>
</table>
