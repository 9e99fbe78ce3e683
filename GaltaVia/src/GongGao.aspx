<%@ Page Language="c#" AutoEventWireup="false" Inherits="GaltaVia.GongGao" %>
<%@ Register TagPrefix="uc1" TagName="Top" Src="UserControls/Top.ascx" %>
<%@ Register TagPrefix="uc1" TagName="Footer" Src="UserControls/Footer.ascx" %>
<html>
<head><title>网站公告</title></head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:Top id="Top1" runat="server" />
<table width="80%" align="center" border="0" cellpadding="4">
	<tr><td align="center"><b><asp:Label id="Title" runat="server" /></b></td></tr>
	<tr><td align="center">发布时间：<asp:Label id="AddTime" runat="server" /></td></tr>
	<tr><td><asp:Label id="Content" runat="server" /></td></tr>
</table>
<uc1:Footer id="Footer1" runat="server" />
</form>
</body>
</html>
