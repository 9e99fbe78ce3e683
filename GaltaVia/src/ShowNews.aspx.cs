/*
 * Shows one News item chosen by the NewsID query parameter and counts the view. When the posting
 * member is certified, it also shows a link to that member's page in Panel1. Bind reads the row,
 * keeps UserID in ViewState, and then calls UpdateReadSum and GetVip. All of this runs only on the
 * first request.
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
	/// WebForm3 的摘要说明。
	/// </summary>
	public class ShowNews : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Title;
		protected System.Web.UI.WebControls.Label Content;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Label UserName;
		
		protected DataBase obj=new DataBase();

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!IsPostBack)
				Bind();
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
			if(Request.QueryString["NewsID"]!=null)
			{
				string	SQL=@"select * from News where NewsID="+Convert.ToInt32(Request.QueryString["NewsID"])+"";
				OleDbDataReader dr=obj.GetDataReader(SQL);
				if(dr.Read())
				{
					Title.Text=dr["Title"].ToString();
					Content.Text=dr["Content"].ToString();

					ViewState["UserID"]=dr["UserID"].ToString();
				}
				dr.Close();
				// The count is raised even when no News row matched the ID.
				UpdateReadSum(Convert.ToInt32(Request.QueryString["NewsID"]));
				GetVip(Convert.ToString(ViewState["UserID"]));

			}
		}
		public void UpdateReadSum(int NewsID)
		{
			// The increment is done in SQL as ReadSum=1+ReadSum, so it uses the stored value
			// rather than one read earlier.
			string SQL="update News set ReadSum=1+ReadSum  where  NewsID="+NewsID+"";
			obj.SqlFunction(SQL);
		}

		public void GetVip(string UserID)
		{
			string IsVip="0";
			string ZjName="";
			string Num="";
			
			string	strSQL="select * from UserMain where UserID='"+(UserID+"").Replace("'","''")+"'";
			
			OleDbDataReader dr=obj.GetDataReader(strSQL);
			
			if(dr.Read())
			{
				
				IsVip=dr["IsVip"].ToString();
				ZjName=dr["ZjName"].ToString();
				Num=dr["Num"].ToString();
			}
			dr.Close();
			// Only IsVip "1" shows the panel; for any other value, or when no member matches,
			// UserName and Panel1 keep their markup state.
			if(IsVip=="1")
			{
				// ZjName is HTML-encoded, and Num forms the target page name, so Num "123" links
				// to 123.aspx.
				UserName.Text="<a href="+Num+".aspx target=_blank><font color=red>"+HttpUtility.HtmlEncode(ZjName)+"</font></a>";
				Panel1.Visible=true;
			}
		}

		#endregion
	}
}
