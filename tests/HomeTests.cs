/*
 * Seeds rows directly in SQL and checks that the home page puts each row in its own box, filtered
 * by listing type, news class, IsShow and certification; it then checks the search box and the
 * notice page. Box cuts one box's markup out of the page, Id runs an insert and returns the new
 * row id, and Listing builds one BuyInfo row through Id.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace GaltaVia.Tests;

[Collection("site")]
public class HomeTests(Site site)
{
	// One box of the home page: from its <div id="BoxX"> to the next box.
	static string Box(string html, string name)
	{
		// The lazy capture runs up to the next box opening or the end of the page, so the last box
		// reaches the end of the page.
		var m = Regex.Match(html, "(?s)<div id=\"Box" + name + "\">(.*?)(<div id=\"Box|$)");
		Assert.True(m.Success, "box " + name + " is missing");
		return m.Groups[1].Value;
	}

	/// <summary>
	/// The select runs after the insert, so its rowid is the last line of the output.
	/// </summary>
	string Id(string sql) => site.Sql(sql + "; select last_insert_rowid();").Split('\n').Last().Trim();

	/// <summary>
	/// Every listing is dated now, so it ranks ahead of older rows in boxes sorted by time.
	/// </summary>
	string Listing(int type, int show, string shi, string address, int price) => Id(
		"insert into BuyInfo (UserID,HyType,InfoType,IsShow,ShiName,Address,HuxiID,Area,Price,AddTime) values ('homeUser',1," + type + "," + show + ",'" + shi + "','" + address + "',1,70," + price + ",datetime('now','localtime'))");

	[Fact]
	public void HomePageShowsEachBoxsOwnRowsAndItsSearchPostsToSearch()
	{
		// The notice box keeps its rows in the application cache for 8 hours; restart the
		// application of this run (its web.config copy) so that the box reads the notice below.
		File.SetLastWriteTime(Path.Combine(site.Root, "GaltaVia/src/web.config"), DateTime.Now);
		site.Sql("insert into Shi (ShiName,Sort) values ('home东区',901),('home西区',902)");
		string east = site.Sql("select ShiID from Shi where ShiName='home东区'");
		// Keyed by box: InfoType 1 to 4 belong to Cz, Cc, Qz and Qg, as the loop below checks.
		var ids = new Dictionary<string, string>
		{
			["Cz"] = Listing(1, 1, "home东区", "home出租东路1号", 800),
			["Cc"] = Listing(2, 1, "home东区", "home出售东路2号", 90),
			["Qz"] = Listing(3, 1, "home东区", "home求租&东路3号", 700),
			["Qg"] = Listing(4, 1, "home东区", "home求购&东路4号", 60),
		};
		// With IsShow 0 the listing must appear nowhere on the page.
		string hidden = Listing(1, 0, "home东区", "home隐藏东路5号", 800);
		// The west-district rental and the 5000 rental exist only for the search to exclude.
		Listing(1, 1, "home西区", "home出租西路6号", 800);
		Listing(1, 1, "home东区", "home出租东路7号", 5000);
		// ClassID 1 belongs to the News1 box and ClassID 4 to the HeTong box.
		var news = new Dictionary<string, string>
		{
			["News1"] = Id("insert into News (ClassID,Title,Content,IsShow,AddTime) values (1,'home动态甲','x',1,datetime('now','localtime'))"),
			["HeTong"] = Id("insert into News (ClassID,Title,Content,IsShow,AddTime) values (4,'home合同乙','x',1,datetime('now','localtime'))"),
		};
		string hiddenNews = Id("insert into News (ClassID,Title,Content,IsShow,AddTime) values (1,'home隐藏丙','x',0,datetime('now','localtime'))");
		site.Sql("insert into GongGao (GID,Title,Content,AddTime) values ('home0001','home公告丁','内容',datetime('now','localtime'))");
		// Two certified members, agency and company, and one uncertified agency that must not
		// appear anywhere.
		site.Sql("insert into UserMain (UserId,HyType,IsVip,num,ZjName,JingYing,LoginTime) values " +
			"('homeAgency',2,1,9100001,'home中介戊','二手房',datetime('now','localtime')),('homeCom',3,1,9100002,'home企业己','开发',datetime('now','localtime'))," +
			"('homeAgency2',2,0,9100003,'home未认证庚','',datetime('now','localtime'))");
		site.Sql("insert into link (Title,Content,IsShow,AddTime) values ('home链接辛','http://example.cn/',1,datetime('now','localtime'))");

		var b = new WebForm(site);
		// The restart takes effect a moment after the touch: wait for the notice, 20 s at most.
		for (int i = 0; i < 40 && !b.Get("/").Contains("GID=home0001"); i++)
			Thread.Sleep(500);
		Assert.EndsWith("/", b.Url);
		string[] types = ["Cz", "Cc", "Qz", "Qg"];
		foreach (string box in types)
		{
			string html = Box(b.Html, box);
			foreach (string other in types)
				Assert.Equal(box == other, html.Contains("href=House_" + ids[other] + ".aspx"));
		}
		Assert.Contains("home出租东路1号", Box(b.Html, "Cz"));
		// An & in an address comes out encoded in the link text.
		Assert.Contains(">home求租&amp;东路3号</a>", Box(b.Html, "Qz"));
		Assert.Contains(">home求购&amp;东路4号</a>", Box(b.Html, "Qg"));
		Assert.DoesNotContain("House_" + hidden + ".aspx", b.Html);
		Assert.DoesNotContain("home隐藏东路5号", b.Html);

		Assert.Contains("href=News_" + news["News1"] + ".aspx", Box(b.Html, "News1"));
		Assert.DoesNotContain("News_" + news["HeTong"] + ".aspx", Box(b.Html, "News1"));
		Assert.Contains("href=News_" + news["HeTong"] + ".aspx", Box(b.Html, "HeTong"));
		Assert.DoesNotContain("News_" + news["News1"] + ".aspx", Box(b.Html, "HeTong"));
		Assert.DoesNotContain("News_" + hiddenNews + ".aspx", b.Html);

		Assert.Contains("href=GongGao.aspx?GID=home0001", Box(b.Html, "GongGao"));
		Assert.Contains("href=\"9100001.aspx\"", Box(b.Html, "Agency"));
		Assert.Contains("home中介戊", Box(b.Html, "Agency"));
		Assert.DoesNotContain("home企业己", Box(b.Html, "Agency"));
		Assert.Contains("href=\"ShowCom.aspx?num=9100002\"", Box(b.Html, "Com"));
		Assert.DoesNotContain("home中介戊", Box(b.Html, "Com"));
		Assert.DoesNotContain("home未认证庚", b.Html);
		Assert.Contains("home链接辛", Box(b.Html, "Link"));
		Assert.Contains("Login1$UserName", Box(b.Html, "Login"));

		// The search box: rent-out in the east district for 500-1000 a month.
		b.Get("/index.aspx");
		// Price "500,1000" is a range: 800 falls inside and 5000 outside, while the west district
		// and the sale are excluded by district and type.
		b.Post(new() { ["HomeSeach1$InfoType"] = "1", ["HomeSeach1$dropArea"] = east, ["HomeSeach1$HuXi"] = "", ["HomeSeach1$Price"] = "500,1000", ["HomeSeach1$Area"] = "", ["HomeSeach1$Button1"] = "搜索" });
		Assert.Contains("/Search.aspx?InfoType=1", b.Url);
		Assert.Contains("home出租东路1号", b.Text);
		Assert.DoesNotContain("home出租西路6号", b.Text);
		Assert.DoesNotContain("home出租东路7号", b.Text);
		Assert.DoesNotContain("home出售东路2号", b.Text);
	}

	[Fact]
	public void NoticePageShowsTheNoticeOfItsGid()
	{
		site.Sql("insert into GongGao (GID,Title,Content,AddTime) values ('home0002','home停水通知','本周六<b>停水</b>一天','2026-03-04 05:06:07')");
		var b = new WebForm(site);
		b.Get("/GongGao.aspx?GID=home0002");
		Assert.Contains("<span id=\"Title\">home停水通知</span>", b.Html);
		Assert.Contains("本周六<b>停水</b>一天", b.Html);
		// Only the year and the time are matched, leaving the rest of the date's format open.
		Assert.Matches("id=\"AddTime\">[^<]*2026[^<]*05:06:07<", b.Html);

		// The GID is a parameter: a quote finds nothing and breaks nothing.
		b.Get("/GongGao.aspx?GID=home0002'--");
		Assert.Contains("该公告不存在", b.Html);
		Assert.DoesNotContain("home停水通知", b.Html);
	}
}
