/*
 * Declares the OLE client-site interface as a COM-visible IUnknown interface, so that managed code
 * can implement it. IOleObject.SetClientSite and DoVerb in this document take a client site of
 * this type. Each method returns its HRESULT as an int and does not throw.
 */
using System;
using System.Runtime.InteropServices;

namespace DevExpress.Web.ASPxDataControls.Design
{
	/// <summary>
	/// Because the interface is IUnknown-based, native callers reach these methods by vtable
	/// position. Their declaration order must stay exactly as it is.
	/// </summary>
	[Guid("00000118-0000-0000-C000-000000000046"), ComVisible(true),
		InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IOleClientSite     
	{
		/// <summary>
		/// With PreserveSig, the implementer's int result is handed back to the caller unchanged as
		/// the HRESULT.
		/// </summary>
		[PreserveSig]		
		[return: MarshalAs(UnmanagedType.I4)]
		int SaveObject();

		[PreserveSig()]		
		[return: MarshalAs(UnmanagedType.I4)]
		int GetMoniker([In, MarshalAs(UnmanagedType.U4)] int dwAssign,
			[In, MarshalAs(UnmanagedType.U4)] int dwWhichMoniker,
			[MarshalAs(UnmanagedType.Interface)] out object ppmk);

		[PreserveSig()]		
		[return: MarshalAs(UnmanagedType.I4)]
		int GetContainer(out object ppContainer);

		[PreserveSig()]		
		[return: MarshalAs(UnmanagedType.I4)]
		int ShowObject();

		[PreserveSig()]		
		[return: MarshalAs(UnmanagedType.I4)]
		int OnShowWindow([In, MarshalAs(UnmanagedType.I4)] int fShow);

		[PreserveSig()]		
		[return: MarshalAs(UnmanagedType.I4)]
		int RequestNewObjectLayout();
	}
}
