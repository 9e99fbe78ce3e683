/*
 * Checks a user name and password against UserMain and, on success, sends the user back to where
 * they came from. The first load keeps Request.UrlReferrer in ViewState so it survives the
 * postback from ImageButton1. The click builds the query and asks BLL.Login to judge it. On
 * success it updates the login time for the user id in Session and redirects to the stored URL, or
 * to Default.aspx if none was stored.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace GaltaVia
{
	/// <summary>
	/// Login 的摘要说明。
	/// </summary>
	public class Login : System.Web.UI.Page
	{
		
		protected DataBase obj = new DataBase();
		protected System.Web.UI.WebControls.ImageButton ImageButton1;
		protected System.Web.UI.HtmlControls.HtmlInputText UserName;
		protected System.Web.UI.HtmlControls.HtmlInputText Pwd;
		protected System.Web.UI.WebControls.Label Label1;
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!IsPostBack)
			{
				// UrlReferrer is null when the request carries no Referer header, and a null entry
				// later selects Default.aspx.
				this.ViewState["url"] = this.Page.Request.UrlReferrer;				
			}	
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.ImageButton1.Click += new System.Web.UI.ImageClickEventHandler(this.ImageButton1_Click);
			this.Load += new System.EventHandler(this.Page_Load);		
		}
		#endregion

		private static string SqlStr(string s)
		{
			// SqlStr turns null into an empty string and doubles each single quote, so O'Neil
			// becomes O''Neil and fits inside the quoted literal.
			if(s == null)
				return "";
			return s.Replace("'","''");
		}

		private void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			string LoginStr="select * from UserMain where UserId='"+SqlStr(UserName.Value)+"' and UserPassword='"+SqlStr(Pwd.Value)+"'";
			BLL bll =new BLL(); 
			if(bll.Login(LoginStr))
			{
				bll.Login(LoginStr);
				bll.UpdateLoginTime(Convert.ToString(Session["UserId"]));
				
				// Convert.ToString produces the referrer's URL text for the redirect.
				Response.Redirect(this.ViewState["url"]==null?"Default.aspx":Convert.ToString(this.ViewState["url"]));
				
			}
			else
				Response.Write(Tool.java_page("用户名或密码不正确！"));
		}
	}
}
