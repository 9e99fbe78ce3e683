<%@ Page Language="c#" AutoEventWireup="false" Inherits="fc.Admin.Main" %>
<html>
<head><title>后台管理</title></head>
<body>
<h3>后台管理</h3>
<ul>
	<li><a href="fc/AddAdmin/AddVip.aspx">管理员帐号</a></li>
	<li><a href="BaseConfing.aspx">基本设置</a></li>
	<li><a href="AddHtml.aspx?Title=index.htm">编辑页面</a> / <a href="AddNoHtml.aspx?Title=index.htm">文本编辑</a></li>
	<li><a href="AddClass.aspx">新闻类别</a></li>
	<li><a href="AddGongGao.aspx">网站公告</a></li>
	<li><a href="Admin_Huxi.aspx">户型</a></li>
	<li><a href="Admin_fangType.aspx">房屋类型</a></li>
	<li><a href="Admin_Com.aspx?HyType=1">个人会员</a> | <a href="Admin_Com.aspx?HyType=2">中介会员</a> | <a href="Admin_Com.aspx?HyType=3">公司会员</a></li>
	<li><a href="GoOut.aspx">退出</a></li>
</ul>
</body>
</html>
