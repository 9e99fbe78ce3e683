/*
 * Lets a signed-in user publish a house-for-sale listing. On the first request it fills four
 * drop-down lists from lookup tables and prefills the contact fields from the user's UserMain row.
 * On every request it reads the user id from session and the post limit from application state. On
 * submit it checks page validation, then compares the user's existing BuyInfo rows against the
 * limit, and only when under it inserts one BuyInfo row built from the form, with text values
 * escaped by SqlText.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace GaltaVia.UserControls
{
	/// <summary>
	///		发布住宅信息的用户控件
	/// </summary>
	public class UserAddHouse2 : System.Web.UI.UserControl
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

		protected DataBase obj = new DataBase();

		public string UserId="";
        /// <summary>
        /// Must match the literal InfoType 2 that the INSERT in btnSubmit_Click writes, because
        /// CheckSum counts rows by this field; changing one without the other makes the limit count
        /// different rows than the ones added.
        /// </summary>
        public int InfoType = 2;      //住宅出售
        public int postLimit = 0;   //个人会员可发布的数量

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

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			UserId=Convert.ToString(Session["UserId"]);
            // Both values are read on every request, postbacks included, because btnSubmit_Click
            // runs after Load and needs them. Convert.ToInt32 turns a missing application value
            // (null) into 0, and a limit of 0 makes the CheckSum() >= postLimit test reject every
            // post.
            postLimit =Convert.ToInt32(Application["ShopPage"]);
			// Lists and contact fields are filled only on the first request. On postback, view
			// state keeps the items and the user's choices, and rebinding here would reset the
			// selections before the click handler reads them.
			if (!this.IsPostBack)
			{
                GetdropArea();//下拉区域列表
                GetdropHouseType();//下拉房型列表
                GetZhuangXu();//下拉装修情况列表
                GetHuXi();//下拉户型列表
                Bind();		
			}
		}

		//转义SQL字符串中的单引号
		private static string SqlText(string value)
		{
			// Doubles each single quote so the value stays inside a quoted SQL literal, e.g. it's
			// becomes it''s; null becomes an empty string.
			return value == null ? "" : value.Replace("'", "''");
		}

		public void Bind() 
		{	
			System.Data.OleDb.OleDbDataReader Dr_Result; 
			Dr_Result=obj.GetDataReader("select * from UserMain where UserId='"+SqlText(UserId)+"'");
			if (Dr_Result.Read())
			{
				LinkMan.Text=Dr_Result["UserName"].ToString();
				Email.Text=Dr_Result["UserMail"].ToString();
				Tel1.Text=Dr_Result["Tel1"].ToString();
				Tel2.Text=Dr_Result["Tel2"].ToString();
			}
			Dr_Result.Close();
		}

		//获得区域列表
		public void GetdropArea()
		{
			System.Data.DataSet Ds_Result;
            Ds_Result = obj.GetDataSet("select * from Shi order by Sort", "a");
			dropArea.DataTextField="ShiName";//在DataSet表中列名
            dropArea.DataValueField = "ShiID";
			dropArea.DataSource=Ds_Result;
			dropArea.DataBind();
			// The placeholder with an empty value is inserted after DataBind, since DataBind
			// replaces the item list; the other three list loaders follow the same pattern.
			dropArea.Items.Insert(0,new ListItem("----",""));
		}
		
		//获得住宅房型列表
		public void GetdropHouseType()
		{
			System.Data.DataSet Ds_Result;
			Ds_Result=obj.GetDataSet("select * from fangType order by Sort","a");
			dropHouseType.DataTextField="fangTypeName";//在DataSet表中列名
			dropHouseType.DataValueField="fangTypeID";
			dropHouseType.DataSource=Ds_Result;
			dropHouseType.DataBind();
			dropHouseType.Items.Insert(0,new ListItem("----",""));
		}
		//获得装修列表
		public void GetZhuangXu()
		{
			System.Data.DataSet Ds_Result;
			Ds_Result=obj.GetDataSet("select * from ZhuangXu order by Sort","a");
			ZhuangXu.DataTextField="ZhuangXuName";//在DataSet表中列名
			ZhuangXu.DataValueField="ZhuangXuID";
			ZhuangXu.DataSource=Ds_Result;
			ZhuangXu.DataBind();
			ZhuangXu.Items.Insert(0,new ListItem("----",""));
		}

		//获得户型列表
		public void GetHuXi()
		{
			System.Data.DataSet Ds_Result;
			Ds_Result=obj.GetDataSet("select * from HuXi order by Sort","a");
			HuXi.DataTextField="HuXiName";//在DataSet表中列名
			HuXi.DataValueField="HuXiID";
			HuXi.DataSource=Ds_Result;
			HuXi.DataBind();
			HuXi.Items.Insert(0,new ListItem("----",""));
		}

		//提交事件
		private void btnSubmit_Click(object sender, System.EventArgs e)
		{
			if (Page.IsValid)
			{


				//生成编号
				string sql = "";
				Random _Random = new Random();
				// The listing number is No plus a random number; Next's upper bound is exclusive,
				// so values run from 10000 to 99998, e.g. No48213.
				string Number = "No"+_Random.Next(10000, 99999).ToString();

				 // The area, decoration and floor lists store their display text, while the house
				 // type, layout and property lists store their values. HuXi's value is the only
				 // one inserted unquoted as a number, so if its empty placeholder is still
				 // selected, Convert.ToInt32 throws FormatException. IsShow, InfoType and HyType
				 // are fixed at 1, 2 and 1.
				 sql="INSERT INTO BuyInfo (Num,UserID,ShiName,Address,FangTypeID,ZhangXu,HuxiID,fangxiang,WuYe,Cheng1,Cheng2,Area,Price,Content,LinkMan,InfoMail,Tel1,Tel2,AddTime,EndDay,IsShow,InfoType,HyType,JTQK) VALUES ('"+ Number +"','"+SqlText(UserId)+"','"+SqlText(dropArea.SelectedItem.Text)+"','"+SqlText(Addr.Text)+"','"+SqlText(dropHouseType.SelectedItem.Value)+"','"+SqlText(ZhuangXu.SelectedItem.Text)+"',"+Convert.ToInt32(HuXi.SelectedItem.Value)+",'"+SqlText(dropDirection.Value)+"','"+SqlText(Wy.SelectedItem.Value)+"','"+SqlText(Cheng1.SelectedItem.Text)+"','"+SqlText(Cheng2.SelectedItem.Text)+"','"+SqlText(Square.Text)+"','"+SqlText(Price.Text)+"','"+SqlText(Other.Text)+"','"+SqlText(LinkMan.Text)+"','"+SqlText(Email.Text)+"','"+SqlText(Tel1.Text)+"','"+SqlText(Tel2.Text)+"','"+DateTime.Now+"','"+SqlText(dropExpire.Value)+"',1,2,1,'"+SqlText(JTQK.Text)+"')";

				// The limit is checked before the insert runs, so a user at the limit adds
				// nothing: with postLimit 3 and three existing rows, 3 >= 3 rejects the post.
				if (CheckSum() >= postLimit)//CheckSum()用户发布的数量
				{
                    Response.Write(Tool.java_page("个人会员仅能发布" + postLimit.ToString() + "条出租／出售信息！"));
					return;
				}
				obj.SqlFunction(sql);
                Response.Write(Tool.java_jump_page("信息已经提交成功！", Request.RawUrl));
			}
			else
			{
                Response.Write(Tool.java_page("资料格式不正确或者不完整，请查看红色提示文字"));
			}
		}

		//检查用户发布的数量
		public int CheckSum()
		{
			// Counts the user's BuyInfo rows of the current InfoType; InfoType is an int, so it is
			// appended without quotes.
			return obj.RecordCount("select count(InfoID) FROM BuyInfo where UserID='" + SqlText(UserId) + "' and InfoType=" + InfoType + "");
		}
		
	}
}
