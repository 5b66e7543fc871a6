/*
 * Extends a look-and-feel style for buttons with nested styles for the hot-tracked and pressed
 * states, a margin and two tri-state switches. The nested styles are created on first access and
 * start tracking view state if the parent already tracks. The save, load and track overrides carry
 * the nested styles with the base state in a three-slot array. CopyFrom, MergeWith and Reset wrap
 * their work in BeginUpdate and EndUpdate. EndUpdate sits in a finally block, so it runs even when
 * copying throws.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Security.Permissions;
using System.Security;
using System.ComponentModel;

namespace DevExpress.Web.ASPxDataControls
{
	#region LookAndFeelButtonStyle
	[
	TypeConverterAttribute(typeof(ExpandableObjectConverter))
	]
	public class LookAndFeelButtonStyle : LookAndFeelStyle 
	{
		/// <summary>
		/// These fields stay null until the matching property getter runs.
		/// </summary>
		LookAndFeelStyle hotTrackStyle;
		LookAndFeelStyle pressedStyle;

		public LookAndFeelButtonStyle()
		{
			hotTrackStyle = null;
			pressedStyle = null;
		}
		public LookAndFeelButtonStyle(ILookAndFeelStyleOwner owner) : base (owner)
		{
			hotTrackStyle = null;
			pressedStyle = null;
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("Appearance")]
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]		
		[DescriptionAttribute("Gets the style used to represent the server control's button elements when they are in the hot-tracked state.")]
		public LookAndFeelStyle HotTrackStyle 
		{ get
			{
				// A style created after the parent began tracking view state must start tracking
				// too. Without that, changes made to it in this request would not be saved.
				if (hotTrackStyle == null)
				{
					hotTrackStyle = new LookAndFeelStyle();
					if (IsTrackingViewState)
						((IStateManager)hotTrackStyle).TrackViewState();
				}
				return hotTrackStyle;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("Appearance")]
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]		
		[DescriptionAttribute("Gets the style used to represent the server control's button elements when they are in the pressed state.")]
		public LookAndFeelStyle PressedStyle 
		{ get
			{
				if (pressedStyle == null)
				{
					pressedStyle = new LookAndFeelStyle();
					if (IsTrackingViewState)
						((IStateManager)pressedStyle).TrackViewState();
				}
				return pressedStyle;
			}
		}
		[
		Category("Layout"),
		NotifyParentProperty(true),
		DescriptionAttribute("Gets or sets the width of the top, right, bottom, and left margins of the buttons embedded into editors from the ASPxDataControls Library. "),
		DefaultValue(0)
		]
		public int Margin
		{
			// Margin lives in ViewState with 0 as the default, so CopyFrom and MergeWith also
			// treat 0 as not set.
			get { return Internal.Utils.GetIntProperty(ViewState, "Margin", 0); }
			set { Internal.Utils.SetIntProperty(ViewState, "Margin", 0, value); }
		}
		[
		DefaultValue(BooleanEx.Default),
		NotifyParentProperty(true),
		DescriptionAttribute("Gets or sets a value that determines whether the hot-tracked style is available for the server control's button elements.")
		]
		public BooleanEx UseHotTrackStyle
		{
			get { return (BooleanEx)Internal.Utils.GetEnumProperty(ViewState, "UseHotTrackStyle", BooleanEx.Default); }
			set { Internal.Utils.SetEnumProperty(ViewState, "UseHotTrackStyle", BooleanEx.Default, value); }
		}
		[
		DefaultValue(BooleanEx.Default),
		NotifyParentProperty(true),
		DescriptionAttribute("Gets or sets a value that determines whether the pressed style is available for the server control's button elements.")
		]
		public BooleanEx UsePressedStyle
		{
			get { return (BooleanEx)Internal.Utils.GetEnumProperty(ViewState, "UsePressedStyle", BooleanEx.Default); }
			set { Internal.Utils.SetEnumProperty(ViewState, "UsePressedStyle", BooleanEx.Default, value); }
		}

		/// <summary>
		/// The extra fields count only when the other style is a button style. Against a plain
		/// LookAndFeelStyle, only the base comparison decides. Reading HotTrackStyle and
		/// PressedStyle creates them on both objects if they are missing.
		/// </summary>
		public override bool Compare(LookAndFeelStyle style)
		{
			bool preRes = base.Compare(style);
			if (style is LookAndFeelButtonStyle)
			{
				LookAndFeelButtonStyle newStyle = style as LookAndFeelButtonStyle;
				return preRes && this.HotTrackStyle.Compare(newStyle.HotTrackStyle) &&
					this.PressedStyle.Compare(newStyle.PressedStyle) &&
					this.UseHotTrackStyle == newStyle.UseHotTrackStyle && this.UsePressedStyle == newStyle.UsePressedStyle &&
					this.Margin == newStyle.Margin;
			}
			return preRes;
		}

		/// <summary>
		/// The nested styles are copied in full, but the scalar settings are copied only when the
		/// source holds a non-default value. A source Margin of 0 or a UseHotTrackStyle of Default
		/// leaves the current value in place.
		/// </summary>
		public override void CopyFrom(Style s)
		{			
			base.BeginUpdate();
			try
			{
				base.CopyFrom(s);
				if (s is LookAndFeelButtonStyle)
				{
					LookAndFeelButtonStyle style = s as LookAndFeelButtonStyle;
					this.HotTrackStyle.CopyFrom(style.HotTrackStyle);
					this.PressedStyle.CopyFrom(style.PressedStyle);
					if (style.UseHotTrackStyle != BooleanEx.Default)
						this.UseHotTrackStyle = style.UseHotTrackStyle;
					if (style.UsePressedStyle != BooleanEx.Default)
						this.UsePressedStyle = style.UsePressedStyle;
					if (style.Margin != 0)
						this.Margin = style.Margin;
				}
			}
			finally
			{
				base.EndUpdate();
			}
		}

		/// <summary>
		/// This fills in only what this style lacks. For example, a Margin of 4 here and 2 in the
		/// source keeps 4. A Margin of 0 here and 2 in the source takes 2.
		/// </summary>
		public override void MergeWith(Style s)
		{
			base.BeginUpdate();
			try
			{
				base.MergeWith(s);
				if (s is LookAndFeelButtonStyle)
				{
					LookAndFeelButtonStyle style = s as LookAndFeelButtonStyle;
					this.HotTrackStyle.MergeWith(style.HotTrackStyle);
					this.PressedStyle.MergeWith(style.PressedStyle);
					if (style.UseHotTrackStyle != BooleanEx.Default && this.UseHotTrackStyle == BooleanEx.Default)
						this.UseHotTrackStyle = style.UseHotTrackStyle;
					if (style.UsePressedStyle != BooleanEx.Default && this.UsePressedStyle == BooleanEx.Default)
						this.UsePressedStyle = style.UsePressedStyle;
					if (style.Margin != 0 && this.Margin == 0)
						this.Margin = style.Margin;
				}
			}
			finally
			{
				base.EndUpdate();
			}
		}

		/// <summary>
		/// The nested styles are reset in place rather than replaced.
		/// </summary>
		public override void Reset()
		{
			base.BeginUpdate();
			try
			{
				base.Reset();
				this.HotTrackStyle.Reset();
				this.PressedStyle.Reset();
				this.UseHotTrackStyle = BooleanEx.Default;
				this.UsePressedStyle = BooleanEx.Default;
				this.Margin = 0;
			}
			finally
			{
				base.EndUpdate();
			}
		}
		
		/// <summary>
		/// Slot 0 holds the base state, slot 1 the hot-track style and slot 2 the pressed style,
		/// matching SaveStyleViewState. Shorter arrays and null slots are skipped, and saved state
		/// that is not an array loads nothing.
		/// </summary>
		protected override void LoadStyleViewState(object savedState)
		{
			object[] states = savedState as object[];
			if (states != null)
			{
				if (states.Length > 0 && states[0] != null)
					base.LoadStyleViewState(states[0]);
				if (states.Length > 1 && states[1] != null)
					((IStateManager)HotTrackStyle).LoadViewState(states[1]);
				if (states.Length > 2 && states[2] != null)
					((IStateManager)PressedStyle).LoadViewState(states[2]);
			}
		}

		protected override object SaveStyleViewState()
		{
			object[] states = new object[3];
			states[0] = base.SaveStyleViewState();
			// Reading the properties creates the nested styles if they are missing.
			states[1] = ((IStateManager)HotTrackStyle).SaveViewState();
			states[2] = ((IStateManager)PressedStyle).SaveViewState();
			return states;
		}

		/// <summary>
		/// The nested styles start tracking together with the parent, so later changes to them are
		/// recorded in their own view state.
		/// </summary>
		protected override void TrackStyleViewState()
		{
			base.TrackStyleViewState();
			((IStateManager)HotTrackStyle).TrackViewState();
			((IStateManager)PressedStyle).TrackViewState();
		}
	}
	#endregion
}
