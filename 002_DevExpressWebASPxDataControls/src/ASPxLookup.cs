/*
 * A drop-down lookup editor whose list is bound from LookupProperties. Data binding, load,
 * pre-render and reading the edit value each call EditorProperties.ListDataBind before the base
 * logic runs. Explicit data binding forwards its rebind flag, and the other paths pass false.
 * ListDataBinding handlers are stored in the control's Events list under a private key and raised
 * through OnListDataBinding.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Web.UI;
using DevExpress.Web.ASPxDataControls.Internal;

namespace DevExpress.Web.ASPxDataControls {
	[ToolboxBitmap(typeof(ASPxLookup), "Bitmaps.ASPxLookup.bmp")]
	[LicenseProvider(typeof(DevExpress.Web.ASPxDataControls.Design.ASPxControlLicenseProvider))]
	[Designer(typeof(DevExpress.Web.ASPxDataControls.Design.ASPxLookupEditorDesigner))]
	public class ASPxLookup : ASPxDropDownListBase {
		internal static readonly string LookupClientScriptObjectClass = "ASPxClientLookup";

		/// <summary>
		/// Key object for the Events list; handlers are found by this object's identity.
		/// </summary>
		private static readonly object EventListDataBinding = new object();

		#region Properties
		[
		Category("Properties"),
		Description("Gets or sets the properties specific to the ASPxLookup."),
		PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true)
		]
		public new LookupProperties EditorProperties {
			get { return base.EditorProperties as LookupProperties; }
			set { base.EditorProperties = value; }
		}
		#endregion

		#region Events
		[Category("Data"),
		Description("Occurs when the lookup editor binds to the data source specified by the LookupProperties.ListDataSource property.")]
		public event EventHandler ListDataBinding {
			add { Events.AddHandler(EventListDataBinding, value); }
			remove { Events.RemoveHandler(EventListDataBinding, value); }
		}
		#endregion

		public ASPxLookup() {}
		
		internal ASPxLookup(EditorProperties editorProperties, bool editMode)
			: base(editorProperties, editMode) { }
		
		protected override EditorProperties CreateEditorProperties() {
			return new LookupProperties(this);
		}

		/// <summary>
		/// The list is bound first, with rebind forwarded, and then the base binding runs.
		/// </summary>
		protected override void DataBindInternal(bool rebind, bool lockValue, bool raiseOnDataBinding) {
			EditorProperties.ListDataBind(rebind);
			base.DataBindInternal(rebind, lockValue, raiseOnDataBinding);
		}

		protected override void LoadInternal() {
			EditorProperties.ListDataBind(false);
			base.LoadInternal();
        }

		protected override void PreRenderInternal(bool editMode, bool isPattern) {
			EditorProperties.ListDataBind(false);
			base.PreRenderInternal(editMode, isPattern);
		}

		/// <summary>
		/// Reports an unbound placeholder only at design time, when no list data source is set and
		/// no default item exists.
		/// </summary>
		protected override bool HasUnboundItem() {
			return DesignTime && EditorProperties.ListDataSource == null && !HasDefaultItem();
		}

		protected internal override string GetClientObjectClass() {
			return LookupClientScriptObjectClass;
		}

		protected override object GetEditValue() {
			EditorProperties.ListDataBind(false);
			return base.GetEditValue();
		}

		protected internal void OnListDataBinding(EventArgs e) {
			// With no handlers attached, the lookup yields null and nothing is raised.
			EventHandler eventDelegate = (EventHandler) Events[EventListDataBinding];
			if (eventDelegate != null) eventDelegate(this, e);
		}
	}
}
