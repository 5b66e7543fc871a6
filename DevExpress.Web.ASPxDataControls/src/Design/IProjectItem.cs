/*
 * Imports a dual automation interface for an item inside a project. It gives access to the
 * containing IProject, the environment's DTE object and the item's open Document. It also lets the
 * caller remove, delete or save the item. Members are bound by DispId and run by the COM runtime,
 * not by managed code.
 */
using System;
using System.Runtime.InteropServices;
using EnvDTE;
using System.Runtime.CompilerServices;

namespace DevExpress.Web.ASPxDataControls.Design
{
	[ComImport, Guid("0B48100A-473E-433C-AB8F-66B9739AB620"), InterfaceType(ComInterfaceType.InterfaceIsDual), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IProjectItem
	{
		/// <summary>
		/// Returns the IProject declared in this document, marshaled as an interface pointer.
		/// </summary>
		[DispId(121)]
		IProject ContainingProject
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// DTE is the EnvDTE root automation object.
		/// </summary>
		[DispId(200)]
		DTE DTE
		{
			get;
		}

		[DispId(206), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void Remove();

		[DispId(122), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void Delete();

		/// <summary>
		/// FileName is optional and is marshaled as a BSTR when given.
		/// </summary>
		[DispId(118), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void Save([Optional, MarshalAs(UnmanagedType.BStr)]string FileName);

		[DispId(119)]
		Document Document
		{
			[DispId(119), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
	}
}
