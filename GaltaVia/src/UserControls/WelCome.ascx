<%@ Control Language="c#" %>
<table border="0" cellpadding="3">
	<tr><td><b>欢迎您，<%= Server.HtmlEncode(Convert.ToString(Session["UserId"])) %>！</b></td></tr>
	<tr><td>这里是个人会员中心。您可以在左边的菜单中修改资料和密码，发布出租、出售、求租、求购信息，管理您发布的信息和收藏夹，阅读站内短信，向本站提问，查看订单。</td></tr>
</table>
