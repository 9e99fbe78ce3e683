<%@ Control Language="c#" AutoEventWireup="false" Inherits="GaltaVia.UserControls.HomeFb" %>
<table width="100%" border="0" cellpadding="2">
	<tr><td><b>免费发布</b></td></tr>
	<tr><td><a href="Default.aspx">发布出租、出售、求租、求购信息</a></td></tr>
	<tr><td>还不是会员？<a href="reg_more.aspx?HyType=1">个人注册</a> <a href="reg_more.aspx?HyType=2">中介注册</a> <a href="reg_more.aspx?HyType=3">企业注册</a></td></tr>
</table>
