/*
 * Drives the /Admin pages through a WebForm session the way a browser would: form fields and
 * postback targets are scraped from the returned HTML, and outcomes are checked in that HTML, in
 * the database through site.Sql and on public or member pages fetched in separate sessions. Test
 * rows carry an "ad_" prefix. Settings changed by a test are put back afterwards.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace GaltaVia.Tests;

// Site administration under /Admin/: each job through the menu's pages, and where the
// public site or the member area shows the result.
[Collection("site")]
public class AdminTests(Site site)
{
	// The postback target of control `id` in the grid row that holds `near`.
	static string Target(WebForm b, string near, string id)
		=> Regex.Match(b.Html.Substring(b.Html.LastIndexOf("<tr", b.Html.IndexOf(near))), @"__doPostBack\((?:'|&#39;)([^'&]*\$" + id + @")(?:'|&#39;)").Groups[1].Value;

	// The name of the row's check box "Ch" before `near`.
	static string Check(WebForm b, string near)
		=> Regex.Matches(b.Html.Substring(0, b.Html.IndexOf(near)), "name=\"([^\"]*\\$Ch)\"").Last().Groups[1].Value;

	/// <summary>
	/// Finds the select by its name attribute, then the first option after it whose text is exactly
	/// `text`, and returns that option's value; the text is used as a regular expression.
	/// </summary>
	static string Option(WebForm b, string select, string text)
		=> Regex.Match(b.Html.Substring(b.Html.IndexOf("name=\"" + select + "\"")), "<option[^>]*value=\"([^\"]*)\"[^>]*>" + text + "<").Groups[1].Value;

	/// <summary>
	/// Reads the total from the pager's "第current/total页" text, so the test can post straight to
	/// the last page.
	/// </summary>
	static int LastPage(WebForm b) => int.Parse(b.Find(@"第\d+/(\d+)页"));

	[Fact]
	public void MenuFramesAndOpensEveryPage()
	{
		var b = AdminLoginTests.SiteAdmin(site);
		// After login the admin home page is a frameset whose menu frame loads admin_left.aspx.
		Assert.Contains("src=\"admin_left.aspx\"", b.Html);
		b.Get("/Admin/admin_left.aspx");
		// Only menu links aimed at the "main" frame are collected; there should be at least 20.
		var links = Regex.Matches(b.Html, "href=\"([A-Za-z_]+\\.aspx[^\"]*)\" target=\"main\"").Select(m => m.Groups[1].Value).ToList();
		Assert.True(links.Count >= 20);
		foreach (string link in links)
		{
			b.Get("/Admin/" + link, "/Admin/admin_left.aspx");
			// Each page has to render a form with no exception text in it.
			Assert.DoesNotContain("Exception", b.Html);
			Assert.Contains("<form", b.Html);
		}
	}

	[Fact]
	public void SettingsAreSavedAndTakeEffect()
	{
		var b = AdminLoginTests.SiteAdmin(site);
		b.Get("/Admin/Config.aspx");
		// Current values are saved first so the finally block can restore them whatever fails.
		var old = new[] { "ComName", "Tel", "Email", "Homepage", "ShopPage", "GbPage" }.ToDictionary(f => f, f => b.Find("name=\"" + f + "\"[^>]*value=\"([^\"]*)\""));
		try
		{
			// An image button posts its click position as .x and .y fields, which is how the page
			// knows OkImageButton was pressed.
			b.Post(new() { ["ComName"] = "ad_站名", ["Tel"] = "024-1", ["Email"] = "ad@example.cn", ["Homepage"] = "http://ad.example/", ["ShopPage"] = "0", ["GbPage"] = "3", ["OkImageButton.x"] = "1", ["OkImageButton.y"] = "1" });
			Assert.Contains("操作成功", b.Html);
			b.Get("/Admin/Config.aspx");
			Assert.Matches("name=\"ComName\"[^>]*value=\"ad_站名\"", b.Html);
			Assert.Matches("name=\"ShopPage\"[^>]*value=\"0\"", b.Html);

			// The personal members' posting limit is refreshed in Application at once.
			site.Sql("insert into Shi (ShiName,Sort) values ('ad_cfg区',990); insert into fangType (fangTypeName,Sort) values ('ad_cfg型',990); insert into HuXi (HuXiName,Sort) values ('ad_cfg室',990);");
			var m = Members.Register(site, "ad_cfgmember", 1);
			m.Get("/User.aspx?p=UserAddHouse");
			// The new ShopPage value 0 is the personal members' posting limit, so this posting is
			// refused with the limit message.
			m.Post(new() { ["ctl00$dropArea"] = Option(m, "ctl00$dropArea", "ad_cfg区"), ["ctl00$dropHouseType"] = Option(m, "ctl00$dropHouseType", "ad_cfg型"), ["ctl00$HuXi"] = Option(m, "ctl00$HuXi", "ad_cfg室"), ["ctl00$Addr"] = "ad_cfg地址", ["ctl00$LinkMan"] = "x", ["ctl00$Tel1"] = "1", ["ctl00$Tel2"] = "2", ["ctl00$btnSubmit"] = "提交" });
			Assert.Contains("个人会员仅能发布0条", m.Html);
			// The refusal must leave no BuyInfo row behind.
			Assert.Equal("0", site.Sql("select count(*) from BuyInfo where Address='ad_cfg地址'"));

			// The welcome message goes to members who register afterwards.
			b.Get("/Admin/welCome.aspx");
			// The current welcome title and text are kept so they can be put back after the check.
			string title = b.Find("name=\"Title\"[^>]*value=\"([^\"]*)\"");
			string content = Regex.Match(b.Html, "(?s)<textarea[^>]*name=\"Content\"[^>]*>(.*?)</textarea>").Groups[1].Value.Trim();
			b.Post(new() { ["Title"] = "ad_欢迎", ["Content"] = "ad_欢迎内容", ["OkButton"] = "保存" });
			// The welcome message has to be in Megs for a member who registers after it was saved.
			Members.Register(site, "ad_welcomed", 1).Get("/User.aspx?p=MyMegs");
			Assert.Equal("ad_欢迎内容", site.Sql("select Content from Megs where UserId='ad_welcomed' and Title='ad_欢迎'"));
			b.Get("/Admin/welCome.aspx");
			// The textarea shows HTML-encoded text, so it is decoded before being posted back
			// unchanged.
			b.Post(new() { ["Title"] = title, ["Content"] = System.Net.WebUtility.HtmlDecode(content), ["OkButton"] = "保存" });
		}
		finally
		{
			b.Get("/Admin/Config.aspx");
			// Restores every saved setting, decoding values the page printed encoded, and presses
			// the image button again.
			b.Post(old.ToDictionary(kv => kv.Key, kv => System.Net.WebUtility.HtmlDecode(kv.Value)).Concat(new Dictionary<string, string> { ["OkImageButton.x"] = "1", ["OkImageButton.y"] = "1" }).ToDictionary());
		}
	}

	[Fact]
	public void MemberListsPageLinkDetailsAndDelete()
	{
		// Eleven extra members of HyType 3 push ad_pg10 off the first page.
		for (int i = 0; i < 11; i++)
			site.Sql("insert into UserMain (UserId,HyType,UserName) values ('ad_pg" + i + "',3,'ad_pg')");
		var p = Members.Register(site, "ad_person", 1);
		var b = AdminLoginTests.SiteAdmin(site);
		foreach (string page in new[] { "Admin_Com.aspx", "Admin_User.aspx" })
		{
			// Page 2 and on can be reached (the pager's handler was wired nowhere).
			b.Get("/Admin/" + page + "?HyType=3");
			Assert.DoesNotContain("ad_pg10", b.Html);
			// Posting with the pager as event target and a page number as argument moves the list
			// to that page.
			b.Post(new(), "AspNetPager1", LastPage(b).ToString());
			Assert.Contains(">ad_pg10<", b.Html);
			// Each row on the later page must link to the member's details and to the member's
			// listings.
			Assert.Contains("Admin_User_more.aspx?UserId=ad_pg10", b.Html);
			Assert.Contains("Admin_Zj_List.aspx?UserId=ad_pg10", b.Html);
		}
		// The delete button of ad_pg10's row is posted; the row must leave the database and the
		// list.
		b.Post(new(), Target(b, ">ad_pg10<", "LinkButton2"));
		Assert.Equal("0", site.Sql("select count(*) from UserMain where UserId='ad_pg10'"));
		Assert.DoesNotContain(">ad_pg10<", b.Html);

		b.Get("/Admin/Admin_Com.aspx?HyType=1");
		b.Post(new(), "AspNetPager1", LastPage(b).ToString());
		// The personal member's detail page is reached through its link on the last page of the
		// HyType=1 list.
		b.Get("/Admin/" + b.Find("href='(UserAdminMore.aspx\\?UserId=ad_person)'"));
		Assert.Contains("ad_person@example.cn", b.Text);
	}

	[Fact]
	public void CertificationOpensUntilThePickedDateAndCloses()
	{
		Members.Register(site, "ad_agency", 2);
		// An address holding "&" shows that the details page encodes what it prints.
		site.Sql("update UserMain set ZjName='ad_认证中介',Address='ad_甲&乙' where UserId='ad_agency'");
		var b = AdminLoginTests.SiteAdmin(site);
		b.Get("/Admin/Admin_User_more.aspx?UserId=ad_agency");
		Assert.Contains("未开通", b.Text);
		Assert.Contains(">ad_甲&amp;乙<", b.Html);
		// Opening certification stores the date picked in Calendar1, shown when the page is read
		// again.
		b.Post(new() { ["Calendar1"] = "2031-2-3", ["Button1"] = "开通认证" });
		Assert.Contains("已开通", b.Text);
		b.Get("/Admin/Admin_User_more.aspx?UserId=ad_agency");
		Assert.Contains("2031-2-3", b.Text);
		var pub = new WebForm(site);
		// A certified agency appears on the public agency list, and after closing it no longer
		// does.
		Assert.Contains("ad_认证中介", pub.Get("/ListAgency.aspx"));

		b.Post(new() { ["Button2"] = "关闭认证" });
		Assert.Contains("未开通", b.Text);
		Assert.DoesNotContain("ad_认证中介", pub.Get("/ListAgency.aspx"));
	}

	[Fact]
	public void ListingsArePublishedPausedDeletedAndSearchedByAddress()
	{
		// Two listings: a hidden personal one whose address holds a quote (written '' in SQL) and
		// a shown agency one.
		site.Sql("insert into BuyInfo (Num,UserID,HyType,InfoType,IsShow,Address,AddTime) values ('No1','ad_lister',1,1,0,'ad_个人地址''甲','2031-01-01 10:00:00'), ('No2','ad_agent',2,2,1,'ad_中介地址甲','2031-01-01 10:00:00')");
		var b = AdminLoginTests.SiteAdmin(site);
		var pub = new WebForm(site);
		b.Get("/Admin/Admin_Info_List.aspx?UserID=ad_lister");
		Assert.Contains("暂停", b.Text);
		// Ticking the row's check box and pressing publish makes it appear on the public list;
		// pause hides it again.
		b.Post(new() { [Check(b, "ad_个人地址")] = "on", ["ButtonShow"] = "发布" });
		Assert.Contains("ad_个人地址", pub.Get("/HouseList1.aspx"));
		b.Post(new() { [Check(b, "ad_个人地址")] = "on", ["Stop"] = "暂停" });
		Assert.DoesNotContain("ad_个人地址", pub.Get("/HouseList1.aspx"));

		// The search reads ?keys= (as a parameter: the quote is harmless) and stays on its own list.
		b.Get("/Admin/Admin_Info_List.aspx");
		// The quote in the search term must not break the query; the page moves to a ?keys= URL
		// and finds one row.
		b.Post(new() { ["TitleSeach"] = "地址'甲", ["Button1"] = "搜索" });
		Assert.Contains("/Admin/Admin_Info_List.aspx?keys=", b.Url);
		Assert.Contains("共1条", b.Text);
		Assert.Contains("ad_个人地址", b.Html);
		b.Get("/Admin/Admin_Zj_List.aspx");
		b.Post(new() { ["TitleSeach"] = "ad_中介地址", ["Button1"] = "搜索" });
		Assert.Contains("/Admin/Admin_Zj_List.aspx?keys=", b.Url);
		Assert.Contains("ad_中介地址甲", b.Html);
		// The agency list must show the listing's type text and leave out personal listings.
		Assert.Contains("出售房屋", b.Text);
		Assert.DoesNotContain("ad_个人地址", b.Html);
		// Deleting from the agency list removes every BuyInfo row of ad_agent.
		b.Post(new() { [Check(b, "ad_中介地址甲")] = "on", ["Del"] = "删除" });
		Assert.DoesNotContain("ad_中介地址甲", b.Html);
		Assert.Equal("0", site.Sql("select count(*) from BuyInfo where UserID='ad_agent'"));
	}

	[Fact]
	public void NewsClassesArticlesAndMemberArticlesPublishing()
	{
		var b = AdminLoginTests.SiteAdmin(site);
		b.Get("/Admin/Admin_AddClass.aspx");
		b.Post(new() { ["ClassName"] = "ad_类", ["Sort"] = "90", ["ConfirmButton"] = "保存" });
		// The class's ID is read from the table so that the rename can be checked against it.
		string cls = site.Sql("select ClassID from NewsClass where ClassName='ad_类'");
		b.Post(new(), Target(b, "ad_类", "LinkButton1"));
		b.Post(new() { ["ClassName"] = "ad_分类", ["Sort"] = "91", ["ConfirmButton"] = "保存" });
		Assert.Contains("ad_分类", b.Html);
		// After editing, the same ClassID carries the new name, so the edit updated the row
		// instead of adding one.
		Assert.Equal(cls, site.Sql("select ClassID from NewsClass where ClassName='ad_分类'"));

		b.Get("/Admin/admin_new.aspx");
		// FCKeditor1 posts its HTML under its own name.
		b.Post(new() { ["Title"] = "ad_文章", ["DropDownList1"] = cls, ["FCKeditor1"] = "<p>ad_正文</p>", ["ConfirmButton"] = "发布" });
		string id = site.Sql("select NewsID from News where Title='ad_文章'");
		b.Get("/Admin/admin_new.aspx?NewsID=" + id);
		// Reopening the article puts its HTML back into the editor, encoded.
		Assert.Contains("&lt;p&gt;ad_正文", b.Html);
		b.Post(new() { ["Title"] = "ad_文章改", ["DropDownList1"] = cls, ["FCKeditor1"] = "<p>ad_正文改</p>", ["ConfirmButton"] = "发布" });
		var pub = new WebForm(site);
		Assert.Contains("ad_文章改", pub.Get("/Newslist.aspx?ClassID=" + cls));

		// A member's article waits until it is published.
		site.Sql("insert into News (ClassID,Title,Content,UserID,IsShow,ReadSum,AddTime) values (" + cls + ",'ad_会员文章','x','ad_m',0,0,'2031-01-01 10:00:00')");
		Assert.DoesNotContain("ad_会员文章", pub.Get("/Newslist.aspx?ClassID=" + cls));
		b.Get("/Admin/Admin_new_list.aspx?ClassID=" + cls);
		Assert.Contains("待审", b.Text);
		b.Post(new() { [Check(b, "ad_会员文章")] = "on", ["Button3"] = "发布" });
		Assert.Contains("ad_会员文章", pub.Get("/Newslist.aspx?ClassID=" + cls));
		b.Post(new() { [Check(b, "ad_会员文章")] = "on", ["Button2"] = "隐藏" });
		Assert.DoesNotContain("ad_会员文章", pub.Get("/Newslist.aspx?ClassID=" + cls));

		b.Get("/Admin/Admin_new_list.aspx");
		b.Post(new() { ["TitleSeach"] = "ad_会员", ["Button1"] = "搜索" });
		Assert.Contains("共1条", b.Text);
		// Moving the ticked article to class 1 changes only its ClassID.
		b.Post(new() { [Check(b, "ad_会员文章")] = "on", ["DropDownList1"] = "1", ["OkButton"] = "转移" });
		Assert.Equal("1", site.Sql("select ClassID from News where Title='ad_会员文章'"));
		b.Post(new() { [Check(b, "ad_会员文章")] = "on", ["Button4"] = "删除" });
		Assert.Equal("0", site.Sql("select count(*) from News where Title='ad_会员文章'"));

		b.Get("/Admin/Admin_AddClass.aspx");
		// The class is deleted last, after the articles that used it were dealt with.
		b.Post(new(), Target(b, "ad_分类", "LinkButton2"));
		Assert.DoesNotContain("ad_分类", b.Html);
	}

	[Fact]
	public void NoticesAddEditDelete()
	{
		var b = AdminLoginTests.SiteAdmin(site);
		b.Get("/Admin/Admin_AddGonggao.aspx");
		b.Post(new() { ["Title"] = "ad_公告", ["Content"] = "ad_公告内容", ["OkButton"] = "保存" });
		// The notice's GID is taken from the public link the list prints next to its title.
		string gid = b.Find("GongGao.aspx\\?GID=(\\d+)'[^>]*>ad_公告<");
		b.Post(new(), Target(b, "ad_公告<", "Edit"));
		b.Post(new() { ["Title"] = "ad_公告改", ["Content"] = "ad_内容改", ["OkButton"] = "保存" });
		Assert.Contains("ad_公告改", b.Html);
		// The edit must show on the public notice page, read in a separate session.
		Assert.Contains("ad_内容改", new WebForm(site).Get("/GongGao.aspx?GID=" + gid));
		b.Post(new(), Target(b, "ad_公告改", "Delete"));
		Assert.DoesNotContain("ad_公告改", b.Html);
		// Deleting must remove the row, not just hide it.
		Assert.Equal("0", site.Sql("select count(*) from GongGao where GID='" + gid + "'"));
	}

	[Fact]
	public void LookupsAddEditDeleteAndFeedThePostingForm()
	{
		var b = AdminLoginTests.SiteAdmin(site);
		var m = Members.Register(site, "ad_poster", 1);
		// The four lookup pages share one layout: a name field, a Sort field, a save button and
		// edit and delete buttons per row.
		foreach (var (page, field) in new[] { ("Admin_Shi", "ShiName"), ("Admin_fangType", "fangTypeName"), ("Admin_Huxi", "HuxiName"), ("Admin_ZhuangXu", "ZhuangXuName") })
		{
			string name = "ad_" + field;
			b.Get("/Admin/" + page + ".aspx");
			b.Post(new() { [field] = name, ["Sort"] = "95", ["ConfirmButton"] = "保存" });
			Assert.Contains(name + "<", b.Html);
			// A new entry must appear at once as an option on the member's posting form.
			Assert.Contains(">" + name + "<", m.Get("/User.aspx?p=UserAddHouse"));
			b.Post(new(), Target(b, name + "<", "LinkButton1"));
			// Edit loads the entry into the form, and saving then replaces it, so the old name
			// vanishes from the posting form.
			Assert.Matches("name=\"" + field + "\"[^>]*value=\"" + name + "\"", b.Html);
			b.Post(new() { [field] = name + "2", ["Sort"] = "96", ["ConfirmButton"] = "保存" });
			Assert.Contains(">" + name + "2<", m.Get("/User.aspx?p=UserAddHouse"));
			Assert.DoesNotContain(">" + name + "<", m.Html);
			// After deletion the entry is gone from both the admin list and the posting form.
			b.Post(new(), Target(b, name + "2<", "LinkButton2"));
			Assert.DoesNotContain(name + "2", b.Html);
			Assert.DoesNotContain(name + "2", m.Get("/User.aspx?p=UserAddHouse"));
		}
	}

	[Fact]
	public void FriendLinksAddEditDeleteOnTheHomePage()
	{
		var b = AdminLoginTests.SiteAdmin(site);
		var pub = new WebForm(site);
		b.Get("/Admin/Admin_Link.aspx");
		b.Post(new() { ["Title"] = "ad_友链", ["Content"] = "http://ad.example/", ["ConfirmButton"] = "保存" });
		// Exactly one link row is expected, so saving does not add duplicates.
		Assert.Equal("1", site.Sql("select count(*) from link where Title='ad_友链'"));
		Assert.Contains("ad_友链", pub.Get("/index.aspx"));
		// Editing changes the same link, and the home page shows the new title.
		b.Post(new(), Target(b, "ad_友链", "LinkButton1"));
		b.Post(new() { ["Title"] = "ad_友链改", ["Content"] = "http://ad2.example/", ["ConfirmButton"] = "保存" });
		Assert.Contains("http://ad2.example/", b.Html);
		Assert.Contains("ad_友链改", pub.Get("/index.aspx"));
		b.Post(new(), Target(b, "ad_友链改", "LinkButton2"));
		Assert.DoesNotContain("ad_友链改", b.Html);
		Assert.DoesNotContain("ad_友链改", pub.Get("/index.aspx"));
	}

	[Fact]
	public void QuestionsArePagedRepliedMarkedAndDeleted()
	{
		var m = Members.Register(site, "ad_asker", 1);
		m.Get("/User.aspx?p=Quest");
		m.Post(new() { ["ctl00$Title"] = "ad_提问", ["ctl00$Content"] = "ad_问题内容", ["ctl00$EditButton"] = "提交" });
		// Eleven old questions dated 2001-01-10 to 2001-01-20 come after the new one; the oldest,
		// ad_旧问0, is expected only on the last page.
		for (int i = 0; i < 11; i++)
			site.Sql("insert into Quest (UserId,Title,Content,IsRe,AddTime) values ('ad_old','ad_旧问" + i + "','x',0,'2001-01-" + (10 + i) + " 10:00:00')");

		var b = AdminLoginTests.SiteAdmin(site);
		b.Get("/Admin/Quest.aspx");
		Assert.DoesNotContain("ad_旧问0<", b.Html);
		b.Post(new(), "AspNetPager1", LastPage(b).ToString());
		Assert.Contains("ad_旧问0<", b.Html);

		b.Get("/Admin/Quest.aspx");
		// Opening the member's question shows who asked it.
		b.Post(new(), Target(b, "ad_提问", "LinkButton1"));
		Assert.Contains("ad_asker", b.Text);
		// Posting the reply with ReButton as target marks the question handled, and the member
		// sees the reply text.
		b.Post(new() { ["Title"] = "ad_提问", ["Content"] = "ad_问题内容", ["ReContent"] = "ad_回复内容" }, "ReButton");
		Assert.Contains("已处理", b.Text);
		Assert.Contains("ad_回复内容", m.Get("/User.aspx?p=Quest"));

		b.Post(new(), Target(b, "ad_提问", "LinkButton1"));
		// NoButton sets IsRe to 0 and OkLinkButton sets it back to 1, both checked in the table.
		b.Post(new(), "NoButton");
		Assert.Equal("0", site.Sql("select IsRe from Quest where Title='ad_提问'"));
		b.Post(new(), Target(b, "ad_提问", "LinkButton1"));
		b.Post(new(), "OkLinkButton");
		Assert.Equal("1", site.Sql("select IsRe from Quest where Title='ad_提问'"));
		// After deletion the question is gone from the member's own list too.
		b.Post(new(), Target(b, "ad_提问", "LinkButton2"));
		Assert.DoesNotContain("ad_提问", m.Get("/User.aspx?p=Quest"));
	}

	[Fact]
	public void MessagesToAllToOneAndOlderOnesDeleted()
	{
		var m1 = Members.Register(site, "ad_reader1", 1);
		var m2 = Members.Register(site, "ad_reader2", 1);
		// An old message from 2001 lets the clean-up step be checked against a new one.
		site.Sql("insert into Megs (UserId,Title,Content,IsRead,AddTime) values ('ad_reader1','ad_旧消息','x',0,'2001-01-01 10:00:00')");
		var b = AdminLoginTests.SiteAdmin(site);
		b.Get("/Admin/SendMeg.aspx");
		// LinkButton1 sends to every member, so both readers receive it.
		b.Post(new() { ["Title"] = "ad_群发", ["Content"] = "ad_群发内容" }, "LinkButton1");
		Assert.Contains("信息已发送", b.Html);
		Assert.Contains("ad_群发", m1.Get("/User.aspx?p=MyMegs"));
		Assert.Contains("ad_群发", m2.Get("/User.aspx?p=MyMegs"));

		b.Get("/Admin/SendMeg.aspx?UserId=ad_reader2");
		// Opening with ?UserId= fills in that name, and LinkButton2 sends only to that member.
		Assert.Matches("value=\"ad_reader2\"", b.Html);
		b.Post(new() { ["Title"] = "ad_单发", ["Content"] = "x" }, "LinkButton2");
		Assert.Contains("ad_单发", m2.Get("/User.aspx?p=MyMegs"));
		Assert.DoesNotContain("ad_单发", m1.Get("/User.aspx?p=MyMegs"));
		// Another name typed on the page opened with ?UserId= is the one used.
		b.Post(new() { ["Title"] = "ad_单发", ["Content"] = "x", ["UserId"] = "ad_nobody" }, "LinkButton2");
		// A user name that does not exist is refused with the no-such-user message.
		Assert.Contains("没有此用户", b.Html);

		b.Get("/Admin/SendMeg.aspx");
		// Pressing DelButton with option "1" removes the old message while the newer broadcast
		// stays.
		b.Post(new() { ["DropDownList1"] = "1" }, "DelButton");
		Assert.Contains("操作完成", b.Html);
		m1.Get("/User.aspx?p=MyMegs");
		Assert.DoesNotContain("ad_旧消息", m1.Html);
		Assert.Contains("ad_群发", m1.Html);
	}
}
