/*
 * Contract for giving a collection editor frame a collection by property name, plus an item name.
 */
namespace DevExpress.Web.ASPxDataControls.Design 
{
	public interface ISupportCollectionEditorFrame 
	{
		object GetCollectionObject(string collectionPropertyName);
		string GetNavBarItemName();
	}
}
