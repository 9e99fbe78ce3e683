/*
 * Loads the single Config row whose config column equals 'config' into five text inputs on the
 * first view. When the image button is clicked, it writes the edited values back to that row and
 * copies them into Application state under the same key names. Page_Load ends the response when
 * Tool.IsMyPage returns false, before any binding happens. BindData and the click handler share
 * the DataBase instance obj and the same input controls.
 */
using System;
using System.Data.OleDb;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using GaltaVia;
namespace fc.Admin
{
	public class BaseConfing : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlInputText ComName;
		protected System.Web.UI.HtmlControls.HtmlInputText Email;
		protected System.Web.UI.HtmlControls.HtmlInputText Homepage;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;
		protected System.Web.UI.HtmlControls.HtmlInputText UserSum;
		protected System.Web.UI.HtmlControls.HtmlInputText ComSum;
		protected System.Web.UI.WebControls.ImageButton OkImageButton;
	  
		/// <summary>
		/// A new DataBase is created with each page instance and used for both the read in BindData
		/// and the UPDATE in the click handler.
		/// </summary>
		protected DataBase obj=new DataBase();
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!Tool.IsMyPage()) Response.End();
			// Binding only on the first load keeps the values posted back from being replaced by
			// the stored ones before the click handler reads them.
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
			this.OkImageButton.Click += new System.Web.UI.ImageClickEventHandler(this.OkImageButton_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		public void BindData()
		{
			OleDbDataReader dr=obj.GetDataReader("select * from Config where config='config'");
			// Only the first matching row is read; if there is none, the inputs keep whatever the
			// markup gives them.
			if(dr.Read())
			{
				ComName.Value=dr["ComName"].ToString();
				Email.Value=dr["Email"].ToString();
				Homepage.Value=dr["Homepage"].ToString();
				ComSum.Value=dr["ComSum"].ToString();
				UserSum.Value=dr["UserSum"].ToString();
			}
			dr.Close();
		}
		/// <summary>
		/// Doubles each single quote so the value can sit inside a quoted SQL literal, and turns
		/// null into an empty string; for example, O'Hara becomes O''Hara.
		/// </summary>
		private static string SqlText(string value)
		{
			return value==null?"":value.Replace("'","''");
		}
		private void OkImageButton_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			String SqlSen;
			// The two count fields pass through Convert.ToInt32, so a non-numeric or empty entry
			// throws FormatException before the UPDATE is sent.
			SqlSen="UPDATE Config SET ComName='"+SqlText(ComName.Value)+"',Email='"+SqlText(Email.Value)+"',Homepage='"+SqlText(Homepage.Value)+"'"
				+", ComSum="+Convert.ToInt32(ComSum.Value)+", UserSum="+Convert.ToInt32(UserSum.Value)+" where config='config'";
			obj.SqlFunction(SqlSen);
			// Application values are set only after SqlFunction returns, and they hold the raw
			// input strings, not the escaped or converted ones.
			Application["ComName"]=ComName.Value;
			Application["Email"]=Email.Value;
			Application["Homepage"]=Homepage.Value;
			Application["UserSum"]=UserSum.Value;
			Application["ComSum"]=ComSum.Value;
			Response.Write(Tool.java_jump_page("操作成功!",this.Page.Request.RawUrl));
		}
	}
}
