<%@ Control Language="c#" AutoEventWireup="false" Inherits="GaltaVia.UserControls.MyMegs" %>
<%@ Register TagPrefix="lcy" Namespace="WebControlForLcy" Assembly="WebControlForLcy" %>
<table border="0" cellpadding="3">
	<tr><td><b>我的短信</b></td></tr>
	<tr><td>
	<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="false" DataKeyField="ItemID" OnItemDataBound="myDataGrid_OnItemDataBound" CellPadding="3">
		<Columns>
			<asp:TemplateColumn HeaderText="选择">
				<ItemTemplate><asp:CheckBox id="Ch" runat="server" /><asp:Label id="LabelNewsID" runat="server" Visible="false" Text='<%# DataBinder.Eval(Container.DataItem,"ItemID") %>' /></ItemTemplate>
			</asp:TemplateColumn>
			<asp:TemplateColumn HeaderText="标题">
				<ItemTemplate><%# GetTitle(DataBinder.Eval(Container.DataItem,"Title").ToString(),DataBinder.Eval(Container.DataItem,"ItemID").ToString()) %></ItemTemplate>
			</asp:TemplateColumn>
			<asp:TemplateColumn HeaderText="状态">
				<ItemTemplate><%# GetIsRead(DataBinder.Eval(Container.DataItem,"IsRead").ToString()) %></ItemTemplate>
			</asp:TemplateColumn>
			<asp:TemplateColumn HeaderText="时间">
				<ItemTemplate><%# GaltaVia.Tool.GetDate(DataBinder.Eval(Container.DataItem,"AddTime").ToString(),4) %></ItemTemplate>
			</asp:TemplateColumn>
			<asp:TemplateColumn HeaderText="删除">
				<ItemTemplate><asp:LinkButton id="LinkButton2" runat="server" CommandName="Delete" CausesValidation="false">删除</asp:LinkButton></ItemTemplate>
			</asp:TemplateColumn>
		</Columns>
	</asp:DataGrid>
	</td></tr>
	<tr><td><lcy:AspNetPager id="AspNetPager1" runat="server" /></td></tr>
	<tr><td><asp:Button id="DelAll" runat="server" Text="删除选中" CausesValidation="false" /></td></tr>
</table>
