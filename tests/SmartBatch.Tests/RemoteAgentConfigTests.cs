/*
 * Checks the remote agent settings form and the SqlUtil calls behind it: the settings shown with
 * and without esservice.xml beside the executable, connection tests against a local MySQL database
 * and through OLE DB, and CheckResults on data sets with and without a table. SqlUtil keeps each
 * setting in a static field, so every test deletes the file and nulls those fields first. A test
 * that writes the file nulls them again before the form reads it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AlneNo.SmartBatch.RemoteAgentConfig;
using Xunit;

namespace AlneNo.SmartBatch.Tests
{
	public class RemoteAgentConfigTests : IDisposable
	{
		static readonly string ConfigFile = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "esservice.xml");
		// The local MariaDB that the README and .ci/run set up.
		const string MySqlConnection = "Server=127.0.0.1;Database=smartbatch";

		public RemoteAgentConfigTests()
		{
			File.Delete(ConfigFile);
			ForgetSettings();
		}

		public void Dispose()
		{
			File.Delete(ConfigFile);
		}

		static void ForgetSettings()
		{
			SqlUtil.configDatabaseName = SqlUtil.configUserName = SqlUtil.configPassword = SqlUtil.configComputer = SqlUtil.configSqlServerName = null;
		}

		static void Run(Action<Form> job)
		{
			Ui.RunMain(typeof(Program), new string[0], job);
		}

		static string[] Settings(Form form)
		{
			// The order matches the expected arrays: server, computer, user, password, database.
			return new[] { "txtSqlServer", "txtComputer", "txtUser", "txtPassword", "cbDatabase" }.Select(name => Ui.Find<Control>(form, name).Text).ToArray();
		}

		static List<string> TestConnection(string connection, string user, string password, DbmsName dbmsName)
		{
			// The server argument is empty, so only the connection string, user, password and DBMS
			// can affect the result.
			return Ui.Answer(() => new SqlUtil("", user, password).TestConnection(connection, user, password, dbmsName));
		}

		[Fact]
		public void SettingsShowTheDefaultsOrTheConfigFile()
		{
			// Without a file the defaults apply: an instance on this machine, this machine as
			// computer, user sa and an empty password.
			Run(form => Assert.Equal(new[] { Environment.MachineName + "\\SmartBatch", Environment.MachineName, "sa", "", "SmartBatch" }, Settings(form)));

			// DatabasePassword is "Secret#1", encrypted by the README's openssl command.
			File.WriteAllText(ConfigFile, "<configuration><database DatabaseName=\"@DatabaseName@\" DatabaseUser=\"agent\" DatabasePassword=\"Pp0X1QSbbzuVpeRxL3Ncoj==\" DatabaseComputer=\"dbhost\" SqlServerName=\"127.0.0.1,14330\" /></configuration>");
			ForgetSettings();
			// The @-wrapped DatabaseName value is not taken, and the default database name is
			// shown instead.
			Run(form => Assert.Equal(new[] { "127.0.0.1,14330", "dbhost", "agent", "Secret#1", "SmartBatch" }, Settings(form)));
		}

		[Fact]
		public void TestConnectionReachesMySql()
		{
			Run(form => {
				Ui.Find<TextBox>(form, "txtUser").Text = "smartbatch";
				Ui.Find<TextBox>(form, "txtPassword").Text = "smartbatch";
				Ui.Find<TextBox>(form, "txtConnection").Text = MySqlConnection;
				Ui.Find<ListBox>(form, "lbDbms").SelectedItem = DbmsName.MySql;
				Assert.Equal(new[] { "Connection successful!" }, Ui.Click(form, "btnTest"));
			});
			Assert.Equal(new[] { "Connection successful!" }, TestConnection(MySqlConnection + ";", "smartbatch", "smartbatch", DbmsName.MySql));
			// The connection string's own credentials win over the user and password passed in,
			// since "nobody" with no password still connects.
			Assert.Equal(new[] { "Connection successful!" }, TestConnection(MySqlConnection + ";User Id=smartbatch;password=smartbatch", "nobody", "", DbmsName.MySql));
			// A wrong password gives one message: the fixed prefix, then the server's own error
			// text.
			string refused = TestConnection(MySqlConnection, "smartbatch", "wrong", DbmsName.MySql).Single();
			Assert.StartsWith("Unable to connect to database.  ", refused);
			Assert.Contains("Access denied for user 'smartbatch'", refused);
		}

		[Fact]
		public void TestConnectionThroughOleDbEndsInItsMessage()
		{
			// OLE DB fails with the same prefix and its own message, and no server is reached.
			Assert.Equal(new[] { "Unable to connect to database.  OleDb is not implemented." }, TestConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=agent.mdb", "admin", "", DbmsName.Access));
		}

		[Fact]
		public void CheckResultsNeedsATable()
		{
			List<string> captions = new List<string>();
			bool ok = true;
			// A DataSet with no tables fails, shows one message, and the captions list records the
			// caption it carried.
			Assert.Equal(new[] { "Unable to access database.  Make sure the database is running and the User ID and Password are correct." }, Ui.Answer(() => ok = SqlUtil.CheckResults(new DataSet()), captions));
			Assert.False(ok);
			Assert.Equal(new[] { "SmartBatch Remote Agent" }, captions);
			DataSet ds = new DataSet();
			// A single table, even with no rows, is enough for CheckResults to pass without any
			// message.
			ds.Tables.Add();
			Assert.Empty(Ui.Answer(() => ok = SqlUtil.CheckResults(ds)));
			Assert.True(ok);
		}
	}
}
