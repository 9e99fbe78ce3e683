<%@ Control Language="c#" AutoEventWireup="false" Inherits="GaltaVia.UserControls.Com_WelCome" %>
<table border="0" cellpadding="4">
	<tr><td><b>欢迎进入企业会员管理中心</b></td></tr>
	<tr><td>请先在“企业资料与标志”中完善企业资料并上传企业标志。</td></tr>
	<tr><td>申请认证并通过审核后，可拥有自己的会员页面，并可将文章置顶。</td></tr>
</table>
