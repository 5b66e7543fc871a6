/*
 * Managed view of the MSHTML element interface that extends IHTMLElement2. It adds focus,
 * activation, editing, dragging and layout members to an HTML element. Because the type is flagged
 * dual and dispatchable, callers bind to each member through its DispId.
 */
using System;
using System.Runtime.InteropServices;


namespace DevExpress.Web.ASPxDataControls.Design
{
	/// <summary>
	/// The DispId values below must match the element's type library exactly. If one is changed,
	/// late-bound calls go to the wrong member or fail.
	/// </summary>
	[Guid("3050F673-98B5-11CF-BB82-00AA00BDCE0B"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	public interface IHTMLElement3 : IHTMLElement2
	{
		/// <summary>
		/// The flags are passed by reference as a VARIANT, so the callee can read the value and
		/// also replace it.
		/// </summary>
		[DispId(-2147417016)]
		void mergeAttributes(IHTMLElement mergeThis, ref object pvarFlags);

		[DispId(-2147417015)]
		bool isMultiLine
		{
			get;
		}
		
		[DispId(-2147417014)]
		bool canHaveHTML
		{
			get;
		}
		
		[DispId(-2147412039)]
		object onlayoutcomplete
		{
			// Event handler slots are marshaled as VARIANT structs, so a script function object, a
			// string or null can come through as a plain object. The other handler properties
			// below follow the same pattern.
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			set;
		}
		
		[DispId(-2147412038)]
		object onpage
		{
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			set;
		}
		
		[DispId(-2147417012)]
		bool inflateBlock
		{
			get;
			set;
		}
		
		[DispId(-2147412035)]
		object onbeforedeactivate
		{
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			set;
		}
		
		[DispId(-2147417011)]
		void setActive();
		
		/// <summary>
		/// The value crosses the boundary as a BSTR in both directions, so a managed string maps
		/// directly onto it.
		/// </summary>
		[DispId(-2147412950)]
		string contentEditable
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			set;
		}
		
		[DispId(-2147417010)]
		bool isContentEditable
		{
			get;
		}
		
		[DispId(-2147412949)]
		bool hideFocus
		{
			get;
			set;
		}
		
		[DispId(-2147418036)]
		bool disabled
		{
			get;
			set;
		}
		
		[DispId(-2147417007)]
		bool isDisabled
		{
			get;
		}
		
		[DispId(-2147412034)]
		object onmove
		{
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			set;
		}
		
		[DispId(-2147412033)]
		
		object oncontrolselect
		{
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			set;
		}
		
		/// <summary>
		/// The event object is passed by reference as a VARIANT, and the bool result comes back
		/// from the element.
		/// </summary>
		[DispId(-2147417006)]
		bool FireEvent(string bstrEventName, ref object pvarEventObject);
			
		
		[DispId(-2147412029)]
		object onresizestart
		{
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			set;
		}
		
		[DispId(-2147412028)]
		object onresizeend
		{
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			set;
		}
		
		[DispId(-2147412031)]
		object onmovestart
		{
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			set;
		}
		
		[DispId(-2147412030)]
		object onmoveend
		{
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			set;
		}
		
		[DispId(-2147412027)]
		object onmouseenter
		{
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			set;
		}
		
		[DispId(-2147412026)]
		object onmouseleave
		{
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			set;
		}
		
		[DispId(-2147412025)]
		object onactivate
		{
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			set;
		}
		
		[DispId(-2147412024)]
		object ondeactivate
		{
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			set;
		}
		
		[DispId(-2147417005)]
		bool dragDrop();
		
		/// <summary>
		/// Read-only, and exposed to managed code only as a plain int.
		/// </summary>
		[DispId(-2147417004)]
		int glyphMode
		{
			get;
		}
	}
}
