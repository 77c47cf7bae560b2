/*
 * Tests SqlUtil against a SqlServerStandIn process that xUnit starts once for the test class and
 * shares with every test through IClassFixture, so a database made by one test is seen by the
 * others until it is dropped. The fixture takes a free loopback port and a new temp data folder,
 * starts SqlServerStandIn.exe under mono, and waits for its first output line. On dispose it kills
 * the process and deletes the folder. The tests call SqlUtil directly and also through the Program
 * window, and they read its message boxes as text through Ui.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Windows.Forms;
using AlneNo.SmartBatch.RemoteAgentConfig;
using Xunit;

namespace AlneNo.SmartBatch.Tests
{
	/// <summary>The SQL Server stand-in of stubs/SqlServer, started on a free loopback port with a data folder of its own.</summary>
	public sealed class SqlServerStandIn : IDisposable
	{
		public const string Password = "Sa#Pass1";
		public readonly int Port = FreePort();
		public readonly string Server;
		readonly string dataFolder = Path.Combine(Path.GetTempPath(), "sqlstandin-" + Guid.NewGuid());
		readonly Process process;

		public SqlServerStandIn()
		{
			Server = "127.0.0.1," + Port;
			// The exe is looked up in the test output folder, and each path is quoted so that
			// spaces survive. Standard output is redirected so the next line can read it.
			process = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" {1} \"{2}\" \"{3}\"", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SqlServerStandIn.exe"), Port, Password, dataFolder)) { UseShellExecute = false, RedirectStandardOutput = true });
			// Blocks until the process writes its first line, which is taken as the sign that it
			// is ready. Without this wait, the first connection could race the server's start-up.
			process.StandardOutput.ReadLine();
		}

		public static int FreePort()
		{
			// Port 0 lets the system choose an unused port. The listener is stopped at once so the
			// server can bind that port.
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}

		public void Dispose()
		{
			process.Kill();
			Directory.Delete(dataFolder, true);
		}
	}

	public class SqlServerTests : IClassFixture<SqlServerStandIn>
	{
		/// <summary>
		/// Appended to the formatted SQL errors only when creating a database fails. The drop
		/// failure checked later must match without it.
		/// </summary>
		const string FileNote = " The file indicated must be manually deleted through File Exlporer or other file management tool.";
		readonly SqlServerStandIn sqlServer;
		readonly SqlUtil sqlUtil;

		public SqlServerTests(SqlServerStandIn sqlServer)
		{
			this.sqlServer = sqlServer;
			sqlUtil = new SqlUtil(sqlServer.Server, "sa", SqlServerStandIn.Password);
		}

		List<string> GetDatabases()
		{
			// SqlUtil.GetDatabases fills a ComboBox, so a throwaway one collects the names.
			ComboBox cb = new ComboBox();
			sqlUtil.GetDatabases(cb, sqlServer.Server, "sa", SqlServerStandIn.Password);
			return cb.Items.Cast<string>().ToList();
		}

		int OpenConnections()
		{
			// Counts established TCP connections to the server's port across the whole machine,
			// which shows whether a connection is still held open.
			return IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpConnections().Count(c => c.State == TcpState.Established && c.RemoteEndPoint.Port == sqlServer.Port);
		}

		List<string> TestConnection(string server, string password)
		{
			// The result of TestConnection is read from the texts of the message boxes it shows.
			return Ui.Answer(() => sqlUtil.TestConnection("Data Source=" + server, "sa", password, DbmsName.SqlServer));
		}

		[Fact]
		public void GetDatabasesListsAllButTempdb()
		{
			Ui.RunMain(typeof(Program), new string[0], form => {
				Ui.Find<TextBox>(form, "txtSqlServer").Text = sqlServer.Server;
				Ui.Find<TextBox>(form, "txtUser").Text = "sa";
				Ui.Find<TextBox>(form, "txtPassword").Text = SqlServerStandIn.Password;
				Assert.Empty(Ui.Click(form, "btnGetDatabases"));
				Assert.Equal(new[] { "master", "model", "msdb" }, Ui.Find<ComboBox>(form, "cbDatabase").Items.Cast<string>());
			});
			SqlException refused = Assert.Throws<SqlException>(() => sqlUtil.GetDatabases(new ComboBox(), sqlServer.Server, "sa", "wrong"));
			// A wrong password must surface as a SqlException whose Number is 18456.
			Assert.Equal(18456, refused.Number);
		}

		[Fact]
		public void TestConnectionLogsInAndRunsSpHelp()
		{
			Assert.Equal(new[] { "Connection successful!" }, TestConnection(sqlServer.Server, SqlServerStandIn.Password));
			Assert.StartsWith("Unable to connect to database.  Login failed for user 'sa'.", TestConnection(sqlServer.Server, "wrong").Single());
			// A fresh free port with nothing listening, plus a two second timeout, makes the
			// connection fail quickly. Only the message prefix is fixed here.
			Assert.StartsWith("Unable to connect to database.  ", TestConnection("127.0.0.1," + SqlServerStandIn.FreePort() + ";Connect Timeout=2", SqlServerStandIn.Password).Single());
		}

		[Fact]
		public void ExecuteCreatesADatabaseOnceAndExplainsTheFileLeftBehind()
		{
			Assert.Equal("", sqlUtil.Execute("create", "create database Agent1"));
			Assert.Contains("Agent1", GetDatabases());

			Exception exists = Assert.Throws<Exception>(() => sqlUtil.Execute("create", "create database Agent1"));
			Assert.Contains("Cannot create file", exists.Message);
			// The exception wraps the SqlException, and its message is exactly FormatSqlErrors
			// output plus FileNote.
			Assert.Equal(sqlUtil.FormatSqlErrors("connect to database", (SqlException)exists.InnerException) + FileNote, exists.Message);

			Assert.Equal("", sqlUtil.Execute("drop", "drop database Agent1"));
			Exception missing = Assert.Throws<Exception>(() => sqlUtil.Execute("drop", "drop database Agent1"));
			Assert.Equal(3701, ((SqlException)missing.InnerException).Number);
			Assert.Equal(sqlUtil.FormatSqlErrors("connect to database", (SqlException)missing.InnerException), missing.Message);
			Assert.DoesNotContain("Agent1", GetDatabases());
		}

		[Fact]
		public void ExecuteReaderReadsTheDatabasesAndClosingItClosesTheConnection()
		{
			List<string> names = new List<string>();
			int open = OpenConnections();
			using (SqlDataReader reader = sqlUtil.ExecuteReader("list", "sp_helpdb")) {
				while (reader.Read()) names.Add(reader.GetString(0));
			}
			Assert.Equal(new[] { "master", "model", "msdb", "tempdb" }, names);
			// The count returning to its earlier value shows that disposing the reader also closed
			// its connection.
			Assert.Equal(open, OpenConnections());
		}
	}
}
