/*
 * Shows one notice from the GongGao table, picked by the query value GID passed as a positional
 * parameter. Only the first request reads the database; on postback the labels keep their values
 * from view state. An unknown GID leaves the time and content empty and puts a not-found message
 * in Title.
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
	/// GongGao 网站公告。
	/// </summary>
	public class GongGao : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Title;
		protected System.Web.UI.WebControls.Label AddTime;
		protected System.Web.UI.WebControls.Label Content;
		/// <summary>
		/// A new DataBase object is made for each request, as the page instance is.
		/// </summary>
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
			OleDbDataReader dr=obj.GetDataReader("select * from GongGao where GID=?",Request.QueryString["GID"]);
			// GID matches at most the first row read; only one notice is shown even if more rows
			// come back.
			if(dr.Read())
			{
				Title.Text=dr["Title"].ToString();
				AddTime.Text=dr["AddTime"].ToString();
				Content.Text=dr["Content"].ToString();
			}
			else
			{
				Title.Text="该公告不存在";
			}
			// The reader is closed only after the labels are filled, since they read its current
			// row.
			dr.Close();
		}
		#endregion
	}
}
