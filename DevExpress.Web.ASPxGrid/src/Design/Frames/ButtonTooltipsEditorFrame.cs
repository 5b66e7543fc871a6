/*
 * Lets the strings-object editor work on the grid's ButtonToolTips object under the heading
 * "ButtonTooltips properties:", both supplied through overrides of StringsObjectEditorFrame.
 */
using DevExpress.Web.ASPxGrid;
using DevExpress.Web.ASPxDataControls.Design.Frames;

namespace DevExpress.Web.ASPxGrid.Design.Frames
{
	public class ButtonTooltipsEditorFrame : StringsObjectEditorFrame
	{
		#region constructor

		private System.ComponentModel.IContainer components = null;

		public ButtonTooltipsEditorFrame()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}
		#endregion
    
		#region methods
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose (disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

		protected override object GetEditingObject()
		{
			// EditingObject must be an ASPxGrid; otherwise the as-cast gives null and reading
			// ButtonToolTips throws a NullReferenceException.
			return ((EditingObject as ASPxGrid).ButtonToolTips as object);
		}

		protected override string GetEditingObjectName()
		{
			return "ButtonTooltips properties:";
		}
		#endregion 
	}
}
