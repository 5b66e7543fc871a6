/*
 * Builds the editor's navigation groups from the items that the edited component's designer
 * supplies and files each item under its group caption. When the component is an
 * ASPxWebControlBase, a Layout group is added with Restore Layout and Save Layout commands. Each
 * command opens a file dialog and passes the chosen path to LoadLayout or SaveLayout on the
 * control.
 */
namespace DevExpress.Web.ASPxDataControls.Design{
	using System;

	using System.ComponentModel.Design;

	using System.Windows.Forms;
	using DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Design;
	using DevExpress.Web.ASPxDataControls.Design.Helpers;
	using System.ComponentModel;

	public class WebControlEditor : BaseDesigner{

		private object editingWebControl;

		static WebControlEditor() {
		}

		public WebControlEditor( object editingComponent ) {
			editingWebControl = editingComponent;
		}

		protected IComponent EditingComponent {
			get {
				return editingWebControl as IComponent;
			}
		}

		protected IDesigner ComponentDesigner {
			get {
				// The designer is found through the IDesignerHost service of the component's site,
				// so the component must be sited.
				IDesignerHost designerHost = (IDesignerHost)EditingComponent.Site.GetService(typeof(IDesignerHost));
				return designerHost.GetDesigner(EditingComponent);
			}
		}

		protected IGetDesignerFrames ComponentDesignerFrames {
			get {
				return ComponentDesigner as IGetDesignerFrames;
			}
		}


		/// <summary>
		/// ComponentDesignerFrames is null when the designer does not implement IGetDesignerFrames,
		/// and every item must be an ASPxDesignerItem or the cast throws. Groups appear in the
		/// order their captions are first seen: items captioned Main, Views, Main give a Main group
		/// holding two items, followed by a Views group.
		/// </summary>
		protected override void CreateGroups() {
			Groups.Clear();
			DesignerGroup group = null;
			DesignerItem[] items = ComponentDesignerFrames.GetDesignerItems();
			ASPxDesignerItem item;
			foreach (DesignerItem tmp in items) {
				item = (ASPxDesignerItem)tmp;
				group = GetGroup( item.GroupCaption,"" );
				group.Add( item );
			}
			if (EditingComponent is ASPxWebControlBase) {
				group = Groups.Add( "Layout", "...", null, false );
				group.Add( new DesignerItem( "Restore Layout", "Restore from...", new EventHandler( OnRestoreLayout ),
					ImagesManager.GetImageFromResource( "loadLayout.png" ), null ) );
				group.Add( new DesignerItem( "Save Layout", "Save to...", new EventHandler( OnSaveLayout ),
					ImagesManager.GetImageFromResource( "saveLayout.png" ), null ) );
			}
		}


		private DesignerGroup GetGroup(string groupCaption, string groupDescription) {
			// An existing group with the same caption is reused, so items that share a caption
			// land in one group.
			DesignerGroup prtGroup = Groups[groupCaption];
			if (prtGroup != null) {
				return prtGroup;
			}
			prtGroup = Groups.Add( groupCaption, groupDescription, null, true );
			return prtGroup;
		}


		protected void OnRestoreLayout(object sender, EventArgs e) {
			OpenFileDialog fileDlg = new OpenFileDialog();
			fileDlg.Filter = "XML files (*.xml)|*.xml|All files|*.*";
			fileDlg.Title = "Restore Layout";
			if (fileDlg.ShowDialog() == DialogResult.OK) {
				// Any exception from LoadLayout is caught and its message is shown to the user.
				try {
					ASPxWebControlBase control = EditingComponent as ASPxWebControlBase;
					if (control != null) {
						control.LoadLayout( fileDlg.FileName );
					}
				} catch (Exception ex) {
					MessageBox.Show( ex.Message, "Restore Layout", MessageBoxButtons.OK, MessageBoxIcon.Error );
				}
			}
		}


		protected void OnSaveLayout(object sender, EventArgs e) {
			SaveFileDialog fileDlg = new SaveFileDialog();
			fileDlg.Filter = "XML files (*.xml)|*.xml";
			fileDlg.Title = "Save Layout";
			// Unlike restore, exceptions from SaveLayout are not caught here and reach the caller.
			if (fileDlg.ShowDialog() == DialogResult.OK) {
				ASPxWebControlBase control = EditingComponent as ASPxWebControlBase;
				if (control != null) {
					control.SaveLayout( fileDlg.FileName );
				}
			}
		}
	}
}
