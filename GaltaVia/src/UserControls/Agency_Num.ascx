<%@ Control Language="c#" AutoEventWireup="false" Inherits="GaltaVia.UserControls.Agency_Num" %>
<table border="0" cellpadding="3">
	<tr><td><b>认证状态</b></td></tr>
	<tr><td>会员页面：<asp:Label id="State" runat="server" /></td></tr>
</table>
