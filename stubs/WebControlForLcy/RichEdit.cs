// Stand-in for WebControlForLcy.RichEdit: an HTML text box; Text holds the HTML that was posted.
using System.Web.UI.WebControls;

namespace WebControlForLcy
{
	public class RichEdit : TextBox
	{
		public RichEdit()
		{
			TextMode = TextBoxMode.MultiLine;
			Rows = 12;
			Columns = 70;
		}
	}
}
