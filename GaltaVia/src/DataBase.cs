/*
 * Wraps ADO.NET OleDb access to one database file whose path is the application root plus the PATH
 * app setting. Every method opens its own connection and closes it before returning, except
 * GetDataReader, which hands its open connection to the reader for the caller to close.
 * RecordCount, GetDataReader and GetPageDataSet take positional values bound to ? placeholders,
 * while SqlFunction, GetDataSet and IsExist take finished SQL text, for which SqlEscape doubles
 * single quotes. Most failures are rethrown as a plain Exception with the method named in the
 * message.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.OleDb;
using System.Web;

namespace GaltaVia
{
	/// <summary>
	/// DataBase 的摘要说明。 AccessDB 存取数据库的类，这里采用基于ado.net 访问数据的方式
	/// 获取访问数据的一些方法。GetDataReader－取出一个数据读取器，GetDataSet－取出一个数据集， RecordCount－获取一个表的记录数。
    /// SqlFunction - 执行一条SQL语句(用于INSERT, UPDATE, and DELEE这样的SQL命令)
	/// </summary>
	public class DataBase
    {
        private string m_dbConnection = null;
		/// <summary>
		/// The constructor reads HttpContext.Current.Request, so it works only during a web
		/// request.
		/// </summary>
		public DataBase()
        {
            //从配置文件获取数据库连接字符串
            m_dbConnection = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + HttpContext.Current.Request.PhysicalApplicationPath + System.Configuration.ConfigurationSettings.AppSettings["PATH"];
            if (m_dbConnection == null)
                throw new Exception("Error-> DSN not set in Config.web");
		}

        //****************************
        //功能：转义SQL字符串中的单引号
        //****************************
        internal static string SqlEscape(string value)
        {
            // A null value becomes "". Otherwise each quote is doubled, so it's becomes it''s and
            // stays inside a quoted SQL literal.
            if (value == null)
                return "";
            return value.Replace("'", "''");
        }

        //****************************
        //功能：获取记录数
        //说明：参数：countCmd―计数的SELECT COUNT(*) FROM table，values―按顺序代入 ? 的参数
        //****************************
		public int RecordCount(string countCmd, params object[] values)
		{
			int recordCount=0;

            OleDbConnection conn = new OleDbConnection(m_dbConnection);
			OleDbCommand cmd=new OleDbCommand(countCmd,conn);
			// Values are added in array order, matching the ? marks from left to right.
			AddParameters(cmd, values);
			try
			{
				cmd.Connection.Open();
				// The first column of the first row is unboxed to int, so the query must return an
				// Int32 such as a COUNT. Any other type, or no row, throws and is wrapped below.
				recordCount=(int)cmd.ExecuteScalar();
			}
			catch(Exception ex)
			{
				throw new Exception("Error in DataBase:RecordCount()-> "+ ex.ToString());
			}
			finally
			{
				cmd.Dispose();
				conn.Close();
                conn.Dispose();
			}
			return recordCount;
		}

		/// <summary>
		/// 执行一条SQL语句 (用于INSERT, UPDATE, and DELEE这样的SQL命令)。
		/// </summary>
		public bool SqlFunction(string sqlStr)
		{
			OleDbConnection conn = new OleDbConnection(m_dbConnection);
			OleDbCommand cmd=new OleDbCommand(sqlStr,conn);
			try
			{   
				conn.Open();                    
				// The affected-row count is ignored. The method returns true or throws, and never
				// returns false.
				cmd.ExecuteNonQuery();
			}
			catch(Exception ex)
			{
				throw new Exception("Error in CGaltaVia:SqlFunction()-> "+ ex.ToString());
			}
			finally
			{
				cmd.Dispose();
				conn.Close();
                conn.Dispose();
			}
			return true;
		}

		//****************************
		//以下是数据存取的典型应用，分功能如下：
		//1,GetDataReader－取出一个数据读取器
		//2,GetDataSet－取出一个数据集
		//3,RecordCount－获取一个表的记录数。
		//****************************
        //***********************************
        //功能：得到一个数据读取器 
        //说明：参数，selectCmd－SQL SELECT语句
        //***********************************
        public OleDbDataReader GetDataReader(string selectCmd, params object[] values)
        {
            OleDbConnection conn = new OleDbConnection(m_dbConnection);
            OleDbCommand cmd = new OleDbCommand(selectCmd, conn);
            AddParameters(cmd, values);
            try
            {
                cmd.Connection.Open();
            }
            catch (Exception ex)
            {
                throw new Exception("Error in CGaltaVia:GetDataReader()-> " + ex.ToString());
            }
            try
            {
                // With CloseConnection, closing the reader also closes the connection, so every
                // caller must Close the reader. If ExecuteReader fails, the connection is closed
                // and the original exception is rethrown unwrapped.
                return cmd.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                conn.Close();
                throw;
            }
        }
        //**************************
        //函 数 名 称：GetDataSet
        //功能：得到一个数据集
        //说明：参数：selectCmd－SQL SELECT语句 Table0－数据表名
        //**************************
        public DataSet GetDataSet(string selectCmd, string Table0)
        {
            DataSet ds = null;
            OleDbConnection conn = new OleDbConnection(m_dbConnection);
            OleDbDataAdapter odda = new OleDbDataAdapter(selectCmd, conn);
            try
            {
                ds = new DataSet();
                // Fill opens and closes the connection itself when it is closed beforehand.
                odda.Fill(ds, Table0);
            }
            catch (Exception ex)
            {
                throw new Exception("Error in CGaltaVia:GetDataSet()-> " + ex.ToString());
            }
            finally
            {
                odda.Dispose();
                conn.Close();
                conn.Dispose();
            }
            return ds;
        }

        //**************************
        //函 数 名 称：GetPageDataSet
        //功能：得到一个数据集
        //说明：参数：selectCmd－SQL SELECT语句   PageSize,CurrentPageIndex  Table0－数据表名
        //**************************
        public DataSet GetPageDataSet(string selectCmd, int PageSize, int CurrentPageIndex, string Table0, params object[] values)
        {
            DataSet ds = null;
            OleDbConnection conn = new OleDbConnection(m_dbConnection);
            OleDbDataAdapter odda = new OleDbDataAdapter(selectCmd, conn);
            AddParameters(odda.SelectCommand, values);
            try
            {
                ds = new DataSet();
                // The page index is 1-based. With PageSize 20, page 1 starts at record 0 and page
                // 3 at record 40, returning up to 20 rows. Fill still reads the skipped rows and
                // discards them. A page index of 0 gives a negative start and throws.
                odda.Fill(ds, PageSize * (CurrentPageIndex - 1), PageSize, Table0);
            }
            catch (Exception ex)
            {
                throw new Exception("Error in CNews:GetDataSet()-> " + ex.ToString());
            }
            finally
            {
                odda.Dispose();
                conn.Close();
                conn.Dispose();
            }
            return ds;
        }
        //****************************
        //功能：把参数按顺序代入 SQL 中的 ?
        //****************************
        private static void AddParameters(OleDbCommand cmd, object[] values)
        {
            // OleDb binds parameters by position, so the "?" names do not matter. For "where A=?
            // and B=?" with values (5, "x"), A gets 5 and B gets "x". An empty array adds nothing.
            foreach (object value in values)
                cmd.Parameters.AddWithValue("?", value);
        }

        //***************************
        //函 数 名 称：IsExist (public)
        //功能：判断是否存在某SQL查询
        //说明：参数：string sql
        //***************************
        public bool IsExist(string sql)
        {
            bool result = false;

            OleDbConnection conn = new OleDbConnection(m_dbConnection);
            OleDbCommand myCommand = new OleDbCommand(sql, conn);
            try
            {
                myCommand.Connection.Open();
                OleDbDataReader myReader = myCommand.ExecuteReader();
                // True as soon as one row exists. The rows are not counted.
                if (myReader.Read())
                    result = true;
            }
            catch (Exception ex)
            {
                throw new Exception("Error in IsExist:GetDataReader()-> " + ex.ToString());
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
            return result;
        }
	}
}
