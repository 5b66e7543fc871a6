/*
 * Imports the automation interface for solution builds, and the build-state enum it reports.
 * Callers can read the current build state and the result value of the last build.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DevExpress.Web.ASPxDataControls.Design
{
	/// <summary>
	/// The numeric values are fixed to match the COM type library, so the declaration order of the
	/// members does not matter and the values must not be renumbered.
	/// </summary>
	[Guid("16386F0E-4AD2-41B8-8D6F-7FF230AE1D17")]
	public enum vsBuildState
	{
		vsBuildStateInProgress = 2,
		vsBuildStateDone = 3,
		vsBuildStateNotStarted = 1
	}

	[ComImport, Guid("A3C1C40C-9218-4D4C-9DAA-075F64F6922C"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface SolutionBuild
	{
		/// <summary>
		/// The property is read-only and is served by the COM runtime through DispId 6.
		/// </summary>
		[DispId(6)]
		int LastBuildInfo
		{
			[DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
		}

		[DispId(5)]
		vsBuildState BuildState
		{
			[DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
		}
	}
}
