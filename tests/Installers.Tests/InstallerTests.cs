/*
 * Runs the installer custom actions end to end and checks what they leave behind. Each test builds
 * a fresh CRM web folder and install folder under the temp directory. Where SQL Server is needed,
 * it starts SqlServerStandIn on a free port. It then copies the custom action assembly into the
 * install folder and runs it with InstallerRunner under mono. Assertions cover the runner's
 * output, the SqlServerStandIn journal, the log files the actions write, and the XML config files.
 * StartStandIn must come before StopStandIn, because both use the standIn field, and the journal
 * list is shared between the output-event thread and the test thread under a lock.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using Xunit;

namespace Installers.Tests
{
	// Each test lays out a CRM web folder and an install folder in a temporary directory, copies the custom action
	// there (as MSI does) and runs it through stubs/InstallerRunner, against stubs/SqlServerStandIn where it needs SQL Server.
	public class InstallerTests : IDisposable
	{
		/// <summary>
		/// Folder the test assembly runs from; the custom action assemblies, both SQL scripts,
		/// InstallerRunner.exe and SqlServerStandIn.exe are all copied or started from here.
		/// </summary>
		static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
		/// <summary>
		/// xUnit creates a new instance for each test, so every test gets its own folder and no
		/// files are shared between tests.
		/// </summary>
		readonly string dir = Path.Combine(Path.GetTempPath(), "installers-" + Guid.NewGuid().ToString("N"));
		/// <summary>
		/// Both paths end in "/" because the custom actions append file names directly to INSTALDIR
		/// and IISROOTDIR without adding a separator.
		/// </summary>
		readonly string app, web;
		/// <summary>
		/// Set by StartStandIn and killed by StopStandIn, or by Dispose if a test fails before
		/// StopStandIn runs.
		/// </summary>
		Process standIn;
		/// <summary>
		/// Lines SqlServerStandIn writes to stdout, in arrival order; every read and write locks
		/// the list because the output event fires on another thread.
		/// </summary>
		readonly List<string> journal = new List<string>();

		public InstallerTests()
		{
			app = Path.Combine(dir, "app") + "/";
			web = Path.Combine(dir, "CRMWeb") + "/";
			Directory.CreateDirectory(app);
			// The config folder exists but fenmetec.config does not, so a fresh install takes the
			// path that writes it from the embedded template.
			Directory.CreateDirectory(web + "Custom/fenmetec/config");
			Directory.CreateDirectory(web + "_Resources");
			// ISVIntegration starts as Off so tests can see the install switch it to On.
			File.WriteAllText(web + "web.config", "<configuration><appSettings><add key=\"ISVIntegration\" value=\"Off\" /></appSettings></configuration>");
			// The account NavBar holds "navItem", which the install removes, and "Other", which it
			// must keep.
			File.WriteAllText(web + "_Resources/isv.config", "<configuration><Entities><account><NavBar><NavBarItem Id=\"navItem\" /><NavBarItem Id=\"Other\" /></NavBar></account></Entities></configuration>");
		}

		public void Dispose()
		{
			if (standIn != null && !standIn.HasExited) standIn.Kill();
			Directory.Delete(dir, true);
		}

		// ---- velroTor: database, grants, tables, config files ------------------------------------------------

		string[] ParamsVelroTor(string server, string fresh = "true")
		{
			// IISROOTDIR ends in "Custom/" because the action drops its last seven characters to
			// reach the web root, e.g. ".../CRMWeb/Custom/" becomes ".../CRMWeb/". DATAPATH and
			// LOGPATH use admin-share form, which the action turns into "D:\MSSQL\Data\" and
			// "E:\MSSQL\Log\".
			return new[] { "INSTALDIR=" + app, "IISROOTDIR=" + web + "Custom/", "DBSERVER=" + server, "DBUSER=sa", "DBPASSWORD=pw",
				"WindowsAuthentication=0", @"DATAPATH=\\DBHOST\D$\MSSQL\Data\", @"LOGPATH=\\DBHOST\E$\MSSQL\Log\", "DomainName=TESTDOM", "FRESH=" + fresh };
		}

		[Fact]
		public void InstallVelroTor_Fresh_CreatesDatabaseGrantsDomainUsersCreatesTablesAndWritesConfigs()
		{
			// SqlServerStandIn knows only the English group, so the first name tried fails with
			// 15401 and the grant loop moves on to "domain users".
			string server = StartStandIn("--group", @"TESTDOM\domain users");
			string output = Run("velroTor.dll", "install", ParamsVelroTor(server));

			string log = StopStandIn();
			Assert.Contains(@"state: database fenmetec_Solutions data=D:\MSSQL\Data\fenmetec_Solutions_Data.MDF log=E:\MSSQL\Log\fenmetec_Solutions_Log.LDF", log);
			Assert.Contains(@"error 15401 (class 16): Windows NT user or group 'TESTDOM\Domänen-Benutzer' not found", log);
			Assert.Contains(@"state: fenmetec_Solutions user TESTDOM\domain users (login TESTDOM\domain users)", log);
			Assert.Contains(@"state: fenmetec_Solutions role db_datareader member TESTDOM\domain users", log);
			Assert.Contains(@"state: fenmetec_Solutions role db_datawriter member TESTDOM\domain users", log);
			Assert.Contains("state: fenmetec_Solutions table RM_Relationships", log);
			Assert.Equal(2, Boxes(output, "fenmetec Relationship Chart"));	// database created; config files updated
			Assert.Equal("SERVER=" + server + ";DATABASE=fenmetec_Solutions;user id=sa;password=pw", Setting(web + "Custom/fenmetec/config/fenmetec.config", "DataBaseConnectionString"));
			Assert.Equal("english", Setting(web + "Custom/fenmetec/config/fenmetec.config", "Language"));
			Assert.Equal("On", Setting(web + "web.config", "ISVIntegration"));
			Assert.Equal(new[] { "Other", "RelationshipsAccount" }, NavBarItems("account"));	// the "navItem" the setup removes is gone
			Assert.Equal(new[] { "RelationshipsContact" }, NavBarItems("contact"));
			Assert.Equal(new[] { "RelationshipsOpportunity" }, NavBarItems("opportunity"));
			// RClog.txt is written in Install's finally block from the buffered debug text.
			Assert.Contains("Create table statement execution ended.", File.ReadAllText(app + "RClog.txt"));
		}

		[Theory]
		[InlineData("rollback")]
		[InlineData("uninstall")]
		public void RemoveVelroTor_TakesTheRelationshipsItemsOutOfIsvConfig(string action)
		{
			File.WriteAllText(web + "_Resources/isv.config", "<configuration><Entities>"
				+ "<account><NavBar><NavBarItem Id=\"Other\" /><NavBarItem Id=\"RelationshipsAccount\" /></NavBar></account>"
				+ "<contact><NavBar><NavBarItem Id=\"RelationshipsContact\" /></NavBar></contact>"
				+ "<opportunity><NavBar><NavBarItem Id=\"RelationshipsOpportunity\" /></NavBar></opportunity></Entities></configuration>");
			// Rollback and Uninstall read only IISROOTDIR, so no other parameter is passed.
			Run("velroTor.dll", action, "IISROOTDIR=" + web + "Custom/");

			Assert.Equal(new[] { "Other" }, NavBarItems("account"));
			Assert.Empty(NavBarItems("contact"));
			Assert.Empty(NavBarItems("opportunity"));
		}

		[Fact]
		public void InstallVelroTor_NotFresh_LeavesDatabaseAndConfigsAlone()
		{
			string isv = File.ReadAllText(web + "_Resources/isv.config");
			// With FRESH=false no connection is ever opened, so the unreachable server must not
			// stop the run from exiting with 0.
			string output = Run("velroTor.dll", "install", ParamsVelroTor("127.0.0.1,1", "false"));	// nothing listens there

			Assert.Equal(0, Boxes(output, "fenmetec Relationship Chart"));
			Assert.False(File.Exists(web + "Custom/fenmetec/config/fenmetec.config"));
			Assert.Equal("Off", Setting(web + "web.config", "ISVIntegration"));
			// The file content must be unchanged, not just its NavBar items.
			Assert.Equal(isv, File.ReadAllText(web + "_Resources/isv.config"));
			Assert.Contains("Fresh Install:false", File.ReadAllText(app + "RClog.txt"));
		}

		[Fact]
		public void InstallVelroTor_DatabaseThere_CreatesOnlyTablesAndRewritesTheConnectionString()
		{
			// Seeds a trusted connection and the german language so the test proves both values
			// are overwritten rather than kept.
			File.WriteAllText(web + "Custom/fenmetec/config/fenmetec.config", "<configuration><appSettings>"
				+ "<add key=\"DataBaseConnectionString\" value=\"SERVER=old;DATABASE=fenmetec_Solutions;Trusted_Connection=yes\" />"
				+ "<add key=\"Language\" value=\"german\" /></appSettings></configuration>");
			// "--database" makes SqlServerStandIn list fenmetec_Solutions in sysdatabases, so the
			// creation script and the grant loop are skipped.
			string server = StartStandIn("--database", "fenmetec_Solutions", "--group", @"TESTDOM\domain users");
			string output = Run("velroTor.dll", "install", ParamsVelroTor(server));

			string log = StopStandIn();
			Assert.DoesNotContain("state: database", log);
			Assert.DoesNotContain("RPC", log);	// no grants either
			Assert.Contains("state: fenmetec_Solutions table RM_RelationshipRoles", log);
			// Only the config-files box appears; the "Database created" box belongs to the skipped
			// creation branch.
			Assert.Equal(1, Boxes(output, "fenmetec Relationship Chart"));
			Assert.Equal("SERVER=" + server + ";DATABASE=fenmetec_Solutions;user id=sa;password=pw", Setting(web + "Custom/fenmetec/config/fenmetec.config", "DataBaseConnectionString"));
			Assert.Equal("english", Setting(web + "Custom/fenmetec/config/fenmetec.config", "Language"));
		}

		[Fact]
		public void InstallVelroTor_TwiceOnOneServer_TablesScriptRunsAgainWithoutError()
		{
			string server = StartStandIn("--group", @"TESTDOM\domain users");
			Run("velroTor.dll", "install", ParamsVelroTor(server));
			Run("velroTor.dll", "install", ParamsVelroTor(server));

			// Both runs must exit with 0, which Run checks, and the journal must hold exactly two
			// "table RM_" lines.
			Assert.Equal(2, Regex.Matches(StopStandIn(), "table RM_").Count);
		}

		[Fact]
		public void InstallVelroTor_DataFolderNameWithGO_CreatesTheDatabaseThere()
		{
			string server = StartStandIn("--group", @"TESTDOM\domain users");
			// "CHICAGO" contains "GO", which shows batches are split only on lines holding GO
			// alone, not on GO inside a path.
			Run("velroTor.dll", "install", ParamsVelroTor(server).Select(p => p.StartsWith("DATAPATH=") ? @"DATAPATH=\\DBHOST\D$\CHICAGO\Data\" : p).ToArray());

			Assert.Contains(@"state: database fenmetec_Solutions data=D:\CHICAGO\Data\fenmetec_Solutions_Data.MDF", StopStandIn());
		}

		[Fact]
		public void InstallVelroTor_WithoutIsvConfig_WritesTheOneFromItsResources()
		{
			// With no isv.config present, the action writes its embedded template, which holds
			// only the three Relationships items.
			File.Delete(web + "_Resources/isv.config");
			// The database already exists, so no domain group is needed.
			string server = StartStandIn("--database", "fenmetec_Solutions");
			Run("velroTor.dll", "install", ParamsVelroTor(server));

			Assert.Equal(new[] { "RelationshipsAccount" }, NavBarItems("account"));
			Assert.Equal(new[] { "RelationshipsContact" }, NavBarItems("contact"));
			Assert.Equal(new[] { "RelationshipsOpportunity" }, NavBarItems("opportunity"));
		}

		[Theory]
		[InlineData("INSTALDIR")]
		[InlineData("IISROOTDIR")]
		public void InstallVelroTor_WithoutFolder_FailsTheSetupAndRollsBack(string missing)
		{
			// Drops the INSTALDIR= or IISROOTDIR= entry; the server is unreachable, which is
			// harmless because the missing-folder check throws before any connection is made.
			var parameters = ParamsVelroTor("127.0.0.1,1").Where(p => !p.StartsWith(missing + "=")).ToArray();
			// Exit code 1: the runner reports the failed install and calls Rollback.
			string output = Run("velroTor.dll", "install", 1, parameters);

			Assert.Contains("Setup failed.", output);
			Assert.Contains("[runner] Rollback velroTor.RMToolkitDBCustomAction", output);
			Assert.Equal(0, Boxes(output, "fenmetec Relationship Chart"));
			Assert.False(File.Exists(web + "Custom/fenmetec/config/fenmetec.config"));
			// without INSTALDIR the log goes to the current folder
			Assert.Contains("Setup Failed.", File.ReadAllText((missing == "INSTALDIR" ? dir + "/" : app) + "RClog.txt"));
		}

		// ---- DashBoardCuctomAction: domain users' access to fenmetec_Solutions --------------------------------------------

		string[] ParamsDashBoardCuctomAction(string server)
		{
			// The domain name is given in lower case, while the assertions below expect
			// TESTDOM\DOMAIN USERS in upper case.
			return new[] { "SERVERNAME=" + server, "DOMAINNAME=testdom", "USERNAME=sa", "PASSWORD=pw", "WindowsAuthentication=1", "FRESH=true", "INSTALDIR=" + app };
		}

		[Fact]
		public void InstallDashBoardCuctomAction_GrantsDomainUsers_ThenStopsQuietlyWhenAlreadyGranted()
		{
			string server = StartStandIn("--database", "fenmetec_Solutions", "--group", @"TESTDOM\domain users");
			string first = Run("DashBoardCuctomAction.dll", "install", ParamsDashBoardCuctomAction(server));
			string second = Run("DashBoardCuctomAction.dll", "install", ParamsDashBoardCuctomAction(server));

			string log = StopStandIn();
			Assert.Contains(@"state: login TESTDOM\DOMAIN USERS", log);
			Assert.Contains(@"state: fenmetec_Solutions role db_datawriter member TESTDOM\DOMAIN USERS", log);
			// Exactly one 15024 error is expected, from the second run, which finds the group
			// already granted.
			Assert.Single(Regex.Matches(log, "error 15024").Cast<Match>());
			Assert.DoesNotContain("DOMÄNEN", log);	// the German name is never tried
			// Neither run, granting or already granted, may show a Dashboard message box.
			Assert.Equal(0, Boxes(first + second, "fenmetec Solutions Dashboard"));
			Assert.Contains(@"TESTDOM\DOMAIN USERSalready exist in the database.", File.ReadAllText(app + "DomainUserlog.txt"));
		}

		[Fact]
		public void InstallDashBoardCuctomAction_NoGroupCanBeGranted_WarnsAndSetupSucceeds()
		{
			string server = StartStandIn("--database", "fenmetec_Solutions");
			// The 2000 dots make this file longer than the new log, with stale text at its end, so
			// the check below fails if the file is overwritten in place without being truncated.
			File.WriteAllText(app + "DomainUserlog.txt", new string('.', 2000) + "stale log of an earlier setup");
			string output = Run("DashBoardCuctomAction.dll", "install", ParamsDashBoardCuctomAction(server));

			// Neither group exists on the server, so each of the two names tried yields one 15401.
			Assert.Equal(2, Regex.Matches(StopStandIn(), "error 15401").Count);
			Assert.Equal(1, Boxes(output, "fenmetec Solutions Dashboard"));
			Assert.Contains("[runner] install done", output);
			Assert.Contains(@"TESTDOM\DOMÄNEN-BENUTZERdoesn't exist in the database.", File.ReadAllText(app + "DomainUserlog.txt"));
			Assert.DoesNotContain("stale log", File.ReadAllText(app + "DomainUserlog.txt"));
		}

		// ---- EmailEnhancementPack: fenmetec.EmailEnhancementPack.config --------------------------------------------------

		[Fact]
		public void InstallEmailEnhancementPack_WritesItsConfig_UninstallDeletesIt()
		{
			string file = app + "fenmetec.EmailEnhancementPack.config";
			// This action takes IISROOTFOLDER, not IISROOTDIR, and the web path ends in "/" here.
			Run("EmailEnhancementPack.dll", "install", "INSTALDIR=" + app, "IISROOTFOLDER=" + web);

			var doc = new XmlDocument();
			doc.Load(file);
			// The expected value is the web folder followed by a backslash-separated
			// "Custom\fenmetec\Config\".
			Assert.Equal(web + @"Custom\fenmetec\Config\", doc.SelectSingleNode("/configItems/TemplateEmailConfigPath").InnerText);

			Run("EmailEnhancementPack.dll", "uninstall", "INSTALDIR=" + app);
			Assert.False(File.Exists(file));
		}

		// ---- helpers --------------------------------------------------------------------------------------

		// Starts the SQL Server stand-in on a free port; returns DBSERVER / SERVERNAME for it.
		string StartStandIn(params string[] options)
		{
			// "--sa pw" gives SqlServerStandIn the same sa password that the parameter helpers
			// pass as DBPASSWORD or PASSWORD.
			standIn = Mono("SqlServerStandIn.exe", new[] { "0", "--sa", "pw" }.Concat(options));
			standIn.OutputDataReceived += (s, e) => { if (e.Data != null) lock (journal) journal.Add(e.Data); };
			standIn.BeginOutputReadLine();
			// Stderr is drained but not journaled, so the child cannot block on a full pipe.
			standIn.BeginErrorReadLine();
			// Polls for up to 100 × 100 ms, i.e. 10 s, until SqlServerStandIn prints its first
			// line.
			for (int i = 0; i < 100 && journal.Count == 0; i++)
				System.Threading.Thread.Sleep(100);
			string first;
			lock (journal)
				first = journal.FirstOrDefault() ?? "";
			Assert.StartsWith("listening 127.0.0.1:", first);
			// Keeps the port after the last colon and joins it to the host with a comma, the
			// host,port form SqlClient's data source accepts; e.g. a line ending in ":54321" gives
			// host followed by ",54321".
			return "127.0.0.1," + first.Substring(first.LastIndexOf(':') + 1);
		}

		// Stops the stand-in; returns all it logged.
		string StopStandIn()
		{
			standIn.Kill();
			// Waiting after Kill lets the remaining async output events reach the journal before
			// it is joined.
			standIn.WaitForExit();
			lock (journal)
				return string.Join("\n", journal);
		}

		string Run(string assembly, string action, params string[] parameters)
		{
			return Run(assembly, action, 0, parameters);
		}

		// Copies the custom action (and velroTor's scripts) into the install folder and runs it through the runner,
		// which presses OK on its message boxes; returns the runner's output.
		string Run(string assembly, string action, int exitCode, params string[] parameters)
		{
			// velroTor also needs its two SQL scripts next to it, because Install reads them from
			// INSTALDIR.
			foreach (var f in assembly == "velroTor.dll" ? new[] { assembly, "fenmetec_Solutions_database.sql", "RM_Tables.sql" } : new[] { assembly })
				File.Copy(Path.Combine(Bin, f), app + f, true);
			var p = Mono("InstallerRunner.exe", new[] { "--press-ok", app + assembly, action }.Concat(parameters));
			// Both streams are read asynchronously before waiting, so a child writing a lot cannot
			// stall on a full pipe.
			var stdout = p.StandardOutput.ReadToEndAsync();
			var stderr = p.StandardError.ReadToEndAsync();
			// A hung runner is killed after 60 s; its exit code then fails the assertion below.
			if (!p.WaitForExit(60000)) p.Kill();
			string output = stdout.Result + stderr.Result;
			// The runner's output goes into the failure message so a failed assertion shows what
			// the action printed.
			Assert.True(p.ExitCode == exitCode, "exit code " + p.ExitCode + ":\n" + output);
			return output;
		}

		Process Mono(string exe, IEnumerable<string> args)
		{
			// Each argument is wrapped in quotes, with backslashes doubled and embedded quotes
			// escaped; e.g. a path containing "D$\MSSQL" is passed as "D$\\MSSQL".
			var psi = new ProcessStartInfo("mono", "\"" + Path.Combine(Bin, exe) + "\" " + string.Join(" ", args.Select(a => "\"" + a.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"")))
			{
				// The working directory is dir, which is why an action that gets no INSTALDIR
				// writes its log there.
				UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, WorkingDirectory = dir
			};
			// MONO_IOMAP=all lets Mono resolve the backslash paths and mixed-case names the
			// actions build, such as "_Resources\isv.config" and "Custom\fenmetec\Config".
			psi.EnvironmentVariables["MONO_IOMAP"] = "all";
			return Process.Start(psi);
		}

		static int Boxes(string output, string caption)
		{
			// Counts the runner's message-box report lines for one caption; the caption is escaped
			// so it is matched literally.
			return Regex.Matches(output, Regex.Escape("[runner] message box '" + caption + "'")).Count;
		}

		static string Setting(string file, string key)
		{
			var doc = new XmlDocument();
			doc.Load(file);
			// If the key is absent, SelectSingleNode returns null and .Value throws, which fails
			// the calling test.
			return doc.SelectSingleNode("/configuration/appSettings/add[@key='" + key + "']/@value").Value;
		}

		string[] NavBarItems(string entity)
		{
			var doc = new XmlDocument();
			doc.Load(web + "_Resources/isv.config");
			// Returns the Ids in document order, or an empty array when the entity or its NavBar
			// is absent.
			return doc.SelectNodes("/configuration/Entities/" + entity + "/NavBar/NavBarItem/@Id").Cast<XmlNode>().Select(n => n.Value).ToArray();
		}
	}
}
