<%@ Page Language="c#" AutoEventWireup="false" Inherits="fc.Admin.AddNoHtml" %>
<%@ Register TagPrefix="lcy" Namespace="WebControlForLcy" Assembly="WebControlForLcy" %>
<html>
<head><title>文本编辑</title></head>
<body>
<form id="Form1" method="post" runat="server">
<p><a href="Main.aspx">返回管理首页</a> | <a href="AddHtml.aspx?Title=<%= Server.UrlEncode(fileName) %>">编辑页面</a></p>
<p>文本编辑：<b><%= Server.HtmlEncode(fileName) %></b> <asp:Label id="Info" runat="server" /></p>
<textarea id="Content" runat="server" rows="20" cols="90"></textarea>
<p><lcy:ConfirmLinkButton id="ConfirmLinkButton1" runat="server">保存</lcy:ConfirmLinkButton></p>
</form>
</body>
</html>
