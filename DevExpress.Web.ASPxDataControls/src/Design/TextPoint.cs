/*
 * Imports the automation interface for a position in a text document. It exposes only
 * CreateEditPoint, which returns an EnvDTE EditPoint for editing text at that position.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using EnvDTE;

namespace DevExpress.Web.ASPxDataControls.Design
{
	[ComImport, Guid("7F59E94E-4939-40D2-9F7F-B7651C25905D"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface TextPoint
	{
		[DispId(34), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		EditPoint CreateEditPoint();
	}
}
