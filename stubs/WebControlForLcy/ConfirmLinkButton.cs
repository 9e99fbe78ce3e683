// Stand-in for WebControlForLcy.ConfirmLinkButton: a LinkButton that asks the browser for
// confirmation before it posts back.
using System.Web.UI;
using System.Web.UI.WebControls;

namespace WebControlForLcy
{
	public class ConfirmLinkButton : LinkButton
	{
		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			writer.AddAttribute("onclick", "return confirm('确定吗？');");
			base.AddAttributesToRender(writer);
		}
	}
}
