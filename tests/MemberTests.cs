/*
 * Covers registration, the three login forms and the personal member area of User.aspx,
 * registering a fresh user per test under a unique name from NewUser. Because User.aspx prefixes
 * control names with an automatic id, helpers recover post names, option values by their text,
 * postback targets and alert text from the HTML. Lookups seeds the dropdown rows that PostHouse
 * then picks by their text. Tests check both the page and the database through site.Sql, and
 * insert rows in SQL where building them through the UI would take many steps.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace GaltaVia.Tests;

// Registration, login and the personal member area (User.aspx and its ?p= views).
[Collection("site")]
public class MemberTests(Site site)
{
	/// <summary>
	/// Shared by all tests and incremented with Interlocked, so concurrent calls get distinct
	/// names: NewUser("h") gives "memh_1", and the next call "memh_2".
	/// </summary>
	static int seq;
	static string NewUser(string tag) => "mem" + tag + "_" + Interlocked.Increment(ref seq);

	// The full post name of a control of the loaded user control (User.aspx gives it an automatic id).
	static string N(WebForm b, string id) => Regex.Match(b.Html, "name=\"([^\"]*\\$" + id + ")\"").Groups[1].Value;

	/// <summary>
	/// Finds the select by its name, then the first option whose text matches exactly, and returns
	/// its value, or "" if none matches.
	/// </summary>
	static string Option(WebForm b, string id, string text) =>
		Regex.Match(b.Html, "name=\"[^\"]*\\$" + id + "\"(?s:.*?)<option value=\"([^\"]*)\">" + Regex.Escape(text) + "<").Groups[1].Value;

	// The event target of the first __doPostBack link whose control id ends with id.
	static string Target(string html, string id) => Regex.Match(html, "__doPostBack\\((?:'|&#39;)([^'&]*" + id + ")(?:'|&#39;)").Groups[1].Value;

	static string Alert(WebForm b) => b.Find("alert\\('([^']*)'");

	/// <summary>
	/// Each insert runs only when the name is absent, so any number of calls leaves one row per
	/// name.
	/// </summary>
	void Lookups() => site.Sql("insert into Shi(ShiName,Sort) select 'mem区',1 where not exists(select 1 from Shi where ShiName='mem区');"
		+ "insert into fangType(fangTypeName,Sort) select 'mem住宅',1 where not exists(select 1 from fangType where fangTypeName='mem住宅');"
		+ "insert into HuXi(HuXiName,Sort) select 'mem两室',1 where not exists(select 1 from HuXi where HuXiName='mem两室');"
		+ "insert into ZhuangXu(ZhuangXuName,Sort) select 'mem精装',1 where not exists(select 1 from ZhuangXu where ZhuangXuName='mem精装');");

	// Posts one listing through a ?p= form of User.aspx and returns the alert the page answers with.
	static string PostHouse(WebForm b, string view, string addr)
	{
		// The view is loaded before each post so that N and Option read that form's names and
		// option values.
		b.Get("/User.aspx?p=" + view);
		b.Post(new()
		{
			[N(b, "dropArea")] = Option(b, "dropArea", "mem区"), [N(b, "Addr")] = addr,
			[N(b, "dropHouseType")] = Option(b, "dropHouseType", "mem住宅"), [N(b, "HuXi")] = Option(b, "HuXi", "mem两室"),
			[N(b, "ZhuangXu")] = Option(b, "ZhuangXu", "mem精装"), [N(b, "Square")] = "80", [N(b, "Price")] = "50",
			[N(b, "LinkMan")] = "李四", [N(b, "Tel1")] = "024-1234", [N(b, "Tel2")] = "139", [N(b, "btnSubmit")] = "发布",
		});
		return Alert(b);
	}

	[Fact]
	public void RegistrationLandsInTheAreaOfEachTypeWithTheWelcomeMessageAndRefusesATakenName()
	{
		// Indexed by member type; index 0 is unused.
		string[] areas = { "", "/User.aspx", "/Agency.aspx", "/Com.aspx" };
		string first = "";
		for (int type = 1; type <= 3; type++)
		{
			string user = NewUser("r" + type);
			var b = Members.Register(site, user, type);
			Assert.EndsWith(areas[type], b.Url);
			if (type == 1)
			{
				first = user;
				Assert.Contains("这里是个人会员中心", b.Text);
			}
			Assert.Equal(type.ToString(), site.Sql("select HyType from UserMain where UserId='" + user + "'"));
			// Registration stores the type and writes one unread welcome message.
			Assert.Equal("欢迎加入 GaltaVia|0", site.Sql("select Title, IsRead from Megs where UserId='" + user + "'"));
		}

		var c = new WebForm(site);
		c.Get("/reg_more.aspx");
		Assert.Equal("请先选择一个会员类型！", Alert(c));
		c.Get("/reg_more.aspx?HyType=1");
		c.Post(new() { ["UserId"] = first, ["Button2"] = "检查用户名" });
		Assert.Equal("这个用户名已被占用了！", Alert(c));
		c.Post(new() { ["UserId"] = first + "x", ["Button2"] = "检查用户名" });
		Assert.Equal("可以使用!", Alert(c));
		// Registering the taken name again is refused and adds no second row.
		var again = Members.Register(site, first, 1, "other");
		Assert.Contains("这个用户名已被占用了！", again.Html);
		Assert.Equal("1", site.Sql("select count(*) from UserMain where UserId='" + first + "'"));
	}

	[Fact]
	public void LoginPageHomeBoxAndSmallBoxRefuseAWrongPasswordAndLogIn()
	{
		string user = NewUser("l");
		Members.Register(site, user, 1);

		var b = new WebForm(site);
		// Default.aspx sends a visitor who is not logged in to the login page, and a logged-in
		// personal member to User.aspx.
		b.Get("/Default.aspx");
		Assert.EndsWith("/Login.aspx", b.Url);
		b.Get("/User.aspx");
		Assert.EndsWith("/Login.aspx", b.Url);
		b.Get("/Login.aspx", "/User.aspx?p=UserEdit");
		b.Post(new() { ["UserName"] = user, ["Pwd"] = "wrong", ["ImageButton1.x"] = "1", ["ImageButton1.y"] = "1" });
		Assert.Equal("用户名或密码不正确！", Alert(b));
		b.Post(new() { ["UserName"] = user, ["Pwd"] = "pw", ["ImageButton1.x"] = "1", ["ImageButton1.y"] = "1" });
		// After login the browser ends on the address given as the second argument of the earlier
		// Get.
		Assert.EndsWith("/User.aspx?p=UserEdit", b.Url);
		b.Get("/Default.aspx");
		Assert.EndsWith("/User.aspx", b.Url);

		// The home box: a wrong password goes to the login page; after login it shows the type and the unread mail icon.
		var h = new WebForm(site);
		h.Get("/index.aspx");
		// The home box sits inside a user control, so its names come from N, and its image button
		// posts .x and .y.
		h.Post(new() { [N(h, "UserName")] = user, [N(h, "Pwd")] = "wrong", [N(h, "ImageButton1") + ".x"] = "1", [N(h, "ImageButton1") + ".y"] = "1" });
		Assert.EndsWith("/Login.aspx", h.Url);
		h.Get("/index.aspx");
		h.Post(new() { [N(h, "UserName")] = user, [N(h, "Pwd")] = "pw", [N(h, "ImageButton1") + ".x"] = "1", [N(h, "ImageButton1") + ".y"] = "1" });
		Assert.Contains("个人会员", h.Text);
		Assert.Contains("href=User.aspx?p=MyMegs", h.Html);

		// The small box: a failed login goes to Error.aspx, which hosts the box again.
		var e = new WebForm(site);
		e.Get("/Error.aspx");
		e.Post(new() { [N(e, "Text2")] = user, [N(e, "Password1")] = "wrong", [N(e, "Submit1")] = "登录" });
		Assert.EndsWith("/Error.aspx", e.Url);
		e.Post(new() { [N(e, "Text2")] = user, [N(e, "Password1")] = "pw", [N(e, "Submit1")] = "登录" });
		Assert.Contains("欢迎您，" + user, e.Text);
		e.Get("/Default.aspx");
		Assert.EndsWith("/User.aspx", e.Url);
	}

	[Fact]
	public void MemberEditsContactDetailsAndChangesPasswordAfterTheOldOne()
	{
		string user = NewUser("e");
		var b = Members.Register(site, user, 1);
		b.Get("/User.aspx?p=UserEdit");
		Assert.Contains("value=\"" + user + "@example.cn\"", b.Html);
		// The radio group's name is read from the Radio2 input; Radio2 is stored as 女.
		string sex = Regex.Match(b.Html, "value=\"Radio2\"[^>]*name=\"([^\"]*)\"").Groups[1].Value;
		b.Post(new() { [N(b, "UserName")] = "王五", [N(b, "UserMail")] = "w5@example.cn", [N(b, "City")] = "沈阳", [sex] = "Radio2", [N(b, "Button2")] = "修改" });
		Assert.Equal("信息已经修改成功！", Alert(b));
		Assert.Equal("王五|w5@example.cn|沈阳|女", site.Sql("select UserName,UserMail,City,Sex from UserMain where UserId='" + user + "'"));

		b.Get("/User.aspx?p=UserEditPwd");
		b.Post(new() { [N(b, "OldUserPassword")] = "bad", [N(b, "UserPassword")] = "new1", [N(b, "ComPassword")] = "new1", [N(b, "EditButton")] = "修改" });
		Assert.Equal("原密码不正确！", Alert(b));
		b.Post(new() { [N(b, "OldUserPassword")] = "pw", [N(b, "UserPassword")] = "new1", [N(b, "ComPassword")] = "new1", [N(b, "EditButton")] = "修改" });
		Assert.Equal("密码修改成功！", Alert(b));
		Assert.Equal("new1", site.Sql("select UserPassword from UserMain where UserId='" + user + "'"));
	}

	[Fact]
	public void ListingsArePostedWithinTheLimitOfEachTypeAndManagedInMyInfo()
	{
		Lookups();
		string user = NewUser("h");
		var b = Members.Register(site, user, 1);
		// ShopPage is 5: five sales go in, the sixth is refused, and rentals have their own count.
		for (int i = 1; i <= 5; i++)
			Assert.Equal("信息已经提交成功！", PostHouse(b, "UserAddHouse2", "mem卖" + i));
		Assert.Equal("个人会员仅能发布5条出租／出售信息！", PostHouse(b, "UserAddHouse2", "mem卖6"));
		Assert.Equal("信息已经提交成功！", PostHouse(b, "UserAddHouse", "mem租"));
		Assert.Equal("信息已经提交成功！", PostHouse(b, "UserQgHouse", "mem求租"));
		Assert.Equal("信息已经提交成功！", PostHouse(b, "UserQgHouse2", "mem求购"));
		// Rentals 1, sales 5, and one each of the two wanted types, grouped by InfoType.
		Assert.Equal("1|1\n2|5\n3|1\n4|1", site.Sql("select InfoType,count(*) from BuyInfo where UserID='" + user + "' group by InfoType"));
		Assert.Equal("mem区|mem精装|1|李四", site.Sql("select ShiName,ZhangXu,IsShow,LinkMan from BuyInfo where UserID='" + user + "' and InfoType=1"));
		// Rentals too stop at five.
		string more = "('" + user + "',1,1,'mem租x','2026-01-01 00:00:00')";
		// Four rentals inserted directly bring rentals to five, so the next rental is refused.
		site.Sql("insert into BuyInfo(UserID,InfoType,IsShow,Address,AddTime) values " + more + "," + more + "," + more + "," + more);
		Assert.Equal("个人会员仅能发布5条出租／出售信息！", PostHouse(b, "UserAddHouse", "mem租z"));

		b.Get("/User.aspx?p=UserMyInfo");
		// Green marks a shown listing; after the pause the same row turns red.
		Assert.Matches("mem卖1</a>\\s*\\| <font color =green>", b.Html);
		string row(string addr) => Regex.Match(b.Text, "\\| ([^|]*) \\| mem区 \\| " + addr + " ").Groups[1].Value;
		Assert.Equal("出售房屋", row("mem卖1"));
		Assert.Equal("求租房屋", row("mem求租"));
		Assert.Equal("出租房屋", row("mem租"));
		Assert.Equal("求购房屋", row("mem求购"));
		// The tempered (?!CheckBox1) stops the match from crossing another checkbox, so the name
		// found is the one in the row that holds addr.
		string Check(string addr) => Regex.Match(b.Html, "name=\"([^\"]*CheckBox1)\"(?:(?!CheckBox1).)*?>" + addr + "<", RegexOptions.Singleline).Groups[1].Value;
		b.Post(new() { [Check("mem卖1")] = "on", [N(b, "Stop")] = "暂停选中" });
		Assert.Equal("0", site.Sql("select IsShow from BuyInfo where UserID='" + user + "' and Address='mem卖1'"));
		Assert.Matches("mem卖1</a>\\s*\\| <font color =red>", b.Html);
		b.Post(new() { [Check("mem卖2")] = "on", [N(b, "Del")] = "删除选中" });
		Assert.Equal("", site.Sql("select InfoID from BuyInfo where UserID='" + user + "' and Address='mem卖2'"));
		Assert.DoesNotContain("mem卖2", b.Html);
	}

	[Fact]
	public void FavouritesAreListedAndTheCheckedOnesRemoved()
	{
		string user = NewUser("f");
		var b = Members.Register(site, user, 1);
		// The listings belong to another user; AddFav is called once for each of their ids.
		site.Sql("insert into BuyInfo(UserID,InfoType,IsShow,Num,ShiName,Address,AddTime) values ('memowner',1,1,'No1','mem区','mem收藏甲','2026-01-01 00:00:00'),('memowner',2,1,'No2','mem区','mem收藏乙','2026-01-01 00:00:00')");
		foreach (string id in site.Sql("select InfoID from BuyInfo where Address in ('mem收藏甲','mem收藏乙')").Split('\n'))
			b.Get("/AddFav.aspx?InfoID=" + id);
		b.Get("/User.aspx?p=UserMyFav");
		Assert.Contains("mem收藏甲", b.Html);
		Assert.Contains("共2条", b.Text);
		string check = Regex.Match(b.Html, "name=\"([^\"]*CheckBox1)\"(?:(?!CheckBox1).)*?>mem收藏乙<", RegexOptions.Singleline).Groups[1].Value;
		b.Post(new() { [check] = "on", [N(b, "DelButton")] = "删除选中" });
		Assert.DoesNotContain("mem收藏乙", b.Html);
		Assert.Contains("mem收藏甲", b.Html);
		Assert.Equal("1", site.Sql("select count(*) from Fav where UserId='" + user + "'"));
	}

	[Fact]
	public void MessagesArePagedReadAndDeleted()
	{
		string user = NewUser("m");
		var b = Members.Register(site, user, 1);
		for (int i = 1; i <= 10; i++)
			site.Sql("insert into Megs(UserId,Title,Content,IsRead,AddTime) values ('" + user + "','mem短信" + i + (i == 1 ? "&" : "") + "','内容" + i + "',0,'2099-01-01 00:00:" + (10 + i) + "')");
		b.Get("/User.aspx?p=MyMegs");
		Assert.Contains("mem短信10", b.Html);
		Assert.DoesNotContain("欢迎加入", b.Html);
		Assert.Contains(">mem短信1&amp;</a>", b.Html);
		// The welcome message is the oldest: it is on page 2, which the pager reaches.
		b.Post(new(), Target(b.Html, "AspNetPager1"), "2");
		Assert.Contains("欢迎加入 GaltaVia", b.Html);
		Assert.Contains("第2/2页", b.Text);
		string item = site.Sql("select ItemID from Megs where UserId='" + user + "' and Title like '欢迎%'");
		Assert.Contains("href=?p=MegShow&ItemID=" + item, b.Html);

		b.Get("/User.aspx?p=MegShow&ItemID=" + item);
		Assert.Contains("欢迎您注册成为本站会员", b.Text);
		b.Get("/User.aspx?p=MegShow&ItemID=" + site.Sql("select ItemID from Megs where UserId='" + user + "' and Title='mem短信1&'"));
		Assert.Contains(">mem短信1&amp;<", b.Html);
		Assert.Equal("1", site.Sql("select IsRead from Megs where ItemID=" + item));

		b.Get("/User.aspx?p=MyMegs");
		// Searching from the mem短信10 row onward makes the LinkButton2 found belong to that row.
		b.Post(new(), Target(b.Html.Substring(b.Html.IndexOf("mem短信10<")), "LinkButton2"));
		Assert.DoesNotContain("mem短信10<", b.Html);
		string check = Regex.Match(b.Html, "name=\"([^\"]*\\$Ch)\"(?:(?!\\$Ch\").)*?>mem短信9<", RegexOptions.Singleline).Groups[1].Value;
		b.Post(new() { [check] = "on", [N(b, "DelAll")] = "删除选中" });
		Assert.DoesNotContain("mem短信9<", b.Html);
		// Eleven messages minus the two deleted leaves 9.
		Assert.Equal("9", site.Sql("select count(*) from Megs where UserId='" + user + "'"));
	}

	[Fact]
	public void QuestionsAreAskedShownWithTheReplyPagedAndDeleted()
	{
		string user = NewUser("q");
		var b = Members.Register(site, user, 1);
		b.Get("/User.aspx?p=Quest");
		b.Post(new() { [N(b, "Title")] = "mem问题", [N(b, "Content")] = "怎样发布出租？", [N(b, "EditButton")] = "提交" });
		Assert.Equal("信息已提交!", Alert(b));
		Assert.Equal("怎样发布出租？|0", site.Sql("select Content,IsRe from Quest where UserId='" + user + "'"));
		b.Get("/User.aspx?p=Quest");
		Assert.Contains("没有回复", b.Text);
		// Replying to the first question and dating it before ten new ones pushes it to page 2.
		site.Sql("update Quest set ReContent='在会员中心发布', IsRe=1, AddTime='2001-01-01 00:00:00' where UserId='" + user + "'");
		for (int i = 1; i <= 10; i++)
			site.Sql("insert into Quest(UserId,Title,Content,IsRe,AddTime) values ('" + user + "','mem问" + i + "','内容',0,'2002-01-01 00:00:" + (10 + i) + "')");
		b.Get("/User.aspx?p=Quest");
		Assert.DoesNotContain("mem问题", b.Html);
		b.Post(new(), Target(b.Html, "AspNetPager1"), "2");
		Assert.Contains("mem问题", b.Html);
		Assert.Contains("在会员中心发布", b.Text);
		// The replied question is the only row on page 2, so the first LinkButton2 deletes it.
		b.Post(new(), Target(b.Html, "LinkButton2"));
		Assert.Equal("", site.Sql("select ItemID from Quest where UserId='" + user + "' and Title='mem问题'"));
	}

	[Fact]
	public void OrdersAreListedWithTheirTotalAndLines()
	{
		string user = NewUser("o");
		var b = Members.Register(site, user, 1);
		string num = "MEM" + user;
		site.Sql("insert into OrderList(OrderNum,UserId,OrderTime,RecName,RecPhone,PayType,PayPrice,UserRate,State) values ('" + num + "','" + user + "','2026-01-01 10:00:00','赵六','024-1','邮局汇款',10,'0.9',0);"
			+ "insert into OrderDetail(OrderNum,UserId,OrderTime,ProdName,BuyPrice,ShopSum) values ('" + num + "','" + user + "','2026-01-01 10:00:00','mem商品甲',12.5,2),('" + num + "','" + user + "','2026-01-01 10:00:00','mem商品乙',100,1)");
		b.Get("/User.aspx?p=MyOrder");
		// 2 x 12.5 + 100 = 125, at rate 0.9, plus 10 for delivery.
		Assert.Matches(num + ".*122\\.5.*未处理", b.Text);
		b.Get("/User.aspx?p=MyOrder_detail&OrderNum=" + num);
		// The line total is 12.5 x 2 = 25.
		Assert.Contains("mem商品甲 | 12.5 | 2 | 25", b.Text);
		Assert.Matches("商品合计： 125(\\.0)? ", b.Text);
		Assert.Matches("应付总额： 122\\.50? ", b.Text);
	}
}
