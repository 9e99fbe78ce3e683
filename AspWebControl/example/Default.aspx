<%@ Page Language="C#" %>
<%@ Register TagPrefix="cc1" Namespace="AspWebControl" Assembly="AspWebControl" %>
<script runat="server">
	// After a post, each picker's Value is what it posted.
	void ButtonOk_Click(object sender, EventArgs e)
	{
		Result.Text = "日期: " + Server.HtmlEncode(CalDate.Value) + "<br>时间: " + Server.HtmlEncode(CalTime.Value) + "<br>日期和时间: " + Server.HtmlEncode(CalAll.Value);
	}
</script>
<html>
<head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"><title>AspWebControl.Calendar 示例</title></head>
<body>
<form id="Form1" runat="server">
<table>
<tr><td>日期 (Date)</td><td><cc1:Calendar id="CalDate" runat="server" CalendarMode="Date" /></td></tr>
<tr><td>时间 (Time)</td><td><cc1:Calendar id="CalTime" runat="server" CalendarMode="Time" /></td></tr>
<tr><td>日期和时间 (All)</td><td><cc1:Calendar id="CalAll" runat="server" CalendarMode="All" /></td></tr>
<tr><td colspan="2"><asp:Button id="ButtonOk" runat="server" Text="提交" OnClick="ButtonOk_Click" /></td></tr>
</table>
<p><asp:Literal id="Result" runat="server" /></p>
</form>
</body>
</html>
