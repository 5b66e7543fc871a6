/*
 * Bar is a collection item that stores a name and an item spacing in property storage. It also
 * holds a look-and-feel style created on first use and an item collection that derived bars
 * create. Setting the spacing or restoring view state notifies the owning collection, which passes
 * the notice on to the grid. View state is saved as a three-slot array (base state, item
 * collection, style) and restored in that order. Tracking is passed on to the item collection and
 * the style.
 */
using System.ComponentModel;
using DevExpress.Web.ASPxDataControls;

namespace DevExpress.Web.ASPxGrid {
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;

	public class Bar: CollectionItem {
		private LookAndFeelStyle style;
		protected BarType fBarType;
		protected GridBarItemCollectionBase fBarItemCollection;

		/// <summary>
		/// This reads or replaces the field directly, without creating a style on first use as
		/// Style does.
		/// </summary>
		internal LookAndFeelStyle StyleInternal { get { return style; } set { style = value; } }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public BarCollection Owner { get { return base.Owner as BarCollection; } }
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public BarType BarType { get { return fBarType; } }
		[Description("Gets or sets the style of the grid's bars."),
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public LookAndFeelStyle Style {
			// The style is created on first read. SaveViewState checks the field, so a style that
			// was never read adds nothing to view state.
			get {
				if(style == null) {
					CreateStyle();
				}
				return style;
			}
		}
		[Description("Gets or sets the height of the grid bar."), 
		DefaultValue(typeof(Unit), ""), Bindable(true)]
		public virtual Unit Height {
			// A base bar has no height: it returns Unit.Empty and ignores assignments unless a
			// derived bar overrides this.
			get { return Unit.Empty; }
			set {
				// in derived class;
			}
		}
		[Description("Gets or sets the amount of space between the bar items in the bar."), 
		DefaultValue(0), Bindable(true)]
		public virtual int BarItemSpacing {
			get { return GetIntProperty("BarItemSpacing", 0); }
			set {
				// The value is kept under the "BarItemSpacing" key with default 0, and the owning
				// collection is notified so the grid can react.
				SetIntProperty("BarItemSpacing", 0, value);
				Changed();
			}
		}
		[Description("Determines the name of the bar."), 
		DefaultValue(""), Bindable(true)]
		public string Name {
			get { return GetStringProperty("Name", ""); }
			set {
				SetStringProperty("Name", "", value);
			}
		}
		/// <summary>
		/// Every bar starts as a ButtonBar type. CreateItemCollection is called from this
		/// constructor, so a derived override runs before the derived constructor body.
		/// </summary>
		protected Bar() {
			fBarType = BarType.ButtonBar;
			CreateItemCollection();
		}
		protected virtual void CreateItemCollection() { }
		internal void SetBarCollection(BarCollection owner) {
			SetCollection(owner);
		}
		internal void Changed() {
			if(Owner != null)
				Owner.OnBarsChanged();
		}
		internal void CreateStyle() {
			// The style is tied to the owning grid when the bar is in an owned collection. If view
			// state is already being tracked, the new style starts tracking too, so its changes
			// get saved.
			style = new LookAndFeelStyle(Owner != null ? Owner.Owner : null);
			if(IsTrackingViewState) ((IStateManager)style).TrackViewState();
		}
		public override void Assign(CollectionItem source) {
			Bar bar = source as Bar;
			if(bar != null) {
				fBarType = bar.BarType;
				// A fresh style copied from the source replaces any existing one, and the setters
				// below raise Changed where they notify.
				CreateStyle();
				style.CopyFrom(bar.Style);
				Height = bar.Height;
				BarItemSpacing = bar.BarItemSpacing;
			}
		}
		internal string GetBarIdCore() {
			return GetBarId();
		}
		protected virtual string GetBarId() {
			return string.Empty;
		}
		internal int GetBarItemSpacingCore() {
			return GetBarItemSpacing();
		}
		protected virtual int GetBarItemSpacing() {
			return BarItemSpacing;
		}

		protected override void LoadViewState(object savedState) {
			if(savedState != null) {
				// The slot order must match SaveViewState: 0 is base state, 1 is items, 2 is
				// style. Reading Style here creates the style if it is missing.
				object[] states = (object[])savedState;
				if(states[0] != null)
					base.LoadViewState(states[0]);
                if (states[1] != null)
                    ((IStateManager)fBarItemCollection).LoadViewState(states[1]);
                if (states[2] != null)
                    ((IStateManager)Style).LoadViewState(states[2]);
				// The owner is notified after the restore, so the grid sees the restored settings.
				Changed();
			}
		}
		protected override object SaveViewState() {
			object baseState = base.SaveViewState();
            object itemsState = ((IStateManager)fBarItemCollection).SaveViewState();
			object styleState = null;
			if(style != null) styleState = ((IStateManager)style).SaveViewState();
			// It returns null when all three parts are empty, so an unchanged bar adds nothing to
			// the page state.
			if(baseState == null && itemsState == null && styleState == null) return null;
			return new object[] { baseState, itemsState, styleState };
		}
		/// <summary>
		/// Tracking reaches only the parts that already exist; CreateStyle starts tracking for a
		/// style made later.
		/// </summary>
		protected override void TrackViewState() {
			base.TrackViewState();
			if(fBarItemCollection != null)
				((IStateManager)fBarItemCollection).TrackViewState();
			if(style != null)
				((IStateManager)style).TrackViewState();
		}
	}
}
