/*
 * Models the grid's bars (button bars and status bars), keeps them in typed collections owned by
 * the grid, and stores each bar's settings in view state. On insert, a collection rejects bars of
 * the wrong kind. It also allows only one ButtonBar of type All or Pager and one StatusBar of type
 * All. Collection and bar changes are forwarded to the grid's OnBarsChanged. Bars create their
 * style objects on first use and start them tracking if the bar already tracks. SaveViewState
 * packs state into an object array whose slot order LoadViewState must read back the same way.
 * ItemCollection is a read-only list of grid items that only assembly code can fill, through Add.
 */
namespace DevExpress.Web.ASPxGrid {
	using System;
	using System.Drawing;
	using System.Drawing.Design;
	using System.ComponentModel;
	using System.Collections;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using DevExpress.Web.ASPxGrid.Design;
	using DevExpress.Web.ASPxDataControls;
	using System.Reflection;

	/// <summary>
	/// Outside code can only read, enumerate and copy; entries are appended only through the
	/// internal Add.
	/// </summary>
	public class ItemCollection: ICollection, IEnumerable {
		private ArrayList items = new ArrayList();

		[DescriptionAttribute("Returns an ASPxGridItem object from the ItemCollection at the specified index.")]
		public ASPxGridItem this[int index] {
			get {
				// An index outside 0..Count-1 throws from the ArrayList; the cast gives null for
				// an entry that is not an ASPxGridItem.
				return items[index] as ASPxGridItem;
			}
		}

		[DescriptionAttribute("Returns the number of items in the ItemCollection.")]
		public int Count {
			get {
				return items.Count;
			}
		}

		[DescriptionAttribute("Returns whether access to the ItemCollection is synchronized (thread-safe).")]
		public bool IsSynchronized {
			get {
				// This flag comes from the inner ArrayList, while SyncRoot hands out the
				// collection object itself.
				return items.IsSynchronized;
			}
		}

		[DescriptionAttribute("Returns an object that can be used to synchronize access to the ItemCollection.")]
		public object SyncRoot { 
			get {
				return this;
			}
		}

		/// <summary>
		/// Copies in enumeration order, advancing the target index once per element; Array.SetValue
		/// throws if the array is too short or of an incompatible type.
		/// </summary>
		public void CopyTo(Array array, int index) {
			IEnumerator i = GetEnumerator();
			while (i.MoveNext())
				array.SetValue(i.Current, index++);
		}

		public IEnumerator GetEnumerator() {
			return items.GetEnumerator();
		}

		public int IndexOf(ASPxGridItem item) {
			// A null item gives -1 without searching the list.
			if (item != null)
				return items.IndexOf(item);
			return -1;
		}

		internal void Add(ASPxGridItem item) {
			items.Add(item);
		}
	}

	/// <summary>
	/// Base for the typed bar collections; it holds the bar kind its entries must have and routes
	/// changes to the owning grid.
	/// </summary>
	public class BarCollection: Collection {
		private BarType barType;

		[DescriptionAttribute("Returns the ASPxGrid control to which the bar collection belongs.")]
		public new ASPxGrid Owner {
			get { return base.Owner as ASPxGrid; }
		}

		[DescriptionAttribute("Returns the type of bars the collection contains.")]
		public BarType BarType {
			get { return barType; }
		}

		/// <summary>
		/// The bar kind is fixed here and is only replaced by Assign; OnInsert compares every
		/// incoming bar with it.
		/// </summary>
		protected BarCollection(BarType barType): base() {
			this.barType = barType;
		}
		protected BarCollection(ASPxGrid owner, BarType barType): base(owner) {
			this.barType = barType;
		}

		public override void Assign(Collection source) {
			// A source that is not a BarCollection leaves this collection untouched. Otherwise the
			// bar kind is copied before the items.
			if (source is BarCollection) {
				barType = ((BarCollection)source).BarType; 
				base.Assign(source);
			}
		}
		protected override void OnInsert(int index, object value) {
			Bar bar = value as Bar;
			// Both checks run before base.OnInsert, so a throw leaves the collection unchanged.
			if (bar != null) {
				if (bar.BarType != barType)
					throw new ArgumentException("The type of bar does not match the type of bar collection.");
				// The bar itself is passed so that it is not counted against its own type.
				if (bar is ButtonBar)
					CheckButtonBarType(bar as ButtonBar, ((ButtonBar)bar).ButtonBarType);
				if (bar is StatusBar)
					CheckStatusBarType((StatusBar)bar, ((StatusBar)bar).StatusBarType);
			}
			base.OnInsert(index, value);
		}

		protected override void OnInsertComplete(int index, object value) {
			base.OnInsertComplete(index, value);
			OnBarsChanged();
		}

		/// <summary>
		/// Only All and Pager are unique types; any other type may repeat. Example: a collection
		/// already holds a Pager bar and a second bar with Pager is inserted, so the loop finds the
		/// first one and throws. ButtonBar.SetButtonBarType also calls this before storing the new
		/// type.
		/// </summary>
		internal void CheckButtonBarType(ButtonBar bar, ButtonBarType type) {
			if (type == ButtonBarType.All || type == ButtonBarType.Pager)
				for (int i = 0; i < List.Count; i++)
					if ((List[i] as ButtonBar).ButtonBarType == type && List[i] != bar)
						throw new HttpException(string.Format("The collection of ButtonBars can contain only one bar of type {0}.", type));
		}

		internal void CheckStatusBarType(StatusBar bar, StatusBarType type) {
			// For status bars only the All type is unique.
			if (type == StatusBarType.All)
				for (int i = 0; i < List.Count; i++)
					if ((List[i] as StatusBar).StatusBarType == type && List[i] != bar)
						throw new HttpException(string.Format("The collection of StatusBars can contain only one bar of type {0}.", type));
		}


		/// <summary>
		/// Any change the base collection reports reaches the grid through the same path as an
		/// insert.
		/// </summary>
		protected override void OnChanged() {
			OnBarsChanged();
		}

		internal void OnBarsChanged() {
			// A collection built with the parameterless constructor has no grid, so its changes
			// notify no one.
			if (Owner != null)
				Owner.OnBarsChanged();
		}

		/// <summary>
		/// Linear search that returns the first bar whose name matches, or null. Unnamed bars
		/// report "", so an empty name matches the first unnamed bar.
		/// </summary>
		public Bar GetBarByName(string barName) {
			for (int i = 0; i < List.Count; i++)
				if ((List[i] as Bar).Name == barName)
					return List[i] as Bar;
			return null;
		}
	}

	/// <summary>
	/// Typed view over BarCollection that is fixed to button bars; the typed Add and AddAt still
	/// pass through OnInsert's checks.
	/// </summary>
	public class ButtonBarCollection: BarCollection {
		[DescriptionAttribute("Returns the ButtonBar object from the ButtonBarCollection at the specified index.")]
		public new ButtonBar this[int index] {
			get {
				return List[index] as ButtonBar;
			}
		}

		/// <summary>
		/// Has no owning grid, so changes raise no grid notification.
		/// </summary>
		public ButtonBarCollection(): base(BarType.ButtonBar) {}

		internal ButtonBarCollection(ASPxGrid owner): base(owner, BarType.ButtonBar) {}

		public override Type GetItemType() {
			return typeof(ButtonBar);
		}
		public void Add(ButtonBar bar) { base.Add(bar); }
		public void AddAt(int index, ButtonBar bar) { base.AddAt(index, bar); }
	}

	/// <summary>
	/// Typed view over BarCollection that is fixed to status bars, with the same insert checks and
	/// notifications.
	/// </summary>
	public class StatusBarCollection: BarCollection {
		[DescriptionAttribute("Returns a StatusBar object from the StatusBarCollection at the specified index.")]
		public new StatusBar this[int index] {
			get {
				return List[index] as StatusBar;
			}
		}

		public StatusBarCollection(): base(BarType.StatusBar) {}

		internal StatusBarCollection(ASPxGrid owner): base(owner, BarType.StatusBar) {}

		public override Type GetItemType() {
			return typeof(StatusBar);
		}
		public void Add(StatusBar bar) { base.Add(bar); }
		public void AddAt(int index, StatusBar bar) { base.AddAt(index, bar); }
	}

	/// <summary>
	/// Base for grid bars: it holds the bar kind, the item collection a subclass creates, a lazily
	/// built style, and view-state settings.
	/// </summary>
	public class Bar: CollectionItem {
		/// <summary>
		/// Stays null until Style is read or CreateStyle runs; SaveViewState skips it while null.
		/// </summary>
		private LookAndFeelStyle style = null;

		internal LookAndFeelStyle StyleInternal {
			get { return style; }
			set { style = value; }
		}

		protected BarType fBarType;
		/// <summary>
		/// Filled by a subclass's CreateItemCollection override; the base version leaves it null.
		/// </summary>
		protected GridBarItemCollectionBase fBarItemCollection;

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new BarCollection Owner {
			get { return base.Owner as BarCollection; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public BarType BarType {
			get {	return fBarType;	}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		DescriptionAttribute("Gets or sets the style of the grid's bars."),
		PersistenceMode(PersistenceMode.InnerProperty)]
		public LookAndFeelStyle Style {
			get {
				if (style == null)
					CreateStyle();
				return style;
			}
		}

		/// <summary>
		/// The base bar has no height: reads give Unit.Empty and writes are ignored. ButtonBar
		/// overrides both.
		/// </summary>
		[Bindable(true), DefaultValue(typeof(Unit), ""),
		DescriptionAttribute("Gets or sets the height of the grid bar.")]
		public virtual Unit Height {
			get { return Unit.Empty; }
			set {}
		}

		[Bindable(true), DefaultValue(0),
		DescriptionAttribute("Gets or sets the amount of space between the bar items in the bar.")]
		public virtual int BarItemSpacing {
			get {
				object obj = ViewState["BarItemSpacing"];
				if (obj == null)
					return 0;
				return (int)obj;
			}
			set {
				// Zero, the default, is removed from view state instead of stored, so an untouched
				// bar saves nothing for it.
				if (value != 0)
					ViewState["BarItemSpacing"] = value;
				else ViewState["BarItemSpacing"] = null;
				Changed();
			}
		}

		[Bindable(true), DefaultValue(""),
		DescriptionAttribute("Determines the name of the bar.")]
		public string Name {
			get {
				object obj = ViewState["Name"];
				if (obj == null)
					return "";
				return (string)obj;
			}
			set {
				// An empty name clears the entry. Unlike the other setters, no change notification
				// follows.
				if (value != "")
					ViewState["Name"] = value;
				else ViewState["Name"] = null;
			}
		}

		/// <summary>
		/// Calls the virtual CreateItemCollection, so a subclass override runs before the
		/// subclass's own constructor body.
		/// </summary>
		protected Bar(): base() {
			fBarType = BarType.ButtonBar;
			CreateItemCollection();
		}

		protected virtual void CreateItemCollection() { }

		internal void SetBarCollection(BarCollection owner) {
			SetCollection(owner);
		}

		/// <summary>
		/// Notifies the grid through the owning collection; a bar that is not in a collection
		/// notifies nothing.
		/// </summary>
		internal void Changed() {
			if (Owner != null)
				Owner.OnBarsChanged();
		}

		/// <summary>
		/// Replaces any existing style. The style is tied to the grid when the bar sits in a grid's
		/// collection, otherwise to null. It tracks at once if the bar does, so its later edits are
		/// saved.
		/// </summary>
		internal void CreateStyle() {
			style = new LookAndFeelStyle(Owner != null ? Owner.Owner : null);
			if (IsTrackingViewState)
				((IStateManager)style).TrackViewState();
		}

		/// <summary>
		/// Copies kind, style, height and spacing but not Name; a source that is not a Bar is
		/// ignored.
		/// </summary>
		public override void Assign(CollectionItem source) {
			Bar src = source as Bar;
			if (src != null) {
				this.fBarType = src.BarType; 
				CreateStyle();
				this.Style.CopyFrom(src.Style);
				this.Height = src.Height;
				this.BarItemSpacing = src.BarItemSpacing;
			}
		}

		/// <summary>
		/// These internal wrappers let code outside the class hierarchy reach the protected virtual
		/// overrides.
		/// </summary>
		internal string GetBarIdCore() {
			return GetBarId();
		}

		protected virtual string GetBarId() {
			return "";
		}

		internal int GetBarItemSpacingCore() {
			return GetBarItemSpacing();
		}

		protected virtual int GetBarItemSpacing() {
			return BarItemSpacing;
		}

		/// <summary>
		/// Slot order mirrors SaveViewState: 0 base, 1 item collection, 2 style. Reading Style
		/// creates the style if a saved slot needs it. One Changed call follows the whole load.
		/// </summary>
		protected override void LoadViewState(object savedState) {
			if (savedState != null) {
				object[] states = (object[])savedState;
				if (states[0] != null)
					base.LoadViewState(states[0]);
				if (states[1] != null)
					((IStateManager)fBarItemCollection).LoadViewState(states[1]);
				if (states[2] != null)
					((IStateManager)Style).LoadViewState(states[2]);
				Changed();
			}   
		}
		/// <summary>
		/// Returns null when all three parts are null, so an unchanged bar adds nothing to the page
		/// state.
		/// </summary>
		protected override object SaveViewState() {
			object stateBase = base.SaveViewState();
			object stateCollection = ((IStateManager)fBarItemCollection).SaveViewState();
			object stateStyle = null;
			if (style != null)
				stateStyle = ((IStateManager)style).SaveViewState();
			if (stateBase == null && stateCollection == null && stateStyle == null)
				return null;
			return new object[] {stateBase, stateCollection, stateStyle};
		}
		/// <summary>
		/// A style that is still null is skipped here; CreateStyle starts its tracking later.
		/// </summary>
		protected override void TrackViewState() {
			base.TrackViewState();
			if (fBarItemCollection != null)
				((IStateManager)fBarItemCollection).TrackViewState();
			if (style != null)
				((IStateManager)style).TrackViewState();
		}		
	}

	/// <summary>
	/// Button bar: adds typed items, button and editor styles, placement and sizing settings, and a
	/// button template to Bar.
	/// </summary>
	public class ButtonBar: Bar {
		[DescriptionAttribute("Returns the collection of buttons within the bar."),
		Editor(typeof(ASPxGridTypeEditor), typeof(UITypeEditor)), 
		PersistenceMode(PersistenceMode.InnerProperty)] 
		public ButtonBarItemCollection BarItems {
			get {
				return fBarItemCollection as ButtonBarItemCollection;
			}
		}

		private LookAndFeelButtonStyle buttonStyle = null;
		internal LookAndFeelButtonStyle ButtonStyleInternal {
			get { return buttonStyle; }
			set { buttonStyle = value; }
		}

		private LookAndFeelStyle editorStyle = null;
		internal LookAndFeelStyle EditorStyleInternal {
			get { return editorStyle; }
			set { editorStyle = value; }
		}
		/// <summary>
		/// Custom is the default and is stored as null. This accessor skips the uniqueness check,
		/// so the constructor and ViewState loading can set it directly.
		/// </summary>
		internal ButtonBarType ButtonBarTypeInternal {
			get {
				object obj =  ViewState["BtnBarType"];
				if (obj == null)
					return ButtonBarType.Custom;
				return (ButtonBarType)obj;
			}
			set {
				if (value != ButtonBarType.Custom)
					ViewState["BtnBarType"] = value;
				else ViewState["BtnBarType"] = null;
			}
		}

		[Bindable(true), DefaultValue(ButtonBarType.Custom),
		DescriptionAttribute("Determines the type of the Button bar.")]
		public ButtonBarType ButtonBarType {
			get { return ButtonBarTypeInternal; }
			set { SetButtonBarType(value); }
		}

		[Bindable(true), DefaultValue(typeof(Unit), "15px"),
		DescriptionAttribute("Determines the vertical indent of the Button bar.")]
		public Unit VerticalIndent {
			// The default is 15 pixels; assigning exactly 15 pixels clears the entry instead of
			// storing it.
			get {
				object obj = ViewState["VertIndent"];
				if (obj == null)
					return new Unit(15);
				return (Unit)obj;
			}
			set {
				if (value != new Unit(15))
					ViewState["VertIndent"] = value;
				else ViewState["VertIndent"] = null;
				Changed();
			}
		}

		[Bindable(true), DefaultValue(VerticalPosition.Bottom),
		DescriptionAttribute("Determines the vertical position of the Button bar.")]
		public VerticalPosition VerticalPosition {
			get {
				object obj = ViewState["VertPos"];
				if (obj == null)
					return VerticalPosition.Bottom;
				return (VerticalPosition)obj;
			}
			set {
				if (value != VerticalPosition.Bottom)
					ViewState["VertPos"] = value;
				else ViewState["VertPos"] = null;
				Changed();
			}
		}

		[Bindable(true), DefaultValue(typeof(Unit), ""),
		DescriptionAttribute("Determines the height of buttons within the Button bar.")]
		public Unit BtnHeight {
			get {
				object obj = ViewState["BtnHeight"];
				if (obj == null)
					return Unit.Empty;
				return (Unit)obj;
			}
			set {
				if (!value.IsEmpty)
					ViewState["BtnHeight"] = value;
				else ViewState["BtnHeight"] = null;
				Changed();
			}
		}

		[Bindable(true), DefaultValue(typeof(Unit), ""),
		DescriptionAttribute("Determines the width of buttons within the Button bar.")]
		public Unit BtnWidth {
			get {
				object obj = ViewState["BtnWidth"];
				if (obj == null)
					return Unit.Empty;
				return (Unit)obj;
			}
			set {
				if (!value.IsEmpty)
					ViewState["BtnWidth"] = value;
				else ViewState["BtnWidth"] = null;
				Changed();
			}
		}

		[Browsable(false), DefaultValue(typeof(Color), ""),
		Obsolete("Don't use the BtnBackColor property; use the ButtonStyle instead", false)]
		public Color BtnBackColor {
			get {
				object obj = ViewState["BtnBackColor"];
				if (obj == null)
					return Color.Empty;
				return (Color)obj;
			}
			set {
				if (!value.IsEmpty)
					ViewState["BtnBackColor"] = value;
				else ViewState["BtnBackColor"] = null;
				Changed();
			}
		}

		[Bindable(true), DefaultValue(typeof(Unit), ""),
		DescriptionAttribute("Determines the height of the Button bar.")]
		public override Unit Height {
			get {
				object obj = ViewState["Height"];
				if (obj == null)
					return Unit.Empty;
				return (Unit)obj;
			}
			set {
				if (value != Unit.Empty)
					ViewState["Height"] = value;
				else ViewState["Height"] = null;
				Changed();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		DescriptionAttribute("Gets the style of the button elements displayed within the button bar."),
		PersistenceMode(PersistenceMode.InnerProperty)]
		public LookAndFeelButtonStyle ButtonStyle {
			// Created on first read and tied to the grid if the bar is already in one; it starts
			// tracking when the bar tracks.
			get {
				if (buttonStyle == null) {
					buttonStyle = new LookAndFeelButtonStyle((Owner != null ? Owner.Owner : null));
					if (IsTrackingViewState)
						((IStateManager)buttonStyle).TrackViewState();
				}
				return buttonStyle;
			}
		}

		[DescriptionAttribute("Gets or sets the style of the editor elements displayed within the button bar."),
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public LookAndFeelStyle EditorStyle {
			get {
				if (editorStyle == null) {
					editorStyle = new LookAndFeelStyle((Owner != null ? Owner.Owner : null));
					if (IsTrackingViewState)
						((IStateManager)editorStyle).TrackViewState();
				}
				return editorStyle;
			}
		}

		/// <summary>
		/// The template object itself is not put in view state; SaveViewState stores only its build
		/// method's name.
		/// </summary>
		private ITemplate buttonTemplate;
		[Browsable(false), PersistenceMode(PersistenceMode.InnerProperty),
		TemplateContainer(typeof(ASPxGridBarBtnCell)), DefaultValue(null),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.Hidden)]
		public virtual ITemplate ButtonTemplate {
			get { return buttonTemplate; }
			set { buttonTemplate = value; }
		}
		
		public ButtonBar(): base() {
			fBarType = BarType.ButtonBar;
		}

		/// <summary>
		/// Sets the type through the internal accessor; the bar has no collection yet, so there is
		/// nothing to check against.
		/// </summary>
		public ButtonBar(ButtonBarType buttonBarType): base() {
			fBarType = BarType.ButtonBar;
			ButtonBarTypeInternal = buttonBarType;
		}

		protected override void CreateItemCollection() {
			fBarItemCollection = new ButtonBarItemCollection(this);
		}

		public override void Assign(CollectionItem source) {
			// Goes through public setters, so ButtonBarType runs the uniqueness check against this
			// bar's current collection. The new styles are built without a grid. The template
			// reference is shared, not copied. base.Assign then copies kind, style, height and
			// spacing.
			ButtonBar src = source as ButtonBar;
			if (src != null) {
				ButtonBarType = src.ButtonBarType;
				VerticalIndent = src.VerticalIndent;
				VerticalPosition = src.VerticalPosition;
				BtnHeight = src.BtnHeight;
				BtnWidth = src.BtnWidth; 
				buttonStyle = new LookAndFeelButtonStyle();
				buttonStyle.CopyFrom(src.ButtonStyle);
				editorStyle = new LookAndFeelStyle();
				editorStyle.CopyFrom(src.EditorStyle);
				buttonTemplate = src.ButtonTemplate;
				fBarItemCollection.Assign(src.BarItems);
			}
			base.Assign (source);
		}

		/// <summary>
		/// Indexes the enum's name array by the value, which relies on ButtonBarType values being
		/// 0, 1, 2, … in declaration order.
		/// </summary>
		public override string ToString() {
			string[] names = Enum.GetNames(typeof(ButtonBarType));
			return names[(int)ButtonBarType];
		}

		private void SetButtonBarType(ButtonBarType value) {
			// The check runs before storing, so a rejected type leaves the old value in place.
			if (Owner != null)
				Owner.CheckButtonBarType(this, value);
			ButtonBarTypeInternal = value;
			Changed();
		}

		/// <summary>
		/// An explicit Height wins. Otherwise the button height is used, which itself falls back to
		/// the grid. Example: Height and BtnHeight empty, grid BarBtnHeight 20px gives 20px.
		/// </summary>
		internal Unit GetHeight() {
			if (!this.Height.IsEmpty)
				return this.Height;
			return GetBtnHeight();
		}
		
		/// <summary>
		/// Example: grid RenderID "grid1" and this bar at index 0 give "grid1ButtonBar0"; the id
		/// changes if the bar moves in the collection.
		/// </summary>
		protected override string GetBarId() {
			if (Owner != null)
				return ((ASPxWebControlBase)Owner.Owner).RenderID + "ButtonBar" + Owner.IndexOf(this).ToString();
			return "";
		}

		/// <summary>
		/// Zero means inherit the grid's ButtonBarItemSpacing. This and the two fallbacks below
		/// need the bar to be in a collection owned by a grid.
		/// </summary>
		protected override int GetBarItemSpacing() {
			if (BarItemSpacing == 0)
				return this.Owner.Owner.ButtonBarItemSpacing;
			return BarItemSpacing;
		}

		internal Unit GetBtnWidth() {
			if (BtnWidth.IsEmpty)
				return this.Owner.Owner.BarBtnWidth;
			return BtnWidth;
		}

		internal Unit GetBtnHeight() {
			if (BtnHeight.IsEmpty)
				return this.Owner.Owner.BarBtnHeight;
			return BtnHeight;
		}

		/// <summary>
		/// Slots: 0 base, 1 button style, 2 editor style, 3 template method name. The template is
		/// rebuilt by binding a delegate to the method of that name on the grid's NamingContainer.
		/// That requires the bar to be attached to its grid before loading.
		/// </summary>
		protected override void LoadViewState(object savedState) {
			if (savedState != null) {
				object[] states = (object[])savedState;
				if (states[0] != null)
					base.LoadViewState(states[0]);
				if (states[1] != null)
					((IStateManager)ButtonStyle).LoadViewState(states[1]);
				if (states[2] != null)
					((IStateManager)EditorStyle).LoadViewState(states[2]);
				if (states[3] != null) {
					BuildTemplateMethod buildMethod = (BuildTemplateMethod)Delegate.CreateDelegate(typeof(BuildTemplateMethod), ((Control)Owner.Owner).NamingContainer, (string)states[3]);
					buttonTemplate = new CompiledTemplateBuilder(buildMethod);
				}
				Changed();
			}
		}
		protected override object SaveViewState() {
			object stateBase = base.SaveViewState();
			object stateButtonStyle = null;
			object stateEditorStyle = null;
			if (this.buttonStyle != null)
				stateButtonStyle = ((IStateManager)this.buttonStyle).SaveViewState();
			if (this.editorStyle != null)
				stateEditorStyle = ((IStateManager)this.editorStyle).SaveViewState();
			object stateTemplate = null;
			// Only CompiledTemplateBuilder templates are saved. Reflection reads its private
			// _buildTemplateMethod field, and that delegate's method name is stored.
			if (buttonTemplate != null && buttonTemplate is CompiledTemplateBuilder) {
				FieldInfo fld = buttonTemplate.GetType().GetField("_buildTemplateMethod", BindingFlags.NonPublic | BindingFlags.Instance);
				MethodInfo mi = ((BuildTemplateMethod)fld.GetValue(buttonTemplate)).Method;
				stateTemplate = mi.GetType().GetProperty("Name", BindingFlags.Public | BindingFlags.Instance).GetValue(mi, null);
			}
			// Null when nothing changed, matching the base class's convention.
			if (stateBase == null && stateButtonStyle == null && stateEditorStyle == null && stateTemplate == null)
				return null;
			return new object[] {stateBase, stateButtonStyle, stateEditorStyle, stateTemplate};
		}
		/// <summary>
		/// Only styles already created start tracking here; styles made later start in their
		/// getters.
		/// </summary>
		protected override void TrackViewState() {
			base.TrackViewState();
			if (this.buttonStyle != null)
				((IStateManager)this.buttonStyle).TrackViewState();
			if (this.editorStyle != null)
				((IStateManager)this.editorStyle).TrackViewState();
		}

	}
}
