<%@ Page Language="c#" AutoEventWireup="false" Inherits="GaltaVia.Admin.Quest" %>
<%@ Register TagPrefix="lcy" Namespace="WebControlForLcy" Assembly="WebControlForLcy" %>
<html>
<head><title>会员提问</title></head>
<body>
<form id="Form1" method="post" runat="server">
<b>会员提问</b>
<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="false" DataKeyField="ItemID" OnItemDataBound="myDataGrid_OnItemDataBound" CellPadding="3" BorderWidth="1">
	<Columns>
		<asp:TemplateColumn HeaderText="标题">
			<ItemTemplate><asp:LinkButton id="LinkButton1" runat="server" CommandName="Edit" CausesValidation="false"><%# GetTitle(DataBinder.Eval(Container.DataItem,"Title").ToString()) %></asp:LinkButton></ItemTemplate>
		</asp:TemplateColumn>
		<asp:BoundColumn DataField="UserId" HeaderText="会员" />
		<asp:BoundColumn DataField="AddTime" HeaderText="提问时间" />
		<asp:TemplateColumn HeaderText="状态">
			<ItemTemplate><%# GetState(DataBinder.Eval(Container.DataItem,"IsRe").ToString()) %></ItemTemplate>
		</asp:TemplateColumn>
		<asp:TemplateColumn HeaderText="操作">
			<ItemTemplate><asp:LinkButton id="LinkButton2" runat="server" CommandName="Delete" CausesValidation="false">删除</asp:LinkButton></ItemTemplate>
		</asp:TemplateColumn>
	</Columns>
</asp:DataGrid>
<lcy:AspNetPager id="AspNetPager1" runat="server" />
<asp:Panel id="PanShow" runat="server">
<table border="0" cellpadding="4">
	<tr><td colspan="2"><b>回复提问</b></td></tr>
	<tr><td>会员：</td><td><asp:Label id="Email" runat="server" /></td></tr>
	<tr><td>标题：</td><td><input id="Title" type="text" size="50" runat="server" /></td></tr>
	<tr><td>内容：</td><td><textarea id="Content" cols="60" rows="6" runat="server"></textarea></td></tr>
	<tr><td>回复：</td><td><textarea id="ReContent" cols="60" rows="6" runat="server"></textarea>
		<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="ReContent" ErrorMessage="请填写回复" Display="Dynamic" /></td></tr>
	<tr><td></td><td>
		<asp:LinkButton id="ReButton" runat="server">回复</asp:LinkButton>
		<asp:LinkButton id="OkLinkButton" runat="server" CausesValidation="false">标记为已处理</asp:LinkButton>
		<asp:LinkButton id="NoButton" runat="server" CausesValidation="false">标记为未处理</asp:LinkButton>
	</td></tr>
</table>
</asp:Panel>
</form>
</body>
</html>
