/*
 * Puts a member area behind BLL.IsHy_1, redirecting to Login.aspx when that check fails, and loads
 * one user control from UserControls into PlaceHolder1. The p query parameter names the control
 * without its .ascx extension. Without p, WelCome.ascx is loaded.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;

namespace GaltaVia
{
	/// <summary>
	/// WebForm1 的摘要说明。
	/// </summary>
	public class User : System.Web.UI.Page
	{

		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.PlaceHolder PlaceHolder1;
		private void Page_Load(object sender, System.EventArgs e)
		{
			BLL bll=new BLL();
			if(bll.IsHy_1()==false)
				{
					Response.Redirect("Login.aspx");
				}
			string control="UserControls/WelCome.ascx";
			if(Request.QueryString["p"]!=null)
			{
				string baseDir=VirtualPathUtility.Combine(VirtualPathUtility.AppendTrailingSlash(TemplateSourceDirectory),"UserControls/");
				string path=VirtualPathUtility.Combine(baseDir,Request.QueryString["p"]+".ascx");
				// The combined path is kept only if it still lies under baseDir. For example, p
				// "Edit" loads UserControls/Edit.ascx, while "../Other" resolves outside the
				// folder and falls back to WelCome.ascx.
				if(path.StartsWith(baseDir,StringComparison.OrdinalIgnoreCase))
				{
					control=path;
				}
			}
			// The control is loaded on every request, postbacks included, because the page does
			// not recreate dynamically added controls on its own.
			System.Web.UI.Control ctrl = LoadControl(control);
			PlaceHolder1.Controls.Add(ctrl);
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{		
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
