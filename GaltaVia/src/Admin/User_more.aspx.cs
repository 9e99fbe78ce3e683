/*
 * Shows one member's stored profile from UserMain and lets an administrator switch that member's
 * VIP flag. UserId comes from the query string on every request, and Bind reads the row and fills
 * the labels. Both buttons run an UPDATE and then call Bind again, so the page shows the new
 * state. IsVip and Logo pass through ViewState between reading the row and choosing the status
 * text and image.
 */
using System;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
namespace GaltaVia.Admin
{
	/// <summary>
	/// User_more 的摘要说明。
	/// </summary>
	public class Admin_User_more : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label RegTime;
		protected System.Web.UI.WebControls.Label UserMail;
		protected System.Web.UI.WebControls.Label UserQuestion;
		protected System.Web.UI.WebControls.Label UserAnswer;
		protected System.Web.UI.WebControls.Label LoginTime;
		protected System.Web.UI.WebControls.Label UserQQ;
		protected System.Web.UI.WebControls.Label UserMSN;
		protected System.Web.UI.WebControls.Label Address;
		protected System.Web.UI.WebControls.Label ZipCode;
		protected System.Web.UI.WebControls.Label Country;
		protected System.Web.UI.WebControls.Label Province;
		protected System.Web.UI.WebControls.Label City;
		protected System.Web.UI.WebControls.Label Birthday;
		protected System.Web.UI.WebControls.Label Sex;
		protected System.Web.UI.WebControls.Label ReMark;
		protected System.Web.UI.WebControls.Label UserIdText;
		protected System.Web.UI.WebControls.Label Tel1;
		protected System.Web.UI.WebControls.Label Tel2;
		protected System.Web.UI.WebControls.Label Info;
		protected System.Web.UI.WebControls.Label JingYing;
		protected System.Web.UI.WebControls.Label UserName;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.Label IsVip;
		protected AspWebControl.Calendar Calendar1;
		protected System.Web.UI.WebControls.Label EndTime;
		protected System.Web.UI.WebControls.Image Image1;
		/// <summary>
		/// Null when the query string has no UserId; SqlText then turns it into an empty string, so
		/// no row matches.
		/// </summary>
		public string UserId;	
		protected DataBase obj = new DataBase();
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(Request.QueryString["UserId"]!=null)
				UserId=Request.QueryString["UserId"];
			
			if(!IsPostBack)Bind();
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN:该调用是 ASP.NET Web 窗体设计器所必需的。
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
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		public void Bind()
		{
			string sql="select * from UserMain  where UserId='"+SqlText(UserId)+"'";
			OleDbDataReader dr=obj.GetDataReader(sql);
			// With no matching row, the labels keep their earlier text, and the ViewState values
			// from an earlier Bind stay in use below.
			if(dr.Read())
			{
				UserName.Text=HttpUtility.HtmlEncode(dr["UserName"].ToString());
				RegTime.Text=HttpUtility.HtmlEncode(dr["RegTime"].ToString());
				UserIdText.Text=HttpUtility.HtmlEncode(dr["UserId"].ToString());
				UserMail.Text=HttpUtility.HtmlEncode(dr["UserMail"].ToString());
				UserName.Text=HttpUtility.HtmlEncode(dr["UserName"].ToString());
				LoginTime.Text=HttpUtility.HtmlEncode(dr["LoginTime"].ToString());
				UserQQ.Text=HttpUtility.HtmlEncode(dr["UserQQ"].ToString());
				UserMSN.Text=HttpUtility.HtmlEncode(dr["UserMSN"].ToString());
				Address.Text=HttpUtility.HtmlEncode(dr["Address"].ToString());
				ZipCode.Text=HttpUtility.HtmlEncode(dr["ZipCode"].ToString());
				Country.Text=HttpUtility.HtmlEncode(dr["Country"].ToString());
				Province.Text=HttpUtility.HtmlEncode(dr["Province"].ToString());
				City.Text=HttpUtility.HtmlEncode(dr["City"].ToString());
				Sex.Text=HttpUtility.HtmlEncode(dr["Sex"].ToString());
				Birthday.Text=HttpUtility.HtmlEncode(dr["Birthday"].ToString());
				Tel1.Text=HttpUtility.HtmlEncode(dr["Tel1"].ToString());
				Tel2.Text=HttpUtility.HtmlEncode(dr["Tel2"].ToString());
				ReMark.Text=HttpUtility.HtmlEncode(dr["ReMark"].ToString());
				Info.Text=HttpUtility.HtmlEncode(dr["Info"].ToString());
				JingYing.Text=HttpUtility.HtmlEncode(dr["JingYing"].ToString());
				// Status and logo are not shown directly; they are kept in ViewState and turned
				// into markup and an image path after the reader closes.
				this.ViewState["IsVip"]=dr["IsVip"].ToString();
				this.EndTime.Text=dr["VipTime"].ToString();
				this.ViewState["Logo"]=dr["Logo"].ToString();
			}
			dr.Close();
			// An empty logo value falls back to UpLoad/logo.gif under Tool.Path().
			if(Convert.ToString(this.ViewState["Logo"])!=null && Convert.ToString(this.ViewState["Logo"])!="")
				this.Image1.ImageUrl=Tool.Path()+"/UpLoad/"+Convert.ToString(this.ViewState["Logo"]);
			else
				this.Image1.ImageUrl=Tool.Path()+"/UpLoad/logo.gif";	

			string StrPublic="";
			// Maps the stored flag to status text: 0 is not opened in red, 1 is opened in green,
			// -1 is under review, and any other value leaves the label empty.
			switch(Convert.ToString(this.ViewState["IsVip"]))
			{
				case "0" :
					StrPublic="<FONT color=red>未开通</font>";
					break;
				case "1" :
					StrPublic="<FONT color=green>已开通</font>";
					break;
				case "-1" :
					StrPublic="审核中";
					break;
			}
			this.IsVip.Text=StrPublic;
		}
			
		private void Button1_Click(object sender, System.EventArgs e)
		{
			// Marks the member VIP with the calendar's value as VipTime, then rebinds so the
			// status label and end time reflect the change.
			string PassTime=Calendar1.Value;
			string sql="UPDATE UserMain SET IsVip=1,VipTime='"+SqlText(PassTime)+"'  where UserId='"+SqlText(UserId)+"'";
			obj.SqlFunction(sql);
			Bind();
		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			// Clears the VIP flag but leaves VipTime as stored, so EndTime still shows the old
			// date after the rebind.
			string sql="UPDATE UserMain SET IsVip=0  where UserId='"+SqlText(UserId)+"'";
			obj.SqlFunction(sql);
			Bind();
		}

		private static string SqlText(string value)
		{
			// Doubles single quotes so a value stays inside its quoted literal, e.g. O'Brien
			// becomes O''Brien; null becomes an empty string.
			return value==null ? "" : value.Replace("'","''");
		}
		
	}
}
