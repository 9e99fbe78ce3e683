/*
 * Lets a signed-in user post questions and browse, page by page, the questions they posted
 * together with any replies. The user id is read from session on every request; when it is missing
 * or empty it stays "", so the queries match rows whose UserId is empty. On first load the row
 * count goes into the pager's RecordCount before BindData fetches the current page. Page changes
 * and deletes rebind through BindData, and posting inserts a row with IsRe 0 and writes out
 * Tool.java_jump_page with the current URL.
 */
namespace GaltaVia.UserControls
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using WebControlForLcy;

	/// <summary>
	
	///	Quest 的摘要说明。
	/// </summary>
	public class Quest1 : System.Web.UI.UserControl
	{
		protected DataBase obj = new DataBase(); 
        /// <summary>
        /// Stays empty when the session holds no user id.
        /// </summary>
        public string UserId ="";  
        protected WebControlForLcy.AspNetPager AspNetPager1;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.Button EditButton;
        protected System.Web.UI.HtmlControls.HtmlTextArea Content;
        protected System.Web.UI.HtmlControls.HtmlInputText Title;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected System.Web.UI.WebControls.DataList DataList1;
		#region Web 窗体设计器生成的代码

		private void Page_Load(object sender, System.EventArgs e)
		{
            if (Session["UserId"] != null && Convert.ToString(Session["UserId"]) != "")
                UserId = Convert.ToString(Session["UserId"]);
	
            if (!IsPostBack)
            {
                string sql = "SELECT  count(ItemID) FROM Quest where UserId='" + SqlText(UserId) + "' ";
                // Set before BindData so the pager has the total when the first page is bound.
                AspNetPager1.RecordCount = obj.RecordCount(sql);
                BindData();			
            }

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
			DataList1.ItemCommand += new System.Web.UI.WebControls.DataListCommandEventHandler(this.DataList1_ItemCommand);
			this.EditButton.Click += new System.EventHandler(this.EditButton_Click);
			this.AspNetPager1.PageChanged += new WebControlForLcy.PageChangedEventHandler(this.AspNetPager1_PageChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
        #region 绑定数据
        public void BindData()
        {

            string sql = "SELECT  * FROM Quest where UserId='" + SqlText(UserId) + "'";
            sql += " order by AddTime desc";
            // The pager's PageSize and CurrentPageIndex go with the query, so whatever index the
            // pager holds decides the page fetched.
            DataList1.DataSource = obj.GetPageDataSet(sql, AspNetPager1.PageSize, AspNetPager1.CurrentPageIndex, "a");
            DataList1.DataBind();			
            
        }
        #endregion

        #region 获取标题
        public string GetTitle(string Title)
        {
            // Shortens the title through Tool.GetStringFormat with a limit of 10.
            return Tool.GetStringFormat(Title, 10);
        }
        #endregion
        #region 获取内容
        public string GetContent(string Content)
        {
            return Tool.TextToHtml(Content);
        }
        #endregion
        #region 获取回复信息
        /// <summary>
        /// The reply text is shown only when IsRe is exactly "1"; any other value, null included,
        /// yields the fixed no-reply text.
        /// </summary>
        public string GetReContent(string ReContent, string IsRe)
        {
            if (IsRe == "1")
                return Tool.TextToHtml(ReContent);
            else
                return "没有回复";
        }
        #endregion
        #region 获取状态
        /// <summary>
        /// Only "0" gives a blue 0; every other value, including null or "2", gives a red 1.
        /// </summary>
        public string GetState(string IsRe)
        {
            string IsReStr = "";
            if (IsRe == "0")
                IsReStr = "<font color=blue>0</font>";
            else
                IsReStr= "<font color=red>1</font>";
            return IsReStr;
        }
        #endregion

        private void AspNetPager1_PageChanged(object src, WebControlForLcy.PageChangedEventArgs e)
        {
            // The new index is stored before rebinding because BindData reads CurrentPageIndex.
            AspNetPager1.CurrentPageIndex = e.NewPageIndex;
            BindData();
        }

        private void EditButton_Click(object sender, System.EventArgs e)
        {
            // New questions start with IsRe 0; AddTime is DateTime.Now turned to text in the
            // server's current culture.
            string cmdstr = "INSERT INTO Quest (Title,Content,IsRe,AddTime,UserId) VALUES ('"
                + SqlText(Title.Value) + "','" + SqlText(Content.Value) + "',0,'" + DateTime.Now + "','" + SqlText(UserId) + "')";

			// The confirmation script is written only when SqlFunction returns true; on false
			// nothing is written.
			if(obj.SqlFunction(cmdstr))
                Response.Write(Tool.java_jump_page("信息已提交!", Request.RawUrl));

        }

        /// <summary>
        /// Adds a browser confirm prompt to each item's LinkButton2 so returning false stops the
        /// delete postback; items without that control are skipped.
        /// </summary>
        protected void myDataGrid_OnItemDataBound(object sender, DataListItemEventArgs e)
        {
            if (e.Item.FindControl("LinkButton2") != null)//删除
            {
                System.Web.UI.WebControls.LinkButton myDelete = (System.Web.UI.WebControls.LinkButton)e.Item.FindControl("LinkButton2");                
                myDelete.Attributes.Add("onClick", "return confirm('是否要删除该纪录吗?');");
            }
        }
        private void DataList1_ItemCommand(object source, System.Web.UI.WebControls.DataListCommandEventArgs e)
        {

            // DataKeys is indexed by the item's position and needs a DataKeyField on the list; the
            // key is parsed as int, which lets it go into the delete unquoted.
            int myID = Convert.ToInt32(this.DataList1.DataKeys[e.Item.ItemIndex]);

            switch (e.CommandName)
            {
                // Only the Delete command is handled; other command names do nothing.
                case "Delete":

                    string sql1 = "delete from Quest where ItemID=" + myID + "";
                    obj.SqlFunction(sql1);
                    // Rebinds the current page so the deleted row disappears.
                    BindData();
                    break;
               
            }
        }

        #region SQL字符串转义
        /// <summary>
        /// Doubles single quotes for quoted SQL literals; null becomes an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }
        #endregion
	}
}
