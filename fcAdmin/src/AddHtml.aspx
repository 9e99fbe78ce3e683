<%@ Page Language="c#" AutoEventWireup="false" Inherits="fc.Admin.AddHtml" %>
<%@ Register TagPrefix="lcy" Namespace="WebControlForLcy" Assembly="WebControlForLcy" %>
<%@ Register TagPrefix="FCKeditorV2" Namespace="FredCK.FCKeditorV2" Assembly="FredCK.FCKeditorV2" %>
<html>
<head><title>编辑页面</title></head>
<body>
<form id="Form1" method="post" runat="server">
<p><a href="Main.aspx">返回管理首页</a> | <a href="AddNoHtml.aspx?Title=<%= Server.UrlEncode(fileName) %>">文本编辑</a></p>
<p>编辑页面：<b><%= Server.HtmlEncode(fileName) %></b> <asp:Label id="Info" runat="server" /></p>
<FCKeditorV2:FCKeditor id="FCKeditor1" runat="server" />
<p><lcy:ConfirmLinkButton id="ConfirmLinkButton1" runat="server">保存</lcy:ConfirmLinkButton></p>
</form>
</body>
</html>
