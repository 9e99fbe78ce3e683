/*
 * Edits the welcome title and content kept in Xml\WelCome.xml under the application root. The
 * first load fills both boxes through BLL. Saving loads the file into a DataSet, overwrites the
 * first row of the first table and writes the whole set back. If the file yields no table or no
 * rows, nothing is written and no message is shown.
 */
using System;
using GaltaVia;

using System.Data;
using System.Data.OleDb;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
namespace GaltaVia.Admin
{
	/// <summary>
	/// welCome 的摘要说明。
	/// </summary>
	public class WelCome : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox Title;
		protected System.Web.UI.WebControls.TextBox Content;
		protected System.Web.UI.WebControls.Button OkButton;
		

		private void Page_Load(object sender, System.EventArgs e)
		{

			// Filled only on the first load, so posted edits are not overwritten before
			// OkButton_Click reads them.
			if(!IsPostBack)BindData();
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
			this.OkButton.Click+=new EventHandler(OkButton_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		public void BindData()
		{
			BLL bll=new BLL();
			
			Title.Text=bll.GetWelComeTitle();
			Content.Text=bll.GetWelComeContent();
		}

		private void OkButton_Click(object sender, System.EventArgs e)
		{
			string path=HttpContext.Current.Request.PhysicalApplicationPath+"Xml\\WelCome.xml" ;
			
			DataSet ds=new DataSet();
			// The schema is inferred from the file itself, so the Title and Content columns must
			// exist or the assignments below throw.
			ds.ReadXml(path);
			if((ds.Tables.Count!=0)&&(ds.Tables[0].Rows.Count!=0))
			{
				DataRow dr=ds.Tables[0].Rows[0];

				dr["Title"]=Title.Text;
				dr["Content"]=Content.Text;		

				ds.AcceptChanges();
				// WriteXml replaces the file with everything that was read, other rows and tables
				// included.
				ds.WriteXml(path);
				Response.Write(Tool.java_jump_page("操作完成！",Request.RawUrl));
			}
		}
}
}
