<%@ Page Language="c#" AutoEventWireup="false" Inherits="GaltaVia.ListAgency" %>
<%@ Register TagPrefix="lcy" Namespace="WebControlForLcy" Assembly="WebControlForLcy" %>
<html>
<head><title>诚信中介</title></head>
<body>
<form id="Form1" method="post" runat="server">
<table align="center" width="760" border="0" cellpadding="3">
	<tr><td><b>诚信认证中介</b></td></tr>
	<tr><td>
		<asp:DataList id="DataList1" runat="server" Width="100%">
			<ItemTemplate>
				<table width="100%" border="0" cellpadding="2"><tr>
					<td width="25%"><%# Getlink(DataBinder.Eval(Container.DataItem,"ZjName").ToString(),DataBinder.Eval(Container.DataItem,"num").ToString()) %></td>
					<td width="15%">编号：<%# DataBinder.Eval(Container.DataItem,"num") %></td>
					<td>经营范围：<%# HttpUtility.HtmlEncode(GetJingYing(DataBinder.Eval(Container.DataItem,"JingYing").ToString())) %></td>
				</tr></table>
			</ItemTemplate>
		</asp:DataList>
	</td></tr>
	<tr><td align="right"><lcy:AspNetPager id="AspNetPager1" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
