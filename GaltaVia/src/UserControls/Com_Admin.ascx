<%@ Control Language="c#" AutoEventWireup="false" Inherits="GaltaVia.UserControls.Com_Admin" %>
<table border="0" cellpadding="3">
	<tr><td><b>企业会员</b></td></tr>
	<tr><td><a href="Com.aspx">管理首页</a></td></tr>
	<tr><td><b>企业资料</b></td></tr>
	<tr><td><a href="Com.aspx?p=Com_Info">企业资料与标志</a></td></tr>
	<tr><td><a href="Com.aspx?p=Com_UserEdit">联系资料</a></td></tr>
	<tr><td><a href="Com.aspx?p=Com_UserEditPwd">修改密码</a></td></tr>
	<tr><td><b>会员认证</b></td></tr>
	<tr><td><a href="Com.aspx?p=Com_RenZheng">申请认证</a></td></tr>
	<tr><td><a href="Com.aspx?p=Com_Num">认证状态</a></td></tr>
	<tr><td><b>企业文章</b></td></tr>
	<tr><td><a href="Com.aspx?p=Com_new">发表文章</a></td></tr>
	<tr><td><a href="Com.aspx?p=Com_New_List">文章管理</a></td></tr>
	<tr><td><b>站内交流</b></td></tr>
	<tr><td><a href="Com.aspx?p=MyMegs">我的短信</a></td></tr>
	<tr><td><a href="Com.aspx?p=Quest">问题反馈</a></td></tr>
</table>
