<%@ Control Language="c#" AutoEventWireup="false" Inherits="GaltaVia.UserControls.Agency_Admin" %>
<table border="0" cellpadding="3">
	<tr><td><b>中介会员</b></td></tr>
	<tr><td><a href="Agency.aspx">管理首页</a></td></tr>
	<tr><td><b>公司资料</b></td></tr>
	<tr><td><a href="Agency.aspx?p=Agency_Info">公司资料与标志</a></td></tr>
	<tr><td><a href="Agency.aspx?p=Agency_UserEdit">联系资料</a></td></tr>
	<tr><td><a href="Agency.aspx?p=Agency_UserEditPwd">修改密码</a></td></tr>
	<tr><td><b>会员认证</b></td></tr>
	<tr><td><a href="Agency.aspx?p=Agency_RenZheng">申请认证</a></td></tr>
	<tr><td><a href="Agency.aspx?p=Agency_Num">认证状态</a></td></tr>
	<tr><td><b>房源信息</b></td></tr>
	<tr><td><a href="Agency.aspx?p=Agency_UserAddHouse">发布出租信息</a></td></tr>
	<tr><td><a href="Agency.aspx?p=Agency_UserAddHouse2">发布出售信息</a></td></tr>
	<tr><td><a href="Agency.aspx?p=Agency_UpList">全部房源管理</a></td></tr>
	<tr><td><a href="Agency.aspx?p=Agency_UserMyInfo&amp;InfoType=1">出租信息管理</a></td></tr>
	<tr><td><a href="Agency.aspx?p=Agency_UserMyInfo&amp;InfoType=2">出售信息管理</a></td></tr>
	<tr><td><b>公司文章</b></td></tr>
	<tr><td><a href="Agency.aspx?p=Agency_new">发表文章</a></td></tr>
	<tr><td><a href="Agency.aspx?p=Agency_New_List">文章管理</a></td></tr>
	<tr><td><b>站内交流</b></td></tr>
	<tr><td><a href="Agency.aspx?p=MyMegs">我的短信</a></td></tr>
	<tr><td><a href="Agency.aspx?p=Quest">问题反馈</a></td></tr>
</table>
