/*
 * Edits the signed-in member's contact details in UserMain. Page_Load takes the member id from the
 * session on every request. Bind copies the row into the inputs only on the first load and keeps
 * the stored sex value in view state. Button2 writes every field back in one UPDATE, taking sex
 * from the radio buttons or, if neither is checked, from the kept value.
 */
namespace GaltaVia.UserControls
{
	using System;
	using System.Data.OleDb;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		Com_UserEdit 的摘要说明。
	/// </summary>
	public class Com_UserEdit : System.Web.UI.UserControl
	{
		public string UserId="";
		protected DataBase obj=new DataBase();
		protected System.Web.UI.WebControls.Label UserIdText;
		protected System.Web.UI.HtmlControls.HtmlInputText UserName;
		protected System.Web.UI.HtmlControls.HtmlInputText UserMail;
		protected System.Web.UI.HtmlControls.HtmlInputText HomePhone;
		protected System.Web.UI.HtmlControls.HtmlInputText Mobile;
		protected System.Web.UI.HtmlControls.HtmlInputText UserQQ;
		protected System.Web.UI.HtmlControls.HtmlInputText UserMSN;
		protected System.Web.UI.HtmlControls.HtmlInputText Country;
		protected System.Web.UI.HtmlControls.HtmlInputText Province;
		protected System.Web.UI.HtmlControls.HtmlInputText City;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.HtmlControls.HtmlInputRadioButton Radio1;
		protected System.Web.UI.HtmlControls.HtmlInputRadioButton Radio2;
		protected System.Web.UI.HtmlControls.HtmlTextArea ReMark;
		protected System.Web.UI.WebControls.Button Button2;

		private void Page_Load(object sender, System.EventArgs e)
		{
			UserId=Convert.ToString(Session["UserId"]);
			this.UserIdText.Text=UserId;
			if (!this.IsPostBack)
				Bind();
		}

		#region Web 窗体设计器生成的代码
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
				
		/// <summary>
		///		设计器支持所需的方法 - 不要使用代码编辑器 
		///		修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
             this.Button2.Click += new System.EventHandler(this.Button2_Click);

            this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		public void Bind()
		{
			OleDbDataReader dr=obj.GetDataReader("select * from UserMain where UserId='"+this.UserId.Replace("'","''")+"'");
			if (dr.Read())
			{
				this.UserName.Value=dr["UserName"].ToString();
				this.UserMail.Value=dr["UserMail"].ToString();
				// The HomePhone and Mobile inputs map to the tel1 and tel2 columns, and Button2
				// writes them back in the same pairing.
				this.HomePhone.Value=dr["tel1"].ToString();
				this.Mobile.Value=dr["tel2"].ToString();
				this.UserQQ.Value=dr["UserQQ"].ToString();
				this.UserMSN.Value=dr["UserMSN"].ToString();
				this.Country.Value=dr["Country"].ToString();
				this.Province.Value=dr["Province"].ToString();
				this.City.Value=dr["City"].ToString();
				this.ReMark.Value=dr["ReMark"].ToString();
				// Kept in view state so Button2 can reuse it when neither radio button is checked
				// on postback.
				ViewState["sex"]=dr["sex"].ToString();
			}
			dr.Close();
			// Radio1 matches the first of the two recognised values and Radio2 the second; any
			// other stored value leaves both unchecked.
			if (Convert.ToString(ViewState["sex"])=="男")
				this.Radio1.Checked=true;
			else if (Convert.ToString(ViewState["sex"])=="女")
				this.Radio2.Checked=true;
		}
		private void Button2_Click(object sender, System.EventArgs e)
		{
				string sex="";
				// For example, a row stored with an unrecognised sex value, and no radio chosen,
				// gets that same value written back unchanged.
				if (Radio1.Checked)sex="男";else if (Radio2.Checked)sex="女";else sex=Convert.ToString(ViewState["sex"]);
			// Text values have single quotes doubled so they fit inside quoted SQL literals; sex
			// is either one of the two fixed values or the value read earlier.
			string str="UPDATE UserMain SET UserName='"+this.UserName.Value.Replace("'","''")+"',UserMail='"+this.UserMail.Value.Replace("'","''")+"',tel1='"+this.HomePhone.Value.Replace("'","''")+"',tel2='"+this.Mobile.Value.Replace("'","''")+"',UserQQ='"+this.UserQQ.Value.Replace("'","''")+"',UserMSN='"+this.UserMSN.Value.Replace("'","''")+"',Country='"+this.Country.Value.Replace("'","''")+"',Province='"+this.Province.Value.Replace("'","''")+"',City='"+this.City.Value.Replace("'","''")+"',Sex='"+sex+"',ReMark='"+this.ReMark.Value.Replace("'","''")+"'  WHERE UserId='"+this.UserId.Replace("'","''")+"'";
			obj.SqlFunction(str);
			// Unlike Com_Info, this shows the message only and does not reload the page.
			Response.Write(Tool.java_page("信息已经修改成功！"));
		}

	}
}
