/*
 * Imports IPersist and IPersistStreamInit, so managed code can ask a COM object for its class ID
 * and have it load from, save to, or be initialized in place of, a stream.
 */
using System;
using System.Runtime.InteropServices;

namespace DevExpress.Web.ASPxDataControls.Design
{
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), 
		Guid("0000010c-0000-0000-C000-000000000046")]
	internal interface IPersist
	{
		void GetClassID(ref Guid pClassId);
	}

	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), 
		Guid("7FD52380-4E07-101B-AE2D-08002B2EC713")]
	internal interface IPersistStreamInit : IPersist
	{
		/// <summary>
		/// COM interop leaves inherited members out of an imported interface's vtable, so
		/// GetClassID is declared again with new to hold the first slot.
		/// </summary>
		new void GetClassID(ref Guid pClassId);

		/// <summary>
		/// IsDirty keeps its HRESULT so that S_FALSE (not dirty) comes back as a value instead of
		/// raising an exception. The other methods have no PreserveSig and throw on a failure
		/// HRESULT.
		/// </summary>
		[PreserveSig()]
		int IsDirty();

		void Load(UCOMIStream pStm);

		void Save(UCOMIStream pStm, [MarshalAs(UnmanagedType.Bool)] bool fClearDirty);

		void GetMaxSize(ref long pCbSize);

		void InitNew();
	}
}
