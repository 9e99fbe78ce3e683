/*
 * Drives the running site through WebForm browsers against rows written straight into its database
 * with Site.Sql, then checks the returned HTML or reader text. Helpers insert rows and read back
 * their ids, pull ids out of links by regex, and click pagers. Every seeded value starts with
 * "pub" so it can be told apart from other rows in the one database the "site" collection shares.
 * Rows get times a given number of seconds in the past, which fixes their newest-first order, so
 * expected id orders follow from those offsets.
 */
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;

namespace GaltaVia.Tests;

// The public pages: listings by type, search, a listing, news, help, agencies and companies.
[Collection("site")]
public class PublicSiteTests(Site site)
{
	/// <summary>
	/// last_insert_rowid() runs in the same sqlite3 session as the insert, and sqlite3 prints one
	/// line per result, so the last output line is the new row's id.
	/// </summary>
	string Id(string sql) => site.Sql(sql + "; select last_insert_rowid();").Split('\n').Last().Trim();

	// A listing added `ago` seconds before now (the lists show the newest first).
	string Listing(int type, string shi, string address, int price, string user = "pubNobody", int ago = 0, int show = 1) => Id(
		"insert into BuyInfo (UserID,HyType,InfoType,IsShow,ShiName,Address,HuxiID,Area,Price,Tel1,Tel2,AddTime) values ('" + user + "',2," + type + "," + show + ",'" + shi + "','" +
		address + "',1,70," + price + ",'024-5550001','139-5550002',datetime('now','localtime','-" + ago + " seconds'))");

	/// <summary>
	/// Returns capture group 1 of each match in page order, so tests can compare id sequences
	/// exactly.
	/// </summary>
	static string[] Links(string html, string pattern) => Regex.Matches(html, pattern).Select(m => m.Groups[1].Value).ToArray();

	// Clicks page n of a pager.
	static void Page(WebForm b, int n, string pager = "AspNetPager1")
	{
		// No fields: the pager's control name goes in __EVENTTARGET and the page number in
		// __EVENTARGUMENT, as a pager link posts back.
		b.Post(new(), pager, n.ToString());
		// Seeing 第n/ proves the page really turned rather than page 1 coming back.
		Assert.Contains("第" + n + "/", b.Html);
	}

	// Page 1 holds ten rows, page 2 others.
	static void PagesOfTen(WebForm b, string pattern, Func<string, string> part = null)
	{
		// Without a part function the whole page is searched; the news test passes one that keeps
		// only its DataList1 table.
		part ??= h => h;
		var first = Links(part(b.Html), pattern);
		// Exactly ten on page 1 also needs at least eleven matching rows, which each caller seeds.
		Assert.Equal(10, first.Length);
		Page(b, 2);
		var second = Links(part(b.Html), pattern);
		Assert.NotEmpty(second);
		// No shared id shows page 2 is not page 1 again.
		Assert.Empty(first.Intersect(second));
	}

	[Fact]
	public void EachHouseListShowsItsOwnTypeAndPages()
	{
		// Indexed by type 1 to 4; slot 0 stays unused.
		var ids = new string[5];
		// The & in each address must come back encoded as &amp; in the list.
		for (int t = 1; t <= 4; t++) ids[t] = Listing(t, "pub东区", "pub类型&" + t, 100);
		string hidden = Listing(1, "pub东区", "pub隐藏", 100, show: 0);
		// Ten older type-1 rows, 1 to 10 seconds old, give type 1 at least eleven visible rows and
		// so a second page.
		for (int i = 1; i <= 10; i++) Listing(1, "pub东区", "pub旧" + i, 100, ago: i);

		var b = new WebForm(site);
		// Counting down leaves b on HouseList1, which the count and paging checks below rely on.
		for (int t = 4; t >= 1; t--)
		{
			b.Get("/HouseList" + t + ".aspx");
			for (int o = 1; o <= 4; o++)
				Assert.Equal(t == o, b.Html.Contains("href=House_" + ids[o] + ".aspx"));
			Assert.Contains(">pub类型&amp;" + t + "</a>", b.Html);
			Assert.DoesNotContain("House_" + hidden + ".aspx", b.Html);
		}
		// The expected total is read from the database, so it stays right whatever other tests
		// have inserted.
		Assert.Contains("共" + site.Sql("select count(*) from BuyInfo where IsShow=1 and InfoType=1") + "条", b.Html);
		PagesOfTen(b, "href=House_(\\d+)\\.aspx");
	}

	[Fact]
	public void SearchBoxNarrowsByDistrictAndPriceAndThePagerCountsTheMatches()
	{
		site.Sql("insert into Shi (ShiName,Sort) values ('pub搜索区',951)");
		string shi = site.Sql("select ShiID from Shi where ShiName='pub搜索区'");
		// Twelve rents priced 100 to 1200, the i-th i seconds old, so newest-first order equals
		// ids order.
		var ids = Enumerable.Range(0, 12).Select(i => Listing(1, "pub搜索区", "pub搜&" + i, 100 * (i + 1), ago: i)).ToArray();
		// Wrong district and wrong type; neither may appear in the results below.
		Listing(1, "pub东区", "pub搜他区", 600);
		Listing(2, "pub搜索区", "pub搜出售", 600);

		// The box on the news pages sends the choice to Search.aspx.
		var b = new WebForm(site);
		b.Get("/Newslist.aspx?ClassID=1");
		// Range 500,1000 is expected to yield ids[4..9], rows i=4 to 8 priced 500 to 900: 500 is
		// in, 1000 (i=9) is out.
		b.Post(new() { ["SiteSearch1$InfoType"] = "1", ["SiteSearch1$dropArea"] = shi, ["SiteSearch1$HuXi"] = "", ["SiteSearch1$Price"] = "500,1000", ["SiteSearch1$Area"] = "", ["SiteSearch1$Button1"] = "搜索" });
		// The post lands on Search.aspx after the HttpClient follows the redirect.
		Assert.Contains("/Search.aspx?", b.Url);
		Assert.Equal(ids[4..9], Links(b.Html, "href=ShowHouse.aspx\\?InfoID=(\\d+) "));
		Assert.Contains(">pub搜&amp;4</a>", b.Html);
		Assert.Contains("价格 元/月", b.Text);

		// Twelve matches: the pager counts those, not every listing of the type, and turns pages.
		b.Get("/Search.aspx?InfoType=1&ShiName=" + Uri.EscapeDataString("pub搜索区") + "&Price=100,5000");
		Assert.Contains("共12条", b.Html);
		// Ten per page: page 1 holds the ten newest, ids[0] to ids[9], page 2 the last two.
		Assert.Equal(ids[0..10], Links(b.Html, "href=ShowHouse.aspx\\?InfoID=(\\d+) "));
		Page(b, 2);
		Assert.Equal(ids[10..12], Links(b.Html, "href=ShowHouse.aspx\\?InfoID=(\\d+) "));

		// A sale search heads its price column with the code's own text, in one bracket.
		b.Get("/Search.aspx?InfoType=2");
		// The trailing space is part of the expected text.
		Assert.Contains("价格 总价(万元) ", b.Text);
	}

	[Fact]
	public void ListingPageShowsBothPhonesAndTheOwnerAndItsFavLinkNeedsALogin()
	{
		// num 9500001 gives the owner page 9500001.aspx linked below.
		site.Sql("insert into UserMain (UserId,HyType,IsVip,num,ZjName) values ('pubOwner',2,1,9500001,'pub房东中介')");
		site.Sql("insert into HuXi (HuXiName,Sort) values ('pub三室',951); insert into fangType (fangTypeName,Sort) values ('pub公寓',951)");
		string id = Listing(1, "pub东区", "pub房源&页", 800, user: "pubOwner");
		// The house type and kind ids are looked up by the names just inserted, since their ids
		// are not known.
		site.Sql("update BuyInfo set HuxiID=(select HuXiID from HuXi where HuXiName='pub三室'),FangTypeID=(select fangTypeID from fangType where fangTypeName='pub公寓') where InfoID=" + id);

		var b = new WebForm(site);
		b.Get("/House_" + id + ".aspx");
		// Text strips tags but keeps entities, so the & is still matched as &amp;.
		foreach (string s in new[] { "pub房源&amp;页", "pub东区", "pub三室", "pub公寓", "024-5550001", "139-5550002", "元/月", "诚信认证" })
			Assert.Contains(s, b.Text);
		Assert.Contains("href=9500001.aspx", b.Html);
		Assert.Contains("href=\"AddFav.aspx?InfoID=" + id + "\"", b.Html);

		// Anonymous browser: the favourite link must ask for a login.
		b.Get("/AddFav.aspx?InfoID=" + id);
		Assert.Contains("请先登录", b.Html);
		var m = Members.Register(site, "pubFan", 1);
		m.Get("/AddFav.aspx?InfoID=" + id);
		// A second add must not store a duplicate; the count below stays 1.
		m.Get("/AddFav.aspx?InfoID=" + id);
		Assert.Contains("已加入收藏夹", m.Html);
		Assert.Equal("1", site.Sql("select count(*) from Fav where UserId='pubFan' and InfoID=" + id));
	}

	[Fact]
	public void NewsListPagesItsClassAndAnArticleCountsItsReadAndLinksItsAgency()
	{
		site.Sql("insert into UserMain (UserId,HyType,IsVip,num,ZjName) values ('pubNewsAg',2,1,9500002,'pub新闻&中介')");
		string News(int cls, string title, int show = 1, int ago = 0) => Id(
			"insert into News (ClassID,Title,Content,UserID,IsShow,ReadSum,AddTime) values (" + cls + ",'" + title + "','<p>" + title + "正文</p>','pubNewsAg'," + show + ",0,datetime('now','localtime','-" + ago + " seconds'))");
		// Eleven class-1 articles, one[0] newest, enough for two pages of ten.
		var one = Enumerable.Range(0, 11).Select(i => News(1, "pub动态" + i, ago: i)).ToArray();
		string two = News(2, "pub法规");
		string hidden = News(1, "pub隐藏新闻", show: 0);

		var b = new WebForm(site);
		b.Get("/Newslist.aspx?ClassID=1");
		// Only the main list table counts, since other boxes on the page also link articles.
		string List(string html) => Regex.Match(html, "(?s)<table id=\"DataList1\".*?</table>").Value;
		Assert.Contains("房产动态", b.Text);
		Assert.Contains("News_" + one[0] + ".aspx", List(b.Html));
		Assert.DoesNotContain("News_" + two + ".aspx", List(b.Html));
		Assert.Contains("News_" + two + ".aspx", b.Html); // in the box of class 2
		Assert.DoesNotContain("News_" + hidden + ".aspx", b.Html);
		PagesOfTen(b, "href=\"News_(\\d+)\\.aspx\"", List);
		// With no class asked for, the list is empty.
		b.Get("/Newslist.aspx");
		Assert.Contains("共0条", b.Html);

		b.Get("/News_" + one[0] + ".aspx");
		Assert.Contains("pub动态0正文", b.Text);
		Assert.Contains("href=9500002.aspx", b.Html);
		Assert.Contains("pub新闻&amp;中介", b.Text);
		// ReadSum was inserted as 0, so one view makes it 1.
		Assert.Equal("1", site.Sql("select ReadSum from News where NewsID=" + one[0]));
	}

	[Fact]
	public void HelpShowsTheItemAskedFor()
	{
		// Each help item maps its ID to its third child element, the text the page is expected to
		// show.
		var items = XDocument.Load(Path.Combine(site.Root, "GaltaVia/src/Xml/help.config")).Descendants("item")
			.ToDictionary(i => i.Element("ID").Value, i => i.Elements().ElementAt(2).Value);
		var b = new WebForm(site);
		b.Get("/Help.aspx?ID=2");
		Assert.Contains("常见问题", b.Text);
		Assert.Contains(items["2"], b.Text);
		Assert.DoesNotContain(items["1"], b.Text);
	}

	[Fact]
	public void AgenciesAndCompaniesAreListedByPagesAndHaveTheirOwnPages()
	{
		// Eleven certified agencies pubAg0 to pubAg10, each i seconds since login, enough for a
		// second page.
		site.Sql(string.Join(";", Enumerable.Range(0, 11).Select(i =>
			"insert into UserMain (UserId,HyType,IsVip,num,ZjName,JingYing,ReadSum,LoginTime) values ('pubAg" + i + "',2,1," + (9500100 + i) + ",'pub中介&" + i + "','pub二手&房',0,datetime('now','localtime','-" + i + " seconds'))")));
		// IsVip=0 must keep this agency off the list.
		site.Sql("insert into UserMain (UserId,HyType,IsVip,num,ZjName,LoginTime) values ('pubAgNo',2,0,9500200,'pub未认证',datetime('now','localtime'))");
		// HyType 3 marks a company: listed by ListCom only.
		site.Sql("insert into UserMain (UserId,HyType,IsVip,num,ZjName,JingYing,UserName,LoginTime) values ('pubCo',3,1,9500300,'pub公司','pub开&发','pub联系人',datetime('now','localtime'))");
		// Eleven rents for pubAg0 so its rent list on the member page pages too.
		var rent = Enumerable.Range(0, 11).Select(i => Listing(1, "pub东区", "pub中介租" + i, 800, user: "pubAg0", ago: i)).ToArray();
		string sale = Listing(2, "pub东区", "pub中介&售", 90, user: "pubAg0");

		var b = new WebForm(site);
		b.Get("/ListAgency.aspx");
		Assert.Contains("href=9500100.aspx target=_blank>pub中介&amp;0<", b.Html);
		Assert.Contains("pub二手&amp;房", b.Html);
		Assert.DoesNotContain("pub未认证", b.Html);
		Assert.DoesNotContain("pub公司", b.Html);
		PagesOfTen(b, "href=(\\d+)\\.aspx");

		b.Get("/ListCom.aspx");
		Assert.Contains("href=\"ShowCom.aspx?num=9500300\"", b.Html);
		Assert.Contains("pub开&amp;发", b.Html);
		Assert.DoesNotContain("pub中介&", b.Html);

		// The member page: profile, sale and rent lists (each paged), and a read counted.
		b.Get("/9500100.aspx");
		Assert.Contains("pub中介&amp;0", b.Text);
		Assert.Contains("pub二手&amp;房", b.Html);
		Assert.Contains(">pub中介&amp;售</a>", b.Html);
		Assert.Contains("InfoID=" + sale + " ", b.Html);
		Assert.Contains("InfoID=" + rent[0] + " ", b.Html);
		// rent[10] is the oldest, the eleventh, so it sits on page 2.
		Assert.DoesNotContain("InfoID=" + rent[10] + " ", b.Html);
		Assert.Equal("1", site.Sql("select ReadSum from UserMain where UserId='pubAg0'"));
		// The rent list's pager is inside the ShowVip1 control, hence the prefixed name.
		Page(b, 2, "ShowVip1$AspNetPager2");
		Assert.Contains("InfoID=" + rent[10] + " ", b.Html);
		Assert.DoesNotContain("InfoID=" + rent[0] + " ", b.Html);

		// A company's page has no listings; ShowCom shows its profile.
		b.Get("/9500300.aspx");
		Assert.Contains("pub公司", b.Text);
		Assert.DoesNotContain("出售房源", b.Text);
		b.Get("/ShowCom.aspx?num=9500300");
		foreach (string s in new[] { "pub公司", "pub开&amp;发", "pub联系人" })
			Assert.Contains(s, b.Text);
	}
}
