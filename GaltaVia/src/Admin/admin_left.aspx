<%@ Page Language="c#" AutoEventWireup="false" Inherits="GaltaVia.Admin.admin_left" %>
<html>
<head><title>管理菜单</title></head>
<body>
<table border="0" cellpadding="2">
	<tr><td><b>网站设置</b></td></tr>
	<tr><td><a href="Config.aspx" target="main">基本设置</a></td></tr>
	<tr><td><a href="welCome.aspx" target="main">欢迎信息</a></td></tr>
	<tr><td><b>会员管理</b></td></tr>
	<tr><td><a href="Admin_User.aspx?HyType=1" target="main">个人会员</a></td></tr>
	<tr><td><a href="Admin_User.aspx?HyType=2" target="main">中介会员</a></td></tr>
	<tr><td><a href="Admin_User.aspx?HyType=3" target="main">公司会员</a></td></tr>
	<tr><td><a href="Admin_Com.aspx?HyType=1" target="main">个人会员列表</a></td></tr>
	<tr><td><a href="Admin_Com.aspx?HyType=2" target="main">中介会员列表</a></td></tr>
	<tr><td><a href="Admin_Com.aspx?HyType=3" target="main">公司会员列表</a></td></tr>
	<tr><td><b>房源管理</b></td></tr>
	<tr><td><a href="Admin_Info_List.aspx" target="main">个人房源</a></td></tr>
	<tr><td><a href="Admin_Zj_List.aspx" target="main">中介房源</a></td></tr>
	<tr><td><b>新闻管理</b></td></tr>
	<tr><td><a href="admin_new.aspx" target="main">发布文章</a></td></tr>
	<tr><td><a href="Admin_new_list.aspx" target="main">文章列表</a></td></tr>
	<tr><td><a href="Admin_AddClass.aspx" target="main">文章分类</a></td></tr>
	<tr><td><b>公告与链接</b></td></tr>
	<tr><td><a href="Admin_AddGonggao.aspx" target="main">网站公告</a></td></tr>
	<tr><td><a href="Admin_Link.aspx" target="main">友情链接</a></td></tr>
	<tr><td><b>基础数据</b></td></tr>
	<tr><td><a href="Admin_Shi.aspx" target="main">区域</a></td></tr>
	<tr><td><a href="Admin_fangType.aspx" target="main">房屋类型</a></td></tr>
	<tr><td><a href="Admin_Huxi.aspx" target="main">户型</a></td></tr>
	<tr><td><a href="Admin_ZhuangXu.aspx" target="main">装修</a></td></tr>
	<tr><td><b>会员服务</b></td></tr>
	<tr><td><a href="Quest.aspx" target="main">会员提问</a></td></tr>
	<tr><td><a href="SendMeg.aspx" target="main">发送消息</a></td></tr>
	<tr><td><b>其他</b></td></tr>
	<tr><td><a href="../index.aspx" target="_blank">网站首页</a></td></tr>
	<tr><td><a href="Login.aspx" target="_top">重新登录</a></td></tr>
</table>
</body>
</html>
