/*
 * Imports the automation interface for an environment window. It exposes only the window's Object
 * property.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DevExpress.Web.ASPxDataControls.Design
{
	[ComImport, Guid("0BEAB46B-4C07-4F94-A8D7-1626020E4E53"), DefaultMember("Caption"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface Window
	{
		[DispId(123)]
		object Object
		{
			// The runtime implements the getter through DispId 123 and returns the object as
			// IDispatch.
			[DispId(123), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}
	}
}
