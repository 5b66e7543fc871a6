/*
 * Contract for giving a styles frame a list of style names and the object that owns those styles.
 */
namespace DevExpress.Web.ASPxDataControls.Design 
{
	public interface ISupportStylesFrame 
	{
		string[] GetStyles();
		object GetStyleOwnerObject();
	}
}
