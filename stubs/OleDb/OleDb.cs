// Stand-in for System.Data.OleDb: Mono has no OleDb provider and there is no Jet engine for the
// Access database. These classes carry only the members the project calls and hand on to SQLite
// (Mono.Data.Sqlite) on the file that the connection string's Data Source names. Compiled as
// source into the web assembly, so its types win over System.Data's (CS0436 is suppressed).
// Jet SQL the pages use is turned into SQLite's before it runs: "select top N" becomes
// "limit N", #date# literals and dates written as '"+DateTime.Now+"' become sortable
// 'yyyy-MM-dd HH:mm:ss' text, and count(...) scalars come back as int.
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public sealed class OleDbConnection : IDisposable
	{
		internal readonly SqliteConnection Inner;

		public OleDbConnection(string connectionString)
		{
			Match m = Regex.Match(connectionString, @"Data Source=([^;]*)", RegexOptions.IgnoreCase);
			// WAL lets a page write while a reader it opened is still open, as Jet does.
			Inner = new SqliteConnection("Data Source=" + m.Groups[1].Value.Replace('\\', '/') + ";Version=3;FailIfMissing=True;Journal Mode=WAL");
		}

		public void Open()
		{
			Inner.Open();
			using (SqliteCommand pragma = new SqliteCommand("PRAGMA busy_timeout=5000", Inner))
				pragma.ExecuteNonQuery();
		}

		public void Close() { Inner.Close(); }
		public void Dispose() { Inner.Dispose(); }

		static readonly Regex TopN = new Regex(@"^\s*select\s+top\s+(\d+)\s+", RegexOptions.IgnoreCase);
		static readonly Regex Literal = new Regex(@"'(?:[^']|'')*'|#[^#'\r\n]+#");

		// Jet SQL to SQLite SQL.
		internal static string Translate(string sql)
		{
			string limit = null;
			Match top = TopN.Match(sql);
			if (top.Success)
			{
				limit = top.Groups[1].Value;
				sql = "select " + sql.Substring(top.Length);
			}
			sql = Literal.Replace(sql, delegate (Match lit)
			{
				string text = lit.Value.Substring(1, lit.Value.Length - 2);
				DateTime d;
				if (lit.Value[0] == '#' ? DateTime.TryParse(text, out d) : DateTime.TryParseExact(text, "G", CultureInfo.CurrentCulture, DateTimeStyles.None, out d))
					return "'" + d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'";
				return lit.Value;
			});
			return limit == null ? sql : sql.TrimEnd(' ', ';') + " limit " + limit;
		}
	}

	public sealed class OleDbParameterCollection
	{
		internal readonly SqliteParameterCollection Inner;
		internal OleDbParameterCollection(SqliteParameterCollection inner) { Inner = inner; }

		// OleDb parameters are positional (?); SQLite takes them in the same order.
		public void AddWithValue(string name, object value)
		{
			Inner.Add(new SqliteParameter { Value = value });
		}
	}

	public sealed class OleDbCommand : IDisposable
	{
		internal readonly SqliteCommand inner;
		readonly OleDbConnection connection;

		public OleDbCommand(string commandText, OleDbConnection connection)
		{
			this.connection = connection;
			inner = new SqliteCommand(OleDbConnection.Translate(commandText), connection.Inner);
			Parameters = new OleDbParameterCollection(inner.Parameters);
		}

		public OleDbParameterCollection Parameters { get; private set; }
		public OleDbConnection Connection { get { return connection; } }

		public object ExecuteScalar()
		{
			object value = inner.ExecuteScalar();
			if (value is long && (long)value >= int.MinValue && (long)value <= int.MaxValue)
				return (int)(long)value;
			return value;
		}

		public int ExecuteNonQuery() { return inner.ExecuteNonQuery(); }
		public OleDbDataReader ExecuteReader() { return new OleDbDataReader(inner.ExecuteReader()); }
		public OleDbDataReader ExecuteReader(CommandBehavior behavior) { return new OleDbDataReader(inner.ExecuteReader(behavior)); }
		public void Dispose() { inner.Dispose(); }
	}

	public sealed class OleDbDataReader : DbDataReader
	{
		readonly SqliteDataReader inner;
		internal OleDbDataReader(SqliteDataReader inner) { this.inner = inner; }

		public override object this[int i] { get { return inner[i]; } }
		public override object this[string name] { get { return inner[name]; } }
		public override int Depth { get { return inner.Depth; } }
		public override int FieldCount { get { return inner.FieldCount; } }
		public override bool HasRows { get { return inner.HasRows; } }
		public override bool IsClosed { get { return inner.IsClosed; } }
		public override int RecordsAffected { get { return inner.RecordsAffected; } }
		public override void Close() { inner.Close(); }
		public override bool Read() { return inner.Read(); }
		public override bool NextResult() { return inner.NextResult(); }
		public override DataTable GetSchemaTable() { return inner.GetSchemaTable(); }
		public override IEnumerator GetEnumerator() { return new DbEnumerator(this, false); }
		public override bool GetBoolean(int i) { return inner.GetBoolean(i); }
		public override byte GetByte(int i) { return inner.GetByte(i); }
		public override long GetBytes(int i, long o, byte[] b, int bo, int l) { return inner.GetBytes(i, o, b, bo, l); }
		public override char GetChar(int i) { return inner.GetChar(i); }
		public override long GetChars(int i, long o, char[] b, int bo, int l) { return inner.GetChars(i, o, b, bo, l); }
		public override string GetDataTypeName(int i) { return inner.GetDataTypeName(i); }
		public override DateTime GetDateTime(int i) { return inner.GetDateTime(i); }
		public override decimal GetDecimal(int i) { return inner.GetDecimal(i); }
		public override double GetDouble(int i) { return inner.GetDouble(i); }
		public override Type GetFieldType(int i) { return inner.GetFieldType(i); }
		public override float GetFloat(int i) { return inner.GetFloat(i); }
		public override Guid GetGuid(int i) { return inner.GetGuid(i); }
		public override short GetInt16(int i) { return inner.GetInt16(i); }
		public override int GetInt32(int i) { return inner.GetInt32(i); }
		public override long GetInt64(int i) { return inner.GetInt64(i); }
		public override string GetName(int i) { return inner.GetName(i); }
		public override int GetOrdinal(string name) { return inner.GetOrdinal(name); }
		public override string GetString(int i) { return inner.GetString(i); }
		public override object GetValue(int i) { return inner.GetValue(i); }
		public override int GetValues(object[] values) { return inner.GetValues(values); }
		public override bool IsDBNull(int i) { return inner.IsDBNull(i); }
	}

	public sealed class OleDbDataAdapter : IDisposable
	{
		readonly SqliteDataAdapter inner;

		public OleDbDataAdapter(string selectCommandText, OleDbConnection connection)
		{
			SelectCommand = new OleDbCommand(selectCommandText, connection);
			inner = new SqliteDataAdapter(SelectCommand.inner);
		}

		public OleDbCommand SelectCommand { get; private set; }

		public int Fill(DataSet dataSet, string srcTable) { return AsJet(dataSet, srcTable, inner.Fill(dataSet, srcTable)); }
		public int Fill(DataSet dataSet, int startRecord, int maxRecords, string srcTable) { return AsJet(dataSet, srcTable, inner.Fill(dataSet, startRecord, maxRecords, srcTable)); }

		// Jet's autonumber and long columns are Int32 (pages cast DataKeys with (int)); SQLite's are Int64.
		static int AsJet(DataSet dataSet, string srcTable, int rows)
		{
			DataTable table = dataSet.Tables[srcTable], jet = table.Clone();
			foreach (DataColumn column in jet.Columns)
				if (column.DataType == typeof(long))
					column.DataType = typeof(int);
			foreach (DataRow row in table.Rows)
				jet.ImportRow(row);
			dataSet.Tables.Remove(table);
			dataSet.Tables.Add(jet);
			return rows;
		}
		public void Dispose() { inner.Dispose(); }
	}
}
