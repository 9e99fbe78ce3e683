<%@ Control Language="c#" AutoEventWireup="false" Inherits="GaltaVia.Link" %>
<table width="100%" border="0" cellpadding="2">
	<tr><td><b>友情链接</b></td></tr>
</table>
<asp:DataList id="DataList1" runat="server" RepeatColumns="8" RepeatDirection="Horizontal">
	<ItemTemplate>
		<a href="<%# HttpUtility.HtmlAttributeEncode(Convert.ToString(DataBinder.Eval(Container.DataItem,"Content"))) %>" target="_blank"><%# HttpUtility.HtmlEncode(Convert.ToString(DataBinder.Eval(Container.DataItem,"Title"))) %></a>
	</ItemTemplate>
</asp:DataList>
