/*
 * Exposes the grid's replaceable markup templates for the footer, row, bar and expand buttons,
 * status bar section, title, group panel and preview as plain get/set properties over backing
 * fields of the partial class. Each property carries the same attribute set: it is hidden from the
 * property browser and from ASPxSerialization, defaults to null, is written in page markup as a
 * nested inner element, and names the container control type its template is instantiated into.
 */
using System.Security.Permissions;

namespace DevExpress.Web.ASPxGrid {
	public partial class ASPxGrid: DevExpress.Web.ASPxDataControls.ASPxWebDataControl {
		/// <summary>
		/// TemplateContainer tells the ASP.NET page parser that Container inside this template is
		/// an ASPxGridCell, so data-binding expressions in the footer markup are typed against that
		/// class.
		/// </summary>
		[
			System.ComponentModel.BrowsableAttribute(false),
			System.Web.UI.TemplateContainer(typeof(ASPxGridCell)),	
			System.ComponentModel.DefaultValue(null),
			System.Web.UI.PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty),
			System.ComponentModel.ASPxSerializationVisiblity(System.ComponentModel.ASPxSerializationVisiblity.Hidden)
		]
		public virtual System.Web.UI.ITemplate FooterTemplate {
			// Returns whatever was last assigned with no copying or checks; null is the declared
			// default and is returned until markup or code sets a template.
			get { return this.footerTemplate; }
			set { this.footerTemplate = value; }
		}
		/// <summary>
		/// Row button template markup binds against ASPxGridRowBtnCell as its container.
		/// </summary>
		[
			System.ComponentModel.BrowsableAttribute(false),
			System.Web.UI.TemplateContainer(typeof(ASPxGridRowBtnCell)),	
			System.ComponentModel.DefaultValue(null),
			System.Web.UI.PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty),
			System.ComponentModel.ASPxSerializationVisiblity(System.ComponentModel.ASPxSerializationVisiblity.Hidden)
		]
		public virtual System.Web.UI.ITemplate RowBtnTemplate {
			get { return this.rowBtnTemplate; }
			set { this.rowBtnTemplate = value; }
		}
		/// <summary>
		/// Bar button template markup binds against ASPxGridBarBtnCell as its container.
		/// </summary>
		[
			System.ComponentModel.BrowsableAttribute(false),
			System.Web.UI.TemplateContainer(typeof(ASPxGridBarBtnCell)),	
			System.ComponentModel.DefaultValue(null),
			System.Web.UI.PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty),
			System.ComponentModel.ASPxSerializationVisiblity(System.ComponentModel.ASPxSerializationVisiblity.Hidden)
		]
		public virtual System.Web.UI.ITemplate BarBtnTemplate {
			get { return this.barBtnTemplate; }
			set { this.barBtnTemplate = value; }
		}
		/// <summary>
		/// Expand button template markup binds against ASPxGridExpandBtnCell as its container.
		/// </summary>
		[
			System.ComponentModel.BrowsableAttribute(false),
			System.Web.UI.TemplateContainer(typeof(ASPxGridExpandBtnCell)),	
			System.ComponentModel.DefaultValue(null),
			System.Web.UI.PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty),
			System.ComponentModel.ASPxSerializationVisiblity(System.ComponentModel.ASPxSerializationVisiblity.Hidden)
		]
		public virtual System.Web.UI.ITemplate ExpandBtnTemplate {
			get { return this.expandBtnTemplate; }
			set { this.expandBtnTemplate= value; }
		}
		/// <summary>
		/// Status bar section template markup binds against ASPxGridStatusBarSectionCell as its
		/// container.
		/// </summary>
		[
			System.ComponentModel.BrowsableAttribute(false),
			System.Web.UI.TemplateContainer(typeof(ASPxGridStatusBarSectionCell)),	
			System.ComponentModel.DefaultValue(null),
			System.Web.UI.PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty),
			System.ComponentModel.ASPxSerializationVisiblity(System.ComponentModel.ASPxSerializationVisiblity.Hidden)
		]
		public virtual System.Web.UI.ITemplate StatusBarSectionTemplate {
			get { return this.statusBarSectionTemplate; }
			set { this.statusBarSectionTemplate= value; }
		}

		/// <summary>
		/// TitleTemplate and GroupPanelTemplate both use ASPxGridTextCell as their container type,
		/// so the same Container members are available in either template.
		/// </summary>
		[
			System.ComponentModel.BrowsableAttribute(false),
			System.Web.UI.TemplateContainer(typeof(ASPxGridTextCell)),	
			System.ComponentModel.DefaultValue(null),
			System.Web.UI.PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty),
			System.ComponentModel.ASPxSerializationVisiblity(System.ComponentModel.ASPxSerializationVisiblity.Hidden)
		]
		public virtual System.Web.UI.ITemplate TitleTemplate {
			get { return this.titleTemplate; }
			set { this.titleTemplate = value; }
		}
		[
			System.ComponentModel.BrowsableAttribute(false),
			System.Web.UI.TemplateContainer(typeof(ASPxGridTextCell)),	
			System.ComponentModel.DefaultValue(null),
			System.Web.UI.PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty),
			System.ComponentModel.ASPxSerializationVisiblity(System.ComponentModel.ASPxSerializationVisiblity.Hidden)
		]
		public virtual System.Web.UI.ITemplate GroupPanelTemplate {
			get { return this.groupPanelTemplate; }
			set { this.groupPanelTemplate = value; }
		}
		/// <summary>
		/// Preview template markup binds against ASPxGridPreviewCell, a container distinct from the
		/// text cell used by the title and group panel.
		/// </summary>
		[
			System.ComponentModel.BrowsableAttribute(false),
			System.Web.UI.TemplateContainer(typeof(ASPxGridPreviewCell)),	
			System.ComponentModel.DefaultValue(null),
			System.Web.UI.PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty),
			System.ComponentModel.ASPxSerializationVisiblity(System.ComponentModel.ASPxSerializationVisiblity.Hidden)
		]
		public virtual System.Web.UI.ITemplate PreviewTemplate {
			get { return this.previewTemplate; }
			set { this.previewTemplate = value; }
		}
	}
}
