<%@ Application Language="C#" %>
<script runat="server">
	// The posting limits and the site name, as Admin/Config.aspx refreshes them after a save.
	void Application_Start(object sender, EventArgs e)
	{
		string[] A_str = GaltaVia.BLL.GetStyle();
		Application["ComName"] = A_str[2];
		Application["ShopPage"] = A_str[6];
		Application["GbPage"] = A_str[7];
	}
</script>
