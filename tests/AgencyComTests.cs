/*
 * Drives the agency and company member areas through WebForm. Each test registers fresh members
 * with Members.Register, then checks each view by its alert text and by reading the database
 * directly through site.Sql. Most tests loop over Both, so the same steps run for type 2 on
 * Agency.aspx and for type 3 on Com.aspx, with the type appended to user names so the two passes
 * never share a row. Small helpers read posted control names, alerts, the pager target, row
 * checkboxes and list entries out of the rendered HTML. Where a rule depends on certification, a
 * test first meets the refusal, then sets IsVip=1 in SQL and repeats the same post.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace GaltaVia.Tests;

// The agency (type 2, Agency.aspx) and company (type 3, Com.aspx) member areas.
[Collection("site")]
public class AgencyComTests(Site site)
{
	/// <summary>
	/// Pairs the member type with its page name: the type goes into user names and Register calls,
	/// and the name builds URLs such as "/Agency.aspx?p=Agency_Info".
	/// </summary>
	static readonly (int type, string host)[] Both = { (2, "Agency"), (3, "Com") };

	// The posted name of a control of the loaded view, by its ID.
	static string N(WebForm b, string id) => b.Find("name=\"([^\"]*\\$" + id + ")\"");

	/// <summary>
	/// These views report success or refusal through a script alert, so tests compare the first
	/// single-quoted alert argument literally.
	/// </summary>
	static string Alert(WebForm b) => b.Find(@"alert\('([^']*)'");

	/// <summary>
	/// The pager's postback target, used as the event target of a post whose argument is the page
	/// number, as in Post(new(), Pager(b), "2").
	/// </summary>
	static string Pager(WebForm b) => b.Find(@"__doPostBack\('([^']*AspNetPager1)'");

	/// <summary>
	/// All row checkbox names in document order, so index 0 is the first row shown and index 1 the
	/// second.
	/// </summary>
	static List<string> Checks(WebForm b) =>
		Regex.Matches(b.Html, "name=\"([^\"]*\\$CheckBox1)\"").Select(m => m.Groups[1].Value).ToList();

	// Titles of the article list, or numbers of the listing list, in the order shown.
	static List<string> Shown(WebForm b, string page) =>
		Regex.Matches(b.Html, page + @"\?\w+=\d+"" target=""_blank"">([^<]*)</a>").Select(m => m.Groups[1].Value).ToList();

	/// <summary>
	/// A personal member (type 1) is refused by both hosts, and each host admits only its own type.
	/// </summary>
	[Fact]
	public void EachHostTakesOnlyItsOwnMemberTypeAndLoadsTheMemberViews()
	{
		var personal = Members.Register(site, "ac_user1", 1);
		foreach (var (_, host) in Both)
		{
			personal.Get("/" + host + ".aspx");
			Assert.EndsWith("/Login.aspx", personal.Url);
		}
		foreach (var (type, host) in Both)
		{
			// Register leaves the browser on the landing page, which must link to the host's own
			// Info view.
			var b = Members.Register(site, "ac_host" + type, type);
			Assert.Contains(host + ".aspx?p=" + host + "_Info", b.Html);
			Assert.Contains("欢迎进入", b.Text);
			// The other host sends this type to the login page as well.
			b.Get("/" + (type == 2 ? "Com" : "Agency") + ".aspx");
			Assert.EndsWith("/Login.aspx", b.Url);
			b.Get("/" + host + ".aspx?p=MyMegs");
			// The list link is unquoted; the capture keeps "?p=MegShow&ItemID=n" so it can be
			// appended to the host page. It relies on the welcome message that registration
			// writes.
			string show = b.Find(@"href=(\?p=MegShow&ItemID=\d+)");
			b.Get("/" + host + ".aspx" + show);
			Assert.Contains("返回短信列表", b.Text);
			b.Get("/" + host + ".aspx?p=Quest");
			Assert.Contains("向本站提问", b.Text);
		}
	}

	[Fact]
	public void ProfileWithLogoContactDetailsAndPasswordAreSaved()
	{
		foreach (var (type, host) in Both)
		{
			string user = "ac_info" + type;
			var b = Members.Register(site, user, type);
			b.Get("/" + host + ".aspx?p=" + host + "_Info");
			// Before any upload the Info view shows the default logo.
			Assert.Contains("src=\"/UpLoad/logo.gif\"", b.Html);
			b.Post(new() { [N(b, "ZjName")] = "ac甲公司", [N(b, "UserName")] = "张三", [N(b, "Tel1")] = "024-1", [N(b, "UserMail")] = "z@example.cn", [N(b, "Address")] = "ac路1号", [N(b, "JingYing")] = "二手房", [N(b, "Info")] = "ac简介", [N(b, "Button2")] = "保存资料" });
			Assert.Equal("信息已经修改成功！", Alert(b));
			// The stored Logo name ignores the sent name "logo.png": it is 14 digits, 32 hex
			// characters and ".jpg", and the three bytes land unchanged under UpLoad.
			b.Post(new() { [N(b, "Button1")] = "上传" }, upload: (N(b, "File1"), "logo.png", new byte[] { 1, 2, 3 }));
			Assert.Equal("上传成功!", Alert(b));
			string logo = site.Sql("select Logo from UserMain where UserId='" + user + "'");
			Assert.Matches(@"^\d{14}[0-9a-f]{32}\.jpg$", logo);
			Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(Path.Combine(site.Root, "GaltaVia/src/UpLoad", logo)));
			b.Get("/" + host + ".aspx?p=" + host + "_Info");
			Assert.Contains("src=\"/UpLoad/" + logo + "\"", b.Html);
			Assert.Contains("value=\"ac甲公司\"", b.Html);
			Assert.Contains("ac简介", b.Html);

			b.Get("/" + host + ".aspx?p=" + host + "_UserEdit");
			// On this view the sex radio group posts under the plain name "Sex", not a prefixed
			// one; Radio1 is stored as 男.
			b.Post(new() { [N(b, "UserMail")] = "new@example.cn", [N(b, "Mobile")] = "139", [N(b, "City")] = "沈阳", ["Sex"] = "Radio1", [N(b, "Button2")] = "保存" });
			Assert.Equal("信息已经修改成功！", Alert(b));
			// site.Sql returns the columns of a row joined by '|' and separate rows joined by
			// newlines, as the assertions in this file read it.
			Assert.Equal("new@example.cn|139|沈阳|男", site.Sql("select UserMail,tel2,City,Sex from UserMain where UserId='" + user + "'"));

			b.Get("/" + host + ".aspx?p=" + host + "_UserEditPwd");
			// A wrong old password is refused first; then "pw", the password Register gives, is
			// accepted, and the new one is stored as posted.
			b.Post(new() { [N(b, "OldUserPassword")] = "wrong", [N(b, "UserPassword")] = "np", [N(b, "EditButton")] = "修改" });
			Assert.Equal("原密码不正确！", Alert(b));
			b.Post(new() { [N(b, "OldUserPassword")] = "pw", [N(b, "UserPassword")] = "np", [N(b, "EditButton")] = "修改" });
			Assert.Equal("密码修改成功！", Alert(b));
			Assert.Equal("np", site.Sql("select UserPassword from UserMain where UserId='" + user + "'"));
		}
	}

	[Fact]
	public void CertificationIsAppliedForWithAFreeNumberAndShowsTheMemberPage()
	{
		foreach (var (type, host) in Both)
		{
			// The number ends with the type, so the agency and company passes apply for different
			// numbers.
			string user = "ac_rz" + type, num = "77100" + type;
			var b = Members.Register(site, user, type);
			b.Get("/" + host + ".aspx?p=" + host + "_Num");
			Assert.Contains("未开通", b.Text);
			b.Get("/" + host + ".aspx?p=" + host + "_RenZheng");
			b.Post(new() { [N(b, "Num")] = num, [N(b, "Button1")] = "检查号码" });
			Assert.Equal("这个号码可以使用！", Alert(b));
			// Submitting marks the member as pending (IsVip -1) and stores the number straight
			// away.
			b.Post(new() { [N(b, "Num")] = num, [N(b, "OkButton")] = "提交申请" });
			Assert.Equal("申请已经提交，等待审核中！", Alert(b));
			Assert.Equal("-1|" + num, site.Sql("select IsVip,num from UserMain where UserId='" + user + "'"));
			b.Get("/" + host + ".aspx?p=" + host + "_Num");
			Assert.Contains("审核中", b.Text);

			// A second member of the same type finds the number taken while the first application
			// is still pending.
			var other = Members.Register(site, "ac_rzb" + type, type);
			other.Get("/" + host + ".aspx?p=" + host + "_RenZheng");
			other.Post(new() { [N(other, "Num")] = num, [N(other, "Button1")] = "检查号码" });
			Assert.Equal("这个号码已经被申请过了！", Alert(other));

			// Approval is done directly in SQL; after it the Num view links the number to its own
			// page, "num.aspx".
			site.Sql("update UserMain set IsVip=1 where UserId='" + user + "'");
			b.Get("/" + host + ".aspx?p=" + host + "_Num");
			Assert.Contains("<a href=" + num + ".aspx target=_blank><font color=#0000cd>" + num + "</font></a>", b.Html);
		}
	}

	[Fact]
	public void ArticlesWaitForTheAdminArePagedAndACertifiedMemberMovesThemToTheTop()
	{
		foreach (var (type, host) in Both)
		{
			string user = "ac_news" + type;
			var b = Members.Register(site, user, type);
			b.Get("/" + host + ".aspx?p=" + host + "_new");
			// Dropdown value "2" becomes ClassID 2, the rich text is stored as posted HTML, and
			// IsShow is 0 until the admin approves, which the list shows as 待审.
			b.Post(new() { [N(b, "Title")] = "ac文章0", [N(b, "DropDownList1")] = "2", [N(b, "RichEdit1")] = "<p>ac<b>内容</b></p>", [N(b, "EditButton")] = "发表" });
			Assert.Equal("信息已经发布", Alert(b));
			Assert.Equal("2|0|<p>ac<b>内容</b></p>", site.Sql("select ClassID,IsShow,Content from News where UserId='" + user + "'"));
			// Makes the posted article newer than eleven shown articles numbered 1 to 11. That
			// gives twelve rows listed newest first, ten per page: page 1 holds 0 and then 11 down
			// to 3, and page 2 holds 2 and 1.
			site.Sql("update News set AddTime='2020-02-01 10:00:00' where UserId='" + user + "';" + string.Concat(Enumerable.Range(1, 11).Select(i =>
				$"insert into News (Title,Content,UserId,ClassID,IsShow,AddTime) values ('ac文章{i}','c','{user}',1,1,'2020-01-{i:00} 10:00:00');")));

			b.Get("/" + host + ".aspx?p=" + host + "_New_List");
			Assert.Equal("ac文章0", Shown(b, "ShowNews.aspx")[0]);
			Assert.Contains("ac文章0 | 政策法规 | 待审", b.Text);
			b.Post(new(), Pager(b), "2");
			Assert.Equal(new[] { "ac文章2", "ac文章1" }, Shown(b, "ShowNews.aspx"));

			// On page 2, index 1 is the checkbox of ac文章1. The same post is refused until IsVip=1
			// and then succeeds, moving the oldest article to the head of the list.
			var move = new Dictionary<string, string> { [Checks(b)[1]] = "on", [N(b, "ButtonPm")] = "置顶" };
			b.Post(move);
			Assert.Equal("本功能仅限认证会员使用！", Alert(b));
			site.Sql("update UserMain set IsVip=1 where UserId='" + user + "'");
			b.Post(move);
			Assert.Equal("操作完成！", Alert(b));
			b.Get("/" + host + ".aspx?p=" + host + "_New_List");
			Assert.Equal("ac文章1", Shown(b, "ShowNews.aspx")[0]);
		}
	}

	// Adds a lookup row and returns its key.
	string Lookup(string table, string column) =>
		site.Sql($"insert into {table} ({column},Sort) values ('ac{table}',1); select last_insert_rowid();");

	[Fact]
	public void PostingLimitHoldsForAMemberNotCertifiedAndNotForACertifiedOne()
	{
		// Each lookup key is posted as a dropdown value, and the stored listing must carry the
		// row's name rather than the key.
		string shi = Lookup("Shi", "ShiName"), fang = Lookup("fangType", "fangTypeName"), huxi = Lookup("HuXi", "HuXiName"), zx = Lookup("ZhuangXu", "ZhuangXuName");
		string user = "ac_post";
		var b = Members.Register(site, user, 2);
		// Loads the view fresh so N reads that form's control names, posts one complete listing,
		// and returns the alert.
		string Post(string view)
		{
			b.Get("/Agency.aspx?p=" + view);
			b.Post(new() { [N(b, "dropArea")] = shi, [N(b, "Addr")] = "ac路", [N(b, "dropHouseType")] = fang, [N(b, "HuXi")] = huxi, [N(b, "ZhuangXu")] = zx, [N(b, "Price")] = "99", [N(b, "LinkMan")] = "z", [N(b, "Tel1")] = "1", [N(b, "Tel2")] = "2", [N(b, "btnSubmit")] = "发布" });
			return Alert(b);
		}
		// Each view posts its own InfoType, and the limit is counted per type, so the sale view is
		// unaffected by the rental count.
		foreach (var (view, infoType) in new[] { ("Agency_UserAddHouse", 1), ("Agency_UserAddHouse2", 2) })
		{
			// GbPage is 10: nine listings of the type already, the tenth goes in, the eleventh not.
			site.Sql(string.Concat(Enumerable.Range(1, 9).Select(i => $"insert into BuyInfo (UserID,InfoType,HyType,IsShow,AddTime) values ('{user}',{infoType},2,1,'2020-01-0{i} 10:00:00');")));
			Assert.Equal("信息已经提交成功！", Post(view));
			Assert.Equal("未认证会员仅能发布10条出租／出售信息！", Post(view));
			// The count stays at 10, so the refused post wrote no row.
			Assert.Equal("10", site.Sql($"select count(*) from BuyInfo where UserID='{user}' and InfoType={infoType}"));
		}
		// The first row by InfoType comes from the rental view: the lookup keys are stored as
		// names, the price as 99.0, and HyType 2 comes from the member type.
		Assert.Equal("ac路|acShi|acZhuangXu|99.0|1|2", site.Sql($"select Address,ShiName,ZhangXu,Price,InfoType,HyType from BuyInfo where UserID='{user}' and Address='ac路' order by InfoType limit 1"));
		// Once certified, both views accept an eleventh listing, leaving 11 rows of each type.
		site.Sql("update UserMain set IsVip=1 where UserId='" + user + "'");
		Assert.Equal("信息已经提交成功！", Post("Agency_UserAddHouse"));
		Assert.Equal("信息已经提交成功！", Post("Agency_UserAddHouse2"));
		Assert.Equal("11|11", site.Sql($"select count(*) from BuyInfo where UserID='{user}' group by InfoType order by InfoType").Replace("\n", "|"));
	}

	[Fact]
	public void ListingsArePausedPublishedDeletedAndMovedToTheTop()
	{
		string user = "ac_list";
		var b = Members.Register(site, user, 2);
		// 2 - i % 2 alternates types: odd i gives 1 (rental, e.g. acNo11) and even i gives 2
		// (sale, e.g. acNo12), which is what the list labels show.
		site.Sql(string.Concat(Enumerable.Range(1, 12).Select(i => $"insert into BuyInfo (Num,UserID,InfoType,HyType,IsShow,AddTime) values ('acNo{i}','{user}',{2 - i % 2},2,1,'2020-01-{i:00} 10:00:00');")));
		b.Get("/Agency.aspx?p=Agency_UpList");
		// Newest first, ten per page, so page 2 holds only acNo2 and acNo1.
		Assert.Equal("acNo12", Shown(b, "ShowHouse.aspx")[0]);
		Assert.Contains("acNo12 | 出售房屋", b.Text);
		Assert.Contains("acNo11 | 出租房屋", b.Text);
		b.Post(new(), Pager(b), "2");
		Assert.Equal(new[] { "acNo2", "acNo1" }, Shown(b, "ShowHouse.aspx"));
		string acNo1 = $"select IsShow from BuyInfo where Num='acNo1' and UserID='{user}'";
		// Index 1 on page 2 is acNo1. The following posts assume the view stays on page 2, so the
		// same index targets acNo1 again.
		b.Post(new() { [Checks(b)[1]] = "on", [N(b, "Stop")] = "暂停" });
		Assert.Equal("0", site.Sql(acNo1));
		b.Post(new() { [Checks(b)[1]] = "on", [N(b, "Button1")] = "重新发布" });
		Assert.Equal("1", site.Sql(acNo1));
		var move = new Dictionary<string, string> { [Checks(b)[1]] = "on", [N(b, "ButtonPm")] = "置顶" };
		b.Post(move);
		Assert.Equal("本功能仅限认证会员使用！", Alert(b));
		site.Sql("update UserMain set IsVip=1 where UserId='" + user + "'");
		b.Post(move);
		Assert.Equal("操作完成！", Alert(b));
		b.Get("/Agency.aspx?p=Agency_UpList");
		Assert.Equal("acNo1", Shown(b, "ShowHouse.aspx")[0]);
		// After the move acNo1 heads the list, so index 0 deletes it, and the IsShow query then
		// returns no row.
		b.Post(new() { [Checks(b)[0]] = "on", [N(b, "Del")] = "删除" });
		Assert.Equal("", site.Sql(acNo1));

		// InfoType=2 limits the list to the six sales, newest first.
		b.Get("/Agency.aspx?p=Agency_UserMyInfo&InfoType=2");
		Assert.Equal(new[] { "acNo12", "acNo10", "acNo8", "acNo6", "acNo4", "acNo2" }, Shown(b, "ShowHouse.aspx"));
		Assert.DoesNotContain("出租房屋", b.Text);
		b.Post(new() { [Checks(b)[0]] = "on", [N(b, "Stop")] = "暂停" });
		Assert.Equal("0", site.Sql($"select IsShow from BuyInfo where Num='acNo12' and UserID='{user}'"));
		// Deleting acNo12 leaves five of the six sales.
		b.Post(new() { [Checks(b)[0]] = "on", [N(b, "Del")] = "删除" });
		Assert.Equal("5", site.Sql($"select count(*) from BuyInfo where UserID='{user}' and InfoType=2"));
	}
}
