/*
 * Registers a new member of the type given by the HyType query value. Page_Load only writes a
 * warning and a jump back when HyType is absent. ButtonOk_Click checks that the page's validators
 * passed and that CheckUser finds the UserId free. It then inserts a UserMain row built from the
 * form fields, puts UserId and HyType into Session, sends a welcome message through BLL and
 * redirects to the member page for the type. Button2 runs the same CheckUser query alone, so the
 * user can test a name before submitting.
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
	/// Reg_more 的摘要说明。
	/// </summary>
	public class Reg_more : System.Web.UI.Page
	{
		protected DataBase obj = new DataBase();
		protected System.Web.UI.HtmlControls.HtmlInputText UserId;
		protected System.Web.UI.HtmlControls.HtmlInputText UserPassword;
		protected System.Web.UI.HtmlControls.HtmlInputText Password2;
		protected System.Web.UI.HtmlControls.HtmlInputText UserMail;
		protected System.Web.UI.HtmlControls.HtmlInputText UserName;
		protected System.Web.UI.HtmlControls.HtmlInputText HomePhone;
		protected System.Web.UI.HtmlControls.HtmlInputText Mobile;
		protected System.Web.UI.HtmlControls.HtmlInputText UserQQ;
		protected System.Web.UI.HtmlControls.HtmlInputText UserMSN;
		protected System.Web.UI.HtmlControls.HtmlInputText Country;
		protected System.Web.UI.HtmlControls.HtmlInputText Province;
		protected System.Web.UI.HtmlControls.HtmlInputText City;
		protected System.Web.UI.HtmlControls.HtmlInputRadioButton Radio1;
		protected System.Web.UI.HtmlControls.HtmlInputRadioButton Radio2;
		protected System.Web.UI.WebControls.Button ButtonOk;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.HtmlControls.HtmlTextArea ReMark;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.CompareValidator CompareValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator7;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator8;
		protected System.Web.UI.HtmlControls.HtmlInputText Quest;
		protected System.Web.UI.HtmlControls.HtmlInputText Anser;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(Request.QueryString["HyType"] == null)
			{
				// The script from Tool.java_jump_page is written into the response, with the
				// referrer as target, or index.aspx when the request has none. Page processing
				// continues after the write.
				Response.Write(Tool.java_jump_page("请先选择一个会员类型！",Request.UrlReferrer==null?"index.aspx":Request.UrlReferrer.ToString()));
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
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.ButtonOk.Click += new System.EventHandler(this.ButtonOk_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Prepares a value for a single-quoted SQL literal: null becomes "", and each ' is
		/// doubled, so it's becomes it''s.
		/// </summary>
		private static string SqlStr(string s)
		{
			if(s == null)
				return "";
			return s.Replace("'","''");
		}

		private void ButtonOk_Click(object sender, System.EventArgs e)
		{
			// Convert.ToInt32 gives 0 for a missing HyType and throws FormatException for
			// non-numeric text. The number goes into the INSERT unquoted.
			int HyType=Convert.ToInt32(Request.QueryString["HyType"]);
			// IsValid is false when any validator on the page failed, for example an empty
			// required field or a failed comparison.
			if(this.Page.IsValid)
			{
				// CheckUser returns true when the trimmed UserId already exists, so the insert
				// only runs for a free name.
				if(CheckUser()==false)
				{
					// Sex keeps its default label when neither radio is checked; Radio2 is tested
					// last, so it wins if both report checked.
					string Sex="保密";
					if(Radio1.Checked)
						Sex="男";
					if(Radio2.Checked)
						Sex="女";

					int state=0; //用户登录状态
							
					// Columns and values must stay in the same order. HomePhone fills tel1 and
					// Mobile fills tel2. RegTime and LoginTime both get DateTime.Now as text in
					// the server's current culture. state starts at 0, and LoginSum, Readsum and
					// point start at 1. Each free-text field passes through SqlStr.
					string insertstr="INSERT INTO UserMain (HyType,UserId,UserName,UserPassword,UserMail,tel1,UserQQ,UserMSN,Country,Province,City,tel2,Sex,ReMark,RegTime,LoginTime,state,Quest,Anser,LoginSum,Readsum,point) VALUES ("+HyType+",'"+SqlStr(UserId.Value)+"','"+SqlStr(UserName.Value)+"','"+SqlStr(UserPassword.Value)+"','"+SqlStr(UserMail.Value)+"','"+SqlStr(HomePhone.Value)+"','"+SqlStr(UserQQ.Value)+"','"+SqlStr(UserMSN.Value)+"','"+SqlStr(Country.Value)+"','"+SqlStr(Province.Value)+"','"+SqlStr(City.Value)+"','"+SqlStr(Mobile.Value)+"','"+Sex+"','"+SqlStr(ReMark.Value)+"','"+System.DateTime.Now+"','"+System.DateTime.Now+"',"+state+",'"+SqlStr(Quest.Value)+"','"+SqlStr(Anser.Value)+"',1,1,1)";					
					obj.SqlFunction(insertstr);
					Session["UserId"]=UserId.Value;                       //保存临时用户名
					Session["HyType"]=HyType;									//保存临时用户类型
			
					//构造一个欢迎短信息
					string url="";
					// Same mapping as Default.aspx; a HyType outside 1 to 3 leaves url as an empty
					// string.
					if(HyType==1)
					{
						url="User.aspx";  
					}
					else if(HyType==2)
					{
						url="Agency.aspx";
					}
					else if(HyType==3)
					{
						url="Com.aspx";					
					}
					BLL bll = new BLL();
					string WelcomeTitle = bll.GetWelComeTitle();
					string WelcomeContent = bll.GetWelComeContent();
					// The welcome title and content come from BLL and are sent to the UserId as
					// typed, before the redirect.
					bll.SendMeg(this.UserId.Value,WelcomeTitle,WelcomeContent);
					// Redirect ends the response, so nothing else is written after the welcome
					// message is sent.
					Response.Redirect(url);
				}
				else
				{
					Response.Write(Tool.java_page("这个用户名已被占用了！")); 
				}
			}
			else
			{
				Response.Write(Tool.java_page("资料不正确，带*号的为必填资料"));
			}
		}
		public bool CheckUser()
		{
			// IsExist receives a query for the trimmed, quote-escaped UserId; a true result means
			// the name is taken.
			return obj.IsExist("select UserId from UserMain where UserId='"+SqlStr(UserId.Value.Trim())+"'");                //判断用户名是否已使用  
		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			// Only checks the name: nothing is inserted, and Page.IsValid is not consulted.
			if(CheckUser()==false)
			{
				Response.Write(Tool.java_page("可以使用!")); 
			}
			else
			{
				Response.Write(Tool.java_page("这个用户名已被占用了！"));
			}
		}
	}
}
