/*
 * Grants a Windows domain users group access to a SQL Server database as an installer custom
 * action. On a fresh install, Install builds a connection from setup parameters, then tries each
 * group name in turn. For each name it runs one batch that creates the login, adds the database
 * user and adds the reader and writer roles. It stops at the first name that succeeds or is
 * reported as already present. Steps are gathered in strLog, which is written to a text file in
 * the install directory at the end.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace DashBoardCuctomAction
{
	/// <summary>
	/// This class is used as a custom action in MSI.
	/// It gives the domain users group a Login on the SQL Server with Role as DB_Dataread and DB_datawrite.
	/// </summary>
	[System.ComponentModel.RunInstallerAttribute(true)]
	public class DBCustomAction : Installer
	{
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Entries are appended with no separators, and only a few end in a newline.
		/// </summary>
		private StringBuilder strLog = new StringBuilder();

		public DBCustomAction()
		{
			//This call is required by the Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Reads every input from Context.Parameters, which the setup supplies as custom action
		/// data.
		/// </summary>
		public override void Install(System.Collections.IDictionary stateSaver)
		{
			base.Install (stateSaver);
			string connectionString ="";
			string groupName="" ;
			string dbUser="";
			string login="";
			string sqlServer="";
			string domainName="", uid="", pwd="";
			string windowsAuthen="",freshInstall="";
			string curDir="", domUserLog="";
			ArrayList domainUsers =new  ArrayList();
			// Both names are uppercased to match the uppercased domain name. The English name is
			// tried first.
			domainUsers.Add("domain users".ToUpper());
			domainUsers.Add("Domänen-Benutzer".ToUpper());//domain users in German
			
			sqlServer = base.Context.Parameters["SERVERNAME"];
			domainName = base.Context.Parameters["DOMAINNAME"].ToUpper();
			uid = base.Context.Parameters["USERNAME"];
			pwd = base.Context.Parameters["PASSWORD"];
			windowsAuthen = base.Context.Parameters["WindowsAuthentication"];
			freshInstall = base.Context.Parameters["FRESH"];
			curDir = base.Context.Parameters["INSTALDIR"];
			// The install folder is joined with no separator, so it must end in one: "C:\App\"
			// gives "C:\App\DomainUserlog.txt".
			domUserLog = curDir + @"DomainUserlog.txt" ;
			
			strLog.Append("SQL SERVER:" + sqlServer);
			strLog.Append("domain name:" + domainName);
			strLog.Append("sql uid:" + uid);
			strLog.Append("sql pass:" + (string.IsNullOrEmpty(pwd) ? "" : "********"));
			strLog.Append("FreshInstall:" + freshInstall);
			strLog.Append("current directory:" + curDir);

			// Only the exact text "false" skips the grant, and it returns before any log file is
			// written.
			if (freshInstall=="false") return;

			SqlConnectionStringBuilder connBuilder = new SqlConnectionStringBuilder();
			connBuilder.DataSource = sqlServer ?? "";
			connBuilder.InitialCatalog = "fenmetec_Solutions";
			// "0" selects Windows integrated security; any other value uses the SQL user name and
			// password, with null mapped to an empty string.
			if (windowsAuthen.Equals("0"))
			{
				strLog.Append("sql Authentication mode:windows authentication");
				connBuilder.IntegratedSecurity = true;
			}
			else
			{
				strLog.Append("sql Authentication mode:SQL Authentication" );
				connBuilder.UserID = uid ?? "";
				connBuilder.Password = pwd ?? "";
			}
			connectionString = connBuilder.ConnectionString;
			
			SqlConnection dbConnection; 
			try 
			{
				dbConnection = new SqlConnection(connectionString);
				dbConnection.Open();
				
			}

			catch(Exception ex)
			{
				// A connection failure aborts the install with the full exception text, and no log
				// file is written.
				throw new InstallException(ex.ToString());
			}
			bool isError=false;

			for(int i =0;i<domainUsers.Count;i++)
			{
				try
				{

					// Reset on each pass, so only the last name tried decides whether the warning
					// box appears.
					isError=false;
					groupName=domainUsers[i].ToString();
					// With domain "CORP", the first pass gives "CORP\DOMAIN USERS".
					dbUser =  domainName + @"\" + groupName ;
					login = domainName + @"\"+groupName ;///not required for entry in the login Tab
				
					SqlCommand sqlComm = new SqlCommand();
					sqlComm.Connection = dbConnection ;
					// The four procedures run as one batch, with the login and user names bound as
					// parameters.
					sqlComm.CommandText = "exec sp_grantlogin @login";
					sqlComm.CommandText = sqlComm.CommandText +  "; exec fenmetec_Solutions..sp_grantdbaccess @login, @dbUser";
					sqlComm.CommandText = sqlComm.CommandText +  "; exec fenmetec_Solutions..sp_addrolemember N'db_datareader', @login";
					sqlComm.CommandText = sqlComm.CommandText +  "; exec fenmetec_Solutions..sp_addrolemember N'db_datawriter', @login";
					sqlComm.Parameters.AddWithValue("@login", login);
					sqlComm.Parameters.AddWithValue("@dbUser", dbUser);
				
					strLog.Append(sqlComm.CommandText);

					sqlComm.ExecuteNonQuery();
					// Success ends the loop, so the German name is not tried.
					break;
				}

				catch (Exception ex)
				{
					// The log text treats error 15024 as the login already being present, and the
					// loop ends as on success.
					if(((SqlException)ex).Number.ToString().Equals("15024"))
					{
						strLog.Append("Above command executed on sql server.\n");
						strLog.Append(login + "already exist in the database.\n");
						break;
					}
					else if(((SqlException)ex).Number.ToString().Equals("15401"))
					{
						strLog.Append(login + "doesn't exist in the database.\n");
						isError=true;
					}
					else
					{
						strLog.Append("\nError::" + ex.Message);
						isError=true;
					}
				}
			}
			// A failure is only shown in a message box; the install itself carries on.
			if(isError)
			{
				string custMsg="The setup couldn't give domain users access to the fenmetec_Solutions database. Please contact your System Administrator.";
				MessageBox.Show(custMsg,"fenmetec Solutions Dashboard",MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
			try
			{
				dbConnection.Close();
			}
			catch
			{
			}
			finally
			{
				// FileMode.Create replaces any earlier log from a previous run.
				FileStream fd =new FileStream(domUserLog,FileMode.Create,FileAccess.ReadWrite); 
				StreamWriter createStrWriter=new StreamWriter(fd);
				createStrWriter.Write(strLog.ToString()); 
				createStrWriter.Close();  
			}
		}

		/// <summary>
		/// Adds nothing beyond the base installer; the grants made by Install stay in place.
		/// </summary>
		public override void Rollback(System.Collections.IDictionary savedState)
		{
			base.Rollback (savedState);
		}

		public override void Uninstall(System.Collections.IDictionary savedState)
		{
			base.Uninstall (savedState);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion

	}
}
