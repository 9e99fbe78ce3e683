/*
 * Lists the signed-in user's News rows newest first, one pager page at a time, and lets a member
 * move checked rows to the top by setting their AddTime to now. Page_Load reads UserId from
 * Session and recomputes IsVip on every request. Only the first request counts the rows for the
 * pager. The pager's PageChanged handler sets the new index and rebinds through BindData.
 * GetClassName and GetIsShow turn a class id and a show flag into display text.
 */
using System;
using System.Data.OleDb;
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
	///Agency_New_List 的摘要说明。
	/// </summary>
	public class Agency_New_List : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.DataList DataList1;
		protected WebControlForLcy.AspNetPager AspNetPager1;
		/// <summary>
		/// One DataBase instance serves the count, the page fetch, the class lookup and the AddTime
		/// updates.
		/// </summary>
		protected DataBase obj = new DataBase();
		public string UserId;
		protected System.Web.UI.WebControls.Button ButtonPm;
		/// <summary>
		/// Set in Page_Load on postbacks too, and Load runs before button click events, so
		/// ButtonPm_Click sees the current value.
		/// </summary>
		public bool IsVip=false;

		#region 加载函数
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Convert.ToString turns a missing session entry into an empty string, so the Replace
			// calls below don't meet null.
			UserId = Convert.ToString(Session["UserId"]);
			BLL bll=new BLL();
			IsVip=bll.IsVip(UserId);
			
			
			if (!Page.IsPostBack)
			{
				// Single quotes are doubled so the id stays inside the quoted literal; a'b becomes
				// a''b.
				AspNetPager1.RecordCount = obj.RecordCount("SELECT count(NewsID) FROM News where UserId='"+UserId.Replace("'","''")+"'");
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.ButtonPm.Click += new System.EventHandler(this.ButtonPm_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		#endregion
		

		#region 页面初始化
		public void InitPage()
		{
			
			// Attached in OnInit ahead of base.OnInit, so the handler exists before postback
			// events are raised.
			this.AspNetPager1.PageChanged += new WebControlForLcy.PageChangedEventHandler(this.AspNetPager1_PageChanged);
		}
		#endregion

		#region 用户自定义函数
		public void BindData()
		{
			string strSQL = "select * FROM News where UserId='"+UserId.Replace("'","''")+"' order by AddTime desc " ;
			// BindData depends on CurrentPageIndex being set before it runs, as the page-change
			// handler does.
			DataList1.DataSource = obj.GetPageDataSet(strSQL,AspNetPager1.PageSize,AspNetPager1.CurrentPageIndex,"a");
			DataList1.DataBind();

		}
		

		public string GetClassName(string ClassID)
		{
			string strSQL="";
			string ClassName="";
			// int.Parse throws on an empty or non-numeric ClassID; an id with no matching row
			// returns an empty string.
			strSQL = "select * from NewsClass where ClassID=" + int.Parse(ClassID) + "";
			OleDbDataReader dr = obj.GetDataReader(strSQL);
			if(dr.Read())
			{
				ClassName = dr["ClassName"].ToString();
			}
			dr.Close();
			return ClassName;

		}
		



		private void AspNetPager1_PageChanged(object src, WebControlForLcy.PageChangedEventArgs e)
		{
			AspNetPager1.CurrentPageIndex = e.NewPageIndex;
			BindData();
			
		}
		
		public string GetIsShow(string IsShow)
		{
			string IsShowStr="";
			// Only the exact string "1" is shown as published; anything else, including empty, is
			// shown as pending.
			if (IsShow == "1")
			{
				IsShowStr = "<font color =green>发布</font>";
			}
			else
			{
				IsShowStr = "<font color =red>待审</font>";
			}
			return IsShowStr;
		}
					
        #endregion

		private void ButtonPm_Click(object sender, System.EventArgs e)
		{
			if(IsVip)
			{
				// Walks only the items of the page now shown, not every row of the user.
				for (int k=0;k<this.DataList1.Items.Count ;k++)
				{
					CheckBox ckBox = (CheckBox)DataList1.Items[k].FindControl("CheckBox1");
					Label myLable = (Label)DataList1.Items[k].FindControl("NewsID");	
					string ID=myLable.Text;		
					if (ckBox.Checked)
					{
						// One alert is written per checked row, so three checked rows write three
						// alerts.
						string strSQL ="UPDATE News SET AddTime='"+DateTime.Now+"'  where NewsID="+Convert.ToInt32(ID)+"";
						obj.SqlFunction(strSQL);	
						Response.Write(Tool.java_page("操作完成！"));
					}
				}
				// Rebinding reloads the list, so the moved rows appear first under the AddTime
				// desc order.
				BindData();
			}
			else
				Response.Write(Tool.java_page("本功能仅限认证会员使用！"));
		}

	}
}
