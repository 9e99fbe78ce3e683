/*
 * Shows one user's stored profile as read-only labels on an admin page. Page_Load takes the UserId
 * from the query string and, on the first request only, calls Bind. Bind looks up that user's row
 * through the DataBase helper and copies each column, HTML-encoded, into its Label. ReButton_Click
 * redirects to the user list page.
 */
using System;
using System.Data.OleDb;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace GaltaVia.Admin
{
    public class UserAdminMore : System.Web.UI.Page
    {
        /// <summary>
        /// A new helper is created with each page instance, and Bind reads through it.
        /// </summary>
        protected DataBase obj=new DataBase();
        protected System.Web.UI.WebControls.Label RegTime;
        protected System.Web.UI.WebControls.Label UserName;
        protected System.Web.UI.WebControls.Label UserMail;
        protected System.Web.UI.WebControls.Label UserQuestion;
        protected System.Web.UI.WebControls.Label UserAnswer;
        protected System.Web.UI.WebControls.Label LoginTime;
        protected System.Web.UI.WebControls.Label UserQQ;
        protected System.Web.UI.WebControls.Label UserMSN;
        protected System.Web.UI.WebControls.Label Address;
        protected System.Web.UI.WebControls.Label ZipCode;
        protected System.Web.UI.WebControls.Label Country;
        protected System.Web.UI.WebControls.Label Province;
        protected System.Web.UI.WebControls.Label City;
        protected System.Web.UI.WebControls.Label Birthday;
        protected System.Web.UI.WebControls.Label Sex;
        protected System.Web.UI.WebControls.Label ReMark;
        protected System.Web.UI.WebControls.Label UserIdText;
        protected System.Web.UI.WebControls.Label Tel1;
        protected System.Web.UI.WebControls.Label Tel2;
        /// <summary>
        /// Stays null when the query string has no UserId key; Bind then searches for an empty id,
        /// and the labels keep their markup defaults.
        /// </summary>
        public string UserId;

        private void Page_Load(object sender, System.EventArgs e)
        {
            if(Request.QueryString["UserId"] != null)
                UserId = Request.QueryString["UserId"];
            // Labels are filled only on the first request, so on postbacks their text depends on
            // view state.
            if(!IsPostBack)
                Bind();
        }

        #region Web 窗体设计器生成的代码
        /// <summary>
        /// InitializeComponent runs before base.OnInit so that Page_Load is attached before the
        /// Load event fires.
        /// </summary>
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
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion

        //绑定表中的数据
        public void Bind()
        {//根据用户Id局部查询用户信息表
            // Doubling single quotes keeps the id inside the SQL string literal, so O'Neil becomes
            // 'O''Neil'.
            string sql = "select * from UserMain  where UserId='"+(UserId ?? "").Replace("'", "''")+"'";
            OleDbDataReader dr;    
            dr = obj.GetDataReader(sql);       
            // Only the first matching row is read; if none matches, every label keeps its markup
            // value.
            if(dr.Read())
            {
                // Encoding shows any markup stored in a field as plain text, and a DBNull column
                // becomes an empty string.
                UserName.Text=HttpUtility.HtmlEncode(dr["UserName"].ToString());
                RegTime.Text=HttpUtility.HtmlEncode(dr["RegTime"].ToString());
                UserIdText.Text=HttpUtility.HtmlEncode(dr["UserId"].ToString());
                UserMail.Text=HttpUtility.HtmlEncode(dr["UserMail"].ToString());
                UserName.Text=HttpUtility.HtmlEncode(dr["UserName"].ToString());
                LoginTime.Text=HttpUtility.HtmlEncode(dr["LoginTime"].ToString());
                UserQQ.Text=HttpUtility.HtmlEncode(dr["UserQQ"].ToString());
                UserMSN.Text=HttpUtility.HtmlEncode(dr["UserMSN"].ToString());
                Address.Text=HttpUtility.HtmlEncode(dr["Address"].ToString());
                ZipCode.Text=HttpUtility.HtmlEncode(dr["ZipCode"].ToString());
                Country.Text=HttpUtility.HtmlEncode(dr["Country"].ToString());
                Province.Text=HttpUtility.HtmlEncode(dr["Province"].ToString());
                City.Text=HttpUtility.HtmlEncode(dr["City"].ToString());
                Sex.Text=HttpUtility.HtmlEncode(dr["Sex"].ToString());
                Birthday.Text=HttpUtility.HtmlEncode(dr["Birthday"].ToString());
                Tel1.Text=HttpUtility.HtmlEncode(dr["Tel1"].ToString());
                Tel2.Text=HttpUtility.HtmlEncode(dr["Tel2"].ToString());
                ReMark.Text=HttpUtility.HtmlEncode(dr["ReMark"].ToString());
            }
            // The reader is closed whether or not a row was found.
            dr.Close();		
        }
        private void ReButton_Click(object sender, System.EventArgs e)
        {
            // A relative URL, so it resolves to UserAdmin.aspx in this same Admin folder.
            Response.Redirect("UserAdmin.aspx");	
        }
		
    }
}
