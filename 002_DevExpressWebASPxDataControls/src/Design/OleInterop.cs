/*
 * Declares the standard OLE embedding interfaces: the container's client site, the embedded
 * object's IOleObject, and IPersist with IPersistStreamInit for stream persistence. IOleClientSite
 * is ComVisible without ComImport, so a managed class can implement it and pass it to
 * IOleObject.SetClientSite. All of these are IUnknown-based vtable interfaces, so member order is
 * part of the binary contract and the Guids must stay as declared. Methods marked PreserveSig
 * return raw HRESULTs that callers must check.
 */
namespace DevExpress.Web.ASPxDataControls.Design {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Being IUnknown-based, each method is a vtable slot in declared order, so reordering members
    /// breaks calls coming from native code.
    /// </summary>
    [Guid("00000118-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComVisible(true)]
    public interface IOleClientSite {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: MarshalAs(UnmanagedType.I4)]
        int SaveObject();
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: MarshalAs(UnmanagedType.I4)]
        int GetMoniker([In] [MarshalAs(UnmanagedType.U4)] int dwAssign, [In] [MarshalAs(UnmanagedType.U4)] int dwWhichMoniker, [MarshalAs(UnmanagedType.Interface)] out object ppmk);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: MarshalAs(UnmanagedType.I4)]
        int GetContainer(out object ppContainer);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: MarshalAs(UnmanagedType.I4)]
        int ShowObject();
        /// <summary>
        /// fShow is a BOOL carried as an int: nonzero means the object's window is being shown.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: MarshalAs(UnmanagedType.I4)]
        int OnShowWindow([In] [MarshalAs(UnmanagedType.I4)] int fShow);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: MarshalAs(UnmanagedType.I4)]
        int RequestNewObjectLayout();
    }

    [ComImport]
    [Guid("00000112-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComVisible(true)]
    public interface IOleObject {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: MarshalAs(UnmanagedType.I4)]
        int SetClientSite([In] [MarshalAs(UnmanagedType.Interface)] IOleClientSite pClientSite);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: MarshalAs(UnmanagedType.I4)]
        int GetClientSite([MarshalAs(UnmanagedType.Interface)] out IOleClientSite site);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: MarshalAs(UnmanagedType.I4)]
        int SetHostNames([In] [MarshalAs(UnmanagedType.LPWStr)] string szContainerApp, [In] [MarshalAs(UnmanagedType.LPWStr)] string szContainerObj);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: MarshalAs(UnmanagedType.I4)]
        int Close([In] [MarshalAs(UnmanagedType.U4)] int dwSaveOption);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: MarshalAs(UnmanagedType.I4)]
        int SetMoniker([In] [MarshalAs(UnmanagedType.U4)] int dwWhichMoniker, [In] [MarshalAs(UnmanagedType.Interface)] object pmk);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: MarshalAs(UnmanagedType.I4)]
        int GetMoniker([In] [MarshalAs(UnmanagedType.U4)] int dwAssign, [In] [MarshalAs(UnmanagedType.U4)] int dwWhichMoniker, [MarshalAs(UnmanagedType.Interface)] out object moniker);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: MarshalAs(UnmanagedType.I4)]
        int InitFromData([In] [MarshalAs(UnmanagedType.Interface)] object pDataObject, [In] [MarshalAs(UnmanagedType.Bool)] bool fCreation, [In] [MarshalAs(UnmanagedType.U4)] int dwReserved);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: MarshalAs(UnmanagedType.I4)]
        int GetClipboardData([In] [MarshalAs(UnmanagedType.U4)] int dwReserved, out object data);
        /// <summary>
        /// lpmsg and hwndParent are raw pointers passed as IntPtr, so IntPtr.Zero sends no message
        /// and no parent window. The RECT travels by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: MarshalAs(UnmanagedType.I4)]
        int DoVerb([In] [MarshalAs(UnmanagedType.I4)] int iVerb, [In] IntPtr lpmsg, [In] [MarshalAs(UnmanagedType.Interface)] IOleClientSite pActiveSite, [In] [MarshalAs(UnmanagedType.I4)] int lindex, [In] IntPtr hwndParent, [In] RECT lprcPosRect);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: MarshalAs(UnmanagedType.I4)]
        int EnumVerbs(out object e);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: MarshalAs(UnmanagedType.I4)]
        int OleUpdate();
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: MarshalAs(UnmanagedType.I4)]
        int IsUpToDate();
        /// <summary>
        /// The GUID is passed in and out by reference, so the caller supplies storage that the
        /// object fills.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: MarshalAs(UnmanagedType.I4)]
        int GetUserClassID([In] [Out] ref Guid pClsid);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: MarshalAs(UnmanagedType.I4)]
        int GetUserType([In] [MarshalAs(UnmanagedType.U4)] int dwFormOfType, [MarshalAs(UnmanagedType.LPWStr)] out string userType);
        /// <summary>
        /// Extents use the SIZEL struct from Microsoft.VisualStudio.OLE.Interop and, as OLE
        /// defines, are measured in HIMETRIC units (hundredths of a millimetre) for the given draw
        /// aspect.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: MarshalAs(UnmanagedType.I4)]
        int SetExtent([In] [MarshalAs(UnmanagedType.U4)] int dwDrawAspect, [In] ref Microsoft.VisualStudio.OLE.Interop.SIZEL pSizel);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: MarshalAs(UnmanagedType.I4)]
        int GetExtent([In] [MarshalAs(UnmanagedType.U4)] int dwDrawAspect, out Microsoft.VisualStudio.OLE.Interop.SIZEL pSizel);
        /// <summary>
        /// The returned cookie identifies the advise connection and is what Unadvise takes to end
        /// it.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: MarshalAs(UnmanagedType.I4)]
        int Advise([In] [MarshalAs(UnmanagedType.Interface)] object pAdvSink, out int cookie);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: MarshalAs(UnmanagedType.I4)]
        int Unadvise([In] [MarshalAs(UnmanagedType.U4)] int dwConnection);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: MarshalAs(UnmanagedType.I4)]
        int EnumAdvise(out object e);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: MarshalAs(UnmanagedType.I4)]
        int GetMiscStatus([In] [MarshalAs(UnmanagedType.U4)] int dwAspect, out int misc);
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: MarshalAs(UnmanagedType.I4)]
        int SetColorScheme([In] object pLogpal);
    }

    /// <summary>
    /// GetClassID lacks PreserveSig, so a failing HRESULT surfaces as a COMException rather than a
    /// return code.
    /// </summary>
    [ComImport]
    [Guid("0000010c-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IPersist {
        void GetClassID(ref Guid pClassId);
    }

    /// <summary>
    /// COM interop does not carry inherited members into a derived interface's vtable. GetClassID
    /// is therefore redeclared with new so it occupies this interface's first slot.
    /// </summary>
    [ComImport]
    [Guid("7FD52380-4E07-101B-AE2D-08002B2EC713")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IPersistStreamInit : IPersist {
        new void GetClassID(ref Guid pClassId);
        /// <summary>
        /// PreserveSig keeps the raw HRESULT: 0 (S_OK) means changed since the last save and 1
        /// (S_FALSE) means unchanged. Both are success codes, so exception mapping could not tell
        /// them apart.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int IsDirty();
        void Load(UCOMIStream pStm);
        /// <summary>
        /// Passing fClearDirty as true resets the dirty state after writing, so a later IsDirty
        /// returns S_FALSE.
        /// </summary>
        void Save(UCOMIStream pStm, [MarshalAs(UnmanagedType.Bool)] bool fClearDirty);
        void GetMaxSize(ref long pCbSize);
        /// <summary>
        /// An object must be initialized by either InitNew or Load before other use; InitNew is the
        /// choice when there is no stream to read.
        /// </summary>
        void InitNew();
    }
}
