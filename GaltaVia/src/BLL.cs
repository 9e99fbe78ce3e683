/*
 * Holds helpers shared by the pages: session-based login checks, cart keys, settings read from XML
 * files under Xml\, login and read counters, directory copy and delete, and message inserts. Login
 * puts UserId and HyType into session, and IsLogin and the IsHy_ methods read them back. GetCardID
 * hands out a cart key: the logged-in user id first, then a stored anonymous CardID, else a new
 * one. ReplaceCar moves cart rows from that anonymous key to the user id, so it needs
 * Session["UserId"] set by Login first. Database helpers each create their own DataBase and build
 * SQL text with string values passed through DataBase.SqlEscape.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Web;
using System.Xml;
using System.Web.UI.WebControls;
using System.Drawing.Drawing2D;
namespace GaltaVia
{
    /// <summary>
    /// BLL 的摘要说明
    /// </summary>
    public class BLL
    {

        #region ***** 用户操作 *****

        //判断用户是否登陆
        public bool IsLogin()
        {
            // HttpContext.Current is null outside an ASP.NET request, so these checks work only
            // while a request is running.
            HttpContext context = HttpContext.Current;

            // Null and empty both count as logged out, since Convert.ToString(null) returns "".
            return (context.Session["UserId"] != null) && (Convert.ToString(context.Session["UserId"]) != "");
        }
        public bool IsHy_1()
        {
            HttpContext context = HttpContext.Current;

            // HyType is compared as text, and a login is also required. For example, with UserId
            // "abc" and HyType "2", IsHy_1 is false and IsHy_2 is true.
            return (context.Session["UserId"] != null) && (Convert.ToString(context.Session["UserId"]) != "") && (Convert.ToString(context.Session["HyType"]) == "1");
        }
        public bool IsHy_2()
        {
            HttpContext context = HttpContext.Current;

            return (context.Session["UserId"] != null) && (Convert.ToString(context.Session["UserId"]) != "") && (Convert.ToString(context.Session["HyType"]) == "2");
        }
        public bool IsHy_3()
        {
            HttpContext context = HttpContext.Current;

            return (context.Session["UserId"] != null) && (Convert.ToString(context.Session["UserId"]) != "") && (Convert.ToString(context.Session["HyType"]) == "3");
        }
        /// <summary>
        /// 用户登陆
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public bool Login(string sql)
        {
            HttpContext context = HttpContext.Current;
            DataBase obj = new DataBase();

            bool result = false;

            // The caller supplies the whole query. The result must expose UserId and HyType
            // columns, and only the first row is used.
            OleDbDataReader myReader = obj.GetDataReader(sql);
            if (myReader.Read())
            {
                // With no row, the session is left untouched and the method returns false.
                context.Session["UserId"] = myReader["UserId"].ToString();
                context.Session["HyType"] = myReader["HyType"].ToString();
                result = true;
            }
            myReader.Close();
            return result;
        }
        /// <summary>
        /// 判断用户类型
        /// </summary>
        /// <param name="UserId"></param>
        /// <returns></returns>
        public bool IsVip(string UserId)
        {
            DataBase base_obj = new DataBase();

            bool result=false;
            // Returns true when at least one UserMain row has this id and IsVip=1.
            OleDbDataReader myReader = base_obj.GetDataReader("select * from UserMain where UserId='" + DataBase.SqlEscape(UserId) + "' and IsVip=1");
            if (myReader.Read())
                result = true;
            myReader.Close();
            return result;
        }

        //替换购物车
        public void ReplaceCar()
        {
            HttpContext context = HttpContext.Current;

            // Acts only when an anonymous CardID exists. Session["UserId"] must then be set, or
            // its ToString throws.
            if ((context.Session["CardID"] != null) && (Convert.ToString(context.Session["CardID"]) != ""))
            {
                string CardId = context.Session["CardID"].ToString();
                // Every ShopCard row keyed by the anonymous CardID is rekeyed to the user id.
                // Session["CardID"] itself is kept, and GetCardID prefers UserId anyway.
                string strCmd = "update ShopCard set CardID='" + DataBase.SqlEscape(context.Session["UserId"].ToString()) + "' where CardID='" + DataBase.SqlEscape(CardId) + "'";
                DataBase obj = new DataBase();
                obj.SqlFunction(strCmd);
            }
        }

        //获取购物车ID
        public string GetCardID()
        {
            string UserId = "";
            HttpContext context = HttpContext.Current;
            // Precedence is logged-in user id, then the stored CardID, then a new key.
            if ((context.Session["UserId"] != null) && (Convert.ToString(context.Session["UserId"]) != ""))
                UserId = context.Session["UserId"].ToString();
            else if ((context.Session["CardID"] != null) && (Convert.ToString(context.Session["CardID"]) != ""))
                UserId = context.Session["CardID"].ToString();
            else
            {
                // The key is the current time as "yyyy-MM-dd HH:mm:ss", a space and the session
                // id. It is saved in session so later calls in the same session reuse it.
                string sDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + context.Session.SessionID;
                UserId = sDate;
                context.Session["CardID"] = sDate;
            }
            return UserId;
        }
        #endregion

        #region 屏风皮肤设置
        /// <summary>
        /// 取得设置
        /// </summary>
        /// <returns></returns>
        public static string[] GetStyle()
        {
            // Slots 0 to 7 hold User, Pwd, ComName, Tel, Email, Homepage, ShopPage and GbPage in
            // that order, so callers index by position. If the file yields no rows, every slot
            // stays null.
            string[] returnValue = new string[8];

            string file = System.Web.HttpContext.Current.Request.PhysicalApplicationPath + @"Xml\config.config";
            // FileShare.Read lets other readers open the file at the same time. A missing file
            // throws here, before the try, so that error is not wrapped.
            FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read);
            try
            {
                XmlDataDocument xmlDoc = new XmlDataDocument();
                // ReadXml infers the tables from the XML, and the first table found becomes table
                // 0.
                xmlDoc.DataSet.ReadXml(new StreamReader(fs));

                if ((xmlDoc.DataSet.Tables.Count != 0) && (xmlDoc.DataSet.Tables[0].Rows.Count != 0))
                {
                    returnValue[0] = xmlDoc.DataSet.Tables[0].Rows[0]["User"].ToString();
                    returnValue[1] = xmlDoc.DataSet.Tables[0].Rows[0]["Pwd"].ToString();
                    returnValue[2] = xmlDoc.DataSet.Tables[0].Rows[0]["ComName"].ToString();
                    returnValue[3] = xmlDoc.DataSet.Tables[0].Rows[0]["Tel"].ToString();
                    returnValue[4] = xmlDoc.DataSet.Tables[0].Rows[0]["Email"].ToString();
                    returnValue[5] = xmlDoc.DataSet.Tables[0].Rows[0]["Homepage"].ToString();
                    returnValue[6] = xmlDoc.DataSet.Tables[0].Rows[0]["ShopPage"].ToString();
                    returnValue[7] = xmlDoc.DataSet.Tables[0].Rows[0]["GbPage"].ToString();
                }
                fs.Close();
            }
            catch (Exception ex)
            {
                // Any failure, including a missing column, is rethrown as a plain Exception whose
                // message carries the original's text. The original is not attached as the inner
                // exception.
                throw new Exception("Error in xml " + ex.ToString());
            }
            finally
            {
                fs.Close();
            }

            return returnValue;
        }
        /// <summary>
        /// 获取店面
        /// </summary>
        /// <returns></returns>
        public static string GetShopStyle()
        {
            // Reads only the style column of the first row, and returns "" when there are no rows.
            string ss = "";
            string file = System.Web.HttpContext.Current.Request.PhysicalApplicationPath + @"Xml\config.config";
            FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read);
            try
            {
                XmlDataDocument xmlDoc = new XmlDataDocument();
                xmlDoc.DataSet.ReadXml(new StreamReader(fs));

                if ((xmlDoc.DataSet.Tables.Count != 0) && (xmlDoc.DataSet.Tables[0].Rows.Count != 0))
                    ss = xmlDoc.DataSet.Tables[0].Rows[0]["style"].ToString();

                fs.Close();
            }
            catch (Exception ex)
            {
                throw new Exception("Error in xml " + ex.ToString());
            }
            finally
            {
                fs.Close();
            }

            return ss;
        }
        #endregion

        #region web参数设置
        #region 用户登陆日志统计
        /// <summary>
        /// 用户登录日志统计
        /// </summary>
        /// <param name="UserId"></param>
        public void UpdateLoginTime(string UserId)
        {
            // LoginTime is DateTime.Now in the server culture's text form, and loginSum goes up by
            // one. A null UserId becomes "" here.
            string strCmd = "update UserMain set LoginTime='" + DateTime.Now + "',loginSum=1+loginSum " +
                " where UserId='" + DataBase.SqlEscape(Convert.ToString(UserId)) + "'";
            DataBase obj = new DataBase();
            obj.SqlFunction(strCmd);
        }
        #endregion

        #region 复制文件夹
        /// <summary>
        /// 复制文件夹
        /// </summary>
        /// <param name="Src"></param>
        /// <param name="Dst"></param>
        public static void copyDirectory(String Src, String Dst)
        {
            String[] Files;

            // Adds a trailing separator so file names can be appended directly. An empty Dst
            // throws because there is no last character to check.
            if (Dst[Dst.Length - 1] != Path.DirectorySeparatorChar) Dst += Path.DirectorySeparatorChar;
            if (!Directory.Exists(Dst)) Directory.CreateDirectory(Dst);
            // Entries include both files and subdirectories. For example, Src holding x.txt and
            // sub\y.txt produces Dst\x.txt and Dst\sub\y.txt, with existing files overwritten.
            Files = Directory.GetFileSystemEntries(Src);
            foreach (string Element in Files)
                // Sub directories
                if (Directory.Exists(Element))
                    copyDirectory(Element, Dst + Path.GetFileName(Element));
                // Files in directory
                else
                    File.Copy(Element, Dst + Path.GetFileName(Element), true);
        }
        #endregion

        #region 阅读数
        /// <summary>
        /// 阅读一次自动加1
        /// </summary>
        /// <param name="ProdId"></param>
        public void UpdateReadSum(string ProdId)
        {
            DataBase obj = new DataBase();
            // Adds one to ReadSum. An unknown ProdId updates no rows and raises no error.
            string strCmd = "update ProdMain set ReadSum=1+ReadSum where  ProdId='" + DataBase.SqlEscape(ProdId) + "'";
            obj.SqlFunction(strCmd);
        }
        #endregion
        #region 删除文件夹

        /// <summary>
        /// 删除文件夹
        /// </summary>
        /// <param name="path">路径</param>
        public static void DeleteDir(string path)
        {
            //看看传进来的目录是不是存在 

            if (Directory.Exists(path))
            {
                try
                {
                    // Deletes the directory recursively. A missing path is a no-op, and every
                    // failure, whatever its cause, is reported with the same fixed message.
                    Directory.Delete(path, true);
                }
                catch
                {
                    throw new Exception("产生了一个错误()->目录没有访问权限");
                }
            }
        }
        #endregion


        #region 欢迎登陆信息
        /// <summary>
        /// 登陆信息主题
        /// </summary>
        /// <returns></returns>
        public string GetWelComeTitle()
        {
            string Title = "";
            // Reads the same file as the admin welcome page writes. The title and content are read
            // with separate opens of that file.
            string file = System.Web.HttpContext.Current.Request.PhysicalApplicationPath + @"Xml\WelCome.xml";
            FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read);

            try
            {
                XmlDataDocument xmlDoc = new XmlDataDocument();
                xmlDoc.DataSet.ReadXml(new StreamReader(fs));

                if ((xmlDoc.DataSet.Tables.Count != 0) && (xmlDoc.DataSet.Tables[0].Rows.Count != 0))
                    Title = xmlDoc.DataSet.Tables[0].Rows[0]["Title"].ToString();

                fs.Close();
            }
            catch (Exception ex)
            {
                throw new Exception("Error in xml " + ex.ToString());
            }
            finally
            {
                fs.Close();
            }

            return Title;
        }

        public string GetWelComeContent()
        {
            string Content = "";
            string file = System.Web.HttpContext.Current.Request.PhysicalApplicationPath + @"Xml\WelCome.xml";
            FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read);
            try
            {
                XmlDataDocument xmlDoc = new XmlDataDocument();
                xmlDoc.DataSet.ReadXml(new StreamReader(fs));

                if ((xmlDoc.DataSet.Tables.Count != 0) && (xmlDoc.DataSet.Tables[0].Rows.Count != 0))
                    Content = xmlDoc.DataSet.Tables[0].Rows[0]["Content"].ToString();

                fs.Close();
            }
            catch (Exception ex)
            {
                throw new Exception("Error in xml " + ex.ToString());
            }
            finally
            {
                fs.Close();
            }

            return Content;
        }
        #endregion


        #region 用户发言
        /// <summary>
        /// 用户发言
        /// </summary>
        /// <param name="UserId">对方ID</param>
        /// <param name="Title">主题</param>
        /// <param name="Content">内容</param>
        public void SendMeg(string UserId, string Title, string Content)
        {
            string sql;
            // Inserts an unread message (IsRead 0) with AddTime as DateTime.Now in culture text
            // form. A null value in any of the three strings becomes an empty literal through
            // SqlEscape.
            sql = "INSERT INTO Megs (UserId,Title,Content,IsRead,AddTime) VALUES ('"
                + DataBase.SqlEscape(UserId) + "','" + DataBase.SqlEscape(Title) + "','" + DataBase.SqlEscape(Content) + "',0,'" + DateTime.Now + "')";
            DataBase obj = new DataBase();
            obj.SqlFunction(sql);
        }
        #endregion
        #endregion


    }
}
