using Xunit;

namespace GaltaVia.Tests;

// The date/time picker AspWebControl.Calendar: its example page (/Calendar) and its resources.
[Collection("site")]
public class CalendarTests(Site site)
{
	string Box(WebForm page, string id) => page.Find("id=\"" + id + "\"[^>]*value=\"([^\"]*)\"");

	// Date mode posts its hidden input, Time mode its hour and minute selects, All mode its hidden input with
	// the time beside its five boxes; the page shows each Value and renders the posted dates back into the boxes.
	[Fact]
	public void ExamplePostsEachModeAndRendersTheDateBack()
	{
		var page = new WebForm(site);
		page.Get("/Calendar/Default.aspx");
		Assert.Contains("GetCalendar(this,'CalDate')", page.Html);
		Assert.Contains("<select id=\"CalTime\" name=\"CalTime\"", page.Html);
		page.Post(new() { ["CalDate"] = "2024-3-7", ["CalTime"] = "14", ["CalTime_Minute"] = ":30", ["CalAll"] = "2023-11-28 9:05", ["CalAll_year"] = "2023", ["CalAll_month"] = "11", ["CalAll_day"] = "28", ["CalAll_hour"] = "9", ["CalAll_minute"] = "05", ["ButtonOk"] = "提交" });
		Assert.Contains("日期: 2024-3-7 ", page.Text);
		Assert.Contains("时间: 14:30 ", page.Text);
		Assert.Contains("<option value=\"14\" selected>", page.Html);
		Assert.Contains("<option value=\":30\" selected>", page.Html);
		Assert.Contains("日期和时间: 2023-11-28 9:05 ", page.Text);
		Assert.Equal(["2024", "3", "7"], new[] { Box(page, "CalDate_year"), Box(page, "CalDate_month"), Box(page, "CalDate_day") });
		Assert.Equal(["2023", "11", "28", "9", "5"], new[] { Box(page, "CalAll_year"), Box(page, "CalAll_month"), Box(page, "CalAll_day"), Box(page, "CalAll_hour"), Box(page, "CalAll_minute") });
		Assert.Equal("2024-3-7", page.Find("value=\"([^\"]*)\" id=\"CalDate\" name=\"CalDate\""));

		// A minute under ten comes back selected too.
		page.Post(new() { ["CalTime"] = "14", ["CalTime_Minute"] = ":05", ["ButtonOk"] = "提交" });
		Assert.Contains("时间: 14:05 ", page.Text);
		Assert.Contains("<option value=\":05\" selected>", page.Html);
	}

	// The script, style and image the picker links, where /Admin/Admin_User_more.aspx and the
	// example (both with the default CalendarResource/) find them.
	[Fact]
	public async Task ResourcesAreServedWhereThePagesLinkThem()
	{
		using var http = new HttpClient();
		string js = await http.GetStringAsync(site.Base + "/Admin/CalendarResource/Calendar.js");
		foreach (string f in new[] { "GetCalendar", "dp_focus", "dp_keyDown", "dp_change", "dp_blur", "KeyFilter" })
			Assert.Contains("function " + f + "(", js);
		Assert.Contains(".DPFrame", await http.GetStringAsync(site.Base + "/Calendar/CalendarResource/Calendar.css"));
		var gif = await http.GetAsync(site.Base + "/Admin/CalendarResource/Calendar.gif");
		Assert.Equal("image/gif", gif.Content.Headers.ContentType.MediaType);
		Assert.StartsWith("GIF", System.Text.Encoding.ASCII.GetString(await gif.Content.ReadAsByteArrayAsync(), 0, 3));
	}
}
