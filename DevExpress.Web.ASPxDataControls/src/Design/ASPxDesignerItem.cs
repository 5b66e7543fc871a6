/*
 * Adds a group caption to DesignerItem, which WebControlEditor uses to file each item under a
 * group of that name.
 */
namespace DevExpress.Web.ASPxDataControls.Design {
	using System;
	using System.Drawing;

	using DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Design;

	public class ASPxDesignerItem : DesignerItem {
		private string groupCaption = "";
		/// <summary>
		/// This shorter constructor forwards to the full one with a null tag.
		/// </summary>
		public ASPxDesignerItem( string groupCaption, string caption, string description,
			Type frameType, Image largeImage, Image smallImage ) : this(groupCaption, caption, description,
			frameType, largeImage, smallImage, null) {}

		public ASPxDesignerItem( string groupCaption, string caption, string description,
			Type frameType, Image largeImage, Image smallImage, object tag ) : base( caption, description,
			frameType, largeImage, smallImage, tag) {
			this.groupCaption = groupCaption;
		}

		public string GroupCaption {
			get {
				return groupCaption;
			}
			set {
				if (groupCaption == value)
					return;
				groupCaption = value;
			}
		}
	}
}
