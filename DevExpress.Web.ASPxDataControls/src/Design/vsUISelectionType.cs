/*
 * Selection-change kinds with fixed COM values, from Select at 1 up to SetCaret at 4.
 */
using System;
using System.Runtime.InteropServices;

namespace DevExpress.Web.ASPxDataControls.Design
{
	[Guid("28362492-B1E3-4998-94C6-0A2CDB5484ED")]
	public enum vsUISelectionType
	{
		vsUISelectionTypeExtend = 3,
		vsUISelectionTypeSelect = 1,
		vsUISelectionTypeSetCaret = 4,
		vsUISelectionTypeToggle = 2
	}
}
