/*
 * Defines the client-side events of a check box, which add a CheckedChanged handler, and the check
 * box settings. These settings are the values that mean checked and unchecked, the state shown for
 * an undetermined value, and the alignment. ValueChecked and ValueUnchecked keep only non-default
 * values in view state. The string "null" marks an explicit null, because an empty entry already
 * means the default. The two string properties can only be written, and they feed converted values
 * into those setters.
 */
using System;
using System.Security.Permissions;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using DevExpress.Web.ASPxDataControls.Internal;
using DevExpress.Web.ASPxDataControls.Design;
namespace DevExpress.Web.ASPxDataControls {
	public class CheckBoxClientSideEvents : EditorClientSideEvents {
		[
		PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true),
		Description("Gets an object that allows a client-side handler to be specified for a client check box's ASPxClientCheckBox.CheckedChanged event.")
		]
		public ClientSideEventHandler CheckedChanged {
			get { return GetEventHandler("CheckedChanged"); }
			set { SetEventHandler("CheckedChanged", value); }
		}
		public CheckBoxClientSideEvents(IClientSideEventsOwner owner) : base(owner) { }
		/// <summary>
		/// Base handlers are copied first. CheckedChanged is copied only when the source is also a
		/// check box events object.
		/// </summary>
		public override void Assign(ClientSideEvents source) {
			base.Assign(source);
			CheckBoxClientSideEvents checkBoxSource = source as CheckBoxClientSideEvents;
			if (checkBoxSource != null) {
				this.CheckedChanged = checkBoxSource.CheckedChanged;
			}
		}
		protected internal override string GetClientObjectClass() {
			return ASPxCheckBox.CheckBoxClientScriptObjectClass;
		}
	}
	public class CheckBoxProperties : EditorProperties {
		public CheckBoxProperties() {}

		internal CheckBoxProperties(ASPxEditorBase editor) : base(editor) { }
		internal CheckBoxProperties(EditorInplaceContainer container) : base(container) { }

		[
		NotifyParentProperty(true),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		TypeConverterAttribute(typeof(ObjectConverter)),
		Editor(typeof(UIObjectEditor), typeof(UITypeEditor)),
		DefaultValue(null),
		Description("Gets or sets the value that represents the checked state of the check box editor.")
		]
		public object ValueChecked
		{
			get
			{
				// Nothing stored reads as true, the marker "null" reads as null, and any other
				// entry is returned as is. So a stored "Y" gives "Y". Storing the actual string
				// "null" also reads back as null.
				object value = ViewState["ValueChecked"];
				if (value != null)
				{
					if (Object.Equals(value, "null"))
						return null;
					return value;
				}
				return true;
			}
			set
			{
				// A null is saved as the "null" marker and true clears the entry, because true is
				// the default. For example, setting 1 stores 1 and setting true removes the key.
				if (value == null)
					ViewState["ValueChecked"] = "null";
				else if (Object.Equals(value, true))
					ViewState["ValueChecked"] = null;
				else
					ViewState["ValueChecked"] = value;
			}
		}

		[
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		Browsable(false),
		DefaultValue("")
		]
		public string ValueCheckedString
		{
			// Always reads as the empty string, which matches its DefaultValue; the property only
			// serves as an input.
			get { return ""; }
			set
			{
				// The string is turned into an object by ObjectConverter and passed to
				// ValueChecked, so that setter's null and true mapping applies to the result.
				ObjectConverter converter = new ObjectConverter();
				ValueChecked = converter.ConvertFrom(value);
			}
		}

		[
		NotifyParentProperty(true),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		TypeConverterAttribute(typeof(ObjectConverter)),
		Editor(typeof(UIObjectEditor), typeof(UITypeEditor)),
		DefaultValue(null),
		Description("Gets or sets the value that represents the unchecked state of the check box editor.")
		]
		public object ValueUnchecked
		{
			get
			{
				// Mirrors ValueChecked with false as the default: no entry reads as false and the
				// marker "null" reads as null.
				object value = ViewState["ValueUnchecked"];
				if (value != null)
				{
					if (Object.Equals(value, "null"))
						return null;
					return value;
				}
				return false;
			}
			set
			{
				// Setting false clears the entry and setting null stores the "null" marker.
				if (value == null)
					ViewState["ValueUnchecked"] = "null";
				else if (Object.Equals(value, false))
					ViewState["ValueUnchecked"] = null;
				else
					ViewState["ValueUnchecked"] = value;
			}
		}

		[
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		Browsable(false),
		DefaultValue("")
		]
		public string ValueUncheckedString
		{
			// Always reads as empty; writes go through ObjectConverter into ValueUnchecked.
			get { return ""; }
			set
			{
				ObjectConverter converter = new ObjectConverter();
				ValueUnchecked = converter.ConvertFrom(value);
			}
		}

		[
		NotifyParentProperty(true),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		DefaultValue(false),
		Description("Gets or sets the checked state of the ASPxCheckBox when it is assigned an undetermined value.")
		]
		public bool CheckedIfUndefined
		{
			// Kept through the base boolean helpers, with false as the value used when nothing is
			// set.
			get { return GetBooleanProperty("CheckedIfUndefined", false); }
			set { SetBooleanProperty("CheckedIfUndefined", false, value); }
		}
		[
		NotifyParentProperty(true),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		DefaultValue(HorizontalAlign.Center),
		Description("Gets or sets the horizontal alignment of the ASPxCheckBox contents.")
		]
		public HorizontalAlign HorizontalAlign {
			// Center is the default, and it matches the DefaultValue attribute.
			get { return (HorizontalAlign)GetEnumProperty("HorizontalAlign", HorizontalAlign.Center); }
			set { SetEnumProperty("HorizontalAlign", HorizontalAlign.Center, value); }
		}

		[
		PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true),
		Description("Gets an object which lists the client-side events of the ASPxCheckBox.")
		]
		public new CheckBoxClientSideEvents ClientSideEvents {
			get { return base.ClientSideEvents as CheckBoxClientSideEvents; }
		}

		public override void Assign(EditorProperties editorProperties) {
			if (editorProperties is CheckBoxProperties) {
				CheckBoxProperties properties = editorProperties as CheckBoxProperties;
				// Copying goes through the setters, so defaults are encoded again. A copied true
				// clears this object's ValueChecked entry, and a copied null stores the marker.
				this.ValueChecked = properties.ValueChecked; 
				this.ValueUnchecked = properties.ValueUnchecked;
				this.CheckedIfUndefined = properties.CheckedIfUndefined;
				this.HorizontalAlign = properties.HorizontalAlign;
			}
			base.Assign(editorProperties);
		}
		protected internal override ASPxEditorBase CreateEditor(bool editState) {
			return new ASPxCheckBox(this, editState);
		}
		/// <summary>
		/// Supplies the check box event type, so the ClientSideEvents property above can cast to
		/// it.
		/// </summary>
		protected override ClientSideEvents CreateClientSideEvents() { return new CheckBoxClientSideEvents(this); }
	}
}
