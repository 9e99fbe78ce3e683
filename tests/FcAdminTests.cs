/*
 * Exercises the /fcAdmin/ area after logging in through AdminLoginTests.FcAdmin, posting forms
 * with WebForm and checking both the returned HTML and the database through site.Sql. Row finds a
 * grid row's edit or delete postback by the text shown in that row, so the tests can click buttons
 * without knowing grid indexes. Value reads an input's value attribute to check what an edit form
 * was loaded with. The log-out test uses a raw HttpClient with its own cookie container, so the
 * Admin cookie can be seen being set and then removed.
 */
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace GaltaVia.Tests;

// The second administration under /fcAdmin/: accounts, settings, the two page editors, the
// site data lists, the member list and log-out.
[Collection("site")]
public class FcAdminTests(Site site)
{
	// The postback target of a grid row's button: the row that shows the given text.
	static string Row(WebForm b, string text, string button)
	{
		// Singleline lets the lazy .*? cross lines from the cell text to the nearest following
		// DataGrid1 button whose id ends with button; the quote may be literal or encoded as
		// &#39;.
		var m = Regex.Match(b.Html, "(?s)>" + Regex.Escape(text) + "<.*?__doPostBack\\((?:&#39;|')(DataGrid1\\$[^&']*\\$" + button + ")");
		Assert.True(m.Success, button + " of row " + text + " is missing");
		return m.Groups[1].Value;
	}

	/// <summary>
	/// Isolates the tag by id first, so attribute order inside the tag does not matter; with no
	/// value attribute it returns "".
	/// </summary>
	static string Value(WebForm b, string id) => Regex.Match(b.Find("(<input[^>]*id=\"" + id + "\"[^>]*>)"), "value=\"([^\"]*)\"").Groups[1].Value;

	[Fact]
	public void AdminAccountsAreAddedEditedAndDeletedAndLogInAccordingly()
	{
		var b = AdminLoginTests.FcAdmin(site);
		b.Get("/fcAdmin/fc/AddAdmin/AddVip.aspx");
		// okButton is passed as the postback target, with the name and both password fields posted
		// alongside it.
		b.Post(new() { ["Admin"] = "fcAdm1", ["Pwd"] = "p1", ["ComPwd"] = "p1" }, "okButton");
		Assert.Contains(">fcAdm1<", b.Html);
		// The password is stored as this fixed hash, not the posted text.
		Assert.Equal("ec6ef230f1828039ee794566b9c58adc", site.Sql("select Pwd from Admin where Admin='fcAdm1'"));
		// Adding the same name again is refused, and the count stays 1.
		b.Post(new() { ["Admin"] = "fcAdm1", ["Pwd"] = "p9", ["ComPwd"] = "p9" }, "okButton");
		Assert.Contains("该用户名已经存在了", b.Html);
		Assert.Equal("1", site.Sql("select count(*) from Admin where Admin='fcAdm1'"));
		Assert.EndsWith("/fcAdmin/Main.aspx", AdminLoginTests.FcAdmin(site, "fcAdm1", "p1").Url);

		// Edit loads the row into the form; saving under a new name replaces fcAdm1 rather than
		// adding a row, so only the new credentials log in.
		b.Post(new(), Row(b, "fcAdm1", "LinkButton1"));
		Assert.Equal("fcAdm1", Value(b, "Admin"));
		b.Post(new() { ["Admin"] = "fcAdm2", ["Pwd"] = "p2", ["ComPwd"] = "p2" }, "okButton");
		Assert.DoesNotContain(">fcAdm1<", b.Html);
		Assert.EndsWith("/fcAdmin/Main.aspx", AdminLoginTests.FcAdmin(site, "fcAdm2", "p2").Url);
		Assert.Contains("信息有误", AdminLoginTests.FcAdmin(site, "fcAdm1", "p1").Html);

		// The key comes back from SQLite as a long: the delete casts it with Convert.
		b.Post(new(), Row(b, "fcAdm2", "LinkButton2"));
		Assert.DoesNotContain(">fcAdm2<", b.Html);
		Assert.Contains("信息有误", AdminLoginTests.FcAdmin(site, "fcAdm2", "p2").Html);
	}

	[Fact]
	public void SettingsAreSavedAndShownAgain()
	{
		var b = AdminLoginTests.FcAdmin(site);
		b.Get("/fcAdmin/BaseConfing.aspx", "/fcAdmin/Main.aspx");
		// An image submit is posted as its .x and .y click coordinates.
		b.Post(new() { ["ComName"] = "fc房产公司", ["Email"] = "fc@example.cn", ["Homepage"] = "http://fc.example.cn/", ["ComSum"] = "12", ["UserSum"] = "34", ["OkImageButton.x"] = "1", ["OkImageButton.y"] = "1" });
		Assert.Contains("操作成功", b.Html);
		b.Get("/fcAdmin/BaseConfing.aspx", "/fcAdmin/Main.aspx");
		Assert.Equal(["fc房产公司", "fc@example.cn", "http://fc.example.cn/", "12", "34"],
			new[] { "ComName", "Email", "Homepage", "ComSum", "UserSum" }.Select(id => Value(b, id)));
	}

	[Fact]
	public void BothEditorsWriteTheFileInGb2312AndRefuseAPathOutsideTheApplication()
	{
		// On .NET, GB2312 is available only after the code-pages provider is registered.
		Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
		var gb = Encoding.GetEncoding("GB2312");
		string file = site.Root + "/fcAdmin/src/index.htm";
		var b = AdminLoginTests.FcAdmin(site);
		b.Get("/fcAdmin/AddHtml.aspx?Title=index.htm");
		Assert.Contains("欢迎光临", b.Html);
		// Both editors must write exactly the posted text, read back here in GB2312.
		b.Post(new() { ["FCKeditor1"] = "<p>fc富文本页面</p>" }, "ConfirmLinkButton1");
		Assert.Equal("<p>fc富文本页面</p>", File.ReadAllText(file, gb));

		b.Get("/fcAdmin/AddNoHtml.aspx?Title=index.htm");
		Assert.Contains("fc富文本页面", b.Html);
		b.Post(new() { ["Content"] = "fc纯文本页面" }, "ConfirmLinkButton1");
		Assert.Equal("fc纯文本页面", File.ReadAllText(file, gb));

		foreach (string page in new[] { "AddHtml", "AddNoHtml" })
		{
			// A Title climbing out to the main application's web.config gets Bad Request from both
			// editors, and none of the file's content appears.
			b.Get("/fcAdmin/" + page + ".aspx?Title=../../GaltaVia/src/web.config");
			Assert.Contains("Bad Request", b.Html);
			Assert.DoesNotContain("appSettings", b.Html);
		}
	}

	[Fact]
	public void EachSiteDataListAddsEditsAndDeletes()
	{
		var b = AdminLoginTests.FcAdmin(site);
		// Each tuple gives the page, its name field, its second field, its submit button, and the
		// grid's edit and delete button ids; the notice page uses Title/Content and Edit/Delete.
		foreach (var (page, name, extra, button, edit, delete) in new[] {
			("AddClass", "ClassName", "Sort", "ConfirmButton", "LinkButton1", "LinkButton2"),
			("Admin_Huxi", "HuxiName", "Sort", "ConfirmButton", "LinkButton1", "LinkButton2"),
			("Admin_fangType", "fangTypeName", "Sort", "ConfirmButton", "LinkButton1", "LinkButton2"),
			("AddGongGao", "Title", "Content", "OkButton", "Edit", "Delete") })
		{
			// The Sort pages post "7". The notice page's Content is looked for in the whole HTML,
			// because Value reads only input tags.
			string v = extra == "Sort" ? "7" : "fc公告内容";
			b.Get("/fcAdmin/" + page + ".aspx", "/fcAdmin/Main.aspx");
			// Each pass adds 甲, edits it into 乙 (which must replace, not add), then deletes 乙.
			b.Post(new() { [name] = "fc" + page + "甲", [extra] = v, [button] = "确定" });
			Assert.Contains(">fc" + page + "甲<", b.Html);
			b.Post(new(), Row(b, "fc" + page + "甲", edit));
			Assert.Contains("fc" + page + "甲", Value(b, name));
			Assert.Contains(v, extra == "Sort" ? Value(b, "Sort") : b.Html);
			b.Post(new() { [name] = "fc" + page + "乙", [extra] = v, [button] = "确定" });
			Assert.Contains(">fc" + page + "乙<", b.Html);
			Assert.DoesNotContain(">fc" + page + "甲<", b.Html);
			b.Post(new(), Row(b, "fc" + page + "乙", delete));
			Assert.DoesNotContain(">fc" + page + "乙<", b.Html);
		}
	}

	[Fact]
	public void MemberListPagesDeletesAndLinksToTheMemberPagesUnderAdmin()
	{
		for (int i = 1; i <= 11; i++)
			site.Sql("insert into UserMain (UserId,UserPassword,HyType,UserName,RegTime) values ('fcCom" + i + "','x',3,'fcCom" + i + "',datetime('now'))");
		// Rounds up at ten per page over every type-3 member, including any that other tests
		// created: 11 gives (11+9)/10 = 2 pages, and 23 gives 3.
		int pages = (int.Parse(site.Sql("select count(*) from UserMain where HyType=3")) + 9) / 10;
		var b = AdminLoginTests.FcAdmin(site);
		b.Get("/fcAdmin/Admin_Com.aspx?HyType=3", "/fcAdmin/Main.aspx");
		Assert.Contains("第1/" + pages + "页", b.Html);
		// The pager's handler is wired: the last page shows the last members.
		b.Post(new(), "AspNetPager1", pages.ToString());
		Assert.Contains("第" + pages + "/" + pages + "页", b.Html);
		Assert.Contains(">fcCom11<", b.Html);

		// The link is relative to /fcAdmin/ and climbs into /Admin/. A fresh WebForm that never
		// logged in resolves it and still finds the member on that page.
		string more = b.Find("href=\"([^\"]*UserId=fcCom11)\">fcCom11<");
		Assert.Equal("../Admin/Admin_User_more.aspx?UserId=fcCom11", more);
		Assert.Contains("href=\"../Admin/Admin_Zj_List.aspx?UserId=fcCom11\"", b.Html);
		Assert.Contains("fcCom11", new WebForm(site).Get(new Uri(new Uri(site.Base + "/fcAdmin/Admin_Com.aspx"), more).PathAndQuery));

		// Delete removes the database row, not just the grid line.
		b.Post(new(), Row(b, "fcCom11", "LinkButton2"));
		Assert.DoesNotContain(">fcCom11<", b.Html);
		Assert.Equal("0", site.Sql("select count(*) from UserMain where UserId='fcCom11'"));
	}

	[Fact]
	public async Task LogOutExpiresTheAdminCookieAndReturnsToTheHomePage()
	{
		// The cookie container is kept separately so the Admin cookie can be inspected; WebForm
		// only parses the login page's hidden fields.
		var jar = new CookieContainer();
		using var http = new HttpClient(new HttpClientHandler { CookieContainer = jar });
		var form = new WebForm(site) { Html = await http.GetStringAsync(site.Base + "/fcAdmin/Login.aspx") };
		var fields = form.Hidden();
		// compcn must echo the number the login page shows in its Card element.
		fields["t1"] = "admin"; fields["t2"] = "admin"; fields["compcn"] = form.Find("id=\"Card\">(\\d+)<"); fields["Submit1"] = "登录";
		var r = await http.PostAsync(site.Base + "/fcAdmin/Login.aspx", new FormUrlEncodedContent(fields));
		Assert.EndsWith("/fcAdmin/Main.aspx", r.RequestMessage.RequestUri.ToString());
		Assert.NotNull(jar.GetCookies(new Uri(site.Base))["Admin"]);

		// GoOut expires the cookie and redirects to the site root, whose form posts to index.aspx.
		r = await http.GetAsync(site.Base + "/fcAdmin/GoOut.aspx");
		Assert.Null(jar.GetCookies(new Uri(site.Base))["Admin"]);
		Assert.Equal(site.Base + "/", r.RequestMessage.RequestUri.ToString());
		Assert.Contains("action=\"index.aspx\"", await r.Content.ReadAsStringAsync());
	}
}
