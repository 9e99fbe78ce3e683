// Stand-in for WebControlForLcy.ConfirmLinkButton: a LinkButton that asks the browser for
// confirmation before it posts back.
using System.Web.UI;
using System.Web.UI.WebControls;

namespace WebControlForLcy
{
	public class ConfirmLinkButton : LinkButton
	{
		public string ConfirmText
		{
			get { object o = ViewState["ConfirmText"]; return o == null ? "确定吗？" : (string)o; }
			set { ViewState["ConfirmText"] = value; }
		}

		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			writer.AddAttribute("onclick", "return confirm('" + ConfirmText.Replace("'", "\\'") + "');");
			base.AddAttributesToRender(writer);
		}
	}
}
