/*
 * Imports a dual automation interface for a project in the development environment. It exposes the
 * project's name, full name and its automation object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DevExpress.Web.ASPxDataControls.Design
{
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("866311E6-C887-4143-9833-645F5B93F6F1"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IProject
	{
		/// <summary>
		/// DispId 0 makes Name the default member for late-bound callers.
		/// </summary>
		[DispId(0)]
		string Name
		{
			[return: MarshalAs(UnmanagedType.LPWStr)]
			get;
			set;
		}
		string FullName
		{
			[return: MarshalAs(UnmanagedType.LPWStr)]
			get;
		}

		[DispId(205)]
		object Object
		{
			// The getter is implemented by the runtime's COM call, and the result is marshaled as
			// IDispatch.
			[DispId(205), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}
	}
}
