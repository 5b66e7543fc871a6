/*
 * Picks an auto-format theme for an ASPxLookAndFeelController and previews it on a chosen set of
 * sample controls. A toolbar under the preview holds one toggle button per control set from
 * PreviewManager; clicking a button makes that set active and reloads the preview. For the preview
 * page the frame supplies the register directives, the assembly list, the controller markup
 * without its AutoFormatName, the set's control markup and a script that sets the theme name. The
 * name is buffered by FillBuffer and written back by FlushBuffer, while OK and Apply write the
 * selected name to the controller.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using System.Web.UI;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Internal;
using DevExpress.Web.ASPxDataControls.Design.Helpers;
using DevExpress.Web.ASPxDataControls.Internal.Serializer;
using DevExpress.Web.ASPxDataControls.Design.UIControls;

namespace DevExpress.Web.ASPxDataControls.Design.Frames
{
	public class LookAndFeelThemeEditorFrame : DevExpress.Web.ASPxDataControls.Design.Frames.AutoFormatDesignerFrame {
		private System.Windows.Forms.ToolBar toolBar;
		private System.Windows.Forms.Label lToolBarCaption;
		private System.Windows.Forms.Label lPreviewSpace;
		private System.ComponentModel.IContainer components = null;

		private ArrayList buttonCaptions = new ArrayList();

		#region Constructor and Initialization Section
		public LookAndFeelThemeEditorFrame() {
			InitializeComponent();
			// All three of these controls dock to the bottom of pnlRight, so the order of these
			// calls fixes how they stack.
			InitializePreviewSpace();			
			InitializeToolBar();
			InitializeToolBarCaption();
		}
		#endregion

		protected ASPxLookAndFeelController EditingLookAndFeelController {
			get { return this.EditingComponent as ASPxLookAndFeelController; }
		}


		protected override void CopyDataFromComponent() {
			base.CopyDataFromComponent();
			FillToolBar();
		}

		/// <summary>
		/// Holds the controller's AutoFormatName as read by FillBuffer; FlushBuffer writes it back
		/// to the controller.
		/// </summary>
		string bufferAutoFormatName;
		protected override void FillBuffer() {
			bufferAutoFormatName = EditingLookAndFeelController.AutoFormatName;
		}
		protected override void FlushBuffer() {
			EditingLookAndFeelController.AutoFormatName = bufferAutoFormatName;
		}

		protected override void OnOkButtonClick() {
			ApplyAutoFormat();
		}

		protected override void OnApplyButtonClick() {
			ApplyAutoFormat();
			// Apply has already written the change, so the save button is turned off.
			EnableSaveButton(false);
		}

		private void ApplyAutoFormat() {
			// An unchanged name is skipped, so no property-change notification is raised for it.
			if(CurrentAutoFormatName == SelectedAutoFormatName) return;
			EditingLookAndFeelController.AutoFormatName = SelectedAutoFormatName;
			NotifyPropertyChanged();
		}

		#region Initialize controls

		private void InitializePreviewSpace() {
			this.lPreviewSpace = new Label();
			lPreviewSpace.Parent = pnlRight;
			lPreviewSpace.Height = 20;
			lPreviewSpace.Dock = DockStyle.Bottom;
		}

		private void InitializeToolBar() {
			this.toolBar = new ToolBar();
			toolBar.Parent = pnlRight;
			toolBar.Dock = DockStyle.Bottom;
			toolBar.Appearance = ToolBarAppearance.Flat;
			toolBar.TextAlign = ToolBarTextAlign.Underneath;
			ImageList il = new ImageList();
			// A 1×1 image list gives the buttons only a token image area, with their captions
			// drawn underneath.
			il.ImageSize = new Size(1, 1);
			toolBar.ImageList = il;
			toolBar.Divider = false;
			toolBar.AutoSize = true;
			toolBar.ButtonClick += new ToolBarButtonClickEventHandler(this.OnToolBarButtonClick);
		}

		private void InitializeToolBarCaption() {
			lToolBarCaption = new Label();
			lToolBarCaption.Dock = DockStyle.Bottom;
			lToolBarCaption.Text = "Contol Set:";
			lToolBarCaption.Parent = pnlRight;
		}
		#endregion

		private void FillToolBar() {
			toolBar.Buttons.Clear();
			string buttonCaption = "";
			// Sets with an empty display name get no button; each button's Tag keeps the set's
			// UniqueID, which OnToolBarButtonClick passes to SetActiveControlSet.
			for(int i = 0; i < PreviewManager.Count; i++) {
				string currentCaption = PreviewManager[i].DisplayName;
				buttonCaption = buttonCaption.Length < currentCaption.Length ? currentCaption : buttonCaption;
				if(currentCaption == "") continue;
				ToolBarButton button = new ToolBarButton(currentCaption);
				button.Style = ToolBarButtonStyle.ToggleButton;
				button.Tag = PreviewManager[i].UniqueID;
				toolBar.Buttons.Add(button);
			}
			// The first button is shown pushed after every refill.
			toolBar.Buttons[0].Pushed = true;
		}

		/// <summary>
		/// Toggle buttons change state on their own, so this makes them act as one radio group:
		/// only the clicked button stays pushed.
		/// </summary>
		private void SetToolBarButtonsPushed(ToolBarButton exceptButton) {
			for(int i = 0; i < toolBar.Buttons.Count; i++) {
				if(exceptButton.Equals(toolBar.Buttons[i])) {
					toolBar.Buttons[i].Pushed = true;
				}
				else {
					toolBar.Buttons[i].Pushed = false;
				}
			}
		}

		private void OnToolBarButtonClick(Object sender, ToolBarButtonClickEventArgs e) {
			SetToolBarButtonsPushed(e.Button);
			// Clicking the set that is already active changes nothing, so the preview is not
			// reloaded.
			if(PreviewManager.ActiveControlSet.UniqueID.Equals(e.Button.Tag)) return;
			PreviewManager.SetActiveControlSet(e.Button.Tag);
			NavigatePreview();
		}

		/// <summary>
		/// Splits the base directives into single tags and looks for one that registers the active
		/// set's namespace. If one is found, its prefix is given to the set so the set's markup
		/// uses it. Otherwise a Register directive for the set's assembly is appended.
		/// </summary>
		protected override string GetRegisterDerictives() {
			string result = base.GetRegisterDerictives();
			string[] registerLines = GetRegisterLines(result);
			string tagPrefix =  GetTagPrefixFromRegisterLines(registerLines, PreviewManager.ActiveControlSet.Namespace);
			if(tagPrefix != "") {
				PreviewManager.ActiveControlSet.TagPrefix = tagPrefix;
			}
			else {
				result += GetRegisterDerictive(registerLines[0]);
			}
			return result;
		}

		protected override string GetAutoFormatScript() {
			string lookAndFeelControllerPersist = "";
			string script = "";
			// When the selection equals the current name, the controller's own AutoFormatName is
			// used, else the selected one. Example: a controller with ID c1 and theme X gives
			// c1.AutoFormatName = "X";
			if(CurrentAutoFormatName == SelectedAutoFormatName) {
				script = "{0}.AutoFormatName = \"" + EditingLookAndFeelController.AutoFormatName + "\";";
			}
			else {
				script = "{0}.AutoFormatName = \"" + SelectedAutoFormatName + "\";";
			}
			lookAndFeelControllerPersist = string.Format(script, EditingLookAndFeelController.ID);
			return lookAndFeelControllerPersist;
		}

		protected override string GetControlsPersist() {
			System.IO.StringWriter writer = new System.IO.StringWriter();
			PreviewManager.ActiveControlSet.GenerateAspxDeclaration(writer);
			// The controller markup comes first, followed by the declarations of the active set's
			// controls.
			return GetLookAndFeelControllerPersist() + writer.ToString();
		}

		protected override string GetInitializeScript() {
			return PreviewManager.ActiveControlSet.GetInitializeScript();
		}

		protected override string[] GetAssembliesName() {
			string[] assemblyNames = base.GetAssembliesName();
			string name = PreviewManager.ActiveControlSet.Assembly;
			// Example: base names {a, b} become {a, b, the active set's assembly}.
			string[] newAssemblyNames = new string[assemblyNames.Length + 1];
			assemblyNames.CopyTo(newAssemblyNames, 0);
			newAssemblyNames[assemblyNames.Length] = name;
			return newAssemblyNames;
		}

		#region Aspx Generation Section
		private string GetLookAndFeelControllerPersist() {
			// AutoFormatName is stripped from this markup, so the theme comes only from
			// GetAutoFormatScript, which can carry a selection not yet applied.
			string lookAndFeelControllerPersist = System.Web.UI.Design.ControlPersister.PersistControl(EditingLookAndFeelController);
			lookAndFeelControllerPersist = RemoveAutoFormatDefinition(lookAndFeelControllerPersist);
			return lookAndFeelControllerPersist;
		}

		private string RemoveAutoFormatDefinition(string ctrlPersist) {
			// Matches the attribute with its quoted value and one optional trailing space, so
			// AutoFormatName="X" and the space after it are removed together.
			string pattern = @"AutoFormatName=""[^""]*"" ?";
			System.Text.RegularExpressions.Regex regEx = new System.Text.RegularExpressions.Regex(pattern);
			return regEx.Replace(ctrlPersist, "");
		}

		private string GetRegisterDerictive(string registerLine) {
			string result = "";
			string registerPattern = @"<%@ Register TagPrefix=""{0}"" Namespace=""{1}"" Assembly=""{2}"" %>" + "\r\n";
			string registerStrongPattern = @"<%@ Register TagPrefix=""{0}"" Namespace=""{1}"" Assembly=""{2}, Version={3}, Culture=neutral, PublicKeyToken=79868b8147b5eae4"" %>";

			// Looks up the set's assembly by simple name through the designer's type resolution
			// service. An assembly from the global assembly cache gets the strong-name form with
			// Version, Culture and PublicKeyToken; any other assembly gets a plain Assembly name.
			ITypeResolutionService tr = (ITypeResolutionService)InitInfo.DesignerHost.GetService(typeof(ITypeResolutionService));
			System.Reflection.AssemblyName asmName = new System.Reflection.AssemblyName();
			asmName.Name = PreviewManager.ActiveControlSet.Assembly;
			Assembly assembly = tr.GetAssembly(asmName, false);
			if(assembly != null && assembly.GlobalAssemblyCache) {
				result = string.Format(registerStrongPattern, PreviewManager.ActiveControlSet.TagPrefix, PreviewManager.ActiveControlSet.Namespace,
					PreviewManager.ActiveControlSet.Assembly, PreviewManager.ActiveControlSet.Version);
			}
			else {
				result = string.Format(registerPattern, PreviewManager.ActiveControlSet.TagPrefix, 
					PreviewManager.ActiveControlSet.Namespace,	PreviewManager.ActiveControlSet.Assembly);
			}
			return result;
		}

		private string[] GetRegisterLines(string registerLine) {
			// Each run from < to the next > becomes one entry, so a string holding several
			// directives yields one entry per directive.
			string pattern = @"<[^>]+>";
			System.Text.RegularExpressions.Regex regEx = new System.Text.RegularExpressions.Regex(pattern);
			System.Text.RegularExpressions.MatchCollection mc = regEx.Matches(registerLine);
			ArrayList registerLines = new ArrayList();
			foreach(System.Text.RegularExpressions.Match m in mc) {
				registerLines.Add(m.Value);
			}
			return registerLines.ToArray(typeof(string)) as string[];
		}

		private string GetTagPrefixFromRegisterLines(string[] registerLines, string namespaceName) {
			for(int i = 0; i < registerLines.Length; i++) {
				// Returns the prefix of the first line whose namespace matches, or an empty string
				// when none does.
				if(TagPrefixRegistrator.GetNameSpaceFromLine(registerLines[i]) == namespaceName) {
					return TagPrefixRegistrator.GetTagPrefixFromLine(registerLines[i]);
				}
			}
			return "";
		}
		#endregion

		#region Component Designer generated code
		protected override void Dispose( bool disposing ) {
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LookAndFeelThemeEditorFrame));
			pnlLeft.SuspendLayout();
			pnlRight.SuspendLayout();
			pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// lbThemes
			// 
			this.lbThemes.Size = new System.Drawing.Size(136, 316);
			// 
			// pnlLeft
			// 
			this.pnlLeft.Size = new System.Drawing.Size(136, 316);
			// 
			// spVertical
			// 
			this.spVertical.Size = new System.Drawing.Size(3, 316);
			// 
			// pnlRight
			// 
			this.pnlRight.Size = new System.Drawing.Size(501, 316);
			// 
			// lbCaption
			// 
			this.lbCaption.Size = new System.Drawing.Size(640, 24);
			// 
			// pnlMain
			// 
			this.pnlMain.Size = new System.Drawing.Size(640, 336);
			// 
			// LookAndFeelThemeEditorFrame
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pnlMain,
																		  this.lbCaption});
			this.Name = "LookAndFeelThemeEditorFrame";
			this.Size = new System.Drawing.Size(640, 360);
			this.Load += new System.EventHandler(this.LookAndFeelThemeEditorFrame_Load);
			pnlLeft.ResumeLayout(false);
			pnlRight.ResumeLayout(false);
			pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private void LookAndFeelThemeEditorFrame_Load(object sender, System.EventArgs e) {
		
		}
	}
}
