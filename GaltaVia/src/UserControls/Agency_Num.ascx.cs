/*
 * Reads the signed-in user's IsVip and num from UserMain and shows a state text in the State
 * label. A value of "1" also gets a link to the page named after num. The lookup runs only on the
 * first request.
 */
using System;
using System.Data.OleDb;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace GaltaVia.UserControls
{
	/// <summary>
	///Agency_Num 的摘要说明。
	/// </summary>
	public class Agency_Num : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Label State;
		protected DataBase obj = new DataBase();
		public string UserId ="";

		#region 加载函数
		private void Page_Load(object sender, System.EventArgs e)
		{
			UserId = Convert.ToString(Session["UserId"]);
			if (!Page.IsPostBack)
			{
				Bind();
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
		/// 设计器支持所需的方法 - 不要
		/// 使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		#endregion
			
		
		#region 用户自定义函数
		public void Bind()
		{
			string num="";       
			OleDbDataReader dr = obj.GetDataReader("select * from UserMain where UserId='" + UserId.Replace("'","''") + "'");
			if(dr.Read())
			{
				// Kept in ViewState and read back by the switch below.
				this.ViewState["IsVip"] = dr["IsVip"].ToString(); 
				num = dr["num"].ToString(); 		
			}
			dr.Close();

			string state="";
			// If no UserMain row matches, ViewState has no IsVip, no case matches, and the label
			// is set to an empty string.
			switch(Convert.ToString(ViewState["IsVip"]))
			{
				case "0":
					state ="未开通";
					break;
				case "1":
				// For num 1234 the link points to 1234.aspx, with 1234 as its text.
				state = "已开通\t&nbsp;&nbsp;<a href="+num+".aspx target=_blank><font color=#0000cd>"+num+"</font></a> ";
					break;
				case "-1":
					state ="审核中";
					break;
			}
			State.Text = state;
		}
 
		#endregion


	}
}
