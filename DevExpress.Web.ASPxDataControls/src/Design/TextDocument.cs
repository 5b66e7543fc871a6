/*
 * Imports the automation interface for a text document. Its StartPoint gives a TextPoint, which
 * callers turn into an edit point through TextPoint.CreateEditPoint.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DevExpress.Web.ASPxDataControls.Design
{
	[ComImport, Guid("CB218890-1382-472B-9118-782700C88115"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface TextDocument
	{
		[DispId(132)]
		TextPoint StartPoint
		{
			// The runtime implements the getter and marshals the result as an interface pointer.
			[DispId(132), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
	}
}
