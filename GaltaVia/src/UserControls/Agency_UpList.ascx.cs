/*
 * Manages the signed-in user's BuyInfo listings as a paged list, newest first. Action buttons work
 * on the checked rows of the page now shown. Del deletes them, Stop sets IsShow to 0, Button1 sets
 * it to 1, and ButtonPm moves them to the top for members only. Each action loops over the
 * DataList items and reads CheckBox1 and LabelItemID. It runs one SQL statement per checked row,
 * then rebinds. The pager count is only taken on the first request, and PageChanged rebinds at the
 * new index.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using WebControlForLcy;

namespace GaltaVia.UserControls
{
	/// <summary>
	///Agency_UpList 的摘要说明。
	/// </summary>
	public class Agency_UpList : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.DataList DataList1;
		protected WebControlForLcy.AspNetPager AspNetPager1;
		public string UserId;
		public int InfoType=0;
		protected System.Web.UI.WebControls.Button Stop;
		protected System.Web.UI.WebControls.Button Del;
		protected DataBase obj = new DataBase();
		protected System.Web.UI.WebControls.Button ButtonPm;
		protected System.Web.UI.WebControls.Button Button1;
		public bool IsVip=false;

		#region 加载函数
		private void Page_Load(object sender, System.EventArgs e)
		{
			UserId = Convert.ToString(Session["UserId"]);
			BLL bll=new BLL();
			// Recomputed on every request, postbacks included, so ButtonPm_Click sees a value from
			// this request.
			IsVip=bll.IsVip(UserId);
			if (!Page.IsPostBack)
			{
				// Single quotes in UserId are doubled so the id stays inside the quoted literal.
				AspNetPager1.RecordCount = obj.RecordCount("SELECT count(InfoID) FROM BuyInfo where UserId='"+UserId.Replace("'","''")+"'");
				BindData();
			}
			
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitPage();
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要
		/// 使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.ButtonPm.Click += new System.EventHandler(this.ButtonPm_Click);
			this.Stop.Click += new System.EventHandler(this.Stop_Click);
			this.Del.Click += new System.EventHandler(this.Del_Click);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		#endregion

		#region 分页设置函数
		public void InitPage()
		{
			// Hooked in OnInit before InitializeComponent and base.OnInit, so page changes raised
			// on postback reach the handler.
			this.AspNetPager1.PageChanged += new WebControlForLcy.PageChangedEventHandler(this.AspNetPager1_PageChanged);
		}
		#endregion

	
		public void BindData()
		{
			string strSQL = "select * FROM BuyInfo where UserId='"+UserId.Replace("'","''")+"' order by AddTime desc " ;
			// Reads CurrentPageIndex, so callers that change the page must set it first.
			DataList1.DataSource = obj.GetPageDataSet(strSQL,AspNetPager1.PageSize,AspNetPager1.CurrentPageIndex,"a");
			DataList1.DataBind();

		}

		private void Del_Click(object sender, System.EventArgs e)
		{
			// Only the items bound on the current page are visited; checked rows on other pages
			// are not seen.
			for (int i=0;i<this.DataList1.Items.Count ;i++)
			{
				CheckBox ckBox = (CheckBox)DataList1.Items[i].FindControl("CheckBox1");
				Label myLable = (Label)DataList1.Items[i].FindControl("LabelItemID");	
				string ID=myLable.Text;		
				if (ckBox.Checked)
				{
					// Convert.ToInt32 throws on label text that is not an integer, so a bad label
					// stops the loop at that row.
					string strSQL ="Delete from BuyInfo where InfoID="+Convert.ToInt32(ID)+"";
					obj.SqlFunction(strSQL);					
				}
				
			}
			// Rebinding after the loop shows the list without the deleted rows.
			BindData();
		}

		private void Stop_Click(object sender, System.EventArgs e)
		{
			for (int i=0;i<this.DataList1.Items.Count ;i++)
			{
				CheckBox ckBox = (CheckBox)DataList1.Items[i].FindControl("CheckBox1");
				Label myLable = (Label)DataList1.Items[i].FindControl("LabelItemID");	
				string ID=myLable.Text;		
				if (ckBox.Checked)
				{
					// A row with IsShow 0 is rendered by GetIsShow as paused in red.
					string strSQL ="UPDATE BuyInfo SET IsShow=0  where InfoID="+Convert.ToInt32(ID)+"";
					obj.SqlFunction(strSQL);					
				}
				
			}
			BindData();
		}


		/// <summary>
		/// Codes: 1 for rent out, 2 for sale, 3 for seeking to rent, 4 for seeking to buy. Any
		/// other code gives an empty string.
		/// </summary>
		public string GetInfoType(string InfoType)
		{
			string InfoTypeStr="";
			switch(InfoType)
			{
				case "1":
					InfoTypeStr ="出租房屋";
					break; 
				case "2":
					InfoTypeStr = "出售房屋";
					break;
				case "3":
					InfoTypeStr = "求租房屋";
					break;
				case "4":
					InfoTypeStr = "求购房屋";
					break;
			}
			return InfoTypeStr;
		}
	

		public string GetIsShow(string IsShow)
		{
			string IsShowStr="";
			// Only the exact string "1" counts as published; any other value is rendered as
			// paused.
			if (IsShow == "1")
			{
				IsShowStr = "<font color =green>发布</font>";
			}
			else
			{
				IsShowStr = "<font color =red>暂停</font>";
			}
			return IsShowStr;
		}
					
		private void AspNetPager1_PageChanged(object src, WebControlForLcy.PageChangedEventArgs e)
		{
			// The new index is stored first because BindData fetches the page by CurrentPageIndex.
			AspNetPager1.CurrentPageIndex = e.NewPageIndex;
			BindData();
			
		}
				

		private void ButtonPm_Click(object sender, System.EventArgs e)
		{
			if(IsVip)
			{
				for (int k=0;k<this.DataList1.Items.Count ;k++)
				{
					CheckBox ckBox = (CheckBox)DataList1.Items[k].FindControl("CheckBox1");
					Label myLable = (Label)DataList1.Items[k].FindControl("LabelItemID");	
					string ID=myLable.Text;		
					if (ckBox.Checked)
					{
						// The list is ordered by AddTime desc, so an updated row moves to the top
						// of the first page.
						string strSQL ="UPDATE BuyInfo SET AddTime='"+DateTime.Now+"'  where InfoID="+Convert.ToInt32(ID)+"";
						obj.SqlFunction(strSQL);	
						// Written once per checked row, so several checked rows give several
						// alerts.
						Response.Write(Tool.java_page("操作完成！"));
					}
				}
				BindData();
			}
			else
				Response.Write(Tool.java_page("本功能仅限认证会员使用！"));
		}

		private void Button1_Click(object sender, System.EventArgs e)
		{
			for (int i=0;i<this.DataList1.Items.Count ;i++)
			{
				CheckBox ckBox = (CheckBox)DataList1.Items[i].FindControl("CheckBox1");
				Label myLable = (Label)DataList1.Items[i].FindControl("LabelItemID");	
				string ID=myLable.Text;		
				if (ckBox.Checked)
				{
					// Sets IsShow back to 1, undoing Stop for the checked rows.
					string strSQL ="UPDATE BuyInfo SET IsShow=1  where InfoID="+Convert.ToInt32(ID)+"";
					obj.SqlFunction(strSQL);					
				}
				
			}
			BindData();
		}

	}
}
