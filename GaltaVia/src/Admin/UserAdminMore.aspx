<%@ Page Language="c#" AutoEventWireup="false" Inherits="GaltaVia.Admin.UserAdminMore" %>
<html>
<head><title>会员资料</title></head>
<body>
<form id="Form1" method="post" runat="server">
<table border="1" cellpadding="4" style="border-collapse:collapse">
	<tr><td colspan="4"><b>个人会员资料</b></td></tr>
	<tr><td>用户名：</td><td><asp:Label id="UserIdText" runat="server" /></td><td>姓名：</td><td><asp:Label id="UserName" runat="server" /></td></tr>
	<tr><td>性别：</td><td><asp:Label id="Sex" runat="server" /></td><td>生日：</td><td><asp:Label id="Birthday" runat="server" /></td></tr>
	<tr><td>电子邮件：</td><td><asp:Label id="UserMail" runat="server" /></td><td>QQ：</td><td><asp:Label id="UserQQ" runat="server" /></td></tr>
	<tr><td>MSN：</td><td><asp:Label id="UserMSN" runat="server" /></td><td>邮编：</td><td><asp:Label id="ZipCode" runat="server" /></td></tr>
	<tr><td>电话：</td><td><asp:Label id="Tel1" runat="server" /></td><td>手机：</td><td><asp:Label id="Tel2" runat="server" /></td></tr>
	<tr><td>国家：</td><td><asp:Label id="Country" runat="server" /></td><td>省份：</td><td><asp:Label id="Province" runat="server" /></td></tr>
	<tr><td>城市：</td><td><asp:Label id="City" runat="server" /></td><td>地址：</td><td><asp:Label id="Address" runat="server" /></td></tr>
	<tr><td>注册时间：</td><td><asp:Label id="RegTime" runat="server" /></td><td>最后登录：</td><td><asp:Label id="LoginTime" runat="server" /></td></tr>
	<tr><td>备注：</td><td colspan="3"><asp:Label id="ReMark" runat="server" /></td></tr>
	<tr><td colspan="4">
		<a href="Admin_Info_List.aspx?UserId=<%= Server.UrlEncode(UserId) %>">该会员的房源</a>
		<a href="SendMeg.aspx?UserId=<%= Server.UrlEncode(UserId) %>">发消息</a>
		<a href="javascript:history.back()">返回</a>
	</td></tr>
</table>
</form>
</body>
</html>
