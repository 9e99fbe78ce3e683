/*
 * Handles administrator sign-in. The first view shows the client's address and a random four-digit
 * code. On submit, the code is checked, then the Admin row matching the typed name and the MD5 of
 * the typed password is looked up. A match sets Session["admin"], adds an Admin cookie lasting one
 * hour and redirects to Main.aspx; a mismatch writes an alert script.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using GaltaVia;
namespace fc.Admin
{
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
	
		protected DataBase obj=new DataBase();
	    public Security security=new Security();

		private void Page_Load(object sender, System.EventArgs e)
		{
			ip.Text=Request.UserHostAddress;
			if(!IsPostBack)
			{
				Random Rd=new Random();
				// Next(1000,9999) gives 1000 through 9998 because the upper bound is exclusive;
				// since it runs only on the first view, a postback compares against the code
				// already shown.
				Card.Text=Rd.Next(1000,9999).ToString();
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Submit1.ServerClick += new System.EventHandler(this.Submit1_ServerClick);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		private void Submit1_ServerClick(object sender, System.EventArgs e)
		{   
			if(compcn.Text.Trim()!=Card.Text)Response.Write("<script>alert('你所填的认证码不正确！')</script>");		else
			{
				string _Admin="";
				string _Pwd="";
				// The name has its single quotes doubled, while the password never enters the
				// query as typed, only as its Tool.MD5 hash.
				System.Data.OleDb.OleDbDataReader dr=obj.GetDataReader("select * from Admin where Admin='"+t1.Text.Trim().Replace("'","''")+"'"+" and Pwd='"+Tool.MD5(t2.Text.Trim())+"'");
				if(dr.Read())
				{
					_Admin=dr["Admin"].ToString();
					_Pwd=dr["Pwd"].ToString();
				}
				dr.Close();
				// Both values are checked again here, where == compares strings case-sensitively.
				if(t1.Text.Trim()==_Admin && Tool.MD5(t2.Text.Trim())==_Pwd)
				{
					Session["admin"]="admin";
					HttpCookie MyCookie=new HttpCookie("Admin","Admin");
					Response.Cookies.Add(MyCookie);
					// Expires is set after Add on the cookie now in the collection, giving one
					// hour from the server's local time.
					Response.Cookies["Admin"].Expires=System.DateTime.Now.AddHours(1);
					Response.Redirect("Main.aspx");
				}
				else
					Response.Write("<script>alert('信息有误，三次错误系统将锁定ip地址！')</script>");
			}
		}
	}
}
