/*
 * Drop-down data editor whose item list comes from a separate list data source kept in its
 * LookupProperties. Before base data binding, before prerender and before building the client
 * script object, it calls ListDataBind on those properties, so the list is bound ahead of each
 * base step. Subscribers to ListDataBinding are kept in the control's Events list under a private
 * key object.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Configuration;

using DevExpress.Web.ASPxDataControls.Design;

namespace DevExpress.Web.ASPxDataControls {
	[ DesignerAttribute(typeof(ASPxLookupEditorDesigner)) ]
	public class ASPxLookup: ASPxDropDownListBase {
		internal static readonly string LookupClientScriptObjectClass = "ASPxClientLookup";

		public ASPxLookup() : base() {
		}

		internal ASPxLookup(EditorProperties editorProperties, bool editMode) : base(editorProperties, editMode) {
		}

		#region Properties
		[ NotifyParentProperty(true), Category("Properties"), 
		PersistenceMode(PersistenceMode.InnerProperty), 
		Description("Gets or sets the properties specific to the .") ]
		public new LookupProperties EditorProperties {
			// The as cast yields null rather than throwing if the base holds properties of another
			// type; CreateEditorProperties supplies LookupProperties by default.
			get { return base.EditorProperties as LookupProperties; }
			set { base.EditorProperties = value; }
		}
		#endregion
		
		#region Events
		private static readonly object EventListDataBinding = new object();
		[ Category("Data"), 
		Description("Occurs when the lookup editor binds to the data source specified by the LookupProperties.ListDataSource property.") ]
		public event EventHandler ListDataBinding {
			add { Events.AddHandler(EventListDataBinding, value); }
			remove { Events.RemoveHandler(EventListDataBinding, value); }
		}
		#endregion

		protected override EditorProperties CreateEditorProperties() {
			return new LookupProperties(this);
		}

		protected override void DataBindInternal(bool rebind, bool lockValue) {
			// The rebind flag is passed through to the list binding as given, while the prerender
			// and client script paths always pass false.
			this.EditorProperties.ListDataBind(rebind);
			base.DataBindInternal(rebind, lockValue);
		}

		protected override void PreRenderInternal(bool editMode, bool isPattern) {
			this.EditorProperties.ListDataBind(false);
			base.PreRenderInternal(editMode, isPattern);
		}
		protected override string InitializeClientScriptObject(string localVarName, string dataControllerName, int fieldIndex) {
			this.EditorProperties.ListDataBind(false);
			return base.InitializeClientScriptObject(localVarName, dataControllerName, fieldIndex);
		}

		protected override bool HasUnboundItem() {
			// A placeholder item appears only in the designer, and only when no list data source
			// is set and no default item exists.
			return (DesignTime && this.EditorProperties.ListDataSource == null && !HasDefaultItem());
		}

		protected internal override string GetClientScriptObjectClass() { 
			return LookupClientScriptObjectClass; 
		}

		protected internal void OnListDataBinding(EventArgs e) {
			// Nothing is raised when no handler has been added.
			EventHandler handler = (EventHandler)Events[EventListDataBinding];
			if (handler != null) handler(this, e);
		}
	}
}
