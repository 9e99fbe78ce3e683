<%@ Control Language="c#" AutoEventWireup="false" Inherits="GaltaVia.UserControls.HomeGongGao" %>
<table width="100%" border="0" cellpadding="2">
	<tr><td><b>网站公告</b></td></tr>
</table>
<asp:DataList id="DataList1" runat="server" Width="100%">
	<ItemTemplate>
		<%# Getlink(Convert.ToString(DataBinder.Eval(Container.DataItem,"Title")),Convert.ToString(DataBinder.Eval(Container.DataItem,"GID"))) %>
	</ItemTemplate>
</asp:DataList>
