<%@ Control Language="c#" AutoEventWireup="false" Inherits="GaltaVia.UserControls.Agency_WelCome" %>
<table border="0" cellpadding="4">
	<tr><td><b>欢迎进入中介会员管理中心</b></td></tr>
	<tr><td>请先在“公司资料与标志”中完善公司资料并上传公司标志。</td></tr>
	<tr><td>未认证会员每类房源可发布的条数有限；申请认证并通过审核后，可不限条数发布房源，并可将房源和文章置顶。</td></tr>
</table>
