/*
 * Maintains the ZhuangXu table from a single page: a grid lists every row ordered by Sort, and a
 * two-field form adds or edits a row. The grid's Edit command stores the row id in ViewState and
 * loads that row into the form. ConfirmButton then issues an UPDATE when the id is present and an
 * INSERT otherwise. After saving, the page redirects to its own URL, which starts a fresh request
 * without the stored id, so the form returns to insert mode.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;

namespace GaltaVia.Admin
{
    public class Admin_ZhuangXu : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected System.Web.UI.WebControls.Button ConfirmButton;
        protected System.Web.UI.WebControls.DataGrid DataGrid1;
        protected System.Web.UI.HtmlControls.HtmlInputText ZhuangXuName;
        protected System.Web.UI.HtmlControls.HtmlInputText Sort;

        protected DataBase obj = new DataBase();
        private void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
                BindData();
        }
        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        #region Web 窗体设计器生成的代码
        private void InitializeComponent()
        {
            this.ConfirmButton.Click += new System.EventHandler(this.ConfirmButton_Click);
            this.DataGrid1.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DataGrid1_ItemCommand);
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion

        #region 数据绑定
        public void Bind()
        {
            // Expects ViewState["comID"] to have been set by the Edit command; when it is absent,
            // ToString is called on null and throws.
            OleDbDataReader sdr = obj.GetDataReader("select * from ZhuangXu where ZhuangXuID=" + int.Parse(this.ViewState["comID"].ToString()) + "");
            // Only the first returned row fills the form, and if no row matches, the inputs keep
            // their current values.
            if (sdr.Read())
            {
                this.ZhuangXuName.Value = sdr["ZhuangXuName"].ToString();
                this.Sort.Value = sdr["Sort"].ToString();
            }
            sdr.Close();
        }
        public void BindData()
        {
            DataGrid1.DataSource = obj.GetDataSet("SELECT * FROM ZhuangXu  order by Sort", "a");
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
        #region 数据库操作
        private void DataGrid1_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            int Id;
            Id = Convert.ToInt32(DataGrid1.DataKeys[e.Item.ItemIndex]);
            switch (e.CommandName)
            {
                case "Delete":
                    obj.SqlFunction("delete from ZhuangXu where ZhuangXuID=" + Id + "");
                    // Rebinding after the delete refreshes the list within the same postback,
                    // without a redirect.
                    BindData();
                    break;
                case "Edit":
                    ViewState["comID"] = Id;
                    Bind();
                    break;
            }
        }
        #endregion
        private void ConfirmButton_Click(object sender, System.EventArgs e)
        {
            string strCommand = "";
            // Convert.ToString returns an empty string for a null object, so with no stored id
            // both tests are false and the INSERT branch runs. Once Edit has stored an id, the
            // UPDATE branch runs.
            if (this.ViewState["comID"] != null || Convert.ToString(this.ViewState["comID"]) != "")
            {
                // Doubling single quotes keeps a name such as O'Neil inside the quoted literal.
                // Sort must parse as an integer, or Convert.ToInt32 throws.
                strCommand = "UPDATE ZhuangXu SET ZhuangXuName='" + ZhuangXuName.Value.Replace("'", "''") + "',Sort=" + Convert.ToInt32(Sort.Value) + "  WHERE ZhuangXuID=" + int.Parse(ViewState["comID"].ToString()) + "";
            }
            else
            {

                strCommand = "INSERT INTO ZhuangXu (ZhuangXuName,Sort) VALUES ('" + ZhuangXuName.Value.Replace("'", "''") + "'," + Convert.ToInt32(Sort.Value) + ")";
            }
            obj.SqlFunction(strCommand);
            // Redirecting to Request.RawUrl starts a GET without the old ViewState, which clears
            // the edit id and empties the form.
            Response.Redirect(Request.RawUrl);
        }
    }
}
