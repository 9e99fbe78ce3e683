/*
 * Lists every BuyInfo post of the session user, newest first. The user can delete checked posts or
 * pause them by setting IsShow to 0. Both buttons walk the bound DataList rows, act on each
 * checked one by its id, then rebind so the list shows the new state. GetInfoType and GetIsShow
 * turn stored codes into display text.
 */
namespace GaltaVia.UserControls
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
    /// <summary>
	///		UserMyInfo 的摘要说明
	/// </summary>
	public class UserMyInfo : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.DataList DataList1;
		protected System.Web.UI.WebControls.Button Del;
		protected System.Web.UI.WebControls.Button Stop;
		protected DataBase obj=new DataBase();
		public string UserId;
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			UserId=Convert.ToString((Session["UserId"]));
			if (!IsPostBack)
			{
				this.BindData();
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
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Stop.Click += new System.EventHandler(this.Stop_Click);
			this.Del.Click += new System.EventHandler(this.Del_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		/// <summary>
		/// Doubles single quotes so the user id fits in a quoted SQL literal; null becomes an empty
		/// string.
		/// </summary>
		private static string SqlText(string s)
		{
			return s==null ? "" : s.Replace("'","''");
		}
		public void BindData()
		{
			string sql="select * FROM BuyInfo where UserId='"+SqlText(UserId)+"' order by AddTime desc ";
			DataList1.DataSource=obj.GetDataSet(sql,"a");

			DataList1.DataBind();
		}
		private void Del_Click(object sender, System.EventArgs e)
		{
			// LabelItemID holds the row's InfoID here; Convert.ToInt32 throws if its text is not a
			// number.
			for (int i=0; i< DataList1.Items.Count;i++) 
			{ 
				CheckBox cb = (CheckBox)DataList1.Items[i].FindControl("CheckBox1"); 
				Label LabelItemID = (Label) DataList1.Items[i].FindControl("LabelItemID");
				string sInfoID = LabelItemID.Text; 
				if (cb.Checked==true) 
				{  
					string sql="Delete from BuyInfo where InfoID="+Convert.ToInt32(sInfoID)+"";
					obj.SqlFunction(sql);
				} 
			} 
			this.BindData();
		}

		private void Stop_Click(object sender, System.EventArgs e)
		{
			for (int i=0; i< DataList1.Items.Count;i++) 
			{ 
				CheckBox cb = (CheckBox)DataList1.Items[i].FindControl("CheckBox1"); 
				Label LabelItemID = (Label) DataList1.Items[i].FindControl("LabelItemID");
				string sInfoID = LabelItemID.Text; 
				if (cb.Checked==true) 
				{  
					// Rows are kept and only their IsShow flag is cleared, unlike Del_Click, which
					// removes them.
					string sql="UPDATE BuyInfo SET IsShow=0  where InfoID="+Convert.ToInt32(sInfoID)+"";
					obj.SqlFunction(sql);
				} 
			} 
			this.BindData();
		}
		/// <summary>
		/// Codes 1 to 4 map to the four listing labels; any other code, including null, gives an
		/// empty string.
		/// </summary>
		public string GetInfoType(string InfoType)
		{
			string InfoTypeValue="";
			switch (InfoType)
			{
				case "1":
					InfoTypeValue="出租房屋";
					break;
				case "2":
					InfoTypeValue="出售房屋";
					break;
				case "3":
					InfoTypeValue="求租房屋";
					break;
				case "4":
					InfoTypeValue="求购房屋";
					break;
			}
				
			return InfoTypeValue;
		}
		public string GetIsShow(string IsShow)
		{
			string IsShowStr="";
			// Only the exact string 1 counts as shown; anything else, e.g. 0 or null, renders the
			// red paused label.
			if (IsShow=="1") 
				IsShowStr="<font color =green>发布</font>";
			else
				IsShowStr="<font color =red>暂停</font>";

				return IsShowStr;
		}
	}
}
