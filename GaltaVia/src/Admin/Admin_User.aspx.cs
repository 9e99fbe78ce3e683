/*
 * Lists the user accounts of one HyType in a paged grid backed by the UserMain table. HyType comes
 * from the query string and defaults to 0. On the first request the total row count is given to
 * the pager, and BindData then fetches the current page. Page changes and the grid's Delete
 * command both rebind through that same method. The two URL helpers choose a detail page and a
 * listing page for each row, depending on whether that row's HyType is "1".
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
    public class Admin_User : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.DataGrid DataGrid1;
        protected WebControlForLcy.AspNetPager AspNetPager1;

        protected DataBase obj = new DataBase();
        public int HyType = 0;
        private void Page_Load(object sender, EventArgs e)
        {
            // A missing HyType leaves the field at 0, while a non-numeric value makes
            // Convert.ToInt32 throw before anything is bound.
            if (Request.QueryString["HyType"] != null)
                HyType = Convert.ToInt32(Request.QueryString["HyType"]);

            if (!IsPostBack)
            {
                // The count query runs only on the first request; it is not repeated after a
                // Delete command rebinds the grid.
                AspNetPager1.RecordCount = obj.RecordCount("SELECT count(id) FROM UserMain where HyType=" + HyType + "");
                BindData();
            }
        }
        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        #region Web 窗体设计器生成的代码
        private void InitializeComponent()
        {
            this.DataGrid1.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_ItemCommand);
            this.AspNetPager1.PageChanged += new WebControlForLcy.PageChangedEventHandler(this.AspNetPager1_PageChanged);
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion

        #region 数据绑定
        public void BindData()
        {
            string sql = "SELECT  * FROM UserMain where HyType=" + HyType + "";
            // GetPageDataSet receives the pager's page size and current index, so only one page of
            // rows is bound to the grid.
            DataGrid1.DataSource = obj.GetPageDataSet(sql, AspNetPager1.PageSize, AspNetPager1.CurrentPageIndex, "a");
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

        #region 数据库操作
        private void DataGrid1_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            int Id;
            // DataKeys is indexed by the clicked row's position on the current page, which yields
            // that row's id.
            Id = Convert.ToInt32(DataGrid1.DataKeys[e.Item.ItemIndex]);
            switch (e.CommandName)
            {
                case "Delete":
                    obj.SqlFunction("delete from UserMain where id=" + Id + "");
                    BindData();
                    break;

            }
        }
        #endregion   
        public string GetUrlType(string UserId, string HyType)
        {
            string Url = "";
            if (HyType == "1")
                Url = "UserAdminMore.aspx?UserId=" + UserId + "";
            else
                Url = "Admin_User_more.aspx?UserId=" + UserId + "";
            return Url;
        }
        public string GetInfoListUrl(string UserId, string HyType)
        {
            string Url = "";
            if (HyType == "1")
                Url = "Admin_Info_List.aspx?UserId=" + UserId + "";
            else
                Url = "Admin_Zj_List.aspx?UserId=" + UserId + "";

            return Url;
        }
    }
}
