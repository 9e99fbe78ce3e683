/*
 * Lists every row of the NewsClass table in DataList1, ordered by the Sort column. The query runs
 * only on the first load; postbacks run no query.
 */
namespace GaltaVia.UserControls
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	
	///	NewsClass 的摘要说明。
	/// </summary>
	public class NewsClass : System.Web.UI.UserControl
	{
            protected DataBase obj = new DataBase();  
            protected System.Web.UI.WebControls.DataList DataList1;


		#region Web 窗体设计器生成的代码

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
				BindData();		
		}
 

 

		/// <summary>
		/// 设计器支持所需的方法 - 请不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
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

        #region 绑定数据
        public void BindData()
        {
            string sql= "SELECT * FROM NewsClass  order by Sort";
            // The whole DataSet is bound without a DataMember, so the DataList uses its first
            // table.
            DataList1.DataSource = obj.GetDataSet(sql, "a");
            DataList1.DataBind();
        }
        #endregion
	}
}
