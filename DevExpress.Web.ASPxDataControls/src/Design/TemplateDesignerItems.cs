/*
 * Templates are stored in two levels of hashtable: an editing frame maps to an
 * ASPxTemplateFrameItems table, which maps template names to ASPxTemplateFrameItem entries built
 * from an object and a property name. Reads return null when the frame or the name is missing, and
 * writes do nothing in that case. The inner table also records its keys in the order they were
 * added, so template names come back in that order.
 */
namespace DevExpress.Web.ASPxDataControls.Design {
	using DevExpress.Web.ASPxDataControls.Design.Frames;
	using System.Collections;
	using System.Web.UI;
	using System.Web.UI.Design;

	public class ASPxTemplateFrameItems : System.Collections.Hashtable{
		/// <summary>
		/// Hashtable enumerates in no fixed order, so this list records keys as they are added;
		/// Add, Clear and Remove are overridden to keep it matching the base table.
		/// </summary>
		private ArrayList names = new ArrayList();

		/// <summary>
		/// base.Add throws on a duplicate key before names.Add runs, so a key is never listed twice
		/// through this path.
		/// </summary>
		public override void Add(object key, object value) {
			base.Add( key, value );
			names.Add( key );
		}

		public void AddItem( string templateName, object obj, string propertyName ) {
			Add( templateName, new ASPxTemplateFrameItem( obj, propertyName ) );
		}

		public override void Clear() {
			base.Clear();
			names.Clear();
		}

		public override void Remove(object key) {
			base.Remove( key );
			names.Remove( key );
		}

		public string[] GetTemplateNames() {
			// ToArray(typeof(string)) throws InvalidCastException if any key added was not a
			// string.
			return ((string[])(names.ToArray(typeof(string))));
		}

		public ITemplate GetTemplate( string templateName ) {
				// The Hashtable indexer returns null for an unknown key, so a missing template
				// name gives null rather than an exception.
				ASPxTemplateFrameItem item = (ASPxTemplateFrameItem)this[templateName];
			if (item == null){
				return null;
			}
			return item.GetTemplate( );
		}

		public void SetTemplate(string templateName, ITemplate template) {
			ASPxTemplateFrameItem item = (ASPxTemplateFrameItem)this[templateName];
			if (item != null){
				item.SetTemplate( template );
			}
		}
	}

	public class ASPxTemplateDesignerItems : Hashtable {
		public ASPxTemplateDesignerItems() {
		}


		/// <summary>
		/// Keys of this table are editing frame objects and values are ASPxTemplateFrameItems; an
		/// unknown frame gives null.
		/// </summary>
		public ITemplate GetTemplate( ITemplateEditingFrame editingFrame, string templateName ) {
			ASPxTemplateFrameItems templateFrameItems = (ASPxTemplateFrameItems)this[editingFrame];
			if (templateFrameItems == null){
				return null;
			}
			return templateFrameItems.GetTemplate( templateName );
		}

		public void SetTemplate(ITemplateEditingFrame editingFrame, string templateName, ITemplate template) {
			ASPxTemplateFrameItems templateFrameItems = (ASPxTemplateFrameItems)this[editingFrame];
			if (templateFrameItems != null){
				templateFrameItems.SetTemplate( templateName, template );
			}
		}
	}
}
