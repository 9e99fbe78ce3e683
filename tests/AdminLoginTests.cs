/*
 * Tests the login of the site administration, and supplies login helpers the other tests use. Each
 * helper opens a fresh WebForm session, reads the check code the login page prints in the element
 * with id Card, and posts it with the user name and password.
 */
using Xunit;

namespace GaltaVia.Tests;

/// <summary>
/// Tests in the "site" collection share one Site fixture.
/// </summary>
[Collection("site")]
public class AdminLoginTests(Site site)
{
	// Logs in at /Admin/Login.aspx with the check code the page shows.
	public static WebForm SiteAdmin(Site site, string user = "admin", string pwd = "admin", bool rightCode = true)
	{
		var b = new WebForm(site);
		b.Get("/Admin/Login.aspx");
		// The check code is read from this same session's page, so it matches what the server
		// expects for it.
		string card = b.Find("id=\"Card\">(\\d+)<");
		// With rightCode false, "0000" is sent instead of the code the page showed.
		b.Post(new() { ["t1"] = user, ["t2"] = pwd, ["compcn"] = rightCode ? card : "0000", ["Submit1"] = "登录" });
		return b;
	}

	public static WebForm FcAdmin(Site site, string user = "admin", string pwd = "admin")
	{
		var b = new WebForm(site);
		b.Get("/fcAdmin/Login.aspx");
		// The /fcAdmin area is logged in the same way, always with the displayed code.
		b.Post(new() { ["t1"] = user, ["t2"] = pwd, ["compcn"] = b.Find("id=\"Card\">(\\d+)<"), ["Submit1"] = "登录" });
		return b;
	}

	[Fact]
	public void SiteAdminLoginNeedsTheCheckCodeAndTheConfiguredCredentials()
	{
		// A wrong check code keeps the browser on the login page with the check-code error.
		var b = SiteAdmin(site, rightCode: false);
		Assert.Contains("认证码不正确", b.Html);
		Assert.Contains("/Admin/Login.aspx", b.Url);
		// The right code with a wrong password gives the user-name-or-password error; only both
		// right lead to Main.aspx.
		b = SiteAdmin(site, pwd: "wrong");
		Assert.Contains("用户名或密码不正确", b.Html);
		b = SiteAdmin(site);
		Assert.EndsWith("/Admin/Main.aspx", b.Url);
	}
}
