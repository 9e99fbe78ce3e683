<%@ Control Language="c#" AutoEventWireup="false" Inherits="GaltaVia.UserControls.UserAdmin" %>
<table border="0" cellpadding="2">
	<tr><td><b>个人会员中心</b></td></tr>
	<tr><td><a href="User.aspx">会员首页</a></td></tr>
	<tr><td><b>个人资料</b></td></tr>
	<tr><td><a href="User.aspx?p=UserEdit">修改资料</a></td></tr>
	<tr><td><a href="User.aspx?p=UserEditPwd">修改密码</a></td></tr>
	<tr><td><b>发布信息</b></td></tr>
	<tr><td><a href="User.aspx?p=UserAddHouse">发布出租</a></td></tr>
	<tr><td><a href="User.aspx?p=UserAddHouse2">发布出售</a></td></tr>
	<tr><td><a href="User.aspx?p=UserQgHouse">发布求租</a></td></tr>
	<tr><td><a href="User.aspx?p=UserQgHouse2">发布求购</a></td></tr>
	<tr><td><b>信息管理</b></td></tr>
	<tr><td><a href="User.aspx?p=UserMyInfo">我发布的信息</a></td></tr>
	<tr><td><a href="User.aspx?p=UserMyFav">我的收藏夹</a></td></tr>
	<tr><td><a href="User.aspx?p=MyMegs">我的短信</a></td></tr>
	<tr><td><a href="User.aspx?p=Quest">问题反馈</a></td></tr>
	<tr><td><a href="User.aspx?p=MyOrder">我的订单</a></td></tr>
	<tr><td><a href="index.aspx">返回首页</a></td></tr>
</table>
