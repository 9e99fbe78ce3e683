/*
 * Shows the session user's Megs rows in DataGrid1, one page at a time through AspNetPager1. On the
 * first load the total row count is set and the first page is bound. Deleting one row through the
 * grid command, deleting checked rows through DelAll, and changing the page each rebind from
 * BindData, and UserId is read from session on every load.
 */
namespace GaltaVia.UserControls 
{
  using System;
  using System.Web;
  using System.Web.Security;
  using System.Web.UI;
  using System.Web.UI.WebControls;
  using System.Web.UI.HtmlControls;
  using System.Data.OleDb;
  using WebControlForLcy;
  /// <summary> MyMegs 的摘要说明。 </summary>
  public class MyMegs : System.Web.UI.UserControl {
    protected DataBase obj = new DataBase(); 
    protected System.Web.UI.WebControls.DataGrid DataGrid1;
    protected WebControlForLcy.AspNetPager AspNetPager1;
    protected System.Web.UI.WebControls.Button DelAll;
    public string UserId;
    #region 事件处理
    /// <summary>页加载</summary>
    private void Page_Load(object sender, EventArgs e) {
      // UserId is set on every load, including the postback that triggers a delete, before any
      // handler uses it.
      UserId=Convert.ToString(Session["UserId"]);
      if (!IsPostBack) {
        // The count uses the same UserId filter as BindData, so the pager's total and the bound
        // rows describe the same set.
        string sql="SELECT  count(ItemID) FROM Megs where UserId='"+UserId.Replace("'","''")+"' ";
        AspNetPager1.RecordCount =obj.RecordCount(sql);
        BindData();
      }
    }
    /// <summary>页初始化</summary>
    protected override void OnInit(EventArgs e) {
      InitializeComponent();
      base.OnInit(e);
    }
    /// <summary>
    /// 初始化设计器
    /// </summary>
    private void InitializeComponent() {
      this.DataGrid1.ItemCommand+=new DataGridCommandEventHandler(this.DataGrid1_ItemCommand);
      this.DelAll.Click+=new EventHandler(DelAll_Click);
      this.AspNetPager1.PageChanged+=new PageChangedEventHandler(this.AspNetPager1_PageChanged);
      this.Load += new System.EventHandler(this.Page_Load);
    }
    #endregion

    #region 自定义方法
    /// <summary>绑定数据</summary>
    public void BindData() {
      string sql="SELECT  * FROM Megs where UserId='"+UserId.Replace("'","''")+"'";
      
      sql+=" order by AddTime desc";
      // GetPageDataSet receives the page size and current index, so the ordered query is cut to
      // the visible page.
      DataGrid1.DataSource=obj.GetPageDataSet(sql,AspNetPager1.PageSize,AspNetPager1.CurrentPageIndex,"a");
      DataGrid1.DataBind();
    }
    /// <summary>修改时格式化标题</summary>
    public string GetTitle(string Title,string ItemID){
      // The title is shortened at limit 25 before HtmlEncode, so the limit applies to the raw
      // text.
      Title=Tool.GetStringFormat(Title, 25);
     
      // The href starts with ?, which keeps the current page and replaces its query with p=MegShow
      // and the item id.
      return "<a class=n1 href=?p=MegShow&ItemID="+ItemID+" target=_self>"+HttpUtility.HtmlEncode(Title)+"</a>";
    }
    /// <summary>
    /// Only "1" counts as read; "0", null or any other value gets the blue unread label.
    /// </summary>
    public string GetIsRead(string IsRead){
      
      if(IsRead=="1")
        return "<font color=red>已阅</font>";
      else
        return "<font color=blue>未读</font>";
         
    }
    private void AspNetPager1_PageChanged(Object src, PageChangedEventArgs e){
      // The new index must be set before BindData, because BindData reads CurrentPageIndex for
      // paging.
      AspNetPager1.CurrentPageIndex=e.NewPageIndex;
      BindData();
    }
    protected void myDataGrid_OnItemDataBound(Object sender, DataGridItemEventArgs e)//删除确认
    {
      // Header and footer rows do not contain LinkButton2, so the null check skips them; data rows
      // get a browser confirm that cancels the postback when the user declines.
      if(e.Item.FindControl("LinkButton2")!=null)
      (e.Item.FindControl("LinkButton2") as LinkButton).Attributes.Add("onClick","return confirm('是否要删除该纪录吗?');");
    }
    /// <summary> 处理删除命令 </summary>
    private void DataGrid1_ItemCommand(object source, DataGridCommandEventArgs e){
      // DataKeys needs DataKeyField set on the grid. The key is converted before the switch, so
      // every command, not only Delete, reads it.
      int ItemID=Convert.ToInt32( DataGrid1.DataKeys[e.Item.ItemIndex]);
      switch(e.CommandName){
        case "Delete":
          // The UserId condition limits the delete to the current user's row, and commands other
          // than Delete fall through without action.
          obj.SqlFunction("delete from Megs where ItemID="+ItemID+" and UserId='"+UserId.Replace("'","''")+"'");
          BindData();
          return;
      }    
    }
    private void DelAll_Click(object sender, System.EventArgs e){
      string sql;
      // Only rows on the currently bound page are visited, so checks on other pages are not seen.
      for(int i=0;i<DataGrid1.Items.Count;i++){
        CheckBox CheckID=(CheckBox)DataGrid1.Items[i].FindControl("Ch");
        Label LabelID =(Label)DataGrid1.Items[i].FindControl("LabelNewsID");
        string itemID=LabelID.Text;
        if (CheckID.Checked==true){ 
          // Each checked row sends its own DELETE, and Convert.ToInt32 throws if the label text is
          // not numeric.
          sql="delete from Megs  where ItemID="+Convert.ToInt32(itemID)+" and UserId='"+UserId.Replace("'","''")+"'";
          obj.SqlFunction(sql);
        } 
      }
      // One rebind after the loop refreshes the grid once rather than after each delete.
      BindData();
    }
    #endregion
  }
}
