/*
 * Extends a look-and-feel style for buttons with two nested sub-styles, one for the hot-tracked
 * state and one for the pressed state, plus two tri-state flags that switch those states and a
 * margin. The sub-styles are created on first read, and they start tracking view state at once if
 * this style already tracks it. Copy, merge and reset each run between BeginUpdate and EndUpdate
 * and extend the base behavior to the extra members. View state is saved as a three-slot array
 * holding the base state and the two sub-style states, and loading reads the slots back by
 * position.
 */
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxDataControls.Internal;

namespace DevExpress.Web.ASPxDataControls
{
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class LookAndFeelButtonStyle : LookAndFeelStyle {
		/// <summary>
		/// Every method here reaches this field through HotTrackStyle, which creates it on demand.
		/// The field stays null until then.
		/// </summary>
		private LookAndFeelStyle hotTrackStyle = null;
		private LookAndFeelStyle pressedStyle = null;
		public LookAndFeelButtonStyle() : base() { }
		public LookAndFeelButtonStyle(ILookAndFeelStyleOwner owner) : base(owner) { }
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty),
		Category("Appearance"),
		Description("Gets the style used to represent the server control's button elements when they are in the hot-tracked state.")
		]
		public LookAndFeelStyle HotTrackStyle {
			get {
				if(hotTrackStyle == null) {
					hotTrackStyle = new LookAndFeelStyle();
					// A sub-style created after this style began tracking must track as well.
					// Otherwise the changes made to it now would be left out of its saved view
					// state.
					if(IsTrackingViewState)
						((IStateManager)hotTrackStyle).TrackViewState();
				}
				return hotTrackStyle;
			}
		}
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty),
		Category("Appearance"),
		Description("Gets the style used to represent the server control's button elements when they are in the pressed state.")
		]
		public LookAndFeelStyle PressedStyle {
			get {
				if(pressedStyle == null) {
					pressedStyle = new LookAndFeelStyle();
					if(IsTrackingViewState)
						((IStateManager)pressedStyle).TrackViewState();
				}
				return pressedStyle;
			}
		}
        [
		DefaultValue(BooleanEx.Default),
		NotifyParentProperty(true),
		Description("Gets or sets a value that determines whether the hot-tracked style is available for the server control's button elements.")
		]
		public BooleanEx UseHotTrackStyle {
			get {
				// BooleanEx.Default is never stored, because the setter writes null for it. An
				// absent key therefore reads back as Default.
				object o = ViewState["UseHotTrackStyle"];
				return o == null ? BooleanEx.Default : (BooleanEx)o;
			}
			set {
				if(value != BooleanEx.Default)
					ViewState["UseHotTrackStyle"] = value;
				else
					ViewState["UseHotTrackStyle"] = null;
			}
		}
		[
		DefaultValue(BooleanEx.Default),
		NotifyParentProperty(true),
		Description("Gets or sets a value that determines whether the pressed style is available for the server control's button elements.")
		]
		public BooleanEx UsePressedStyle {
			get {
				object o = ViewState["UsePressedStyle"];
				return o == null ? BooleanEx.Default : (BooleanEx)o;
			}
			set {
				if(value != BooleanEx.Default)
					ViewState["UsePressedStyle"] = value;
				else
					ViewState["UsePressedStyle"] = null;
			}
		}
		[
		DefaultValue(0),
		NotifyParentProperty(true),
		Category("Layout"),
		Description("Gets or sets the width of the top, right, bottom, and left margins of the buttons embedded into editors from the ASPxDataControls Library. ")]
		public int Margin {
			get {
				object value = ViewState["Margin"];
				// A margin of 0 is stored as null, so the key holds a value only when the margin
				// is non-zero.
				return (value == null) ? 0 : (int)value;
			}
			set {
				if(value != 0)
					ViewState["Margin"] = value;
				else
					ViewState["Margin"] = null;
			}
		}

		#region Methods
		/// <summary>
		/// Starts from the base comparison. Only when the other style is also a button style does
		/// it also require equal sub-styles, flags and margin; against a plain LookAndFeelStyle the
		/// result is the base result alone. Reading HotTrackStyle and PressedStyle creates them on
		/// both sides if they were absent.
		/// </summary>
		public override bool Compare(LookAndFeelStyle style) {
			bool result = base.Compare(style);
			if(style is LookAndFeelButtonStyle) {
				LookAndFeelButtonStyle other = style as LookAndFeelButtonStyle;
				result = result && HotTrackStyle.Compare(other.HotTrackStyle) && PressedStyle.Compare(other.PressedStyle) && UseHotTrackStyle == other.UseHotTrackStyle && UsePressedStyle == other.UsePressedStyle && Margin == other.Margin;
			}
			return result;
		}
		/// <summary>
		/// The sub-styles are always copied. The flags and the margin are taken only when the
		/// source has a non-default value, so with this Margin 4 and source Margin 0 the margin
		/// stays 4. The finally block pairs EndUpdate with BeginUpdate even if a copy throws.
		/// </summary>
		public override void CopyFrom(Style s) {
			BeginUpdate();
			try {
				base.CopyFrom(s);
				if (s is LookAndFeelButtonStyle) {
					LookAndFeelButtonStyle other = s as LookAndFeelButtonStyle;
					HotTrackStyle.CopyFrom(other.HotTrackStyle);
					PressedStyle.CopyFrom(other.PressedStyle);
					if (other.UseHotTrackStyle != BooleanEx.Default) 
						UseHotTrackStyle = other.UseHotTrackStyle;
					if (other.UsePressedStyle != BooleanEx.Default) 
						UsePressedStyle = other.UsePressedStyle;
					if (other.Margin != 0)
						Margin = other.Margin;
				}
			}
			finally {
				EndUpdate();
			}
		}
		/// <summary>
		/// Fills in only what is still unset here. A flag or the margin is taken when it is
		/// non-default in the source and default here: this Margin 0 with source 3 gives 3, while
		/// this 2 with source 3 keeps 2.
		/// </summary>
		public override void MergeWith(Style s) {
			BeginUpdate();
			try {
				base.MergeWith(s);
				if (s is LookAndFeelButtonStyle) {
					LookAndFeelButtonStyle other = s as LookAndFeelButtonStyle;
					HotTrackStyle.MergeWith(other.HotTrackStyle);
					PressedStyle.MergeWith(other.PressedStyle);
					if (other.UseHotTrackStyle != BooleanEx.Default && UseHotTrackStyle == BooleanEx.Default) 
						UseHotTrackStyle = other.UseHotTrackStyle;
					if (other.UsePressedStyle != BooleanEx.Default && UsePressedStyle == BooleanEx.Default) 
						UsePressedStyle = other.UsePressedStyle;
					if (other.Margin != 0 && Margin == 0)
						Margin = other.Margin;
				}
			}
			finally {
				EndUpdate();
			}
		}
		public override void Reset() {
			BeginUpdate();
			try {
				base.Reset();
				HotTrackStyle.Reset();
				PressedStyle.Reset();
				// Assigning Default and 0 through the setters removes their view state values.
				UseHotTrackStyle = BooleanEx.Default;
				UsePressedStyle = BooleanEx.Default;
				Margin = 0;
			}
			finally {
				EndUpdate();
			}
		}
		/// <summary>
		/// Expects the array built by SaveStyleViewState, with slot 0 for the base, slot 1 for
		/// hot-track and slot 2 for pressed. Missing or null slots are skipped, and a state that is
		/// not an object array is ignored.
		/// </summary>
		protected override void LoadStyleViewState(object savedState) {
			object[] arr = savedState as object[];
			if(arr != null) {
				if(arr.Length > 0 && arr[0] != null)
					base.LoadStyleViewState(arr[0]);
				if(arr.Length > 1 && arr[1] != null)
					(HotTrackStyle as IStateManager).LoadViewState(arr[1]);
				if(arr.Length > 2 && arr[2] != null)
					(PressedStyle as IStateManager).LoadViewState(arr[2]);
			}
		}
		protected override object SaveStyleViewState() {
			object[] result = new object[3];
			result[0] = base.SaveStyleViewState();
			// Reading the properties creates both sub-styles if needed, so the array layout is the
			// same on every save.
			result[1] = (HotTrackStyle as IStateManager).SaveViewState();
			result[2] = (PressedStyle as IStateManager).SaveViewState();
			return result;
		}
		/// <summary>
		/// Starts tracking on both sub-styles along with the base. This matches the lazy getters,
		/// which do the same for sub-styles created later.
		/// </summary>
		protected override void TrackStyleViewState() {
			base.TrackStyleViewState();
			(HotTrackStyle as IStateManager).TrackViewState();
			(PressedStyle as IStateManager).TrackViewState();
		}
		#endregion
	}
}
