/*
 * Lists BuyInfo rows with HyType 2 in a paged grid, optionally narrowed to one UserID and to an
 * Address LIKE pattern, both read from the query string. BindData builds a count query and a page
 * query with the same filters, so the pager total matches the rows shown. Paging and the three
 * batch buttons all rebind through BindData. Searching redirects back to this page with the
 * pattern in the query string instead of filtering in place. The batch buttons delete, hide or
 * show each checked row on the current page, using the id held in that row's label.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace GaltaVia.Admin
{
    public class Admin_Zj_List : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.DataGrid DataGrid1;
        protected WebControlForLcy.AspNetPager AspNetPager1;
        protected System.Web.UI.WebControls.TextBox TitleSeach;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Button Stop;
        protected System.Web.UI.WebControls.Button Del;
        protected System.Web.UI.WebControls.Button ButtonShow;

        protected DataBase obj = new DataBase();
        private void Page_Load(object sender, EventArgs e)
        {
            // When Tool.IsMyPage returns false, the response is ended before any data is bound.
            if (!Tool.IsMyPage())
                Response.End();
            if (!IsPostBack)
                BindData();

        }
        protected override void OnInit(EventArgs e)
        {
            // The pager handler is attached here rather than in InitializeComponent; both run
            // during OnInit, before the Load event.
            InitPage();
            InitializeComponent();
            base.OnInit(e);
        }

        #region Web 窗体设计器生成的代码
        private void InitializeComponent()
        {
            this.Button1.Click += new System.EventHandler(this.Button1_Click);
            this.ButtonShow.Click += new System.EventHandler(this.ButtonShow_Click);
            this.Stop.Click += new System.EventHandler(this.Stop_Click);
            this.Del.Click += new System.EventHandler(this.Del_Click);
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion
        public void InitPage()
        {
            AspNetPager1.PageChanged += new WebControlForLcy.PageChangedEventHandler(this.AspNetPager1_PageChanged);
        }
        #region 数据绑定
        public void BindData()
        {
            string countSql = "SELECT count(InfoID) FROM BuyInfo where HyType=2";
            if (Request.QueryString["UserID"] != null)
                countSql = countSql + " and  UserID = '" + Request.QueryString["UserID"].Replace("'", "''") + "' ";
            // keys holds either zero or one parameter value, namely the raw keys value. When
            // present, it fills the single ? placeholder, and it is passed to both queries even
            // when empty.
            object[] keys = Request.QueryString["keys"] == null ? new object[0] : new object[] { Request.QueryString["keys"] };
            if (keys.Length > 0)
                countSql = countSql + " and  Address like ? ";
            AspNetPager1.RecordCount = obj.RecordCount(countSql, keys);
            string sql = "SELECT * FROM BuyInfo  where HyType=2 ";
            if (Request.QueryString["UserID"] != null)
                sql = sql + " and  UserID = '" + Request.QueryString["UserID"].Replace("'", "''") + "' ";
            if (keys.Length > 0)
                sql = sql + " and  Address like ? ";
            // Newest rows come first. The ordering is added only to the page query, since the
            // count does not need it.
            sql += " order by AddTime desc";
            DataGrid1.DataSource = obj.GetPageDataSet(sql, AspNetPager1.PageSize, AspNetPager1.CurrentPageIndex, "a", keys);
            DataGrid1.DataBind();
        }
        #endregion
        #region 表格绑定
        protected void myDataGrid_OnItemDataBound(Object sender, DataGridItemEventArgs e)
        {
            if (e.Item.FindControl("LinkButton2") != null)
                ((LinkButton)e.Item.FindControl("LinkButton2")).Attributes.Add("onClick", "return confirm('是否要删除该纪录吗?');");
        }
        #endregion

        #region 页面切换

        private void AspNetPager1_PageChanged(object src, WebControlForLcy.PageChangedEventArgs e)
        {
            AspNetPager1.CurrentPageIndex = e.NewPageIndex;
            BindData();
        }
        #endregion    

        #region 搜索系统资讯
        private void Button1_Click(object sender, System.EventArgs e)
        {
            // For the input "Park" the pattern is %Park%, which is sent URL-encoded as %25Park%25.
            // Empty input gives %%, which matches any non-null Address.
            string likePattern = "%" + TitleSeach.Text.Trim() + "%";
            // The redirect carries only keys, so a search drops any UserID filter present in the
            // current URL.
            Response.Redirect("Admin_Zj_List.aspx?keys=" + Server.UrlEncode(likePattern) + "");
        }
        
        #endregion

        #region 更改栏目
        public string GetInfoType(string InfoType)
        {
            string sre = "";
            // Codes "1" to "4" map to four display labels, and any other value, including null,
            // returns an empty string.
            switch (InfoType)
            {
                case "1":
                    sre = "出租房屋";
                    break;
                case "2":
                    sre = "出售房屋";
                    break;
                case "3":
                    sre = "求租房屋";
                    break;
                case "4":
                    sre = "求购房屋";
                    break;
            }
            return sre;
        }
        public string GetIsShow(string IsShow)
        {
            string sre = "";
            // Only "1" produces the green label; every other value, including the 0 written by
            // Stop_Click, produces the red one.
            if (IsShow == "1")
                sre = "<font color =green>发布</font>";
            else
                sre = "<font color =red>暂停</font>";
            return sre;
        }
        #endregion    
        #region 批量操作
        private void Del_Click(object sender, System.EventArgs e)
        {
            // Loops only over the rows bound on the current page. Each row is expected to contain
            // the Ch checkbox and the LabelNewsID label, and the label text must parse as an
            // integer.
            for (int i = 0; i < DataGrid1.Items.Count; i++)
            {
                CheckBox cb = (CheckBox)DataGrid1.Items[i].FindControl("Ch");
                Label LabelNewsID = (Label)DataGrid1.Items[i].FindControl("LabelNewsID");
                string hidId = LabelNewsID.Text;
                if (cb.Checked == true)
                {
                    string sql = "Delete from BuyInfo where InfoID=" + Convert.ToInt32(hidId) + "";
                    obj.SqlFunction(sql);
                }
            }
            // Rebinding shows the remaining rows, and BindData also recomputes the pager's
            // RecordCount.
            this.BindData();
        }
        private void Stop_Click(object sender, System.EventArgs e)
        {
            for (int i = 0; i < DataGrid1.Items.Count; i++)
            {
                CheckBox cb = (CheckBox)DataGrid1.Items[i].FindControl("Ch");
                Label LabelNewsID = (Label)DataGrid1.Items[i].FindControl("LabelNewsID");
                string hidId = LabelNewsID.Text;
                if (cb.Checked == true)
                {
                    // Setting IsShow to 0 makes GetIsShow render the row with the red label.
                    string sql = "UPDATE BuyInfo SET IsShow=0  where InfoID=" + Convert.ToInt32(hidId) + "";
                    obj.SqlFunction(sql);
                }
            }
            this.BindData();
        }
        private void ButtonShow_Click(object sender, System.EventArgs e)
        {
            for (int i = 0; i < DataGrid1.Items.Count; i++)
            {
                CheckBox cb = (CheckBox)DataGrid1.Items[i].FindControl("Ch");
                Label LabelNewsID = (Label)DataGrid1.Items[i].FindControl("LabelNewsID");
                string hidId = LabelNewsID.Text;
                if (cb.Checked == true)
                {
                    // Setting IsShow to 1 makes GetIsShow render the green label. One statement
                    // runs for each checked row rather than as a single batch.
                    string sql = "UPDATE BuyInfo SET IsShow=1  where InfoID=" + Convert.ToInt32(hidId) + "";
                    obj.SqlFunction(sql);
                }
            }
            this.BindData();
        }
        #endregion
    }
}
