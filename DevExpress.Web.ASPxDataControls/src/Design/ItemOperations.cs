/*
 * Imports the automation interface used to add new items to a project. Adding an item returns an
 * IProjectItem handle to it.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace DevExpress.Web.ASPxDataControls.Design
{
	[ComImport, Guid("D5DBE57B-C074-4E95-B015-ABEEAA391693"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ItemOperations
	{
		/// <summary>
		/// The result is marshaled as an interface pointer to the created item.
		/// </summary>
		[DispId(7)][return: MarshalAs(UnmanagedType.Interface)]
		IProjectItem AddNewItem(string Item, string Name);
	}
}
