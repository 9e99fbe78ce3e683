// Stand-in for the FCKeditor.Net control (assembly FredCK.FCKeditorV2): a text area whose
// Value is the HTML that was posted back.
using System.Collections.Specialized;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace FredCK.FCKeditorV2
{
	public class FCKeditor : Control, IPostBackDataHandler
	{
		public string Value
		{
			get { object o = ViewState["Value"]; return o == null ? "" : (string)o; }
			set { ViewState["Value"] = value; }
		}

		public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
		{
			Value = postCollection[postDataKey];
			return false;
		}

		public void RaisePostDataChangedEvent() { }

		protected override void OnPreRender(System.EventArgs e)
		{
			Page.RegisterRequiresPostBack(this);
			base.OnPreRender(e);
		}

		protected override void Render(HtmlTextWriter writer)
		{
			writer.Write("<textarea name=\"" + UniqueID + "\" id=\"" + ClientID + "\" rows=\"16\" cols=\"80\">" + HttpUtility.HtmlEncode(Value) + "</textarea>");
		}
	}
}
