<%@ Control Language="c#" AutoEventWireup="false" Inherits="GaltaVia.UserControls.HomeAgency" %>
<table width="100%" border="0" cellpadding="2">
	<tr><td><b>认证中介</b></td><td align="right"><a href="ListAgency.aspx">更多</a></td></tr>
</table>
<asp:DataList id="DataList1" runat="server" Width="100%">
	<ItemTemplate>
		<a href="<%# DataBinder.Eval(Container.DataItem,"num") %>.aspx" target="_blank"><%# HttpUtility.HtmlEncode(Getlink(Convert.ToString(DataBinder.Eval(Container.DataItem,"ZjName")))) %></a><br />
		<%# HttpUtility.HtmlEncode(GetJingYing(Convert.ToString(DataBinder.Eval(Container.DataItem,"JingYing")))) %>
	</ItemTemplate>
</asp:DataList>
