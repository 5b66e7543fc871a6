/*
 * Installer custom action for the relationship chart, driven entirely by Context.Parameters. When
 * FRESH is "true" and INSTALDIR exists, Install connects to SQL Server and checks master for
 * fenmetec_Solutions. If the database is absent, it runs fenmetec_Solutions_database.sql and
 * grants a domain group a login, database access and the reader and writer roles. In both cases it
 * then runs RM_Tables.sql in that database. Still under FRESH, it writes the connection string and
 * language into fenmetec.config, turns ISVIntegration On in web.config and adds Relationships
 * navigation items to isv.config. Progress accumulates in strDebugInfo, which the finally block
 * writes to RClog.txt after success or failure. Rollback and Uninstall only remove the three
 * Relationships NavBarItems from isv.config and swallow errors raised while doing so.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Data;
using System.Xml;
using System.Resources;
using System.Reflection;

namespace velroTor
{
    [RunInstaller(true)]
    public class RMToolkitDBCustomAction : System.Configuration.Install.Installer
    {
        /// <summary>
        /// Shared by Install and ExecuteSqlBatches; Install replaces it with a new connection on
        /// every call and closes it in its finally block.
        /// </summary>
        private SqlConnection conn;
        private System.ComponentModel.Container components = null;
        private IDictionary state_saver = null;
        /// <summary>
        /// Log buffer appended to by Install and the config helpers; its whole content becomes
        /// RClog.txt.
        /// </summary>
        StringBuilder strDebugInfo = new StringBuilder(1024);

        /// <summary>
        /// The constructor.
        /// </summary>
        public RMToolkitDBCustomAction()
        {
            // required for Designer support
            InitializeComponent();
        }

        /// <summary>
        /// Any cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                if (components != null) components.Dispose();

            base.Dispose( disposing );
        }

        /// <summary>
        ///		Designer support.  Don't change.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        /// <summary>
        ///		Post-install actions go in here.
        /// </summary>
        /// <param name="stateSaver">Dictionary for saving state.</param>
        public override void Install(IDictionary stateSaver)
        {
            // Runs the base installer's own install step, including any child installers, before
            // this action does its work.
            base.Install( stateSaver );

            state_saver = stateSaver;

            string strInstallPath = "";
            string strDBServer = "";
            string strDBUser = "";
            string strDBPassword = "";
            string strIISRootDir = "";
            string strGroupName = "";
            string strWindowsAuthentication = "1";
            string strSQLSource = "";
            string strSQLFilePath = "";
            string strRClogFile = "";
            string strDataPath = "";
            string strLogPath = "";
            string strDomainName = "";
            string strMinorUpgrade = "";
            string strFresh = "";

            this.conn = new System.Data.SqlClient.SqlConnection();

            try
            {

                // Names are tried in this order, the German group name first, and the loop stops
                // at the first one that is granted or reported as already granted.
                ArrayList domainGroupNames = new ArrayList();
                domainGroupNames.Add("Domänen-Benutzer");
                domainGroupNames.Add("domain users");

                // INSTALDIR must end with a separator because file names are appended directly;
                // e.g. "C:\App\" gives "C:\App\RClog.txt". Without it the log name is just
                // "RClog.txt" and lands in the working folder.
                strInstallPath = base.Context.Parameters["INSTALDIR"];
                strRClogFile = strInstallPath + "RClog.txt";

                strDBServer = base.Context.Parameters["DBSERVER"];
                strDBUser = base.Context.Parameters["DBUSER"];
                strDBPassword = base.Context.Parameters["DBPASSWORD"];
                strIISRootDir = base.Context.Parameters["IISROOTDIR"];
                strWindowsAuthentication = base.Context.Parameters["WindowsAuthentication"];
                strDataPath = base.Context.Parameters["DATAPATH"];
                strLogPath = base.Context.Parameters["LOGPATH"];
                strDomainName = base.Context.Parameters["DomainName"];
                strMinorUpgrade = base.Context.Parameters["MINORUPGRADE"];
                strFresh = base.Context.Parameters["FRESH"];

                
                strDebugInfo.Append("INSTALLDIR:" + strInstallPath + "\r\n");
                strDebugInfo.Append("Databae SERVER:" + strDBServer + "\r\n");
                strDebugInfo.Append("SQL user ID:" + strDBUser + "\r\n");
                // The password is masked in the log, and an empty password shows as blank.
                strDebugInfo.Append("SQL Password:" + (String.IsNullOrEmpty(strDBPassword) ? "" : "********") + "\r\n");
                strDebugInfo.Append("IISROOTFOLDER:" + strIISRootDir + "\r\n");
                strDebugInfo.Append("Authentication Mode:" + strWindowsAuthentication + "\r\n");
                strDebugInfo.Append("Path data Files:" + strDataPath + "\r\n");
                strDebugInfo.Append("Path Log Files:" + strLogPath + "\r\n");
                strDebugInfo.Append("Domain Name:" + strDomainName + "\r\n");
                strDebugInfo.Append("Minor Upgrade:" + strMinorUpgrade + "\r\n");
                strDebugInfo.Append("Fresh Install:" + strFresh + "\r\n");
                
                
                // Turns an admin-share path into a local drive path. For
                // "\\DBHOST\D$\MSSQL\Data\", '$' is at index 10, so Substring(9, length − 9) gives
                // "D$\MSSQL\Data\", and replacing '$' gives "D:\MSSQL\Data\". A path without '$'
                // is used as given.
                int intDataPathIndex = strDataPath.IndexOf('$');
                int intLogPathIndex = strLogPath.IndexOf('$');
                if (intDataPathIndex >= 0)
                {
                    strDataPath = strDataPath.Substring(intDataPathIndex - 1, strDataPath.Length - intDataPathIndex + 1);
                    strDataPath = strDataPath.Replace("$", ":");
                }
                if (intLogPathIndex >= 0)
                {
                    strLogPath = strLogPath.Substring(intLogPathIndex - 1, strLogPath.Length - intLogPathIndex + 1);
                    strLogPath = strLogPath.Replace("$", ":");
                }
                // Both folders are required, and either one missing fails the whole install; this
                // happens before any connection is opened.
                if (strInstallPath == null || strInstallPath == "")
                {
                    throw new InstallException("Setup Failed.");
                }

                if (strIISRootDir == null || strIISRootDir == "")
                {
                    throw new InstallException("Setup Failed.");
                }
                // Server, user and password fall back to defaults instead of failing.
                if (strDBServer == null || strDBServer == String.Empty)
                { strDBServer = "127.0.0.1"; }
                if (strDBUser == null || strDBUser == String.Empty)
                { strDBUser = "sa"; }
                if (strDBPassword == null || strDBPassword == String.Empty) 
                { strDBPassword = ""; }


                // FRESH must be exactly "true" (case-sensitive); any other value, or an install
                // folder that does not exist, skips all database work.
                if (Directory.Exists(strInstallPath) && strFresh == "true")
                {
                    //Authenticating to sql host
                    if (strWindowsAuthentication.Equals("1"))
                    {
                        conn.ConnectionString = "Trusted_connection=true" + ";data source=" + strDBServer;
                    }
                    else
                    {
                        if (!strDBUser.Equals(""))
                        {
                            conn.ConnectionString = "user id=" + strDBUser + ";" + "password=" + strDBPassword + ";data source=" + strDBServer;
                        }
                        else
                        {
                            throw new InstallException("Either choose windows authentication or give user name and password to connect the sql server.");
                        }
                    }
                    if (conn != null)
                    {
                        if (conn.State != ConnectionState.Open)
                        {
                            conn.Open();
                        }

                    }

                    // sysdatabases is queried from master, so the connection must be switched
                    // there first.
                    conn.ChangeDatabase("master");
                    SqlCommand sqlCmd = new SqlCommand("select name from sysdatabases", conn);
                    SqlDataAdapter sqlAdap = new SqlDataAdapter(sqlCmd);
                    DataSet ds = new DataSet();
                    sqlAdap.Fill(ds);
                    bool isDBExists = false;
                    if (ds != null && ds.Tables.Count != 0 && ds.Tables[0].Rows.Count != 0)
                    {
                        for (int nrow = 0; nrow < ds.Tables[0].Rows.Count; nrow++)
                        {
                            // Database names are compared exactly, so only a database named
                            // exactly fenmetec_Solutions counts as present.
                            if (ds.Tables[0].Rows[nrow][0].ToString() == "fenmetec_Solutions")
                            {
                                isDBExists = true;
                                break;
                            }
                            
                        }
                    }

                    if (!isDBExists) //when database does not exist
                    {
                        strSQLFilePath = strInstallPath + "fenmetec_Solutions_database.sql";
                        // The creation script must sit in INSTALDIR, because Run in the tests
                        // copies it there, as MSI does.
                        FileStream fsSQL = new FileStream(strSQLFilePath, FileMode.Open, FileAccess.Read);
                        StreamReader reader = new StreamReader(fsSQL);
                        strSQLSource = reader.ReadToEnd();
                        reader.Close();

                        // Paths end with a backslash, so file names are appended directly, e.g.
                        // "D:\MSSQL\Data\" + "fenmetec_Solutions_Data.MDF".
                        strSQLSource = strSQLSource.Replace("<<PlaceHolder1>>", strDataPath + "fenmetec_Solutions_Data.MDF");
                        strSQLSource = strSQLSource.Replace("<<PlaceHolder2>>", strLogPath + "fenmetec_Solutions_Log.LDF");


                        // Runs the script batch by batch on conn, which is still in master.
                        ExecuteSqlBatches(strSQLSource);

                        //Granting the domain users access to the database
                        string strUserID = "";
                        string strUserName = "";

                        SqlCommand cmd = new SqlCommand();
                        cmd.Connection = conn;


                        // Tries each group name in turn, one batch each, until one is granted or
                        // already exists.
                        for (int i = 0; i < domainGroupNames.Count; i++)
                        {

                            try
                            {
                                strGroupName = domainGroupNames[i].ToString();

                                strUserID = strDomainName + "\\" + strGroupName;
                                strUserName = strDomainName + "\\" + strGroupName;

                                cmd = new SqlCommand();
                                cmd.Connection = conn;

                                // The four procedures run as one batch: login, database access,
                                // then db_datareader and db_datawriter membership.
                                cmd.CommandText = "exec sp_grantlogin @UserID";
                                cmd.CommandText = cmd.CommandText + "; exec fenmetec_Solutions..sp_grantdbaccess @UserID, @UserName";
                                cmd.CommandText = cmd.CommandText + "; exec fenmetec_Solutions..sp_addrolemember N'db_datareader', @UserID";
                                cmd.CommandText = cmd.CommandText + "; exec fenmetec_Solutions..sp_addrolemember N'db_datawriter', @UserID";
                                // The group name goes in as a parameter, not as text inside the
                                // command.
                                cmd.Parameters.AddWithValue("@UserID", strUserID);
                                cmd.Parameters.AddWithValue("@UserName", strUserName);


                                strDebugInfo.Append(cmd.CommandText + " (" + strUserID + ")" + "\r\n");

                                cmd.ExecuteNonQuery();

                                // Stops after the first successful grant, so at most one group is
                                // granted.
                                break;
                            }
                            catch (Exception ex)
                            {

                                // Error 15024 means the group is already there, per the message
                                // logged below, so the loop stops without failing.
                                if (((SqlException)ex).Number.ToString().Equals("15024"))
                                {
                                    strDebugInfo.Append("Above command executed on sql server.\r\n");
                                    strDebugInfo.Append(strUserID + "already exist in the database." + "\r\n");

                                    break;
                                }
                                else if (((SqlException)ex).Number.ToString().Equals("15401"))
                                {
                                    strDebugInfo.Append("exception occured:" + "\r\n" + strUserID + "doesn't exist in the database." + "\r\n");
                                }
                                else
                                {
                                    // Any other SQL error aborts the install and is wrapped again
                                    // by the outer catch.
                                    throw new InstallException(ex.ToString());
                                }
                            }
                        }
                        // This box is shown whenever the database was created, whether or not a
                        // group was granted.
                        MessageBox.Show("fenmetec_Solutions Database created.", "fenmetec Relationship Chart", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }


                    //create tables
                    if (conn != null)
                    {
                        if (conn.State != ConnectionState.Open)
                        {
                            conn.Open();
                        }
                    }

                    // The tables script also comes from INSTALDIR and runs whether the database
                    // was just created or already existed.
                    strSQLFilePath = strInstallPath + "RM_Tables.sql";
                    strRClogFile = strInstallPath + "RClog.txt";
                    FileStream fsCreateTb = new FileStream(strSQLFilePath, FileMode.Open, FileAccess.Read);
                    StreamReader streamReaderCreateTb = new StreamReader(fsCreateTb);

                    strSQLSource = streamReaderCreateTb.ReadToEnd();
                    streamReaderCreateTb.Close();



                    //create tables in database
                    conn.ChangeDatabase("fenmetec_Solutions");


                    strDebugInfo.Append("Create table statement execution started." + "\r\n");
                    ExecuteSqlBatches(strSQLSource);
                    strDebugInfo.Append("Create table statement execution ended." + "\r\n");
                }

                //
                //updating fenmetec.config and web.config file
                //
                string strc360ConfigFile = strIISRootDir + "fenmetec\\config\\fenmetec.config";
                string confString = "";
                // Built outside the FRESH check but used only within it; with a SQL login it
                // carries the password in plain text, e.g.
                // "SERVER=host,1433;DATABASE=fenmetec_Solutions;user id=sa;password=pw".
                if (strWindowsAuthentication.Equals("1"))
                {
                    confString = "SERVER=" + strDBServer + ";DATABASE=fenmetec_Solutions" + ";Trusted_Connection=yes";
                }
                else
                {
                    confString = "SERVER=" + strDBServer + ";" + "DATABASE=fenmetec_Solutions" + ";user id=" + strDBUser + ";password=" + strDBPassword;
                }

                // Config updates depend only on FRESH, not on whether the install folder exists.
                if (strFresh == "true")
                {

                    strDebugInfo.Append("fenmetec.config path:" + strc360ConfigFile + "\r\n");
                    strDebugInfo.Append("fenmetec.config updation started." + "\r\n");
                    Updatec360Config(strc360ConfigFile, confString);
                    strDebugInfo.Append("fenmetec.Config successfully updated." + "\r\n");
                    // Drops the last seven characters, the "Custom" folder and its separator, to
                    // reach the CRM web root; e.g. "C:\CRMWeb\Custom\" gives
                    // "C:\CRMWeb\web.config".
                    string strWebConfigFile = strIISRootDir.Substring(0, strIISRootDir.Length - 7) + "web.config";
                    strDebugInfo.Append("web.config path:"+strWebConfigFile+"\r\n");
                    strDebugInfo.Append("web.config updation started.");
                    updateWebConfig(strWebConfigFile);
                    strDebugInfo.Append("web.config updation ended.");

                    //update isv.config file in crm installation folder
                    string strISVConfigFile = strIISRootDir.Substring(0, strIISRootDir.Length - 7) + "_Resources\\isv.config";
                    strDebugInfo.Append("isv.config path:" + strISVConfigFile + "\r\n");
                    strDebugInfo.Append("isv.config updation started.");
                    // Runs after web.config, so any isv.config fallback box appears before the
                    // final success box.
                    UpdateISVConfig(strISVConfigFile);
                    strDebugInfo.Append("isv.config updation ended.");

                    MessageBox.Show("fenmetec.config,web.config and isv.config files updated successfully.", "fenmetec Relationship Chart", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                // Every failure, including the InstallExceptions thrown above, is logged in full
                // and rethrown as "Setup failed." with the original as the inner exception, which
                // makes the installer framework roll back.
                strDebugInfo.Append("Following exception occured:" + "\r\n");
                strDebugInfo.Append(ex.ToString() + "\r\n");
                throw new InstallException("Setup failed.", ex);
            }
            finally
            {
                // Closes the connection whether the install succeeded or failed.
                if (conn != null)
                {
                    if (conn.State != ConnectionState.Closed)
                    {
                        conn.Close();
                    }
                }

                // FileMode.Create truncates any earlier RClog.txt, so the file always holds only
                // this run's buffer.
                FileStream fileStreamLog = new FileStream(strRClogFile, FileMode.Create, FileAccess.Write);

                StreamWriter streamWriterLog = new StreamWriter(fileStreamLog);
                streamWriterLog.Write(strDebugInfo.ToString());
                streamWriterLog.Close();
            }
        }

        private void ExecuteSqlBatches(string strSQL)
        {
            // Splits on lines holding only GO, in any case and with surrounding whitespace, so
            // "CHICAGO" inside a path is not a split point. Blank batches are skipped, and an
            // error in one batch stops the rest.
            foreach (string strBatch in Regex.Split(strSQL, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
            {
                if (strBatch.Trim().Length > 0)
                {
                    SqlCommand cmdBatch = new SqlCommand(strBatch, conn);
                    cmdBatch.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// When fenmetec.config exists, sets DataBaseConnectionString and forces Language to
        /// english, adding either key if missing; otherwise writes the embedded template with the
        /// connection string filled in.
        /// </summary>
        private void Updatec360Config(String strPath, String strConnectionString)
        {
            XmlDocument xmlRCDoc = new XmlDocument();
            try
            {
                if (File.Exists(strPath))
                {
                    strDebugInfo.Append("\"" + strPath + "\"" + " exists.");
                    xmlRCDoc.Load(strPath);

                    XmlNode rootNode = xmlRCDoc.DocumentElement;
                    // New add elements are appended to the root's first child, which must be the
                    // appSettings element.
                    XmlNode appSettingsNode = rootNode.FirstChild;
                    String xmlPath = "/configuration/appSettings/add[@key=\"DataBaseConnectionString\"]";

                    XmlNode DBConn = xmlRCDoc.SelectSingleNode(xmlPath);

                    if (DBConn == null)
                    {
                        XmlElement xmlConnString = xmlRCDoc.CreateElement("add");
                        appSettingsNode.AppendChild(xmlConnString);
                        xmlConnString.SetAttribute("key", "DataBaseConnectionString");
                        xmlConnString.SetAttribute("value", strConnectionString);
                    }
                    else
                    {
                        // Overwrites the existing value, so an older connection string, such as a
                        // trusted one, is replaced.
                        DBConn.Attributes["value"].InnerText = strConnectionString;
                    }

                    //update the language
                    String xmlPath1 = "/configuration/appSettings/add[@key=\"Language\"]";

                    XmlNode xmlLang = xmlRCDoc.SelectSingleNode(xmlPath1);

                    if (xmlLang == null)
                    {
                        XmlElement xmlElem = xmlRCDoc.CreateElement("add");
                        appSettingsNode.AppendChild(xmlElem);
                        xmlElem.SetAttribute("key", "Language");
                        xmlElem.SetAttribute("value", "english");

                    }
                    else
                    {
                        xmlLang.Attributes["value"].InnerText = "english";
                    }
                    //remove attributes
                    if (File.Exists(strPath) && File.GetAttributes(strPath) != FileAttributes.Normal)
                    {
                        File.SetAttributes(strPath, FileAttributes.Normal);
                    }
                    xmlRCDoc.Save(strPath);
                }
                else
                {
                    strDebugInfo.Append("\"" + strPath + "\"" + " doesn't exist.");
                    // The "isvConfig" resource set in this assembly holds both templates,
                    // "fenmetec.config" and "isv.config".
                    ResourceManager Rm = new ResourceManager("isvConfig",Assembly.GetExecutingAssembly());
                    string strControlValue = Rm.GetString("fenmetec.config");
                    strControlValue = strControlValue.Replace("<<PlaceHolderConnectionString>>", strConnectionString);
                    if (File.Exists(strPath) && File.GetAttributes(strPath) != FileAttributes.Normal)
                    {
                        File.SetAttributes(strPath, FileAttributes.Normal);
                    }
                    // CreateText creates the file, or truncates it if it exists.
                    StreamWriter sw = File.CreateText(strPath);
                    sw.WriteLine(strControlValue);
                    sw.Flush();
                    sw.Close();
                }
            }
            catch (FileNotFoundException ex)
            {
                // Only a missing file is reported here; other errors reach Install's catch
                // unchanged.
                throw new InstallException("c360Config File not found.", ex);
            }
        }

        /// <summary>
        /// Changes ISVIntegration only if the key already exists; otherwise the file is neither
        /// changed nor saved.
        /// </summary>
        private void updateWebConfig(String strPath)
        {
            XmlDocument xmlRCDoc = new XmlDocument();
            try
            {
                xmlRCDoc.Load(strPath);

                String xmlISVIntPath = "/configuration/appSettings/add[@key=\"ISVIntegration\"]";

                XmlNode ISVInt = xmlRCDoc.SelectSingleNode(xmlISVIntPath);

                if (ISVInt != null)
                {
                    ISVInt.Attributes["value"].InnerText = "On";
                    //remove attributes
                    if (File.Exists(strPath) && File.GetAttributes(strPath) != FileAttributes.Normal)
                    {
                        File.SetAttributes(strPath, FileAttributes.Normal);
                    }
                    xmlRCDoc.Save(strPath);
                }


            }
            catch (Exception ex)
            {
                // Any failure here, including a missing or malformed file, is reported with the
                // access-denied message.
                throw new InstallException("Not able to set the ISVIntegration On in web.config file." + System.Environment.NewLine + "Access denied.", ex);
            }
        }

        //update isv.config file in crm installation folder
        private void UpdateISVConfig(String strFilePath)
        {
            if (File.Exists(strFilePath))
            {
                try
                {
                    strDebugInfo.Append("file exists:" + strFilePath + "\r\n");
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.Load(strFilePath);

                    // Makes sure an Entities element exists, because the entity helpers select it
                    // without a null check.
                    CreateEntityRootNode(xmlDoc);

                    // The paths have no leading slash but are evaluated from the document node, so
                    // "configuration" matches the root element.
                    XmlNodeList nodeListRemoveNavBarElement = xmlDoc.SelectNodes("configuration/Root/Areas/Home/NavBarItem[@Icon='/_imgs/ico_18_debug.gif']");
                    foreach (XmlNode idNode in nodeListRemoveNavBarElement)
                    {
                        idNode.ParentNode.RemoveChild(idNode);
                    }

                    XmlNodeList nodeListRemoveElement = xmlDoc.SelectNodes("configuration/Root/MenuBar/CustomMenus/Menu[@Title='ISV']");
                    foreach (XmlNode idNode in nodeListRemoveElement)
                    {
                        idNode.ParentNode.RemoveChild(idNode);
                    }


                    // Removes the ISV menu and Test button from account.
                    XmlNodeList nodeListRemoveISVReaderElement = xmlDoc.SelectNodes("configuration/Entities/account/MenuBar/CustomMenus/Menu[@Title='ISV']");
                    foreach (XmlNode idReaderNode in nodeListRemoveISVReaderElement)
                    {
                        idReaderNode.ParentNode.RemoveChild(idReaderNode);
                    }


                    XmlNodeList nodeListTestButton = xmlDoc.SelectNodes("configuration/Entities/account/ToolBar/Button[@Title='Test']");
                    foreach (XmlNode idReaderNode in nodeListTestButton)
                    {
                        idReaderNode.ParentNode.RemoveChild(idReaderNode);
                    }


                    // Removes the sample account NavBar item "navItem" while keeping any other
                    // items.
                    XmlNodeList nodeRemoveCompetitor = xmlDoc.SelectNodes("configuration/Entities/account/NavBar/NavBarItem[@Id='navItem']");
                    foreach (XmlNode idNode in nodeRemoveCompetitor)
                    {
                        idNode.ParentNode.RemoveChild(idNode);
                    }

                    // Ensures each entity has its Relationships item, adding it only if absent.
                    updateISVconfig(xmlDoc, "account");
                    updateISVconfig(xmlDoc, "contact");
                    updateISVconfig(xmlDoc, "opportunity");
                    xmlDoc.Save(strFilePath);
                }
                catch (Exception)
                {
                    strDebugInfo.Append("file doesn't exist:" + strFilePath + "\r\n");
                    string strActualIsvFilePath = strFilePath.Substring(0, strFilePath.Length - 10) + "ISV.Config_RCInstall";
                    ResourceManager Rm = new ResourceManager("isvConfig",Assembly.GetExecutingAssembly());
                    string strControlValue = Rm.GetString("isv.config");
                    if (File.Exists(strActualIsvFilePath) && File.GetAttributes(strActualIsvFilePath) != FileAttributes.Normal)
                    {
                        File.SetAttributes(strActualIsvFilePath, FileAttributes.Normal);
                    }
                    StreamWriter sw = File.CreateText(strActualIsvFilePath);
                    sw.WriteLine(strControlValue);
                    sw.Flush();
                    sw.Close();



                    MessageBox.Show("The 'ISV.Config' file could not be updated at this time. The updated 'ISV.Config file' has been saved as 'ISV.Config_RCInstall'. Please manually replace the 'ISV.Config' in the '_resources' folder on the crm server.", "fenmetec", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                // With no isv.config at all, the embedded template is written as the file itself,
                // without any merging.
                strDebugInfo.Append("file doesn't exists:" + strFilePath + "\r\n");
                ResourceManager Rm = new ResourceManager("isvConfig",Assembly.GetExecutingAssembly());
                string strControlValue = Rm.GetString("isv.config");
                if (File.Exists(strFilePath) && File.GetAttributes(strFilePath) != FileAttributes.Normal)
                {
                    File.SetAttributes(strFilePath, FileAttributes.Normal);
                }
                StreamWriter sw = File.CreateText(strFilePath);
                sw.WriteLine(strControlValue);
                sw.Flush();
                sw.Close();
            }
        }

        //Update the ISV.Config file
        private void updateISVconfig(XmlDocument xmlDoc, string strEntity)
        {
            // The order matters, because each step selects the node the step before it ensured
            // exists.
            CreateEntityNode(strEntity, xmlDoc);
            CreateNavBarNode(xmlDoc, strEntity);
            CreateNavBarItem(xmlDoc, strEntity);

        }

        //creates the root node
        private void CreateEntityRootNode(XmlDocument xmlDoc)
        {
            // Adds an empty Entities element under the root when none exists.
            XmlNode root = xmlDoc.SelectSingleNode("configuration/Entities");

            if (root == null)
            {
                root = xmlDoc.CreateNode(System.Xml.XmlNodeType.Element, "Entities", "");
                xmlDoc.SelectSingleNode("configuration").AppendChild(root);
            }
        }



        //Create Entity Node
        private void CreateEntityNode(string strEntity, XmlDocument xmlDoc)
        {
            XmlNode root = xmlDoc.SelectSingleNode("configuration/Entities");
            // Looks up the entity by element name under Entities and appends an empty element when
            // it is absent.
            XmlNode entityNode = root.SelectSingleNode(strEntity);
            if (entityNode == null)
            {
                entityNode = xmlDoc.CreateNode(System.Xml.XmlNodeType.Element, strEntity, "");
                root.AppendChild(entityNode);
            }
        }

        //create navbar node
        private void CreateNavBarNode(XmlDocument xmlDoc, string strEntity)
        {
            XmlNode entity = xmlDoc.SelectSingleNode("configuration/Entities/" + strEntity);
            XmlNode NavBar = entity.SelectSingleNode("NavBar");
            if (NavBar == null)
            {
                // A new NavBar gets ValidForCreate="0" and ValidForUpdate="1".
                NavBar = xmlDoc.CreateNode(System.Xml.XmlNodeType.Element, "NavBar", "");
                XmlAttribute newAttribute;
                newAttribute = xmlDoc.CreateAttribute("ValidForCreate");
                newAttribute.InnerText = "0";

                NavBar.Attributes.Append(newAttribute);

                newAttribute = NavBar.OwnerDocument.CreateAttribute("ValidForUpdate");
                newAttribute.InnerText = "1";
                NavBar.Attributes.Append(newAttribute);

                entity.AppendChild(NavBar);

            }

        }


        //mapNav-bar item
        private void CreateNavBarItem(XmlDocument xmlDoc, string strEntity)
        {

            // Builds the Id suffix: "account" gives "RelationshipsAccount"; any entity not listed
            // keeps its name unchanged.
            string navItem = strEntity;
            if (strEntity == "account")
            {
                navItem = "Account";
            }
            else if (strEntity == "contact")
            {
                navItem = "Contact";
            }
            else if (strEntity == "opportunity")
            {
                navItem = "Opportunity";
            }
            else if (strEntity == "lead")
            {
                navItem = "Lead";
            }

            XmlNode NavBar = xmlDoc.SelectSingleNode("configuration/Entities/" + strEntity + "/NavBar");

            XmlNode RelationshipsNavBarItem = NavBar.SelectSingleNode("NavBarItem[@Id=\"Relationships" + navItem + "\"]");

            // An item with the same Id is left alone, so repeated installs add no duplicates.
            if (RelationshipsNavBarItem == null)
            {

                // Attributes are appended in the order Icon, Title, Url, PassParams, Id.
                RelationshipsNavBarItem = xmlDoc.CreateNode(System.Xml.XmlNodeType.Element, "NavBarItem", "");
                XmlAttribute newAttribute;
                newAttribute = xmlDoc.CreateAttribute("Icon");
                newAttribute.InnerText = "/Custom/fenmetec/c360Icon.gif";
                RelationshipsNavBarItem.Attributes.Append(newAttribute);

                newAttribute = xmlDoc.CreateAttribute("Title");
                newAttribute.InnerText = "Relationships";
                RelationshipsNavBarItem.Attributes.Append(newAttribute);

                newAttribute = xmlDoc.CreateAttribute("Url");
                newAttribute.InnerText = "/Custom/fenmetec/RelationshipChart/Relationships.aspx";
                RelationshipsNavBarItem.Attributes.Append(newAttribute);


                newAttribute = xmlDoc.CreateAttribute("PassParams");
                newAttribute.InnerText = "1";
                RelationshipsNavBarItem.Attributes.Append(newAttribute);

                newAttribute = xmlDoc.CreateAttribute("Id");
                newAttribute.InnerText = "Relationships" + navItem;
                RelationshipsNavBarItem.Attributes.Append(newAttribute);

                NavBar.AppendChild(RelationshipsNavBarItem);
            }

        }


        /// <summary>
        ///		Remove custom RM stuff.
        /// </summary>
        /// <param name="stateSaver">Dictionary.</param>
        public override void Rollback(IDictionary stateSaver)
        {
            try
            {
                // Runs the base rollback inside the try, so its errors are swallowed too.
                base.Rollback(stateSaver);
                string strIISRootDir;
                string strISVConfigFile = "";
                //retrieve RootDirectory of CRM RM toolkit
                strIISRootDir = base.Context.Parameters["IISROOTDIR"];
                if (strIISRootDir != "")
                {
                    // Finds the web root the same way Install does, by dropping the
                    // seven-character "Custom" folder and separator.
                    strISVConfigFile = strIISRootDir.Substring(0, strIISRootDir.Length - 7) + "_Resources\\isv.config";
                }

                XmlDocument xmlDoc = new XmlDocument();

                // Does nothing when isv.config is absent; otherwise it removes only the three
                // Relationships items and keeps everything else.
                if (strISVConfigFile != "" && File.Exists(strISVConfigFile))
                {
                    xmlDoc.Load(strISVConfigFile);
                    //code to remove navigation
                    string xPath = "/configuration/Entities/account/NavBar/NavBarItem[@Id=\"RelationshipsAccount\"]";
                    XmlNodeList nodeSettings = xmlDoc.SelectNodes(xPath);
                    foreach (XmlNode idNode in nodeSettings)
                    {
                        idNode.ParentNode.RemoveChild(idNode);
                    }
                    {
                        string xPathContact = "/configuration/Entities/contact/NavBar/NavBarItem[@Id=\"RelationshipsContact\"]";

                        XmlNodeList nodeSettingsContact = xmlDoc.SelectNodes(xPathContact);
                        foreach (XmlNode idNode in nodeSettingsContact)
                        {
                            idNode.ParentNode.RemoveChild(idNode);
                        }

                        {
                            string xPathOpportunity = "/configuration/Entities/opportunity/NavBar/NavBarItem[@Id=\"RelationshipsOpportunity\"]";
                            {
                                XmlNodeList nodeSettingsOpportunity = xmlDoc.SelectNodes(xPathOpportunity);
                                foreach (XmlNode idNode in nodeSettingsOpportunity)
                                {
                                    idNode.ParentNode.RemoveChild(idNode);
                                }

                                //end of code to remove navigation
                                //remove attributes
                                if (File.Exists(strISVConfigFile) && File.GetAttributes(strISVConfigFile) != FileAttributes.Normal)
                                {
                                    File.SetAttributes(strISVConfigFile, FileAttributes.Normal);
                                }
                                xmlDoc.Save(strISVConfigFile);

                            }
                        }
                    }
                }

            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Removes every item in the entity's NavBar whose Id matches the one CreateNavBarItem
        /// builds; errors are swallowed.
        /// </summary>
        private void RemoveNode(XmlDocument xmlDoc, string strEntity)
        {

            string navItem = strEntity;
            if (strEntity == "account")
            {
                navItem = "Account";
            }
            else if (strEntity == "contact")
            {
                navItem = "Contact";
            }
            else if (strEntity == "opportunity")
            {
                navItem = "Opportunity";
            }
            else if (strEntity == "lead")
            {
                navItem = "Lead";
            }

            try
            {
                //code to remove navigation
                string xPath = "/configuration/Entities/" + strEntity + "/NavBar/NavBarItem[@Id=\"Relationships" + navItem + "\"]";
                XmlNodeList nodeSettings = xmlDoc.SelectNodes(xPath);
                foreach (XmlNode idNode in nodeSettings)
                {
                    idNode.ParentNode.RemoveChild(idNode);

                }

                //end of code to remove navigation
            }
            catch (Exception)
            {

            }

        }
        /// <summary>
        ///		Post-Uninstall actions go in here.
        /// </summary>
        /// <param name="savedState">Dictionary.</param>
        public override void Uninstall(IDictionary savedState)
        {
            // The base uninstall runs outside the try, so its errors still propagate; only the
            // isv.config edit below is guarded.
            base.Uninstall(savedState);
            try
            {
                string strIISRootDir;
                string strISVConfigFile = "";
                //retrieve RootDirectory of CRM RM toolkit
                strIISRootDir = base.Context.Parameters["IISROOTDIR"];
                // A missing or empty IISROOTDIR leaves the path empty, so nothing is edited.
                if (strIISRootDir != null && strIISRootDir != "")
                {
                    strISVConfigFile = strIISRootDir.Substring(0, strIISRootDir.Length - 7) + "_Resources\\isv.config";
                }

                XmlDocument xmlDoc = new XmlDocument();


                if (strISVConfigFile != "" && File.Exists(strISVConfigFile))
                {
                    xmlDoc.Load(strISVConfigFile);
                    // Order is irrelevant because each call touches only its own entity.
                    RemoveNode(xmlDoc, "account");
                    RemoveNode(xmlDoc, "opportunity");
                    RemoveNode(xmlDoc, "contact");

                    //remove attributes
                    if (File.Exists(strISVConfigFile) && File.GetAttributes(strISVConfigFile) != FileAttributes.Normal)
                    {
                        File.SetAttributes(strISVConfigFile, FileAttributes.Normal);
                    }
                    // Saves even when no item was found, which rewrites the file unchanged.
                    xmlDoc.Save(strISVConfigFile);

                }


            }
            catch (Exception)
            {

            }

        }
    }
}
