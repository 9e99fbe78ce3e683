/*
 * Shows a member's page chosen by the numeric num query parameter, with profile labels and logo
 * from UserMain and that member's News merged with the five newest class-4 items. Bind runs on
 * every request, postbacks included, and raises the member's ReadSum each time. BindData3 runs
 * only on the first request and reads the UserId that Bind has just stored in ViewState, so Bind
 * has to run first.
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
	/// ShowVip 的摘要说明。
	/// </summary>
	public class ShowVip : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataList DataList1;
		protected System.Web.UI.WebControls.DataList DataList2;
		protected WebControlForLcy.AspNetPager AspNetPager2;
		protected System.Web.UI.WebControls.Label Info;
		protected System.Web.UI.WebControls.Label JingYing;
		protected WebControlForLcy.AspNetPager AspNetPager1;
		protected System.Web.UI.WebControls.Label UserName;
		protected System.Web.UI.WebControls.Label Tel1;
		protected System.Web.UI.WebControls.Label Tel2;
		protected System.Web.UI.HtmlControls.HtmlImage Logo;
		protected System.Web.UI.WebControls.Label UserMail;
		protected System.Web.UI.WebControls.Label Address;
		protected System.Web.UI.WebControls.Label SelfTitle;
		protected System.Web.UI.WebControls.Label SelfContent;

		protected DataBase obj=new DataBase();
		public int num=0;

		protected System.Web.UI.WebControls.DataList DataList3;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected WebControlForLcy.AspNetPager Aspnetpager3;
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(Request.QueryString["num"]!=null)
				num=Convert.ToInt32(Request.QueryString["num"]);
			// Runs before the IsPostBack check, so the labels, the logo and the read count are
			// refreshed on every request.
			Bind();
			if(!IsPostBack)
			{
				BindData3();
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
	
	
		public void Bind()
		{
			string	strSQL="select * from UserMain where num="+num+"";

			OleDbDataReader dr=obj.GetDataReader(strSQL);

			if(dr.Read())
			{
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
				ViewState["HyType"]=dr["HyType"].ToString();
			}
			dr.Close();

			// HyType "3" hides Panel1; any other value leaves the panel at its markup visibility.
			if(Convert.ToString(ViewState["HyType"])=="3")
			{
				Panel1.Visible=false;
			}
			// An empty Logo value falls back to UpLoad/logo.gif under Tool.Path().
			if(Convert.ToString(ViewState["Logo"])!=null&&Convert.ToString(ViewState["Logo"])!="")
				Logo.Src=Tool.Path()+"/UpLoad/"+Convert.ToString(ViewState["Logo"]);
			else
				Logo.Src=Tool.Path()+"/UpLoad/logo.gif";

			// Updates the row of the UserId read above; if no member matched, the quoted value is
			// empty.
			UpdateReadSum();
		}

		public void BindData3()
		{ 
			
			// If no UserId is in ViewState, Convert.ToString returns an empty string, so Replace
			// still has a string to work on.
			string SQL="SELECT  * FROM News  where UserID='"+Convert.ToString(ViewState["UserId"]).Replace("'","''")+"' ";
			DataSet ds=obj.GetDataSet(SQL,"a");
            
			string SQL2="SELECT top 5 * FROM News where classid=4 order by AddTime desc,NewsID";
			DataSet ds2=obj.GetDataSet(SQL2,"a");
			// Merge adds the five class-4 rows to the member's own rows, so DataList3 binds one
			// source that holds both.
			ds.Merge(ds2);

			DataList3.DataSource=ds;
			DataList3.DataBind();

		}
		public void UpdateReadSum()
		{
			string SQL="update UserMain set ReadSum=1+ReadSum  where UserID='"+Convert.ToString(ViewState["UserId"]).Replace("'","''")+"'";
			obj.SqlFunction(SQL);
		}
		public  string GetTitlelink(string Title,string NewsID)
		{
			// Returns the title shortened by Tool.GetStringFormat with 36; NewsID is not part of
			// the result.
			Title=Tool.GetStringFormat(Title,36);
			return Title;
		}
		#endregion 
	}
}
