<%@ Control Language="c#" AutoEventWireup="false" Inherits="GaltaVia.UserControls.Agency_Info" %>
<table border="0" cellpadding="3">
	<tr><td colspan="2"><b>公司资料</b>（带 * 号的为必填资料）</td></tr>
	<tr><td>用户名：</td><td><asp:Label id="UserIdText" runat="server" /></td></tr>
	<tr><td>公司名称：</td><td><input id="ZjName" type="text" size="40" runat="server" /> *
		<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="ZjName" ErrorMessage="请填写公司名称" /></td></tr>
	<tr><td>联系人：</td><td><input id="UserName" type="text" runat="server" /> *
		<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="UserName" ErrorMessage="请填写联系人" /></td></tr>
	<tr><td>联系电话：</td><td><input id="Tel1" type="text" runat="server" /> *
		<asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="Tel1" ErrorMessage="请填写联系电话" /></td></tr>
	<tr><td>电子邮件：</td><td><input id="UserMail" type="text" runat="server" /> *
		<asp:RequiredFieldValidator id="RequiredFieldValidator4" runat="server" ControlToValidate="UserMail" ErrorMessage="请填写电子邮件" /></td></tr>
	<tr><td>公司地址：</td><td><input id="Address" type="text" size="40" runat="server" /> *
		<asp:RequiredFieldValidator id="RequiredFieldValidator5" runat="server" ControlToValidate="Address" ErrorMessage="请填写公司地址" /></td></tr>
	<tr><td>经营范围：</td><td><input id="JingYing" type="text" size="40" runat="server" /> *
		<asp:RequiredFieldValidator id="Requiredfieldvalidator6" runat="server" ControlToValidate="JingYing" ErrorMessage="请填写经营范围" /></td></tr>
	<tr><td>公司简介：</td><td><textarea id="Info" rows="6" cols="50" runat="server"></textarea></td></tr>
	<tr><td>主页标题：</td><td><input id="SelfTitle" type="text" size="40" runat="server" /></td></tr>
	<tr><td>主页内容：</td><td><textarea id="SelfContent" rows="6" cols="50" runat="server"></textarea></td></tr>
	<tr><td></td><td><asp:Button id="Button2" runat="server" Text="保存资料" /></td></tr>
	<tr><td colspan="2"><b>公司标志</b></td></tr>
	<tr><td></td><td><asp:Image id="Image1" runat="server" AlternateText="公司标志" /></td></tr>
	<tr><td>上传标志：</td><td><input id="File1" type="file" runat="server" />
		<asp:Button id="Button1" runat="server" Text="上传" CausesValidation="false" /></td></tr>
</table>
