/*
 * Runs SQL against a SQL Server instance, tests connection strings for several database kinds,
 * lists server databases into a combo box, and reads connection settings from an esservice.xml
 * file beside the executable. Execute and ExecuteReader build a fresh connection from the
 * constructor's server, user and password on every call, and rethrow SqlExceptions as plain
 * exceptions whose text comes from FormatSqlErrors. The static GetConfig getters share static
 * fields as a lazy cache. Each getter reads its attribute on the first call, replaces a missing or
 * "@"-prefixed value with a default, and returns the stored field after that. TestConnection and
 * CheckResults report to the user through message boxes.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using System.Text;
using System.Configuration;
using System.IO;
using MySql.Data.MySqlClient;

namespace AlneNo.SmartBatch.RemoteAgentConfig {
	public class SqlUtil {
		private const string DEFAULT_SQL_SERVER = "localhost";
		/// <summary>
		/// Applied as CommandTimeout on every command this class runs.
		/// </summary>
		private int dbTimeout = 1200;    // 1200 seconds, or 20 minutes
		private string sqlServer = DEFAULT_SQL_SERVER;
		private string uid = "sa";
		private string pwd;
		private string dbName;

		/*==================================*/
		/* class constructor section        */
		/*==================================*/
		public SqlUtil(string sqlServer, string uid, string pwd) {
			// An empty server name keeps the "localhost" default, while a null one throws here on
			// Length.
			if (sqlServer.Length > 0) {
				this.sqlServer = sqlServer;
			}
			// The user and password replace the "sa" default even when they are empty.
			this.uid = uid;
			this.pwd = pwd;
		}

		/*==================================*/
		/* public methods section           */
		/*==================================*/
		public string Execute(string action, string sql) {
			SqlConnection sqlConnect = new SqlConnection("server=" + sqlServer + ";uid=" + uid + ";pwd=" + pwd + ";database=" + dbName + ";");
			SqlCommand sqlCommand = new SqlCommand();

			try {
				sqlConnect.Open();
				sqlCommand.CommandTimeout = dbTimeout;
				sqlCommand.Connection = sqlConnect;
				sqlCommand.CommandText = sql;
				sqlCommand.ExecuteNonQuery();
			}
			catch(SqlException sqlException) {
				// Error number 5170 gets a note appended telling the user to delete the named file
				// by hand. Both branches keep the SqlException as InnerException.
				if (sqlException.Number == 5170) {
					throw new Exception(FormatSqlErrors("connect to database", sqlException) + " The file indicated must be manually deleted through File Exlporer or other file management tool.", sqlException);
				}
				else {
					throw new Exception(FormatSqlErrors("connect to database", sqlException), sqlException);
				}
			}
			catch(Exception exception) {
				// Non-SQL failures are rethrown with their full ToString text as the message and
				// no inner exception.
				throw new Exception(exception.ToString());
			}
			finally {
				// Closes and disposes the connection whether or not the command succeeded.
				if (sqlConnect != null) {
					sqlConnect.Close();
					sqlConnect.Dispose();
				}
			}
			// Success always yields an empty string, so failures surface only as exceptions.
			return "";
		}

		public SqlDataReader ExecuteReader(string action, string sql) {
			// The connection stays open after return: CloseConnection ties it to the reader, so
			// the caller must close the reader to release it.
			SqlConnection sqlConnect = new SqlConnection("server=" + sqlServer + ";uid=" + uid + ";pwd=" + pwd + ";database=" + dbName + ";pooling=false");
			SqlCommand sqlCommand = new SqlCommand();
			SqlDataReader sqlDataReader;
			try {
				sqlConnect.Open();
				sqlCommand.CommandTimeout = dbTimeout;
				sqlCommand.Connection = sqlConnect;
				sqlCommand.CommandText = sql;
				sqlDataReader = sqlCommand.ExecuteReader(CommandBehavior.CloseConnection);
			}
			catch(SqlException sqlException) {
				if (sqlException.Number == 5170) {
					throw new Exception(FormatSqlErrors("connect to database", sqlException) + " The file indicated must be manually deleted through File Exlporer or other file management tool.", sqlException);
				}
				else {
					throw new Exception(FormatSqlErrors("connect to database", sqlException), sqlException);
				}
			}
			catch(Exception exception) {
				throw new Exception(exception.ToString());
			}
			return sqlDataReader;
		}

		/// <summary>
		/// Shows an error box captioned with the ProductName app setting and returns false for a
		/// null DataSet or one with no tables. It returns true otherwise.
		/// </summary>
		internal static bool CheckResults(DataSet ds) {
			if (ds == null || ds.Tables.Count == 0) {
				MessageBox.Show("Unable to access database.  Make sure the database is running and the User ID and Password are correct.", ConfigurationSettings.AppSettings["ProductName"], MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			else {
				return true;
			}
		}

		/// <summary>
		/// Uses its own server and credential arguments, not the instance fields. Integrated
		/// security is chosen only when both uid and pwd are empty. Failures are not caught here.
		/// </summary>
		public void GetDatabases(ComboBox cb, string sqlServer, string uid, string pwd) {
			SqlConnection con = new SqlConnection();
			string connect = string.Empty;
			if (uid.Length == 0 && pwd.Length == 0)
				connect = "data source=" + sqlServer + ";Integrated Security=SSPI;";
			else 
				connect = "data source=" + sqlServer + ";user id=" + uid + "; password=" + pwd;

			con.ConnectionString = connect;
			con.Open();
			SqlDataAdapter helpdbAdapter = new SqlDataAdapter("sp_helpdb", con);

			DataSet ds = new DataSet();
			helpdbAdapter.Fill(ds);
			// Appends to the combo box without clearing it and skips tempdb case-insensitively.
			// For example, rows master, TempDB and Sales add master and Sales.
			for (int i = 0; i < ds.Tables[0].Rows.Count; i++) {
				if (ds.Tables[0].Rows[i]["name"].ToString().ToLower() != "tempdb")
					cb.Items.Add(ds.Tables[0].Rows[i]["name"].ToString());
			}
		}

		/* Attempt to connect to a database */
		public void TestConnection(string connect, string user, string pwd, DbmsName dbmsName) {
			try {
				connect = connect.Trim();
				string connectString = string.Empty;
				// Credentials are appended only when a password is given, with a separator unless
				// one ends the string. For example, "Data Source=x", user "u" and password "p"
				// give "Data Source=x;User Id=u;password=p".
				if (pwd.Length == 0) {
					connectString = connect;
				}
				else if (connect.EndsWith(";")) {
					connectString = connect + "User Id=" + user + ";password=" + pwd;
				}
				else {
					connectString = connect + ";User Id=" + user + ";password=" + pwd;
				}
				// Each kind runs a query after opening, so success also proves the query can run.
				// For Db2 a schema statement is prefixed. Any other DbmsName runs nothing and
				// falls through to the success message.
				if (dbmsName == DbmsName.SqlServer) {
					SqlConnection con = new SqlConnection();
					con.ConnectionString = connectString;
					con.Open();
					SqlDataAdapter dataAdapter = new SqlDataAdapter("sp_help", con);
					DataSet ds = new DataSet();
					dataAdapter.Fill(ds);
				}
				else if (dbmsName == DbmsName.Access || dbmsName == DbmsName.Oracle || dbmsName == DbmsName.Db2) {
					System.Data.OleDb.OleDbConnection con = new System.Data.OleDb.OleDbConnection();
					con.ConnectionString = connectString;
					con.Open();

					string DB2SCHEMA = string.Empty;
					if (dbmsName == DbmsName.Db2)
						DB2SCHEMA = "set schema smartbatch;";
					System.Data.OleDb.OleDbDataAdapter dataAdapter = new System.Data.OleDb.OleDbDataAdapter(DB2SCHEMA + "select * from Application", con);
					DataSet ds = new DataSet();
					dataAdapter.Fill(ds);
				}
				else if (dbmsName == DbmsName.MySql) {
					MySqlConnection con = new MySqlConnection();
					con.ConnectionString = connectString;
					con.Open();
					MySqlDataAdapter dataAdapter = new MySqlDataAdapter("select * from Application", con);
					DataSet ds = new DataSet();
					dataAdapter.Fill(ds);
				}
			}
			catch(Exception exception) {
				// Every failure is shown with its message and swallowed, so callers never see an
				// exception and the success box is skipped.
				MessageBox.Show("Unable to connect to database.  " + exception.Message, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			MessageBox.Show("Connection successful!", System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		public string FormatSqlErrors(string action, SqlException sqlException) {
			// Starts with a header line and adds one line per SqlError. For example, two errors
			// for "connect to database" give three lines.
			StringBuilder sb = new StringBuilder("An error occurred attempting to " + action + ":" + "\n");
			for (int index = 0; index < sqlException.Errors.Count; index++) {
				sb.Append(sqlException.Errors[index].ToString() + "\n");
			}
			return sb.ToString();
		}

		public string FormatOleDbErrors(string action, System.Data.OleDb.OleDbException oleDbException) {
			StringBuilder sb = new StringBuilder("An error occurred attempting to " + action + ":" + "\n");
			for (int index = 0; index < oleDbException.Errors.Count; index++) {
				// Unlike FormatSqlErrors, this uses each error's Message rather than its ToString.
				sb.Append(oleDbException.Errors[index].Message + "\n");
			}
			return sb.ToString();
		}

		/// <summary>
		/// A null field means not yet read. The fields are internal, so code that assigns one makes
		/// the getter return that value without reading the file.
		/// </summary>
		internal static string configDatabaseName = null;
		internal static string configUserName = null;
		internal static string configPassword = null;
		internal static string configComputer = null;
		internal static string configSqlServerName = null;

		private static string GetConfigFileName() {
			// Cuts the executable path at its last separator. For example, an executable in folder
			// D gives D joined with esservice.xml.
			string folder = Application.ExecutablePath.Substring(0, Application.ExecutablePath.LastIndexOf(Path.DirectorySeparatorChar));
			return Path.Combine(folder, "esservice.xml");
		}

		internal static string GetConfigDatabaseName() {
			if (configDatabaseName == null) {
				configDatabaseName = SmartBatch.Util.Crypto.GetAttribute(GetConfigFileName(), "DatabaseName");
				// The default is the ProductName text before its first space, e.g. "Smart Batch"
				// gives "Smart". A name with no space, or with a space only at index 0, is used
				// whole.
				if (configDatabaseName == null || configDatabaseName.StartsWith("@")) {
					if (Application.ProductName.IndexOf(" ") > 0)
						configDatabaseName = Application.ProductName.Substring(0, Application.ProductName.IndexOf(" "));
					else
						configDatabaseName = Application.ProductName;
				}
			}
			return configDatabaseName;
		}

		internal static string GetConfigUserName() {
			if (configUserName == null) {
				configUserName = SmartBatch.Util.Crypto.GetAttribute(GetConfigFileName(), "DatabaseUser");
				if (configUserName == null || configUserName.StartsWith("@"))
					configUserName = "sa";
			}
			return configUserName;
		}

		internal static string GetConfigPassword() {
			if (configPassword == null) {
				// Only a present, non-"@" value is decrypted; otherwise the password becomes an
				// empty string.
				configPassword = SmartBatch.Util.Crypto.GetAttribute(GetConfigFileName(), "DatabasePassword");
				if (configPassword == null || configPassword.StartsWith("@"))
					configPassword = "";
				else
					configPassword = SmartBatch.Util.Crypto.Decrypt(configPassword);
			}
			return configPassword;
		}

		internal static string GetConfigComputer() {
			if (configComputer == null) {
				configComputer = SmartBatch.Util.Crypto.GetAttribute(GetConfigFileName(), "DatabaseComputer");
				if (configComputer == null || configComputer.StartsWith("@"))
					configComputer = Environment.MachineName;
			}
			return configComputer;
		}

		internal static string GetConfigSqlServerName() {
			if (configSqlServerName == null) {
				configSqlServerName = SmartBatch.Util.Crypto.GetAttribute(GetConfigFileName(), "SqlServerName");
				// The default is the machine name, a backslash, and the product name's first word.
				// For example, machine HOST1 with product "Smart Batch" gives HOST1\Smart.
				if (configSqlServerName == null || configSqlServerName.StartsWith("@"))
					configSqlServerName = Environment.MachineName + "\\" + (Application.ProductName.IndexOf(" ") > 0 ? Application.ProductName.Substring(0, Application.ProductName.IndexOf(" ")) : Application.ProductName);
			}
			return configSqlServerName;
		}
	}
}
