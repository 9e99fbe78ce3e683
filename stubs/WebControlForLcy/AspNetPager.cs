// Stand-in for the WebControlForLcy paging control (the original assembly is not to be had):
// AspNetPager keeps RecordCount, PageSize and CurrentPageIndex (from 1) in view state, renders
// one link a page that posts back, and raises PageChanged with the page that was clicked.
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace WebControlForLcy
{
	public delegate void PageChangedEventHandler(object src, PageChangedEventArgs e);

	public class PageChangedEventArgs : EventArgs
	{
		public readonly int NewPageIndex;
		public PageChangedEventArgs(int newPageIndex) { NewPageIndex = newPageIndex; }
	}

	public class AspNetPager : WebControl, IPostBackEventHandler
	{
		public event PageChangedEventHandler PageChanged;

		public int RecordCount
		{
			get { object o = ViewState["RecordCount"]; return o == null ? 0 : (int)o; }
			set { ViewState["RecordCount"] = value; }
		}

		public int PageSize
		{
			get { object o = ViewState["PageSize"]; return o == null ? 10 : (int)o; }
			set { ViewState["PageSize"] = value; }
		}

		public int CurrentPageIndex
		{
			get { object o = ViewState["CurrentPageIndex"]; return o == null ? 1 : (int)o; }
			set { ViewState["CurrentPageIndex"] = value; }
		}

		public int PageCount
		{
			get { return PageSize <= 0 ? 1 : Math.Max(1, (RecordCount + PageSize - 1) / PageSize); }
		}

		public void RaisePostBackEvent(string eventArgument)
		{
			int page = Math.Min(Math.Max(1, int.Parse(eventArgument)), PageCount);
			if (PageChanged != null)
				PageChanged(this, new PageChangedEventArgs(page));
		}

		protected override void Render(HtmlTextWriter writer)
		{
			writer.Write("<div class=\"pager\" id=\"" + ClientID + "\">共" + RecordCount + "条 第" + CurrentPageIndex + "/" + PageCount + "页 ");
			for (int i = 1; i <= PageCount; i++)
			{
				if (i == CurrentPageIndex)
					writer.Write("<b>" + i + "</b> ");
				else
					writer.Write("<a href=\"" + Page.ClientScript.GetPostBackClientHyperlink(this, i.ToString()) + "\">" + i + "</a> ");
			}
			writer.Write("</div>");
		}
	}
}
