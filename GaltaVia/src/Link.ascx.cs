/*
 * A user control that lists up to eight shown link records in DataList1. Rows come newest AddTime
 * first, then by ReadSum. BindData runs only on the control's first load, so postbacks do not
 * query again.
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
	///		Link 的摘要说明。
	/// </summary>
	public class Link : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.DataList DataList1;
		protected DataBase obj =new DataBase();

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!IsPostBack)
			{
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		public void BindData()
		{
			// top 8 caps the rows. ReadSum is ascending and only orders rows that share an
			// AddTime.
			string Sql="SELECT top 8 * FROM link where IsShow=1 order by AddTime desc,ReadSum";
			DataList1.DataSource = obj.GetDataSet(Sql,"a");
			DataList1.DataBind();
		}
	}
}
