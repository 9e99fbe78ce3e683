/*
 * Loads six site settings into text inputs for an administrator to edit, and writes them back to
 * Xml\config.config on submit. Page_Load ends the response when Tool.IsMyPage returns false. It
 * then fills the inputs from BLL.GetStyle only on the first request, so posted edits are not
 * overwritten before the click handler reads them. The click handler changes the first row of the
 * file's first table, saves the file, and refreshes three Application values from a fresh
 * BLL.GetStyle call.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace GaltaVia.Admin
{
	/// <summary>
	/// BaseConfing 的摘要说明。
	/// </summary>
	public class BaseConfing : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlInputText ComName;
		protected System.Web.UI.HtmlControls.HtmlInputText Tel;
		protected System.Web.UI.HtmlControls.HtmlInputText Email;
		protected System.Web.UI.HtmlControls.HtmlInputText Homepage;
		protected System.Web.UI.HtmlControls.HtmlInputText ShopPage;
		protected System.Web.UI.HtmlControls.HtmlInputText GbPage;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;
		protected System.Web.UI.WebControls.ImageButton OkImageButton;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!Tool.IsMyPage())
				Response.End();
			if (!IsPostBack)BindData();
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
			this.OkImageButton.Click += new System.Web.UI.ImageClickEventHandler(this.OkImageButton_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		public void BindData()
		{
			// Positions 2 to 7 of the returned array feed the six inputs in the same order the
			// save handler writes them, and an array with fewer than eight items throws here.
			string [] A_str=BLL.GetStyle();
			this.ComName.Value=A_str[2];
			this.Tel.Value=A_str[3];
			this.Email.Value=A_str[4];
			this.Homepage.Value=A_str[5];
			this.ShopPage.Value=A_str[6];
			this.GbPage.Value=A_str[7];
		}

		private void OkImageButton_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			string filenamepath =HttpContext.Current.Request.PhysicalApplicationPath +"Xml\\config.config";
			System.Data.DataSet ds=new System.Data.DataSet();
			ds.ReadXml(filenamepath);
			// A file with no table or no row is left as it was, and no success message is written.
			if(ds.Tables.Count >0 && ds.Tables[0].Rows.Count>0)
			{
				System.Data.DataRow dr=ds.Tables[0].Rows[0];
				dr["ComName"]=this.ComName.Value;
				dr["Tel"]=this.Tel.Value;
				dr["Email"]=this.Email.Value;
				dr["Homepage"]=this.Homepage.Value;
				dr["ShopPage"]=this.ShopPage.Value;
				dr["GbPage"]=this.GbPage.Value;
				ds.AcceptChanges();
				ds.WriteXml(filenamepath);

				//初始化
				string [] A_str=BLL.GetStyle();
				// Only company name, shop page and guestbook page go into Application state, and
				// they are read back through BLL.GetStyle after the write rather than taken from
				// the inputs.
				Application["ComName"]=A_str[2];
				Application["ShopPage"]=A_str[6];
				Application["GbPage"]=A_str[7];
			
				// Writes the success message with the current raw URL as its target.
				Response.Write(Tool.java_jump_page("操作成功!",this.Page.Request.RawUrl));
			}
		}
	
	}
}
