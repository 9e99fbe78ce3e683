/*
 * Search form that fills two drop-down lists from the Shi and HuXi tables on first load, each led
 * by an empty-valued item, and on click redirects to Search.aspx with the chosen filters in the
 * query string. Only filters with a non-empty value are appended, so choosing a leading item or an
 * empty option leaves that filter out.
 */
namespace GaltaVia.UserControls
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using WebControlForLcy;

	/// <summary>
	
	///	SiteSearch 的摘要说明。
	/// </summary>
	public class SiteSearch : System.Web.UI.UserControl
	{
            protected DataBase obj = new DataBase();
            protected System.Web.UI.WebControls.DropDownList HuXi;
            protected System.Web.UI.WebControls.Button Button1;
            protected System.Web.UI.WebControls.DropDownList dropArea;
            protected System.Web.UI.HtmlControls.HtmlSelect Price;
            protected System.Web.UI.HtmlControls.HtmlSelect Area;
            protected System.Web.UI.HtmlControls.HtmlSelect InfoType;

		#region Web 窗体设计器生成的代码

        private void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                GetdropArea();

                GetHuXi();
                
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
		

			this.Button1.Click += new System.EventHandler(this.Button1_Click);

			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
        #region 地区
        public void GetdropArea()
        {
            System.Data.DataSet objSet = obj.GetDataSet("select * from Shi order by Sort", "a");
            dropArea.DataTextField = "ShiName";
            dropArea.DataValueField = "ShiID";
            dropArea.DataSource = objSet;
            dropArea.DataBind();
            // Inserted after DataBind, which clears the list, and given an empty value so
            // Button1_Click skips the area filter.
            dropArea.Items.Insert(0, new ListItem("不限地区", ""));
        }

        #endregion
        #region 户型
        public void GetHuXi()
        {
            System.Data.DataSet objSet = obj.GetDataSet("select * from HuXi order by Sort", "a");
            HuXi.DataTextField = "HuXiName";
            HuXi.DataValueField = "HuXiID";
            HuXi.DataSource = objSet;
            HuXi.DataBind();
            // Same pattern as the area list: the empty-valued item at index 0 means no HuXi
            // filter.
            HuXi.Items.Insert(0, new ListItem("户型不限", ""));
        }
        #endregion

        private void Button1_Click(object sender, System.EventArgs e)
        {
            // InfoType is always added, even when its value is empty.
            string url = "Search.aspx?InfoType=" + InfoType.Value;
            if (dropArea.SelectedItem.Value != "")
               url += "&&ShiName=" + dropArea.SelectedItem.Text;
            if (Price.Value != "")
                    url += "&&Price="  + Price.Value;
            if (Area.Value != "")
                url += "&&Area=" + Area.Value;
            if ( HuXi.SelectedItem.Value != "")
                  url += "&&HuxiID=" +  HuXi.SelectedItem.Value;

            // Response.Redirect with one argument ends the current response.
            Response.Redirect(url);
        }
	}
}
