/*
 * Shows one of two panels depending on whether BLL reports a logged-in user, and handles the login
 * button. Every load runs the panel check. A click builds a UserMain query from the escaped user
 * id and password and passes it to BLL.Login, then either refreshes the panels or redirects to
 * Error.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


namespace GaltaVia.UserControls
{
	/// <summary>
	///		UserLogin 的摘要说明。
	/// </summary>
	public class UserLogin : System.Web.UI.UserControl
	{
		protected System.Web.UI.HtmlControls.HtmlInputText Text2;
		protected System.Web.UI.HtmlControls.HtmlInputText Password1;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Panel Panel2;
		protected System.Web.UI.HtmlControls.HtmlInputButton Submit1;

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
			this.Submit1.ServerClick += new System.EventHandler(this.Submit1_ServerClick);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Page_Load(object sender, System.EventArgs e)
		{
			IsLogin();
		}
        
		//是否登陆
		public void IsLogin()
		{
			BLL _BLL=new BLL();
			// Panel2 is shown for a logged-in user and Panel1 otherwise, so exactly one panel is
			// visible after each call.
			if(_BLL.IsLogin())
			{
				this.Panel1.Visible=false;
				this.Panel2.Visible=true;
			}
			else
			{
				this.Panel1.Visible=true;
				this.Panel2.Visible=false;
			}
		}

		//转义SQL字符串中的单引号
		private static string SqlText(string value)
		{
			return value == null ? "" : value.Replace("'", "''");
		}

		//登录web控件
		private void Submit1_ServerClick(object sender, System.EventArgs e)
		{         
			string loginSql = "select * from UserMain where UserId='"+SqlText(Text2.Value)+"'" + " and UserPassword='"+SqlText(Password1.Value)+"'";
			BLL _BLL=new BLL();
			if(_BLL.Login(loginSql))
			{
				_BLL.Login(loginSql);
				// Load has already run the check before this click event, so it runs again here to
				// switch the panels once the login succeeds.
				IsLogin();
			}
			else
			{     
				Response.Redirect("Error.aspx");
			}
		}
	}
}
