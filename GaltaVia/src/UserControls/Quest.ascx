<%@ Control Language="c#" AutoEventWireup="false" Inherits="GaltaVia.UserControls.Quest1" %>
<%@ Register TagPrefix="lcy" Namespace="WebControlForLcy" Assembly="WebControlForLcy" %>
<table border="0" cellpadding="3">
	<tr><td><b>我的提问</b></td></tr>
	<tr><td>
	<asp:DataList id="DataList1" runat="server" DataKeyField="ItemID" OnItemDataBound="myDataGrid_OnItemDataBound" CellPadding="3">
		<ItemTemplate>
			<b><%# GetTitle(DataBinder.Eval(Container.DataItem,"Title").ToString()) %></b>
			（<%# GaltaVia.Tool.GetDate(DataBinder.Eval(Container.DataItem,"AddTime").ToString(),4) %>，回复：<%# GetState(DataBinder.Eval(Container.DataItem,"IsRe").ToString()) %>）
			<asp:LinkButton id="LinkButton2" runat="server" CommandName="Delete" CausesValidation="false">删除</asp:LinkButton><br>
			问题：<%# GetContent(DataBinder.Eval(Container.DataItem,"Content").ToString()) %><br>
			回复：<%# GetReContent(DataBinder.Eval(Container.DataItem,"ReContent").ToString(),DataBinder.Eval(Container.DataItem,"IsRe").ToString()) %>
		</ItemTemplate>
	</asp:DataList>
	</td></tr>
	<tr><td><lcy:AspNetPager id="AspNetPager1" runat="server" /></td></tr>
	<tr><td><b>向本站提问</b></td></tr>
	<tr><td>标题：<input id="Title" type="text" runat="server" size="40" />
		<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="Title" ErrorMessage="请填写标题" /></td></tr>
	<tr><td>内容：<br><textarea id="Content" rows="5" cols="50" runat="server"></textarea>
		<asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="Content" ErrorMessage="请填写内容" /></td></tr>
	<tr><td><asp:Button id="EditButton" runat="server" Text="提交" /></td></tr>
</table>
