/*
 * Form for a signed-in member to post a listing into BuyInfo. Each request reads the posting limit
 * from application state and the user id from session; on first load four drop-down lists are
 * filled from lookup tables and the contact fields are prefilled from the member's UserMain row.
 * On submit the page validators must pass, then CheckSum counts the member's rows of this
 * control's InfoType and the insert runs only below the limit. Each outcome writes a script from
 * Tool into the response.
 */
namespace GaltaVia.UserControls
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	
	///	UserAddHouse 的摘要说明。
	/// </summary>
	public class UserAddHouse : System.Web.UI.UserControl
	{
            /// <summary>
            /// Database helper used by every query in this control.
            /// </summary>
            protected DataBase obj = new DataBase();  
            public string UserId = "";
            /// <summary>
            /// CheckSum counts rows of this type, while the insert writes a literal 1 as InfoType,
            /// so changing this field alone makes the count and the stored rows differ.
            /// </summary>
            public int InfoType = 1;
            /// <summary>
            /// Holds 0 until Page_Load reads it; with 0 every post is refused, since any count is
            /// at least 0.
            /// </summary>
            public int postLimit = 0;               
        protected System.Web.UI.WebControls.Label lblMsg;
        protected System.Web.UI.WebControls.DropDownList dropArea;
        protected System.Web.UI.WebControls.TextBox Addr;
        protected System.Web.UI.WebControls.DropDownList dropHouseType;
        protected System.Web.UI.WebControls.TextBox Square;
        protected System.Web.UI.WebControls.TextBox Other;
        protected System.Web.UI.WebControls.TextBox LinkMan;
        protected System.Web.UI.WebControls.TextBox Email;
        protected System.Web.UI.WebControls.TextBox Tel1;
        protected System.Web.UI.WebControls.TextBox Tel2;
        protected System.Web.UI.WebControls.Button btnSubmit;
        protected System.Web.UI.HtmlControls.HtmlSelect dropExpire;
        protected System.Web.UI.WebControls.DropDownList ZhuangXu;
        protected System.Web.UI.WebControls.DropDownList HuXi;
        protected System.Web.UI.HtmlControls.HtmlSelect dropDirection;
        protected System.Web.UI.WebControls.DropDownList Cheng1;
        protected System.Web.UI.WebControls.DropDownList Cheng2;
        protected System.Web.UI.WebControls.TextBox JTQK;
        protected System.Web.UI.WebControls.DropDownList Wy;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator2;
        protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator3;
        protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator4;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
        protected System.Web.UI.WebControls.Label lblPrice2;
        protected System.Web.UI.WebControls.TextBox Price;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
        protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator5;
        protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator3;
        protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator6;
        protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator7;

		#region Web 窗体设计器生成的代码

		private void Page_Load(object sender, System.EventArgs e)
		{
            // The posting limit is Application["ShopPage"], which Global.asax loads from
            // Xml/config.config at application start.
            postLimit = Convert.ToInt32(Application["ShopPage"]);
            // Read on every request, postbacks included, because btnSubmit_Click and CheckSum need
            // it.
            UserId = Convert.ToString(Session["UserId"]);
			if (!IsPostBack)
			{
				GetdropArea();
                GetdropHouseType();
                GetZhuangXu();
                GetHuXi();
                // Called only on first load so the contact text the user edits is kept across the
                // submit postback.
                Bind();
			}
		}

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
			this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
        #region 绑定数据
        public void Bind()
        {
            // With no matching row the contact boxes stay empty.
            System.Data.OleDb.OleDbDataReader dr = obj.GetDataReader("select * from UserMain where UserId='" + SqlText(UserId) + "'");
            if (dr.Read())
            {
                LinkMan.Text = dr["UserName"].ToString();
                Email.Text = dr["UserMail"].ToString();
                Tel1.Text = dr["Tel1"].ToString();
                Tel2.Text = dr["Tel2"].ToString();
            }
            dr.Close();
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
            // A "----" placeholder with an empty value is inserted after DataBind, which clears
            // the list.
            dropArea.Items.Insert(0, new ListItem("----", ""));
        }
        #endregion
        #region 户型
        public void GetdropHouseType()
        {
            System.Data.DataSet objSet = obj.GetDataSet("select * from fangType order by Sort", "a");
            dropHouseType.DataTextField = "fangTypeName";
            dropHouseType.DataValueField = "fangTypeID";
            dropHouseType.DataSource = objSet;
            dropHouseType.DataBind();
            // Same placeholder pattern; the insert stores this list's selected value as
            // FangTypeID.
            dropHouseType.Items.Insert(0, new ListItem("----", ""));
        }
        #endregion
        #region 装修情况
        public void GetZhuangXu()
        {
            System.Data.DataSet objSet = obj.GetDataSet("select * from ZhuangXu order by Sort", "a");
            ZhuangXu.DataTextField = "ZhuangXuName";
            ZhuangXu.DataValueField = "ZhuangXuID";
            ZhuangXu.DataSource = objSet;
            ZhuangXu.DataBind();
            // Same placeholder pattern; the insert stores this list's selected text, not its id.
            ZhuangXu.Items.Insert(0, new ListItem("----", ""));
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
            // Same placeholder pattern; this list's value is parsed as int in the insert, so its
            // empty placeholder value cannot be converted.
            HuXi.Items.Insert(0, new ListItem("----", ""));
        }
        #endregion

        private void btnSubmit_Click(object sender, System.EventArgs e)
        {
            // Page.IsValid reflects every validator on the page.
            if (Page.IsValid)
            {
                string sql = "";
                Random ran = new Random();
                string num;
                // Random.Next's upper bound is exclusive, so the number runs from 10000 to 99998,
                // e.g. "No48213".
                num = "No" + ran.Next(10000, 99999).ToString();	
		
                // Most text values pass through SqlText; HuXi's value goes through Convert.ToInt32
                // and is placed unquoted, so an empty value throws FormatException. ShiName,
                // ZhangXu, Cheng1 and Cheng2 store the selected item's text while FangTypeID and
                // WuYe store its value, and the trailing 1,1,1 set IsShow, InfoType and HyType.
                // The string is built before the limit check, so that conversion runs even when
                // the post is refused.
                sql = "INSERT INTO BuyInfo (Num,UserID,ShiName,Address,FangTypeID,ZhangXu,HuxiID,fangxiang,WuYe,Cheng1,Cheng2,Area,Price,Content,LinkMan,InfoMail,Tel1,Tel2,AddTime,EndDay,IsShow,InfoType,HyType,JTQK) "
                + "VALUES ('"
                +  num + "','" + SqlText(UserId) + "','" + SqlText(dropArea.SelectedItem.Text) + "','" + SqlText(Addr.Text) + "','" + SqlText(dropHouseType.SelectedItem.Value) + "','" + SqlText(ZhuangXu.SelectedItem.Text) + "'," + Convert.ToInt32(HuXi.SelectedItem.Value) + ",'" + SqlText(dropDirection.Value) + "','"  + SqlText(Wy.SelectedItem.Value) + "','" + SqlText(Cheng1.SelectedItem.Text) + "','" + SqlText(Cheng2.SelectedItem.Text) + "','" + SqlText(Square.Text) + "','" + SqlText(Price.Text) + "','" + SqlText(Other.Text) + "','" + SqlText(LinkMan.Text) + "','" + SqlText(Email.Text) +  "','" + SqlText(Tel1.Text) + "','" + SqlText(Tel2.Text) + "','" + DateTime.Now + "','" + SqlText(dropExpire.Value) + "',1,1,1,'" + SqlText(JTQK.Text) + "')";

                // The insert runs only while the member has fewer than postLimit listings. With postLimit 5
                // and five existing rows, the post is refused.
                if (CheckSum() >= postLimit)
                    Response.Write(Tool.java_page("个人会员仅能发布" + postLimit.ToString() + "条出租／出售信息！"));
                else
                {
                    obj.SqlFunction(sql);
                    // Request.RawUrl is passed so the script points back to this same page.
                    Response.Write(Tool.java_jump_page("信息已经提交成功！", Request.RawUrl));
                }

            }
            else
            {
                // Reached when any validator on the page fails.
                Response.Write(Tool.java_page("资料格式不正确或者不完整，请查看红色提示文字"));
            }
        }
        #region 检查发送信息数量
        public int CheckSum()
        {
            // Counts only this user's rows of the control's InfoType; InfoType is an int and goes
            // in unquoted.
            return obj.RecordCount("select count(InfoID) FROM BuyInfo where UserID='" + SqlText(UserId) + "' and InfoType=" + InfoType + "");
        }
        #endregion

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
