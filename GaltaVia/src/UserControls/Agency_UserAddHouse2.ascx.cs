/*
 * Lets a logged-in user post a house listing into BuyInfo. Page_Load reads the per-user post limit
 * from application state, the user id from session and the VIP flag. On the first request it also
 * fills four lookup lists and pre-fills the contact fields from UserMain. btnSubmit_Click builds
 * one INSERT from the form. VIP users always post, while others post only while CheckSum, their
 * count of InfoType 2 rows, is below postLimit. Every text value goes through SqlStr before it is
 * placed in quotes in the SQL.
 */
namespace GaltaVia.UserControls
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using GaltaVia.UserControls;

	/// <summary>
	///		Agency_UserAddHouse2 的摘要说明。
	/// </summary>
	public class Agency_UserAddHouse2 : System.Web.UI.UserControl
	{

		/// <summary>
		/// Shared database helper used by every query in this control.
		/// </summary>
		protected DataBase obj =new DataBase();
		public string UserId="";
		/// <summary>
		/// Maximum number of InfoType 2 listings a non-VIP user may hold. It is refilled from
		/// Application["GbPage"] on each request and is 0 when that entry is missing, since
		/// Convert.ToInt32(null) returns 0.
		/// </summary>
		public int postLimit =0;
		public bool IsVip=false;
	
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
	
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			postLimit=Convert.ToInt32(Application["GbPage"]);
      // Convert.ToString(null) gives "", so a missing session value leads to queries for an empty
      // UserId rather than an exception here.
      UserId=Convert.ToString(Session["UserId"]);			//用户名
			
			BLL mybll =new BLL();
			IsVip = mybll.IsVip(UserId);
		
			// Put user code to initialize the page here
			if(!IsPostBack)
			{
				// The lists are bound only on first load; on postback their items and selections
				// come back from view state, and rebinding would reset the user's choices.
				GetdropArea();
				GetdropHouseType();
				GetZhuangXu();
				GetHuXi();
				// Bind also runs only on first load, so contact details edited before a failed
				// submit are not overwritten by the stored ones.
				Bind();
			}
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
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
		  this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		/// <summary>
		/// Doubles every single quote, e.g. O'Neil becomes O''Neil, so the text stays inside one
		/// quoted SQL literal; null becomes "".
		/// </summary>
		private static string SqlStr(string value)
		{
			return value==null ? "" : value.Replace("'","''");
		}
	
		public void Bind()
		{
			// Pre-fills the contact boxes from the user's record; if no row matches, the boxes
			// stay empty.
			System.Data.OleDb.OleDbDataReader dr = obj.GetDataReader("select * from UserMain where UserId='" + SqlStr(UserId)+ "'");
			if(dr.Read()){
				LinkMan.Text = dr["UserName"].ToString();
				Email.Text = dr["UserMail"].ToString();
				Tel1.Text = dr["Tel1"].ToString();
				Tel2.Text = dr["Tel2"].ToString();

			}
			dr.Close();
		}
		public void GetdropArea()
		{
			DataSet dsMyQuery =obj.GetDataSet("select * from Shi order by Sort","a");
			dropArea.DataTextField = "ShiName";
			dropArea.DataValueField = "ShiID";
			dropArea.DataSource = dsMyQuery;
			dropArea.DataBind();
			// The placeholder is inserted after DataBind because binding rebuilds the Items
			// collection; its empty value marks that no choice was made.
			dropArea.Items.Insert(0,new ListItem("----",""));
		}
		public void GetdropHouseType()
		{
			DataSet dsMyQuery =obj.GetDataSet("select * from fangType order by Sort","a");
			dropHouseType.DataTextField = "fangTypeName";
			dropHouseType.DataValueField = "fangTypeID";
			dropHouseType.DataSource = dsMyQuery;
			dropHouseType.DataBind();
			dropHouseType.Items.Insert(0,new ListItem("----",""));
		}
		public void GetZhuangXu(){
			DataSet dsMyQuery =obj.GetDataSet("select * from ZhuangXu order by Sort","a");
			ZhuangXu.DataTextField = "ZhuangXuName";
			ZhuangXu.DataValueField = "ZhuangXuID";
			ZhuangXu.DataSource = dsMyQuery;
			ZhuangXu.DataBind();
			ZhuangXu.Items.Insert(0,new ListItem("----",""));
		}
		public void GetHuXi(){
			DataSet dsMyQuery =obj.GetDataSet("select * from HuXi order by Sort","a");
			HuXi.DataTextField = "HuXiName";
			HuXi.DataValueField = "HuXiID";
			HuXi.DataSource = dsMyQuery;
			HuXi.DataBind();
			HuXi.Items.Insert(0,new ListItem("----",""));
		}


		private void btnSubmit_Click(object sender, System.EventArgs e)
		{
			if(this.Page.IsValid){		
			string	sql="";
			Random ran =new Random();
			// Random.Next excludes its upper bound, so Num is "No" plus a number from 10000 to
			// 99998, e.g. "No52817".
			string Num="No"+ran.Next(10000,99999).ToString();
				// Area, decoration and floor columns store the visible text of the choice, while
				// house type, HuXi and Wy store the item value. HuXi's value is converted to an
				// int and written unquoted, and the empty "----" placeholder value would not
				// parse. The row is stored as shown (IsShow 1), with InfoType 2 and HyType 2.
				// AddTime is DateTime.Now formatted by the current culture.
				sql="INSERT INTO BuyInfo (Num,UserID,ShiName,Address,FangTypeID,ZhangXu,HuxiID,fangxiang,WuYe,Cheng1,Cheng2,Area,Price,Content,LinkMan,InfoMail,Tel1,Tel2,AddTime,EndDay,IsShow,InfoType,HyType,JTQK) VALUES ('"+Num+"','"+SqlStr(UserId)+"','"+SqlStr(dropArea.SelectedItem.Text) +"','"+SqlStr(Addr.Text) +"','"+SqlStr(dropHouseType.SelectedItem.Value) +"','"+SqlStr(ZhuangXu.SelectedItem.Text)+"',"+Convert.ToInt32(HuXi.SelectedItem.Value)+",'"+SqlStr(dropDirection.Value)+"','"+SqlStr(Wy.SelectedItem.Value)+"','"+SqlStr(Cheng1.SelectedItem.Text)+"','"+SqlStr(Cheng2.SelectedItem.Text)+"','"+SqlStr(Square.Text)+"','"+SqlStr(Price.Text)+"','"+SqlStr(Other.Text) +"','"+ SqlStr(LinkMan.Text) +"','"+SqlStr(Email.Text)+"','"+ SqlStr(Tel1.Text)+"','"+SqlStr(Tel2.Text)+"','"+DateTime.Now+"','"+SqlStr(dropExpire.Value)+"',1,2,2,'"+SqlStr(JTQK.Text)+"')";
				if(IsVip)
				{
				obj.SqlFunction(sql);
				Response.Write(Tool.java_jump_page("信息已经提交成功！",Request.RawUrl));	
				}else{
					// Non-VIP gate: with postLimit 3, a user holding 2 InfoType 2 rows may post
					// and one holding 3 gets the limit message. With postLimit 0, every non-VIP
					// post is refused.
					if( CheckSum()>=postLimit)
					{
						Response.Write(Tool.java_page("未认证会员仅能发布"+postLimit+"条出租／出售信息！"));	
					}else{
						obj.SqlFunction(sql);
						Response.Write(Tool.java_jump_page("信息已经提交成功！",Request.RawUrl));	
					}
				}
				
			}
			else{
				// Reached when a validator fails on the server, for example when client-side
				// checks did not run.
				Response.Write(Tool.java_page("资料格式不正确或者不完整，请查看红色提示文字"));
			}	
					
		}


		/// <summary>
		/// Counts all the user's InfoType 2 rows, shown or paused alike, since IsShow is not
		/// filtered.
		/// </summary>
		public int CheckSum()
		{
			return obj.RecordCount("select count(InfoID) FROM BuyInfo where UserID='"+ SqlStr(UserId)+"' and InfoType=2");
		}


	}
}
