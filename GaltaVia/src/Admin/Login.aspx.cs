/*
 * Checks a typed four-digit code and the administrator name and password, then opens an admin
 * session. The code is random and kept in a label, and the credentials are the first two
 * BLL.GetStyle entries passed through Security.DecryptPassWord. A successful login prunes old
 * ShopCard rows and redirects to Main.aspx.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace GaltaVia.Admin
{
	/// <summary>
	/// Login 的摘要说明。
	/// </summary>
	public class Login : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox t1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.TextBox t2;
		protected System.Web.UI.WebControls.TextBox compcn;
		protected System.Web.UI.WebControls.Label Card;
		protected System.Web.UI.HtmlControls.HtmlInputButton Submit1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.Label ip;
		protected System.Web.UI.WebControls.TextBox My;
		public Security security=new Security(); 
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!Tool.IsMyPage())
				Response.End();
			ip.Text=Request.UserHostAddress;
			if(!this.IsPostBack)
			{
				System.Random rd=new Random();
				// Random.Next excludes its upper bound, so the code is 1000 to 9998. It is set
				// only when not posting back, so the value compared on submit is the one the user
				// saw.
				this.Card.Text=rd.Next(1000,9999).ToString();
			}
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Submit1.ServerClick += new System.EventHandler(this.Submit1_ServerClick);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Submit1_ServerClick(object sender, System.EventArgs e)
		{
			string[] A_str=BLL.GetStyle();
			string admin=security.DecryptPassWord(A_str[0]);
			string password=security.DecryptPassWord(A_str[1]);

			if(this.compcn.Text.Trim()!=Card.Text)
				Response.Write("<script>alert('你所填的认证码不正确！')</script>");
			else if (this.t1.Text.Trim()==admin && password==this.t2.Text.Trim() )
			{
				DataBase obj=new DataBase ();
				try
				{
					// Deletes rows whose ShopTime is before midnight five days ago, e.g. a login
					// on the 10th removes entries from before the 5th. Any error is swallowed, so
					// the login still proceeds.
					string startTime=Convert.ToString(System.DateTime.Now.Date.AddDays(-5));
					string sql="delete from ShopCard where [ShopTime]<#"+startTime+"#";
					obj.SqlFunction(sql);
				}
				catch{}

				// The session flag must be set before Redirect, which ends the response.
				Session["admin"]="admin";
				Response.Redirect("Main.aspx");
			}
			else
				Response.Write("<script>alert('用户名或密码不正确！')</script>");
		}
		
	}
}
