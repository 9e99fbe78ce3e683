/*
 * Shows one member's profile, chosen by the numeric num query parameter, next to the five newest
 * News items. Bind reads the UserMain row into HTML-encoded labels, keeps UserId, Logo and ZjName
 * in ViewState, and then picks the logo image. BindData fills DataList1 on its own. Both run only
 * on the first request, so a postback shows what view state kept.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using WebControlForLcy;
namespace GaltaVia
{
	/// <summary>
	/// WebForm3 的摘要说明。
	/// </summary>
	public class ShowCom : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Info;
		protected System.Web.UI.WebControls.Label JingYing;
		protected System.Web.UI.WebControls.Label UserName;
		protected System.Web.UI.WebControls.Label Tel1;
		protected System.Web.UI.WebControls.Label UserMail;
		protected WebControlForLcy.AspNetPager AspNetPager1;
		protected System.Web.UI.HtmlControls.HtmlImage Logo;
		protected DataBase obj=new DataBase();
		public int num=0;
		protected System.Web.UI.WebControls.DataList DataList1;
		protected System.Web.UI.WebControls.Label SelfTitle;
		protected System.Web.UI.WebControls.Label SelfContent;
		protected System.Web.UI.WebControls.Label Address;
		public string ZjName="";
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(Request.QueryString["num"]!=null)
				num=Convert.ToInt32(Request.QueryString["num"]);
			if(!IsPostBack)
			{
			Bind();
			BindData();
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
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		#region 读取数据
		public void BindData()
		{ 
			// AddTime descending puts the newest items first, and NewsID orders items that share
			// the same time.
			string sql="SELECT top 5 * FROM News order by AddTime desc,NewsID";
			DataSet ds=obj.GetDataSet(sql,"a");
			DataList1.DataSource=ds;
			DataList1.DataBind();
		}
		public string Getlink(string Title,string NewsID)
		{
			// Returns only the title, shortened by Tool.GetStringFormat with 36, and builds no
			// link from NewsID.
			Title=Tool.GetStringFormat(Title,36);
			return Title;
		}
		#endregion 


		public void Bind()
		{
			string	strSQL="select * from UserMain where num="+num+"";
			OleDbDataReader dr=obj.GetDataReader(strSQL);

			// If no row matches num, the labels keep their markup text and ViewState gets no Logo,
			// so the default logo is chosen below.
			if(dr.Read())
			{
				UserName.Text=HttpUtility.HtmlEncode(dr["UserName"].ToString());
				UserMail.Text=HttpUtility.HtmlEncode(dr["UserMail"].ToString());
				Tel1.Text=HttpUtility.HtmlEncode(dr["tel1"].ToString());
				Address.Text=HttpUtility.HtmlEncode(dr["Address"].ToString());
				Info.Text=HttpUtility.HtmlEncode(dr["Info"].ToString());
				JingYing.Text=HttpUtility.HtmlEncode(dr["JingYing"].ToString());
				SelfTitle.Text=HttpUtility.HtmlEncode(dr["SelfTitle"].ToString());
				SelfContent.Text=HttpUtility.HtmlEncode(dr["SelfContent"].ToString());
				ViewState["UserId"]=dr["UserId"].ToString();
				ViewState["Logo"]=dr["Logo"].ToString();
				ViewState["ZjName"]=dr["ZjName"].ToString();
			}
			dr.Close();

			// An empty Logo value falls back to UpLoad/logo.gif; otherwise the stored file name is
			// served from the UpLoad folder under Tool.Path().
			if(Convert.ToString(ViewState["Logo"])!=null&&Convert.ToString(ViewState["Logo"])!="")
				Logo.Src=Tool.Path()+"/UpLoad/"+Convert.ToString(ViewState["Logo"]);
			else
				Logo.Src=Tool.Path()+"/UpLoad/logo.gif";
		}



		
	}
}
