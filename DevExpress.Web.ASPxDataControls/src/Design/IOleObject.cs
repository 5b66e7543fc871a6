/*
 * Imports the OLE object interface, so managed code can call an embedded OLE object directly. The
 * object is bound to an IOleClientSite from this document, can be asked to run verbs, and reports
 * or accepts its extent. Advise connections are registered and later removed by cookie. Every
 * method keeps its HRESULT as an int return, so failures arrive as codes the caller must check,
 * not as exceptions.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.VisualStudio.OLE.Interop;

namespace DevExpress.Web.ASPxDataControls.Design
{
	/// <summary>
	/// ComImport plus IUnknown layout means calls go by vtable slot. Adding, removing or reordering
	/// a method shifts every later slot and sends calls to the wrong native function.
	/// </summary>
	[ComImport, ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), 
		Guid("00000112-0000-0000-C000-000000000046")]
	public interface IOleObject
	{
		/// <summary>
		/// Pass the managed IOleClientSite implementation here. The object then calls back into it
		/// through the methods declared in IOleClientSite.
		/// </summary>
		[PreserveSig()]		
		[return: MarshalAs(UnmanagedType.I4)]
		int SetClientSite([In, MarshalAs(UnmanagedType.Interface)] IOleClientSite pClientSite);

		/// <summary>
		/// The site comes back as an out parameter. The int result has to be checked before the
		/// site is used.
		/// </summary>
		[PreserveSig()]		
		[return: MarshalAs(UnmanagedType.I4)]
		int GetClientSite([MarshalAs(UnmanagedType.Interface)] out IOleClientSite site);

		/// <summary>
		/// Both names are marshaled as null-terminated wide strings.
		/// </summary>
		[PreserveSig()]		
		[return: MarshalAs(UnmanagedType.I4)]
		int SetHostNames(
			[In, MarshalAs(UnmanagedType.LPWStr)] string szContainerApp,
			[In, MarshalAs(UnmanagedType.LPWStr)] string szContainerObj);

		[PreserveSig()]		
		[return: MarshalAs(UnmanagedType.I4)]
		int Close([In, MarshalAs(UnmanagedType.U4)] int dwSaveOption);

		[PreserveSig()]		
		[return: MarshalAs(UnmanagedType.I4)]
		int SetMoniker(
			[In, MarshalAs(UnmanagedType.U4)] int dwWhichMoniker,
			[In, MarshalAs(UnmanagedType.Interface)]object pmk);

		[PreserveSig()]		
		[return: MarshalAs(UnmanagedType.I4)]
		int GetMoniker(
			[In, MarshalAs(UnmanagedType.U4)] int dwAssign,
			[In, MarshalAs(UnmanagedType.U4)] int dwWhichMoniker,
			[MarshalAs(UnmanagedType.Interface)] out object moniker);

		[PreserveSig()]		
		[return: MarshalAs(UnmanagedType.I4)]
		int InitFromData(
			[In, MarshalAs(UnmanagedType.Interface)] object pDataObject,
			[In, MarshalAs(UnmanagedType.Bool)] bool fCreation,
			[In, MarshalAs(UnmanagedType.U4)] int dwReserved);

		[PreserveSig()]		
		[return: MarshalAs(UnmanagedType.I4)]
		int GetClipboardData(
			[In, MarshalAs(UnmanagedType.U4)] int dwReserved,
			[MarshalAs(UnmanagedType.Interface)] out object data);

		/// <summary>
		/// RECT and SIZEL come from the Visual Studio OLE interop assembly. The message and parent
		/// window handles are passed as raw IntPtr values.
		/// </summary>
		[PreserveSig()]		
		[return: MarshalAs(UnmanagedType.I4)]
		int DoVerb(
			[In, MarshalAs(UnmanagedType.I4)] int iVerb,
			[In] IntPtr lpmsg,
			[In, MarshalAs(UnmanagedType.Interface)] IOleClientSite pActiveSite,
			[In, MarshalAs(UnmanagedType.I4)] int lindex,
			[In] IntPtr hwndParent,
			[In] RECT lprcPosRect);

		[PreserveSig()]		
		[return: MarshalAs(UnmanagedType.I4)]
		int EnumVerbs(out object e);

		[PreserveSig()]		
		[return: MarshalAs(UnmanagedType.I4)]
		int OleUpdate();

		[PreserveSig()]		
		[return: MarshalAs(UnmanagedType.I4)]
		int IsUpToDate();

		/// <summary>
		/// The Guid is marshaled in and out, so the callee writes the class ID into the caller's
		/// variable.
		/// </summary>
		[PreserveSig()]		
		[return: MarshalAs(UnmanagedType.I4)]
		int GetUserClassID([In, Out] ref Guid pClsid);

		[PreserveSig()]		
		[return: MarshalAs(UnmanagedType.I4)]
		int GetUserType(
			[In, MarshalAs(UnmanagedType.U4)] int dwFormOfType,
			[MarshalAs(UnmanagedType.LPWStr)] out string userType);

		/// <summary>
		/// SetExtent takes the size by reference, while GetExtent fills it as an out parameter.
		/// </summary>
		[PreserveSig()]		
		[return: MarshalAs(UnmanagedType.I4)]
		int SetExtent(
			[In, MarshalAs(UnmanagedType.U4)] int dwDrawAspect,
			[In] ref SIZEL pSizel);

		[PreserveSig()]		
		[return: MarshalAs(UnmanagedType.I4)]
		int GetExtent(
			[In, MarshalAs(UnmanagedType.U4)] int dwDrawAspect,
			out SIZEL pSizel);

		/// <summary>
		/// The cookie written here is the value to pass later to Unadvise as dwConnection to drop
		/// the same connection.
		/// </summary>
		[PreserveSig()]		
		[return: MarshalAs(UnmanagedType.I4)]
		int Advise(
			[In, MarshalAs(UnmanagedType.Interface)] object pAdvSink, 
			out int cookie);

		[PreserveSig()]		
		[return: MarshalAs(UnmanagedType.I4)]
		int Unadvise(
			[In, MarshalAs(UnmanagedType.U4)] int dwConnection);

		[PreserveSig()]		
		[return: MarshalAs(UnmanagedType.I4)]
		int EnumAdvise(out object e);

		/// <summary>
		/// The status bits for the given aspect are written to the out parameter, and the int
		/// result is the HRESULT.
		/// </summary>
		[PreserveSig()]		
		[return: MarshalAs(UnmanagedType.I4)]
		int GetMiscStatus(
			[In, MarshalAs(UnmanagedType.U4)] int dwAspect,
			out int misc);

		[PreserveSig()]		
		[return: MarshalAs(UnmanagedType.I4)]
		int SetColorScheme([In] object pLogpal);
	}
}
