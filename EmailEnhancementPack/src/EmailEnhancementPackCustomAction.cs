/*
 * Installer custom action that, on install, writes a small XML file into the install directory
 * recording the path of a template configuration folder under the IIS root, and deletes that file
 * on uninstall. Both paths come from parameters the setup passes through Context. The base Install
 * or Uninstall runs first, and any exception in the file work is caught and ignored, so it never
 * aborts setup.
 */
using System;
using System.Configuration.Install;
using System.Collections;
using System.IO;
using System.Xml;
namespace EmailEnhancementPack
{
    public class EmailEnhancementPackPlaceholder
    {
        public EmailEnhancementPackPlaceholder()
        {
        }
    }
	 // CustomAction Class
    [System.ComponentModel.RunInstallerAttribute(true)]
    public class EmailEnhancementPackCustomAction : Installer
	{
		private System.ComponentModel.Container components = null;
		public EmailEnhancementPackCustomAction()
		{
			InitializeComponent();
		}
 
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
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
 
		public override void Install(IDictionary stateSaver)
		{
			base.Install(stateSaver);
			try
			{   
                //Get the IIS virtual folder root
                string strIISRootFolder = this.Context.Parameters["IISROOTFOLDER"];
                // Plain concatenation, so IISROOTFOLDER must end with a separator: a root of
                // C:\inetpub\ yields C:\inetpub\Custom\...\Config\.
                string strTemplatePath = strIISRootFolder + @"Custom\fenmetec\Config\";
                string strApplicationPath = this.Context.Parameters["INSTALDIR"];
                string fenmetec_emailpack_file_path = strApplicationPath + "fenmetec.EmailEnhancementPack.config";
                writeEmailPackConfig(fenmetec_emailpack_file_path, strTemplatePath);
			}
			catch (Exception)
			{
                
			}
		}
        /// <summary>
        /// The path is inserted by string.Format without escaping, so a character such as &amp;
        /// makes LoadXml throw, which Install then swallows.
        /// </summary>
        private const string TEMPLATEXML = "<configItems><TemplateEmailConfigPath>{0}</TemplateEmailConfigPath></configItems>";

        public static string iisroot ;
        
        private void writeEmailPackConfig(string config_file_path, string strIISPath)
        {
            
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(string.Format(TEMPLATEXML, strIISPath));
            // Save overwrites an existing file at this path.
            doc.Save(config_file_path);
        }
		public override void Uninstall(IDictionary savedState)
		{
			base.Uninstall(savedState);
			try
			{
                string strApplicationPath = this.Context.Parameters["INSTALDIR"];
                string fenmetec_emailpack_file_path = strApplicationPath + "\\fenmetec.EmailEnhancementPack.config";
				// File.Delete does not throw when the file is already absent.
				File.Delete(fenmetec_emailpack_file_path);
			}
			catch (Exception)
			{
                
			}
		}
  
    }
}
