<%@ Page Language="c#" AutoEventWireup="false" Inherits="GaltaVia.Agency" %>
<%@ Register TagPrefix="uc1" TagName="Agency_Admin" Src="UserControls/Agency_Admin.ascx" %>
<html>
<head><title>中介会员管理中心</title></head>
<body>
<form id="Form1" method="post" enctype="multipart/form-data" runat="server">
<table width="100%" border="0" cellpadding="4">
	<tr><td colspan="2"><b>中介会员管理中心</b> &nbsp; <a href="index.aspx">返回首页</a></td></tr>
	<tr>
		<td width="180" valign="top"><uc1:Agency_Admin id="Agency_Admin1" runat="server" /></td>
		<td valign="top"><asp:PlaceHolder id="PlaceHolder1" runat="server" /></td>
	</tr>
</table>
</form>
</body>
</html>
