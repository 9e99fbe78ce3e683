/*
 * Lets a logged-in member post a new listing into the BuyInfo table. Page_Load runs on every
 * request and reads the posting limit from Application state, the user id from Session and VIP
 * status from BLL. On the first load only, it fills four dropdowns from lookup tables, each with a
 * leading "----" item, and Bind prefills the contact fields from the member's UserMain row. On
 * submit, btnSubmit_Click builds one INSERT statement from the form, passing text through
 * SqlQuote. VIP members are inserted at once; others only while CheckSum is below postLimit. Every
 * outcome is reported by writing a Tool script string into the response.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;

namespace GaltaVia.UserControls
{
	/// <summary>
	///用户发布新房源
	/// </summary>
	public class Agency_UserAddHouse : System.Web.UI.UserControl
    {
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

        /// <summary>
        /// Shared data-access helper used by Bind, the four dropdown loaders, CheckSum and the
        /// submit handler.
        /// </summary>
        protected DataBase obj = new DataBase();
        public string UserId = "";
        /// <summary>
        /// Convert.ToInt32 turns a missing Application value into 0, and then CheckSum()&gt;=0
        /// always holds, so every non-VIP submission is refused.
        /// </summary>
        public int postLimit = 0;
        public bool IsVip = false;
        private void Page_Load(object sender, System.EventArgs e)
        {
            // Global.asax loads Application["GbPage"] (GbPage in Xml/config.config) at
            // application start. See the limit check in btnSubmit_Click.
            postLimit = Convert.ToInt32(Application["GbPage"]);
            // These run on postbacks too, because Load fires before the button's Click event and
            // btnSubmit_Click depends on UserId and IsVip already being set.
            UserId = Convert.ToString(Session["UserId"]);
                BLL bll = new BLL();
                IsVip = bll.IsVip(UserId);
            // On a postback, view state keeps the dropdown items and selections; rebinding here
            // would reset the selections before the click handler reads them.
            if (!IsPostBack)
            {
                GetdropArea();
                GetdropHouseType();
                GetZhuangXu();
                GetHuXi();
                // Runs only on the first load, so contact details the member edits are not
                // overwritten when the form posts back.
                Bind();
            }
        }
        public void Bind()
        {
            // Only the first matching row is used; if none exists, the contact boxes stay empty.
            // The reader is closed afterwards.
            OleDbDataReader dReader = obj.GetDataReader("select * from UserMain where UserId='" + SqlQuote(UserId) + "'");
            if (dReader.Read())
            {
                LinkMan.Text = dReader["UserName"].ToString();
                Email.Text = dReader["UserMail"].ToString();
                Tel1.Text = dReader["Tel1"].ToString();
                Tel2.Text = dReader["Tel2"].ToString();
            }
            dReader.Close();
        }

        public void GetdropArea()
        {
            DataSet ds = obj.GetDataSet("select * from Shi order by Sort", "a");
            dropArea.DataTextField = "ShiName";
            dropArea.DataValueField = "ShiID";
            dropArea.DataSource = ds;
            dropArea.DataBind();
            // Inserted after DataBind because binding replaces the item list; the empty value
            // marks "nothing chosen".
            dropArea.Items.Insert(0, new ListItem("----", ""));
        }

        public void GetdropHouseType()
        {
            DataSet ds = obj.GetDataSet("select * from fangType order by Sort", "a");
            dropHouseType.DataTextField = "fangTypeName";
            dropHouseType.DataValueField = "fangTypeID";
            dropHouseType.DataSource = ds;
            dropHouseType.DataBind();
            dropHouseType.Items.Insert(0, new ListItem("----", ""));
        }
        public void GetZhuangXu()
        {
            DataSet ds = obj.GetDataSet("select * from ZhuangXu order by Sort", "a");
            ZhuangXu.DataTextField = "ZhuangXuName";
            ZhuangXu.DataValueField = "ZhuangXuID";
            ZhuangXu.DataSource = ds;
            ZhuangXu.DataBind();
            ZhuangXu.Items.Insert(0, new ListItem("----", ""));
        }

        public void GetHuXi()
        {
            DataSet ds = obj.GetDataSet("select * from HuXi order by Sort", "a");
            HuXi.DataTextField = "HuXiName";
            HuXi.DataValueField = "HuXiID";
            HuXi.DataSource = ds;
            HuXi.DataBind();
            HuXi.Items.Insert(0, new ListItem("----", ""));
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
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion

        private static string SqlQuote(string value)
        {
            // Doubles each single quote so the value stays inside its quoted SQL literal, e.g.
            // it's becomes it''s; null becomes "".
            return value == null ? "" : value.Replace("'", "''");
        }

        private void btnSubmit_Click(object sender, System.EventArgs e)
        {
            if (this.Page.IsValid)
            {
                string InfoSql = "";
                System.Random ra = new Random();
                // The upper bound of Next is exclusive, so the number ranges from No10000 to
                // No99998.
                string newNum = "No" + ra.Next(10000, 99999);
                // Area, decoration and floors store the selected text, house type and property the
                // value. HuXi is converted to int and written unquoted; DateTime.Now is formatted
                // by the current culture. The trailing 1,1,2 fill IsShow, InfoType and HyType, and
                // InfoType 1 is what CheckSum counts.
                InfoSql = "INSERT INTO BuyInfo (Num,UserID,ShiName,Address,FangTypeID,ZhangXu,HuxiID,fangxiang,WuYe,Cheng1,Cheng2,Area,Price,Content,LinkMan,InfoMail,Tel1,Tel2,AddTime,EndDay,IsShow,InfoType,HyType,JTQK) VALUES ('" + newNum + "','" + SqlQuote(UserId) + "','" + SqlQuote(dropArea.SelectedItem.Text) + "','" + SqlQuote(Addr.Text) + "','" + SqlQuote(dropHouseType.SelectedItem.Value) + "','" + SqlQuote(ZhuangXu.SelectedItem.Text) + "'," + Convert.ToInt32(HuXi.SelectedItem.Value) + ",'" + SqlQuote(dropDirection.Value) + "','" + SqlQuote(Wy.SelectedItem.Value) + "','" + SqlQuote(Cheng1.SelectedItem.Text) + "','" + SqlQuote(Cheng2.SelectedItem.Text) + "','" + SqlQuote(Square.Text) + "','" + SqlQuote(Price.Text) + "','" + SqlQuote(Other.Text) + "','" + SqlQuote(LinkMan.Text) + "','" + SqlQuote(Email.Text) + "','" + SqlQuote(Tel1.Text) + "','" + SqlQuote(Tel2.Text) + "','" + System.DateTime.Now + "','" + SqlQuote(dropExpire.Value) + "',1,1,2,'" + SqlQuote(JTQK.Text) + "')";
                if (IsVip)
                {
                    obj.SqlFunction(InfoSql);
                    // Passes the current request address with the success message.
                    Response.Write(Tool.java_jump_page("信息已经提交成功！", Request.RawUrl));
                }
                else
                {
					// The limit applies only to non-VIP members, and the count is taken before
					// inserting.
					if(CheckSum()>=postLimit)
					{
						Response.Write(Tool.java_page("未认证会员仅能发布"+postLimit.ToString()+"条出租／出售信息！"));  
						// Returning here skips the insert entirely.
						return;
					}
					else
					{
						obj.SqlFunction(InfoSql);
                        Response.Write(Tool.java_jump_page("信息已经提交成功！", Request.RawUrl));
					}
                }
            }
            else
            {
                // Reached when any server-side validator on the page has failed.
                Response.Write(Tool.java_page("资料格式不正确或者不完整，请查看红色提示文字"));
            }
        }
        public int CheckSum()//检查数量
        {
            // Counts all of the user's InfoType 1 rows, whatever their IsShow or EndDay values.
            return obj.RecordCount("select count(InfoID) FROM BuyInfo where UserID='"+SqlQuote(UserId)+"' and InfoType=1");
        }

    }
}
