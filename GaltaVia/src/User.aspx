<%@ Page Language="c#" AutoEventWireup="false" Inherits="GaltaVia.User" %>
<%@ Register TagPrefix="uc1" TagName="UserAdmin" Src="UserControls/UserAdmin.ascx" %>
<html>
<head><title>个人会员中心</title></head>
<body>
<form id="Form1" method="post" runat="server">
<table width="100%" border="0" cellpadding="3">
	<tr>
		<td valign="top" width="160"><uc1:UserAdmin id="UserAdmin1" runat="server" /></td>
		<td valign="top"><asp:PlaceHolder id="PlaceHolder1" runat="server" /></td>
	</tr>
</table>
</form>
</body>
</html>
