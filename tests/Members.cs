namespace GaltaVia.Tests;

public static class Members
{
	// Registers a member of the given type through reg_more.aspx; the browser is then logged in
	// and stands on the member's area.
	public static WebForm Register(Site site, string user, int hyType, string password = "pw")
	{
		var b = new WebForm(site);
		b.Get("/reg_more.aspx?HyType=" + hyType);
		b.Post(new() { ["UserId"] = user, ["UserPassword"] = password, ["Password2"] = password, ["UserMail"] = user + "@example.cn", ["Quest"] = "q", ["Anser"] = "a", ["UserName"] = user, ["ButtonOk"] = "注册" });
		return b;
	}
}
