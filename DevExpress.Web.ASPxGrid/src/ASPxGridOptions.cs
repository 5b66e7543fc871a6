/*
 * Declares the grid's behavior settings. Three option groups are created lazily on first read and
 * cached, each receiving the grid as owner. Scalar flags and the processing mode are kept through
 * keyed Get/Set property helpers, each given a default that matches its DefaultValue attribute. An
 * obsolete boolean is kept only as a bridge onto ProcessingMode.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Web.UI;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxGrid.Design;

namespace DevExpress.Web.ASPxGrid
{
	public partial class ASPxGrid
	{
		[
		Description("Contains a set of flags representing the grid control's behavior options."),
		Category("Behavior"),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible),
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public BehaviorOptions BehaviorOptions
		{
			// The first read creates the options object with this grid as owner and stores it, so
			// every later read returns the same instance. There is no setter because Content
			// serialization writes the object's members, not a replacement object.
			get { return this.behaviorOptions == null ? this.behaviorOptions = new BehaviorOptions(this) : this.behaviorOptions; }
		}

		[
		Description("Contains a set of flags specifying the grid's client-side behavior."),
		Category("Behavior"),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible),
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public ASPxGridClientSideModeOptions ClientSideModeOptions
		{
			// Created lazily and cached on first access, like BehaviorOptions.
			get { return this.clientSideModeOptions == null ? this.clientSideModeOptions = new ASPxGridClientSideModeOptions(this) : this.clientSideModeOptions; }
		}

		[
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible),
		Description("Gets a set of options specifying how searches will occur (direction, case sensitivity, etc.)."),
		Category("Behavior"),
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public SearchOptions SearchOptions
		{
			// Created lazily and cached on first access, like BehaviorOptions.
			get { return this.searchOptions == null ? this.searchOptions = new SearchOptions(this) : this.searchOptions; }
		}

		[
		Description("Gets or sets a value specifying whether columns are automatically displayed within the ASPxGrid control for each data source field."),
		Category("Behavior"),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible),
		DefaultValue(true)
		]
		public bool AutoGenerateColumns
		{
			// Reads under the key "AutoGenCol" with a fallback of true, matching
			// DefaultValue(true). Writes go through SetAutoGenerateColumns rather than a direct
			// SetBooleanProperty call.
			get { return GetBooleanProperty("AutoGenCol", true); }
			set { SetAutoGenerateColumns(value); }
		}

		[
		Description("Gets or sets a value indicating whether the grid is in read-only mode."),
		Category("Behavior"),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible),
		DefaultValue(false)
		]
		public bool ReadOnly
		{
			get { return GetBooleanProperty("ReadOnly", false); }
			// The default passed here (false) must agree with the getter's default and the
			// DefaultValue attribute.
			set { SetBooleanProperty("ReadOnly", false, value); }
		}

		[
			DefaultValue(true), 
			Browsable(false),
		Obsolete("Don't use the ClientSideMode property; use the ProcessingMode instead.")
		]
		public bool ClientSideMode
		{
			get { return true; }
			// Assigning true selects ProcessingMode.Client and false selects
			// ProcessingMode.Server; there is no path from this setter to any other mode.
			set { this.ProcessingMode = value ? ProcessingMode.Client : ProcessingMode.Server; }
		}

		[
		Description("Gets or sets a value that specifies the processing mode (client, server or intermediate) of the grid."),
		Category("Behavior"),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible),
		DefaultValue(ProcessingMode.Client),
		Bindable(true)
		]
		public ProcessingMode ProcessingMode
		{
			// Stored as a keyed enum value with ProcessingMode.Client as the fallback, consistent
			// with the DefaultValue attribute.
			get { return (ProcessingMode)GetEnumProperty("ProcessingMode", ProcessingMode.Client); }
			set 
			{
				// All mode changes, including those from the obsolete ClientSideMode setter, are
				// routed through SetProcessingMode with false as the second argument.
				this.SetProcessingMode(value, false);
			}
		}

		[
		Description("Gets or sets a value that specifies whether the callback or postback technology is used to manage round trips to the server."),
		Category("Behavior"),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible),
		DefaultValue(false)
		]
		public bool EnableCallBacks
		{
			// Stored under "EnableCallBacks" with a default of false, so postbacks apply unless
			// this is switched on.
			get { return this.GetBooleanProperty("EnableCallBacks", false); }
			set { this.SetBooleanProperty("EnableCallBacks", false, value); }
		}

	}
}
