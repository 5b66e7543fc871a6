/*
 * Lets the user pick a named auto format for the edited web control and previews it by rendering a
 * real page. On load it builds a temporary web application folder, copies matching referenced
 * assemblies into its bin folder, and starts a separate application domain that hosts the ASP.NET
 * runtime. Each list selection turns the preview control into markup, strips data and client-event
 * parts, and wraps it in a page whose Page_Load applies the chosen format. The hosted runtime
 * renders that page into an HTML file, and the embedded browser opens the file. Apply and OK load
 * the format into the edited control, and disposal unloads the host and deletes the temporary
 * files.
 */
namespace DevExpress.Web.ASPxDataControls.Design.Frames
{
    using System;
    using System.ComponentModel;
    using System.CodeDom.Compiler;
    using System.IO;
    using System.Reflection;
    using System.Diagnostics;
    using System.Text;
    using System.Collections;
    using System.Runtime.Remoting;
    using System.Windows.Forms;
    using System.Web;
    using System.Web.Hosting;
    using System.Web.UI;
    using System.Web.UI.Design;
    using System.Text.RegularExpressions;
    using System.Security.Permissions;
    using DevExpress.Web.ASPxDataControls.Design.Helpers;

    public class AutoFormatDesignerFrame : ASPxFrame{
        /// <summary>
        /// Always the first list entry; choosing it means keeping the control's existing format, so
        /// neither the preview script nor Apply loads a format for it.
        /// </summary>
        protected const string CurrentAutoFormatName = "My Current Settings";
        protected System.Windows.Forms.ListBox lbThemes;
        protected System.Windows.Forms.Label lSelectAutoFormat;
        protected System.Windows.Forms.Label lPreview;
        protected AxWebBrowser webBrowser;
        private AutoFormatManager themesManager;
        private DevExpress.Web.ASPxDataControls.Design.Helpers.AutoFormatPreviewManager previewManager;

        /// <summary>
        /// Proxy to the host object living in the separate domain; created in CreateApplicationHost
        /// and stopped in Dispose.
        /// </summary>
        private ConsoleHost myHost;
        /// <summary>
        /// Its TempDir is the application root, and every generated page and HTML file is added
        /// here so RemoveTempFiles can delete them.
        /// </summary>
        private TempFileCollection tempFileCollection;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Reused buffer; SaveAutoFormatToBuffer truncates it first, so it only ever holds the
        /// latest save.
        /// </summary>
        private MemoryStream bufferStream = new MemoryStream();
        private ArrayList tempProjectItems = new ArrayList();
        /// <summary>
        /// Starts at -1 because NavigatePreview increments before naming, so the first preview
        /// files use index 0.
        /// </summary>
        private int tempFileIndex = -1;
        private string appVirtualDir = "/app";
        /// <summary>
        /// Set by CreateApplicationHost and always ends in a directory separator, so file names are appended
        /// directly.
        /// </summary>
        private string appPhysicalDir = "";
        private ASPxWebControl previewCtrl = null;
        /// <summary>
        /// Null when the editing object's designer does not implement IAutoPreviewSupport.
        /// </summary>
        protected IAutoPreviewSupport AutoPreviewableEditor{
            get{
                return InitInfo.EditingObjectDesigner as IAutoPreviewSupport;
            }
        }
        /// <summary>
        /// Created lazily and filled with the designer's control sets on first access.
        /// </summary>
        protected AutoFormatPreviewManager PreviewManager{
            get{
                if (this.previewManager==null){
                    this.previewManager = new AutoFormatPreviewManager();
                    InitializePreviewManager();
                }
                return this.previewManager;
            }
        }
        protected ASPxWebControl EditingControl{
            get{
                return EditingComponent as ASPxWebControl;
            }
        }
        /// <summary>
        /// Walks the first control set and keeps the last item cast to ASPxWebControl; only a
        /// non-null result is cached, so a null is looked up again next time.
        /// </summary>
        protected ASPxWebControl PreviewCtrl{
            get{
                if (this.previewCtrl==null){
                    foreach(object ctrlObj in PreviewManager[0]){
                        this.previewCtrl = ctrlObj as ASPxWebControl;
                    }
                }
                return this.previewCtrl;
            }
        }
        /// <summary>
        /// Returns "" when nothing is selected; at index 0 it returns CurrentAutoFormatName.
        /// </summary>
        protected string SelectedAutoFormatName{
            get{
                if (lbThemes.SelectedIndex<=-1){
                    return "";
                }
                return (string)lbThemes.Items[lbThemes.SelectedIndex];
            }
        }

        #region Constructors

        /// <summary>
        /// The list box, browser and labels are built after InitializeComponent because they are
        /// parented to pnlLeft and pnlRight, which must already exist.
        /// </summary>
        public AutoFormatDesignerFrame(){
            InitializeComponent();
            InitializeFrame();
        }
        #endregion
        /// <summary>
        /// Order matters: the manager must exist before the list is filled, and the host must exist
        /// because filling the list selects index 0, which immediately renders a preview.
        /// </summary>
        protected override void CopyDataFromComponent(){
            this.themesManager = new AutoFormatManager();
            CreateApplicationHost();
            FillThemesListBox();
        }

        /// <summary>
        /// After Apply the control matches the selection, so Save is disabled again.
        /// </summary>
        protected override void OnApplyButtonClick(){
            ApplyAutoFormatToControl();
            EnableSaveButton(false);
        }

        protected override void OnOkButtonClick(){
            ApplyAutoFormatToControl();
        }

        protected void SaveAutoFormatToBuffer(){
            bufferStream.SetLength(0);
            PreviewCtrl.SaveAutoFormat(bufferStream);
        }

        protected void LoadAutoFormatFromBuffer(){
            EditingControl.LoadAutoFormat(bufferStream);
            NotifyPropertyChanged();
        }

        /// <summary>
        /// Loads the selected format by name into the real control; the current-settings entry is
        /// skipped because the control already has those settings.
        /// </summary>
        protected void ApplyAutoFormatToControl(){
            if (CurrentAutoFormatName==SelectedAutoFormatName){
                return;
            }
            EditingControl.LoadAutoFormat(SelectedAutoFormatName);
            NotifyPropertyChanged();
        }
        protected void CreateApplicationHost(){
            // A new GUID folder per frame keeps concurrent editors from sharing files; the bin
            // subfolder is where the hosted domain looks for assemblies.
            string appRootDir = Path.Combine(Path.GetTempPath(), "G2AFP", Guid.NewGuid().ToString()) + Path.DirectorySeparatorChar;
            string appBinDir = appRootDir + "bin" + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(appRootDir);
            Directory.CreateDirectory(appBinDir);
            tempFileCollection = new TempFileCollection(appRootDir);

            appPhysicalDir = appRootDir;
            // Assemblies are copied before the host starts so the new domain can load them from
            // bin.
            CopyAssemblies(appBinDir);
            myHost = PreviewHostHelper.CreateApplicationHost(typeof(ConsoleHost),
                appVirtualDir, appPhysicalDir, "", "");
        }
        /// <summary>
        /// Defaults to the name of the assembly running this code; overriders can add more names to
        /// be copied.
        /// </summary>
        protected virtual string[] GetAssembliesName(){
                Assembly assembly = Assembly.GetExecutingAssembly();
                string executingAssemblyName = assembly.GetName().Name;
            string[] assemblies = new string[]{
                    executingAssemblyName
                    };
            return assemblies;
        }
        /// <summary>
        /// Enumerates the project's references through COM properties and copies, with overwrite,
        /// each reference whose file name without extension matches a wanted name.
        /// </summary>
        protected void CopyAssemblies(string tempBinDir){
            string[] assemblies = GetAssembliesName();
            IProject pr = DesignUtils.GetProject(InitInfo.DesignerHost);
            object asProject = DesignUtils.GetComObjectProperty(pr, "Object");
            object references = DesignUtils.GetComObjectProperty(asProject, "References");
            foreach(object reference in references as IEnumerable){
                string path = DesignUtils.GetComObjectProperty(reference, "Path") as string;
                if (ContainsString(assemblies, Path.GetFileNameWithoutExtension(path))){
                    File.Copy(path, tempBinDir + Path.GetFileName(path), true);
                }
            }
        }
        /// <summary>
        /// Case-insensitive linear search; for example, "mylib" matches an entry "MyLib", and an
        /// empty array always returns false.
        /// </summary>
        protected bool ContainsString(string[] strArray, string value){
            for (int i = 0; i < strArray.Length; i++){
                if (String.Compare(strArray[i], value, true)==0){
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Each call writes a new page rather than overwriting one, so the browser never reloads a
        /// cached file; with index 3 the files are tempfile00003.aspx and tempfile00003.html.
        /// </summary>
        protected virtual void NavigatePreview() {
            tempFileIndex++;
            string tempAspxFileName = GetTempFileName() + ".aspx";
            string tempAspxFileFullName = appPhysicalDir + tempAspxFileName;
            string tempFileContent = GenerateTempFileContent();
            // Unicode encoding writes UTF-16, matching the charset the generated page declares.
            using(StreamWriter writer = new StreamWriter(tempAspxFileFullName, false, Encoding.Unicode)) {
                writer.Write(tempFileContent);
            }
            AddTempFile(tempAspxFileFullName);
            string placeHolderAspxFileFullName = appPhysicalDir + GetTempFileName() + ".html";
            using(FileStream fileStream = new FileStream(placeHolderAspxFileFullName, FileMode.Create)) {
                // The runtime in the other domain processes the page and streams the response into
                // this file; Stream derives from MarshalByRefObject, so the writes cross domains
                // through a proxy.
                myHost.HandleRequest(tempAspxFileName, fileStream);
            }
            AddTempFile(placeHolderAspxFileFullName);
            object objFalse = null;
            // The optional navigation arguments are all passed as null.
            webBrowser.Navigate(placeHolderAspxFileFullName,
                ref objFalse, ref objFalse, ref objFalse, ref objFalse);
        }
        /// <summary>
        /// Reads the designer page's register directives and keeps only those tags whose text
        /// contains the Assembly prefix in the literal, joined by CRLF.
        /// </summary>
        protected virtual string GetRegisterDerictives(){
            ArrayList directives = new ArrayList();
            string registerDirectivesText = "";
            // Lazy match, so each tag ends at its first '>' rather than the last one in the text.
            string pattern = @"<.+?>";
            Regex regex = new Regex(pattern);
            IWebFormReferenceManager rfManager = 
                InitInfo.EditingObjectSite.GetService(typeof(IWebFormReferenceManager)) as IWebFormReferenceManager;
            registerDirectivesText = rfManager.GetRegisterDirectives();
            foreach(Match match in regex.Matches(registerDirectivesText)){
                if (match.Value.IndexOf("Assembly=\"DevExpress.Web")!=-1){
                    directives.Add(match.Value);
                }
            }
            string[] directivesArray = directives.ToArray(typeof(string)) as string[];
            return string.Join("\r\n", directivesArray);
        }
        protected string GetTagPrefix(Type type){
            IWebFormReferenceManager rfManager = 
                InitInfo.EditingObjectSite.GetService(typeof(IWebFormReferenceManager)) as IWebFormReferenceManager;
            return rfManager.GetTagPrefix(type);
        }
        /// <summary>
        /// For a control with ID "Ctrl1" and format "Classic" this yields
        /// Ctrl1.LoadAutoFormat("Classic"); the current-settings entry yields "" so the persisted
        /// state is shown unchanged.
        /// </summary>
        protected string GetAutoFormatScript(string previewCtrlId){
            if (SelectedAutoFormatName==CurrentAutoFormatName){
                return "";
            }
            string SourceCode = String.Format(@"{0}.LoadAutoFormat(""{1}"");",
                previewCtrlId, SelectedAutoFormatName);
            return SourceCode;
        }
        protected virtual string GetAutoFormatScript(){
            return GetAutoFormatScript(PreviewCtrl.ID);
        }
        /// <summary>
        /// The register directives go before the Page directive, the server script goes ahead of
        /// body, and the control markup goes inside the server form.
        /// </summary>
        protected string GenerateTempFileContent(){
            string FileContent = String.Format(@"{0}<%@ Page language=""c#"" Debug=""true"" %>
<%@ Import Namespace=""System.Data"" %><!DOCTYPE HTML PUBLIC ""-//W3C//DTD HTML 4.0 Transitional//EN"" >
<HTML>
<head>
<meta http-equiv=""Content-Type"" content=""text/html; charset=utf-16"">
</head>
{1}<body>
<form id=""Form1"" method=""post"" runat=""server"">
{2}
</form></body></HTML>",
                GetRegisterDerictives(), GetScript(), GetControlsPersist());
            return FileContent;
        }
        /// <summary>
        /// The doubled braces escape String.Format, so the output contains the literal braces of
        /// Page_Load.
        /// </summary>
        protected string GetScript(){
            string Script = string.Format(@"<script language=""C#"" runat=""server"">
void Page_Load(Object sender, EventArgs e) {{
{0}
{1}
}}
</script>
", 
                this.GetInitializeScript(), 
                this.GetAutoFormatScript());
            return Script;
        }
        /// <summary>
        /// The generated page has no data sources, code-behind or client handlers, so data source
        /// attributes, binding expressions in double and single quotes, and client event blocks are
        /// stripped before embedding.
        /// </summary>
        protected virtual string GetControlsPersist(){
            string ctrlPersist = ControlPersister.PersistControl(PreviewCtrl);
            ctrlPersist = RemoveDataSourceDefinition(ctrlPersist);
            ctrlPersist = RemoveDataBindings(ctrlPersist);
            ctrlPersist = RemoveDataBindings2(ctrlPersist);
            ctrlPersist = RemoveClientSideEventsDefinition(ctrlPersist);
            return ctrlPersist;
        }
        protected virtual string GetInitializeScript(){
            return "";
        }
        /// <summary>
        /// For each line, replaces '&lt;' or '&lt;/' followed by the GetNameSpaceFromLine value and
        /// a dot with the GetTagPrefixFromLine value and a colon, in both opening and closing tags.
        /// </summary>
        protected string ReplaceTypeToNamespace(string ctrlPersist, string[] tagPrefixes){
            foreach(string tagPrefixLine in tagPrefixes){
                ctrlPersist = ctrlPersist.Replace("<" + DevExpress.Web.ASPxDataControls.Internal.Serializer.TagPrefixRegistrator.GetNameSpaceFromLine(tagPrefixLine) + ".",
                    "<" + DevExpress.Web.ASPxDataControls.Internal.Serializer.TagPrefixRegistrator.GetTagPrefixFromLine(tagPrefixLine) + ":");
                ctrlPersist = ctrlPersist.Replace("</" + DevExpress.Web.ASPxDataControls.Internal.Serializer.TagPrefixRegistrator.GetNameSpaceFromLine(tagPrefixLine) + ".",
                    "</" + DevExpress.Web.ASPxDataControls.Internal.Serializer.TagPrefixRegistrator.GetTagPrefixFromLine(tagPrefixLine) + ":");
            }
            return ctrlPersist;
        }

        private void InitializeFrame(){
            InitializeThemesListBox();
            InitializeWebBrowser();
            InitializeLabels();
        }

        /// <summary>
        /// The index is zero-padded to five digits, so index 12 gives "tempfile00012".
        /// </summary>
        private string GetTempFileName(){
            return String.Format("tempfile{0:00000}",tempFileIndex);
        }
        private void AddTempFile(string fullPath){
            tempFileCollection.AddFile(fullPath, false);
        }
        private void ShowExclamation(){
            string str = "Sorry, Preview for AutoFormat isn't currently supported for this IDE.";
            webBrowser.SetHtml(str);
        }
        private void InitializeThemesListBox(){
            lbThemes = new ListBox();
            lbThemes.Parent = pnlLeft;
            lbThemes.Dock = DockStyle.Fill;
            lbThemes.SelectedIndexChanged += new EventHandler(OnSelectedIndexChanged);
        }

        private void InitializeLabels(){
            InitializeSelectAutoFormatLabel();
            InitializePreviewAutoFormatLabel();
        }

        private void InitializeSelectAutoFormatLabel(){
            lSelectAutoFormat = new Label();
            lSelectAutoFormat.AutoSize = true;
            lSelectAutoFormat.Parent = pnlLeft;
            lSelectAutoFormat.Dock = DockStyle.Top;
            lSelectAutoFormat.Text = "Select an AutoFormat:";
        }

        private void InitializePreviewAutoFormatLabel(){
            lPreview = new Label();
            lPreview.AutoSize = true;
            lPreview.Parent = pnlRight;
            lPreview.Dock = DockStyle.Top; 
            lPreview.Text = "Preview:";
        }
        /// <summary>
        /// The current-settings entry is always at index 0; setting SelectedIndex after Clear moves
        /// it from -1 to 0, which raises SelectedIndexChanged and renders the first preview.
        /// </summary>
        private void FillThemesListBox(){
            lbThemes.Items.Clear();
            lbThemes.Items.Add(CurrentAutoFormatName);
            foreach(string str in this.themesManager as IEnumerable){
                lbThemes.Items.Add(str);
            }
            lbThemes.SelectedIndex = 0;
        }
        /// <summary>
        /// Copies every control set from the designer into the manager; PreviewCtrl later reads set
        /// 0.
        /// </summary>
        private void InitializePreviewManager(){
            AutoPreviewControlSet[] controlSets = this.AutoPreviewableEditor.GetControlSets();
            foreach (AutoPreviewControlSet controlSet in controlSets){
                this.previewManager.AddControlSet(controlSet);
            }
        }
        private string RemoveDataSourceDefinition(string ctrlPersist){
            // Removes a single-quoted DataSource attribute and one trailing space, e.g.
            // "DataSource='x' Width" becomes "Width".
            string pattern = @"DataSource='[^']*' ?";
            Regex regex = new Regex(pattern);
            return regex.Replace(ctrlPersist, "");
        }
        private string RemoveClientSideEventsDefinition(string ctrlPersist){
            // [\W\w] matches any character including newlines, so a multi-line ClientSideEvents
            // block is removed up to its first closing tag.
            string pattern = @"<ClientSideEvents[\W\w]*?/ClientSideEvents>";
            Regex regex = new Regex(pattern);
            return regex.Replace(ctrlPersist, "");
        }
        private string RemoveDataBindings(string ctrlPersist){
            // Removes an optional attribute name with an opening double quote, the <%# expression
            // up to its first '>', the closing quote and one space; e.g. Text="<%# Bind(x) %>"
            // followed by a space is removed entirely.
            string pattern = @"(\w+=""\b*)?<\b*%\b*#\b*.*?>""? ?";
            Regex regex = new Regex(pattern);
            return regex.Replace(ctrlPersist, "");
        }
        private string RemoveDataBindings2(string ctrlPersist){
            // Same as RemoveDataBindings but for attributes quoted with single quotes.
            string pattern = @"(\w+='\b*)?<\b*%\b*#\b*.*?>'? ?";
            Regex regex = new Regex(pattern);
            return regex.Replace(ctrlPersist, "");
        }
        /// <summary>
        /// Every selection renders a fresh preview and marks the frame as having unapplied changes.
        /// </summary>
        private void OnSelectedIndexChanged(object sender, EventArgs e){
            NavigatePreview();
            EnableSaveButton(true);
        }
        private void InitializeWebBrowser(){
            webBrowser = new AxWebBrowser();
            ((System.ComponentModel.ISupportInitialize)(this.webBrowser)).BeginInit();
            webBrowser.Parent = pnlRight;
            pnlRight.Controls.Add(webBrowser);
            webBrowser.Dock = DockStyle.Fill;
            webBrowser.CausesValidation = false;
            webBrowser.ContainingControl = this;
            webBrowser.Enabled = true;
        }
        private void ApplyAutoFormat(){
            string selectedName = lbThemes.SelectedIndex > -1 ? (string)lbThemes.Items[lbThemes.SelectedIndex] : "";
            PreviewCtrl.LoadAutoFormat(selectedName);
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing){
            if( disposing ){
                if (components != null){
                    components.Dispose();
                }
            }
            // Runs even when disposing is false; the host domain is unloaded before the folder it
            // serves is deleted.
            PreviewHostHelper.Stop(myHost);
            RemoveTempFiles();
            base.Dispose( disposing );
        }
        private void RemoveTempFiles(){
            tempFileCollection.Delete();
            // Deletes the whole root folder recursively, including bin and its copied assemblies,
            // after the tracked files are removed.
            Directory.Delete(tempFileCollection.TempDir, true);
            for (int i = 0; i < tempProjectItems.Count; i++) {
                Design.IProjectItem prItem = tempProjectItems[i] as Design.IProjectItem;
                prItem.Delete();
            }
            tempProjectItems.Clear();
        }
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // AutoFormatDesignerFrame
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.pnlMain,
            this.lbCaption});
            this.Name = "AutoFormatDesignerFrame";
            this.Load += new System.EventHandler(this.AutoFormatDesignerFrame_Load);
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Completes the browser initialization begun in InitializeWebBrowser.
        /// </summary>
        private void AutoFormatDesignerFrame_Load(object sender, System.EventArgs e){
            ((System.ComponentModel.ISupportInitialize)(this.webBrowser)).EndInit();
        }

    }
    /// <summary>
    /// Created inside the hosted domain and called through a proxy, so page processing runs
    /// entirely in that domain.
    /// </summary>
    public class ConsoleHost : MarshalByRefObject { 
        public AppDomain Domain;
        /// <summary>
        /// Wraps the page name and output stream in a worker request and hands it to the runtime;
        /// the rendered bytes end up in htmlStream.
        /// </summary>
        public void HandleRequest(string fileName, Stream htmlStream) { 
            HttpWorkerRequest wr = new AutoFormatPreviewWorkerRequest(fileName, htmlStream);
            HttpRuntime.ProcessRequest(wr);
        }
        /// <summary>
        /// Returning null gives the remoting lease no expiry, so the proxy stays valid while the
        /// frame lives.
        /// </summary>
        public override object InitializeLifetimeService() { 
            return null;
        }
    }
    public class PreviewHostHelper : MarshalByRefObject
    {
        /// <summary>
        /// Formats the four file-version parts of the module containing HttpRuntime with invariant
        /// culture; any failure yields "".
        /// </summary>
        private static string GetVersionInfo() {

            string file = typeof(HttpRuntime).Module.FullyQualifiedName;
            string version;
            try {
                FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(file);
                version = String.Format(
                    System.Globalization.CultureInfo.InvariantCulture,
                    "{0}.{1}.{2}.{3}",
                    fvi.FileMajorPart,
                    fvi.FileMinorPart,
                    fvi.FileBuildPart,
                    fvi.FilePrivatePart);
            }
            catch {
                version = String.Empty;
            }

            return version;
        }

        // Find out where ASP.NET is installed
        private static string GetAspInstallDirectory() {
                
            Microsoft.Win32.RegistryKey regkey = null;
            Microsoft.Win32.RegistryKey subKey = null;
            String retVal = null;
            try {
                string version = PreviewHostHelper.GetVersionInfo();

                regkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\ASP.NET\\");
                if (null != regkey) {
                    string[] subkeys=regkey.GetSubKeyNames();
                    if (subkeys != null) {
                        string majorVersion = version.Substring(0, version.LastIndexOf('.'));

                        for (int i=0; i< subkeys.Length; i++) {
                            //we should only get the right major build
                            if (subkeys[i] != null && subkeys[i].StartsWith(majorVersion)) {
                                subKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(
                                    "Software\\Microsoft\\ASP.NET\\" + subkeys[i]);
                                if (null != subKey) {
                                    // The first matching subkey wins; when it has no Path value,
                                    // the folder of DllFullPath is used instead.
                                    retVal = (string) subKey.GetValue("Path");
                                    if (null == retVal) {
                                        retVal = (string) subKey.GetValue("DllFullPath");
                                        retVal = Path.GetDirectoryName(retVal);
                                    }
                                    subKey.Close();
                                    return retVal;
                                }
                            }
                        }
                    }
                }
            }
            finally{
                // Keys are closed here whether the method returns early or leaves through an
                // exception.
                if (null != regkey)
                    regkey.Close();
                if (null != subKey)
                    subKey.Close();
            }

            return retVal;
        }

        /// <summary>
        /// Builds a new application domain configured for the ASP.NET runtime and creates the host
        /// object inside it.
        /// </summary>
        public static ConsoleHost CreateApplicationHost(Type hostType, string virtualDir, string physicalDir, string ApplicationBase, string ConfigurationFile) {

            // The physical path must end in a directory separator to match the path form given to the domain
            // data.
            if (!physicalDir.EndsWith(Path.DirectorySeparatorChar.ToString())){
                physicalDir += Path.DirectorySeparatorChar;
            }
            // The domain name hashes the current time string, while the application name hashes
            // the virtual plus physical path.
            string AppDomainName = "ASPHOST_" + DateTime.Now.ToString().GetHashCode().ToString("x");
            string uniqueAppString = (virtualDir + physicalDir).GetHashCode().ToString("x");
            AppDomainSetup adSetup = new AppDomainSetup();
            adSetup.ApplicationName = uniqueAppString;
            adSetup.ConfigurationFile = "web.config";
            adSetup.ApplicationBase = physicalDir;

            // Create the new AppDomain
            AppDomain ad = AppDomain.CreateDomain(AppDomainName, null, adSetup);

            // These domain data values tell the hosted runtime where the application lives and
            // under which virtual path.
            ad.SetData(".appDomain", "*");  
            ad.SetData(".appPath", physicalDir);
            ad.SetData(".appVPath", virtualDir);
            ad.SetData(".domainId", AppDomainName);
            ad.SetData(".hostingVirtualPath", virtualDir);
            // Makes the bin folder a private probing path, so assemblies copied there can be
            // loaded.
            ad.AppendPrivatePath("bin");
            
            string aspInstallDir = PreviewHostHelper.GetAspInstallDirectory();
            ad.SetData(".hostingInstallDir", aspInstallDir);
            // Instantiates hostType in the new domain by assembly and type name; Unwrap returns a
            // proxy, and the cast gives null unless hostType is ConsoleHost or derives from it.
            ObjectHandle oh = ad.CreateInstance(hostType.Module.Assembly.FullName, hostType.FullName);
            Object obj = oh.Unwrap();
            
            ConsoleHost host = obj as ConsoleHost;
            host.Domain = ad;
            return host;
        }

        /// <summary>
        /// Unloading the domain releases the hosted runtime; any unload failure is swallowed so
        /// disposal can continue.
        /// </summary>
        public static void Stop(ConsoleHost Host){
            if (Host!=null){
                try{
                    AppDomain.Unload(Host.Domain);
                }catch{ }
            Host = null;
            }           
        }

    }

/// <summary>
/// Runs a request for one page and redirects the response body into a caller-supplied stream
/// instead of an output writer.
/// </summary>
public class AutoFormatPreviewWorkerRequest : System.Web.Hosting.SimpleWorkerRequest {
    private Stream htmlStream;
    /// <summary>
    /// Uses an empty query string and no output writer, since output goes through
    /// SendResponseFromMemory.
    /// </summary>
    public AutoFormatPreviewWorkerRequest(string page, Stream htmlStream) : base(page, String.Empty, null){
        this.htmlStream = htmlStream;
    }
    /// <summary>
    /// Reports a fixed user agent and a UTF-16 HTML content type; all other headers come from the
    /// base class.
    /// </summary>
    public override string GetKnownRequestHeader(int index) {

        if ( index == HttpWorkerRequest.HeaderUserAgent ) {
            return "msie 6";
        }       
        else if ( index == HttpWorkerRequest.HeaderContentType) {
            return "text/html; charset=utf-16";
        }
        else {
            return base.GetKnownRequestHeader(index);
        }
    }
    /// <summary>
    /// SERVER_SOFTWARE is matched case-insensitively and reported as empty.
    /// </summary>
    public override string GetServerVariable(string name) {
        if (String.Compare("SERVER_SOFTWARE", name, true)==0){
            return "";
        }
        return base.GetServerVariable(name);
    }
    /// <summary>
    /// Zero-length chunks are skipped; all other chunks are appended in order to the target stream.
    /// </summary>
    public override void SendResponseFromMemory(byte[] data, int length) { 
        if (length > 0){
            htmlStream.Write(data, 0, length);
        }
    }
}
}
