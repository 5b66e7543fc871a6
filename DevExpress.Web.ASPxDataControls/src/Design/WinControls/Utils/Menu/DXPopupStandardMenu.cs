/*
 * Builds a Windows Forms ContextMenu from a tree of DXMenuItem objects, shows it, and routes
 * standard menu clicks back to the DX items. DXPopupStandardMenu turns each visible DX item into a
 * MenuItem and records the pair in a hashtable, so click, measure and draw handlers can find the
 * source item. Submenus are expanded recursively after their BeforePopup event is raised. After
 * Show returns, a one-second timer tears down the context menu, and by default disposes the
 * wrapper, unless a click handler is still running. The owner-draw subclass hands measuring and
 * painting to a painter, and DXMenuItemCollection reports adds, removes and item property changes
 * through CollectionChanged.
 */
namespace DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Menu {
	#region using directives

	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Text;
	using System.Windows.Forms;
	using DevExpress.Web.ASPxDataControls.Design.WinControls.Utils;
	using DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Drawing;
	#endregion

	/// <summary>
	/// Stateless manager that shows each popup through a new owner-draw wrapper with an Office 2003
	/// painter; Default is created lazily on first access, without locking.
	/// </summary>
	public class Office2003MenuManager : IDXMenuManager {
		static Office2003MenuManager _default = null;
		public static Office2003MenuManager Default {
			get {
				if(_default == null)
					_default = new Office2003MenuManager();
				return _default;
			}
		}
		#region IDXMenuManager Members
		/// <summary>
		/// A null menu is ignored. The wrapper keeps AllowAutoDestroy true, so once its timer fires
		/// it disposes itself and its painter; nothing here keeps a reference to it.
		/// </summary>
		public void ShowPopupMenu(DXPopupMenu menu, Control control, Point pos) {
			if(menu == null) return;
			DXPopupStandardOwnerDrawMenu popup = new DXPopupStandardOwnerDrawMenu(new DXOffice2003MenuItemPainter(), menu);
			popup.Show(control, pos);
		}
		#endregion
	}

	public class DXPopupStandardMenu : IDisposable {
		DXPopupMenu menu;
		Timer destroyTimer = null;
		/// <summary>
		/// False while ContextMenu.Show is blocking, so a click arriving during display cannot tear
		/// down the menu it came from.
		/// </summary>
		bool allowDestroy = false;
		bool allowAutoDestroy = true;
		/// <summary>
		/// Maps each generated MenuItem to the DXMenuItem it came from; created on the first
		/// CreateMenu and emptied, not dropped, on each destroy.
		/// </summary>
		Hashtable standardMenu2Menu = null;
		ContextMenu standardMenu = null;
		/// <summary>
		/// True while a click handler runs; CheckAutoDestroy does nothing until it is cleared.
		/// </summary>
		bool inClick = false;
		public DXPopupStandardMenu(DXPopupMenu menu) {
			this.menu = menu;
		}
		public bool AllowAutoDestroy { get { return allowAutoDestroy; } set { allowAutoDestroy = value; } }
		#region IDisposable Members
		/// <summary>
		/// Also releases the menu reference, so Show must not be called after Dispose, since it
		/// dereferences Menu.
		/// </summary>
		public virtual void Dispose() {
			DestroyStandardMenu();
			menu = null;
		}
		/// <summary>
		/// Can run repeatedly: the timer and menu fields are nulled after disposal, so later calls
		/// skip them. The mapping table is cleared but kept for the next build.
		/// </summary>
		protected virtual void DestroyStandardMenu() {
			if(destroyTimer != null) destroyTimer.Dispose();
			if(this.StandardMenu != null) this.StandardMenu.Dispose();
			if(this.StandardMenu2Menu != null)this.StandardMenu2Menu.Clear();
			destroyTimer = null;
			standardMenu = null;
		}
		#endregion
		protected Hashtable StandardMenu2Menu {
			get { return standardMenu2Menu; }
		}
		protected ContextMenu StandardMenu {
			get { return standardMenu; }
		}
		public virtual DXPopupMenu Menu {
			get { return menu; }
		}
		/// <summary>
		/// The root BeforePopup is raised before building, so handlers can still add or change
		/// items. ContextMenu.Show blocks until the menu closes; the finally re-enables destruction
		/// and starts the timer even if Show throws. With no visible items nothing is shown and no
		/// timer starts.
		/// </summary>
		public virtual void Show(Control control, Point pos) {
			Menu.GenerateBeforePopupEvent();
			CreateMenu();
			if(this.StandardMenu != null) {
				allowDestroy = false;
				try {
					this.StandardMenu.Show(control, pos);
				}
				finally {
					allowDestroy = true;
					StartTimer();
				}
			}
		}
		/// <summary>
		/// Rebuilds from scratch on every show and discards any earlier ContextMenu, so changes
		/// made to the DX items between shows are picked up.
		/// </summary>
		protected virtual void CreateMenu() {
			DestroyStandardMenu();
			if(this.StandardMenu2Menu	== null) 
				standardMenu2Menu = new Hashtable();
			MenuItem[] items = CreateMenuItems(Menu.Items);
			// An empty result leaves standardMenu null, which Show checks before displaying
			// anything.
			if(items == null || items.Length == 0) return;
			standardMenu = new ContextMenu(items);
		}
		/// <summary>
		/// Returns null for an empty collection but an empty array when every item is hidden;
		/// callers treat both alike. A BeginGroup item gets a "-" separator before it, even when it
		/// is the first visible item. Example: A, B (BeginGroup, hidden), C (BeginGroup) gives A,
		/// -, C.
		/// </summary>
		protected virtual MenuItem[] CreateMenuItems(DXMenuItemCollection collection) {
			if(collection.Count == 0) return null;
			ArrayList items = new ArrayList();
			for(int n = 0; n < collection.Count; n ++) {
				DXMenuItem item = collection[n];
				if(!item.Visible)continue;
				MenuItem m = CreateMenuItem(item);
				if(m != null) {
					// Separators are plain MenuItems: they are not mapped, not owner-drawn and
					// have no click handler.
					if(item.BeginGroup) items.Add(new MenuItem("-"));
					items.Add(m);
				}
			}
			return items.ToArray(typeof(MenuItem)) as MenuItem[];
		}
		/// <summary>
		/// The item is mapped before UpdateMenuItem, so the whole subtree registers in the same
		/// table. Enabled and Shortcut are copied only here, so later changes on the DX item appear
		/// only on the next Show.
		/// </summary>
		protected virtual MenuItem CreateMenuItem(DXMenuItem item) {
			MenuItem mnu = new MenuItem(item.Caption, null, item.Shortcut);
			mnu.Enabled = item.Enabled;
			SubscribeEvents(mnu);
			this.StandardMenu2Menu[mnu] = item;
			UpdateMenuItem(mnu, item);
			return mnu;
		}
		protected virtual void SubscribeEvents(MenuItem stItem) {
			stItem.Click += new EventHandler(OnStandardMenuClick);
		}
		/// <summary>
		/// Copies the check state from a standard item back to a check item; other item kinds are
		/// left unchanged.
		/// </summary>
		protected virtual void UpdateFromStandardMenuItem(MenuItem stItem, DXMenuItem item) {
			DXMenuCheckItem checkItem = item as DXMenuCheckItem;
			if(checkItem != null) {
				checkItem.Checked = stItem.Checked;
				return;
			}
		}
		/// <summary>
		/// For a submenu, raises its BeforePopup at build time, not when the submenu opens, and
		/// fills its children recursively. For a check item, mirrors Checked. Plain items need
		/// nothing more.
		/// </summary>
		protected virtual void UpdateMenuItem(MenuItem stItem, DXMenuItem item) {
			DXSubMenuItem smi = item as DXSubMenuItem;
			MenuItem[] items;
			if(smi != null) {
				stItem.MenuItems.Clear();
				smi.GenerateBeforePopupEvent();
				items = CreateMenuItems(smi.Items);
				if(items != null && items.Length > 0)
					stItem.MenuItems.AddRange(items);
				return;
			}
			DXMenuCheckItem ci = item as DXMenuCheckItem;
			if(ci != null) {
				stItem.Checked = ci.Checked;
				return;
			}
		}
		/// <summary>
		/// Returns null when no menu has been built or the item is not in the table, such as a
		/// separator.
		/// </summary>
		protected virtual DXMenuItem GetItemFromStandardItem(MenuItem item) {
			if(StandardMenu2Menu == null) return null;
			return StandardMenu2Menu[item] as DXMenuItem;
		}
		/// <summary>
		/// Forwards the click to the DX item; a check item toggles Checked before its handlers run.
		/// If the timer fired while the handler ran, CheckAutoDestroy skipped the teardown, so the
		/// finally clears inClick and checks again.
		/// </summary>
		protected virtual void OnStandardMenuClick(object sender, EventArgs e) {
			try {
				inClick = true;
				MenuItem stItem = sender as MenuItem;
				if(stItem != null) {
					DXMenuItem item = GetItemFromStandardItem(stItem);
					if(item != null) {
						item.GenerateClickEvent();
					}
				}
			}
			finally {
				inClick = false;
				CheckAutoDestroy();
			}
		}
		#region Timer
		/// <summary>
		/// Created only once per build; DestroyStandardMenu disposes and nulls it, so the next Show
		/// starts a fresh one.
		/// </summary>
		void StartTimer() {
			if(this.destroyTimer == null) {
				this.destroyTimer = new Timer();
				this.destroyTimer.Tick += new EventHandler(OnDestroyTimer);
				// Teardown runs about one second (1000 ms) after Show returns instead of inside
				// Show's finally block, so the menu and its mapping still exist for clicks handled
				// after Show returns.
				this.destroyTimer.Interval = 1000;
				this.destroyTimer.Start();
			}
		}
		/// <summary>
		/// Stopping first makes the timer fire only once; if teardown proceeds, DestroyStandardMenu
		/// then disposes it.
		/// </summary>
		void OnDestroyTimer(object sender, EventArgs e) {
			if(destroyTimer != null)
				destroyTimer.Stop();
			CheckAutoDestroy();
		}
		/// <summary>
		/// Tears down only after Show has returned and no click is running. With AllowAutoDestroy
		/// it also disposes the wrapper, which for the owner-draw subclass disposes the painter
		/// too.
		/// </summary>
		void CheckAutoDestroy() {
			if(allowDestroy && !inClick) {
				DestroyStandardMenu();
				if(AllowAutoDestroy) Dispose();
			}
		}
		#endregion
	}
	/// <summary>
	/// Makes every mapped item owner-drawn and sends its measure and draw requests to the painter,
	/// which this wrapper owns.
	/// </summary>
	public class DXPopupStandardOwnerDrawMenu : DXPopupStandardMenu {
		DXCustomMenuItemPainter menuPainter;
		public DXPopupStandardOwnerDrawMenu(DXCustomMenuItemPainter menuPainter, DXPopupMenu menu) : base(menu) {
			this.menuPainter = menuPainter;
		}
		/// <summary>
		/// Disposes the painter it was given, so one painter instance should not be shared between
		/// wrappers.
		/// </summary>
		public override void Dispose() {
			if(this.MenuPainter != null)MenuPainter.Dispose();
			menuPainter = null;
			base.Dispose ();
		} 
		protected DXCustomMenuItemPainter MenuPainter { get { return menuPainter; } }
		protected override void SubscribeEvents(MenuItem stItem) {
			base.SubscribeEvents (stItem);
			stItem.OwnerDraw = true;
			stItem.MeasureItem +=new MeasureItemEventHandler(OnMenuMeasureItem);
			stItem.DrawItem +=new DrawItemEventHandler(OnMenuDrawItem);
		}
		/// <summary>
		/// Items not found in the table keep the default measurement.
		/// </summary>
		protected virtual void OnMenuMeasureItem(object sender, MeasureItemEventArgs e) {
			DXMenuItem mnuItem = GetItemFromStandardItem(sender as MenuItem);
			if(mnuItem == null) return;
			MenuPainter.DoMeasureItem(mnuItem, e);
		}
		protected virtual void OnMenuDrawItem(object sender, DrawItemEventArgs e) {
			DXMenuItem mnuItem = GetItemFromStandardItem(sender as MenuItem);
			if(mnuItem == null) return;
			MenuPainter.DoDrawItem(mnuItem, e);
		}
	}
	/// <summary>
	/// Base painter that leaves size and drawing untouched; subclasses override the two hooks.
	/// </summary>
	public class DXCustomMenuItemPainter : IDisposable {
		public virtual void DoMeasureItem(DXMenuItem item, MeasureItemEventArgs e) {}
		public virtual void DoDrawItem(DXMenuItem item, System.Windows.Forms.DrawItemEventArgs e) {}
		#region IDisposable Members
		public virtual void Dispose() {
		}
		#endregion
	}

	/// <summary>
	/// Classic-style painter: a 24-pixel side strip holds the 16-pixel glyph, text starts 4 pixels
	/// after the strip, and the selected state fills with the highlight brush.
	/// </summary>
	public class DXMenuItemPainter : DXCustomMenuItemPainter {
		protected const int GlyphSize = 16;
		protected const int SideStripTextIndent = 4;
		protected const int SideStripSize = 24;
		protected const int ArrowWidth = 0;
		StringFormat menuFormat;
		/// <summary>
		/// The cache is created with a null Graphics; each drawing call passes the event's Graphics
		/// explicitly.
		/// </summary>
		GraphicsCache cache = new GraphicsCache((Graphics)null);
		public DXMenuItemPainter() {
			menuFormat = CreateStringFormat();
		}
		public override void Dispose() {
			if(Cache != null) Cache.Dispose();
			if(MenuFormat != null) MenuFormat.Dispose();
			cache = null;
			menuFormat = null;
			base.Dispose ();
		}
		/// <summary>
		/// No wrapping, vertically centred text, and "&amp;" prefixes drawn as underlined
		/// mnemonics.
		/// </summary>
		protected virtual StringFormat CreateStringFormat() {
			StringFormat f = new StringFormat(StringFormatFlags.NoWrap);
			f.LineAlignment = StringAlignment.Center;
			f.HotkeyPrefix = HotkeyPrefix.Show;
			return f;
		}
		protected StringFormat MenuFormat {
			get { return menuFormat; }
		}
		protected Font MenuFont { get { return SystemInformation.MenuFont; } }
		protected GraphicsCache Cache { get { return cache; } }
		public override void DoMeasureItem(DXMenuItem item, MeasureItemEventArgs e) {
            Size itemSize = CalcItemSize(e.Graphics, item);
			e.ItemHeight = itemSize.Height;
			e.ItemWidth = itemSize.Width;
		}
		/// <summary>
		/// Empty captions are measured as "Wg", so blank items still get a full line height. ToSize
		/// truncates, so one pixel is added to each dimension.
		/// </summary>
		protected virtual Size CalcTextSize(Graphics g, DXMenuItem item) {
			string text = item.Caption == "" ? "Wg": item.Caption;
			Size sz = g.MeasureString(text, MenuFont, 0, MenuFormat).ToSize();
			sz.Width += 1;
			sz.Height += 1;
			return sz;
		}
		/// <summary>
		/// Height is at least 18 plus 4 pixels of padding; width gains 28 for the side strip and
		/// indent. Example: measured text 60x14 gives 88x22, and 60x20 gives 88x24.
		/// </summary>
		protected virtual Size CalcItemSize(Graphics g, DXMenuItem item) {
			Size res = CalcTextSize(g, item);
			Size textSize = res;
			res.Height = Math.Max(textSize.Height, 18) + 4;
			res.Width += 28;
			return res;
		}
		/// <summary>
		/// The side strip spans the full item height at the left edge; text starts 4 pixels after
		/// the strip and ends 1 pixel inside the right edge. Example: bounds (0,0,120,22) give
		/// strip (0,0,24,22) and text (28,1,91,20).
		/// </summary>
		protected virtual DrawInfo CalcDrawInfo(DXMenuItem item, DrawItemEventArgs e) {
			DrawInfo info = new DrawInfo();
			Rectangle bounds = e.Bounds;
			info.Bounds = info.SideStripBounds = bounds;
			info.SideStripBounds.Width = SideStripSize;
			bounds.Inflate(-1, -1);
			
			info.TextBounds = bounds;
			info.TextBounds.X = info.SideStripBounds.Right + SideStripTextIndent;
			info.TextBounds.Width = bounds.Right - info.TextBounds.X;
			return info;
		}
		/// <summary>
		/// Returns true whenever a current cursor exists; the bounds argument is not consulted.
		/// </summary>
		internal bool NeedHideCursor(Rectangle bounds) {
			if(Cursor.Current == null)
				return false;
            return true;
		}
		/// <summary>
		/// The cursor is hidden while painting and shown again afterwards. After drawing, the
		/// item's bounds are excluded from the clip of this Graphics.
		/// </summary>
		public override void DoDrawItem(DXMenuItem item, DrawItemEventArgs e) {
			bool needShow = NeedHideCursor(e.Bounds);
			if(needShow) Cursor.Hide();
			DrawInfo info = CalcDrawInfo(item, e);
			if((e.State & DrawItemState.Selected) != 0)
				DrawHotItem(item, e, info);
			else
				DrawNormalItem(item, e, info);
			e.Graphics.ExcludeClip(e.Bounds);
			if(needShow)Cursor.Show();
		}
		protected virtual void DrawNormalItem(DXMenuItem item, DrawItemEventArgs e, DrawInfo info) {
			DrawItemCore(item, e, info, SystemBrushes.Menu);
		}
		/// <summary>
		/// Disabled items still get a hot background, in a dark control colour instead of the
		/// highlight.
		/// </summary>
		protected virtual void DrawHotItem(DXMenuItem item, DrawItemEventArgs e, DrawInfo info) {
			DrawItemCore(item, e, info, item.Enabled ? SystemBrushes.Highlight : SystemBrushes.ControlDarkDark);
		}
		/// <summary>
		/// The check mark and glyph are drawn after the text, so they sit on top of it; the text
		/// brush is created per call and disposed here.
		/// </summary>
		private void DrawItemCore(DXMenuItem item, DrawItemEventArgs e, DrawInfo info, Brush backBrush) {
			e.Graphics.FillRectangle(backBrush, info.Bounds);
			Brush foreBrush = new SolidBrush(Color.FromArgb(item.Enabled ? e.ForeColor.ToArgb() : SystemColors.ControlDark.ToArgb()));
			Cache.Paint.DrawString(e.Graphics, item.Caption, MenuFont, foreBrush, info.TextBounds, MenuFormat);
			DrawImage(item, e, info, false);
			foreBrush.Dispose();
		}
		/// <summary>
		/// Centres a 16x16 glyph in the side strip; a strip of 24x22 at (0,0) puts the glyph at
		/// (4,3). A checked item gets a 20x20 frame around that area: a light box with a flat
		/// border if it has an image, otherwise a flat check box.
		/// </summary>
		protected virtual	void DrawImage(DXMenuItem item, DrawItemEventArgs e, DrawInfo info, bool selected) {
			Rectangle r = info.SideStripBounds;
			
			Rectangle imgBounds = Rectangle.Empty;
			imgBounds.X = r.X + (r.Width - GlyphSize) / 2;
			imgBounds.Y = r.Y + (r.Height - GlyphSize) / 2;
			imgBounds.Size = new Size(GlyphSize, GlyphSize);
			
			DXMenuCheckItem checkItem = item as DXMenuCheckItem;
			if(checkItem != null && checkItem.Checked) {
				Rectangle checkRect = Rectangle.Inflate(imgBounds, 2, 2);
				if(item.Image != null) {
					Cache.Paint.FillRectangle(e.Graphics, SystemBrushes.ControlLightLight, checkRect);
					ControlPaint.DrawBorder3D(e.Graphics, checkRect, Border3DStyle.Flat);
				} else {
					ControlPaint.DrawCheckBox(e.Graphics, checkRect, ButtonState.Checked | ButtonState.Flat);
				}
			}
			if(item.Image != null) {
				Cache.Paint.DrawImage(e.Graphics, item.Image, imgBounds, new Rectangle(Point.Empty, item.Image.Size), item.Enabled);
			}
		}
		#region DrawInfo
		/// <summary>
		/// Layout rectangles for one item, filled by CalcDrawInfo; they are public fields so the
		/// calculation can adjust them in place.
		/// </summary>
		public class DrawInfo {
			public Rectangle Bounds;
			public Rectangle SideStripBounds;
			public Rectangle TextBounds;
			public DrawInfo() {
				this.Bounds = SideStripBounds = TextBounds = Rectangle.Empty;
			}
		}
		#endregion
	}


	/// <summary>
	/// Office 2003 look: normal items get a horizontal gradient side strip, hot items a bordered
	/// vertical gradient over the whole row, and checked items a framed, tinted glyph box. Brushes
	/// and pens are taken from Cache and are not disposed here.
	/// </summary>
	public class DXOffice2003MenuItemPainter : DXMenuItemPainter {
		protected override void DrawNormalItem(DXMenuItem item, DrawItemEventArgs e, DrawInfo info) {
			e.Graphics.FillRectangle(SystemBrushes.Menu, info.Bounds);
			Rectangle r = info.SideStripBounds;
			Color c1 = Office2003Colors.Default[Office2003Color.Button1];
			Color c2 = Office2003Colors.Default[Office2003Color.Button2];

			Cache.Paint.FillRectangle(e.Graphics, 
				Cache.GetGradientBrush(r, c1, c2, System.Drawing.Drawing2D.LinearGradientMode.Horizontal), 
				r);
			Cache.Paint.DrawString(e.Graphics, item.Caption, MenuFont, GetItemForeBrush(item, e), info.TextBounds, MenuFormat);
			DrawImage(item, e, info, false);
		}

		protected virtual Brush GetItemForeBrush(DXMenuItem item, DrawItemEventArgs e){
			return Cache.GetSolidBrush(Office2003Colors.Default[item.Enabled ? Office2003Color.ControlText : Office2003Color.ControlTextDisabled]);
		}
		/// <summary>
		/// Returns null for anything but a checked check item, so only checked items get a tinted
		/// back; selected ones use the pressed colour.
		/// </summary>
		protected virtual Brush GetImageBackBrush(DXMenuItem item, Rectangle bounds, bool selected) {
			DXMenuCheckItem checkItem = item as DXMenuCheckItem;
			Color c = Office2003Colors.Default[Office2003Color.Button1Hot];
			if(checkItem == null || !checkItem.Checked) return null;
			if(selected) c = Office2003Colors.Default[Office2003Color.Button2Pressed];
			return Cache.GetSolidBrush(c);
		}
		protected virtual Pen GetImageBorder(DXMenuItem item, bool selected) {
			DXMenuCheckItem checkItem = item as DXMenuCheckItem;
			if(checkItem != null && checkItem.Checked) {
				return Cache.GetPen(Office2003Colors.Default[Office2003Color.Border]);
			}
			return null;
		}
		/// <summary>
		/// The row is outlined first, the gradient then fills the area 1 pixel inside the outline,
		/// and the text and glyph are drawn on top with selected set.
		/// </summary>
		protected override void DrawHotItem(DXMenuItem item, DrawItemEventArgs e, DrawInfo info) {
			e.Graphics.FillRectangle(SystemBrushes.Menu, info.Bounds);
			Rectangle r = info.Bounds;
			Cache.Paint.DrawRectangle(e.Graphics, Cache.GetPen(Office2003Colors.Default[Office2003Color.TabPageBorderColor]), r);
			r.Inflate(-1, -1);
			Color c1 = Office2003Colors.Default[Office2003Color.Button1Hot];
			Color c2 = Office2003Colors.Default[Office2003Color.Button2Hot];

			Cache.Paint.FillRectangle(e.Graphics, 
				Cache.GetGradientBrush(r, c1, c2, System.Drawing.Drawing2D.LinearGradientMode.Vertical), 
				r);

			Cache.Paint.DrawString(e.Graphics, item.Caption, MenuFont, GetItemForeBrush(item, e), info.TextBounds, MenuFormat);
			DrawImage(item, e, info, true);

		}

		/// <summary>
		/// The glyph box is 20 pixels wide, starts 1 pixel into the strip and is inset 1 pixel
		/// vertically; the border is drawn there and the back fill 1 pixel further in. Example:
		/// strip (0,0,24,22) gives border (1,1,20,20), fill (2,2,18,18) and glyph (3,3,16,16).
		/// </summary>
		protected override void DrawImage(DXMenuItem item, DrawItemEventArgs e, DrawInfo info, bool selected) {
			Rectangle imgBounds = info.SideStripBounds;
			imgBounds.X += 1;
			imgBounds.Width = 20;
			imgBounds.Inflate(0, -1);
			Pen border = GetImageBorder(item, selected);
			if(border != null)
				Cache.Paint.DrawRectangle(e.Graphics, border, imgBounds);
			imgBounds.Inflate(-1, -1);
			Brush imgBack = GetImageBackBrush(item, imgBounds, selected);
			if(imgBack != null)
				Cache.Paint.FillRectangle(e.Graphics, imgBack, imgBounds);
			if(item.Image != null) {
				Rectangle r = Rectangle.Empty;
				r.X = imgBounds.X + (imgBounds.Width - GlyphSize) / 2;
				r.Y = imgBounds.Y + (imgBounds.Height - GlyphSize) / 2;
				r.Size = new Size(GlyphSize, GlyphSize);
				Cache.Paint.DrawImage(e.Graphics, item.Image, r, new Rectangle(Point.Empty, item.Image.Size), item.Enabled); 
			}
		}
	}
	/// <summary>
	/// Typed list of DXMenuItem that sets each item's back-reference on insert, clears and disposes
	/// the item on remove, and raises CollectionChanged for each change.
	/// </summary>
	public class DXMenuItemCollection : CollectionBase {
		CollectionChangeEventHandler onChangedLocal;
		public event CollectionChangeEventHandler CollectionChanged {
			add { onChangedLocal += value; }
			remove { onChangedLocal -= value; }
		}
		public int Add(DXMenuItem item) {
			return List.Add(item);
		}
		public DXMenuItem this[int index] {
			get { return List[index] as DXMenuItem; }
		}
		/// <summary>
		/// The item's Collection is set before listeners hear of the add, so a handler can already
		/// follow it back to this collection.
		/// </summary>
		protected override void OnInsertComplete(int index, object item) {
			base.OnInsertComplete (index, item);
			DXMenuItem mnuItem = item as DXMenuItem;
			mnuItem.SetCollection(this);
			OnCollectionChanged(new CollectionChangeEventArgs(CollectionChangeAction.Add, mnuItem));
		}
		/// <summary>
		/// Nesting depth of BeginUpdate; EndUpdate raises a single Refresh with a null element when
		/// it returns to zero. Per-item Add and Remove events are still raised while it is above
		/// zero.
		/// </summary>
		int lockUpdate = 0;
	public void BeginUpdate() {
			lockUpdate ++;
		}
		public void EndUpdate() {
			if((--lockUpdate) == 0)
				OnCollectionChanged(new CollectionChangeEventArgs(CollectionChangeAction.Refresh, null));
		}
		/// <summary>
		/// Removal disposes the item, so it loses its Click handlers, and a submenu also loses its
		/// children.
		/// </summary>
		protected override void OnRemoveComplete(int index, object item) {
			base.OnRemoveComplete (index, item);
			DXMenuItem mnuItem = item as DXMenuItem;
			mnuItem.SetCollection(null);
			mnuItem.Dispose();
			OnCollectionChanged(new CollectionChangeEventArgs(CollectionChangeAction.Remove, mnuItem));
		}
		/// <summary>
		/// Removes items one by one from the end, so each goes through OnRemoveComplete, followed
		/// by one Refresh when the update ends. CollectionBase's own inner clear then finds the
		/// list already empty.
		/// </summary>
		protected override void OnClear() {
			BeginUpdate();
			try {
				for(int n = Count - 1; n >= 0; n --) {
					List.RemoveAt(n);
				}
			}
			finally {
				EndUpdate();
			}
		}
		/// <summary>
		/// Called by an item whose property changed; reported as a Refresh carrying that item.
		/// </summary>
		protected internal virtual void OnMenuItemChanged(DXMenuItem item) {
			OnCollectionChanged(new CollectionChangeEventArgs(CollectionChangeAction.Refresh, item));
		}
		protected virtual void OnCollectionChanged(CollectionChangeEventArgs e) {
			if(onChangedLocal != null)
				onChangedLocal(this, e);
		}
	}
	/// <summary>
	/// Menu model entry: each property setter ignores an equal value and otherwise notifies the
	/// owning collection.
	/// </summary>
	public class DXMenuItem : IDisposable {
		DXMenuItemCollection collection;
		string caption;
		EventHandler onClick;
		public event EventHandler Click {
			add { onClick += value; }
			remove { onClick -= value; }
		}
		public DXMenuItem() : this("") {
		}
		public DXMenuItem(string caption) : this(caption, null) {}
		public DXMenuItem(string caption, EventHandler click) : this(caption, click, null) {
		}
		public DXMenuItem(string caption, EventHandler click, Image image) {
			onClick = click;
			this.caption = caption;
			this.image = image;
		}
		/// <summary>
		/// Only drops the click handlers; the image is left untouched.
		/// </summary>
		public virtual void Dispose() {
			onClick = null;
		}
		#region Props
		public DXMenuItemCollection Collection { get { return collection; } }
		protected internal void SetCollection(DXMenuItemCollection collection) {
			this.collection = collection;
		}
		bool enabled = true;
		public bool Enabled {
			get { return enabled; }
			set { 
				if(Enabled == value) return;
				enabled = value;
				OnChanged();
			}
		}
		bool beginGroup = false;
		bool visible = true;
		Image image = null;
		Shortcut shortcut = Shortcut.None;
		object tag = null;

		public bool Visible {
			get { return visible; }
			set { 
				if(Visible == value) return;
				visible = value;
				OnChanged();
			}
		}
		public object Tag {
			get { return tag; }
			set { 
				if(Tag == value) return;
				tag = value;
				OnChanged();
			}
		}
		public bool BeginGroup {
			get { return beginGroup; }
			set { 
				if(BeginGroup == value) return;
				beginGroup = value;
				OnChanged();
			}
		}
		public string Caption {
			get { return caption; }
			set {
				if(Caption == value) return;
				caption = value;
				OnChanged();
			}
		}
		public Image Image {
			get { return image; }
			set {
				if(Image == value) return;
				image = value;
				OnChanged();
			}
		}
		public Shortcut Shortcut {
			get { return shortcut; }
			set { 
				if(Shortcut == value) return;
				shortcut = value;
				OnChanged();
			}
		}
		#endregion
		/// <summary>
		/// Raises Click with this item as sender; GenerateClickEvent is the public trigger that the
		/// popup wrapper uses.
		/// </summary>
		protected virtual void OnClick() {
			if(onClick != null) {
				onClick(this, EventArgs.Empty);
			}
		}
		public void GenerateClickEvent() {
			OnClick();
		}
		/// <summary>
		/// Items that are in no collection, such as the root popup menu, change without notifying
		/// anyone.
		/// </summary>
		protected virtual void OnChanged() {
			if(this.Collection != null) Collection.OnMenuItemChanged(this);
		}
	}
	/// <summary>
	/// Item that owns a child collection and a BeforePopup event, which the wrapper raises just
	/// before turning its children into standard items.
	/// </summary>
	public class DXSubMenuItem : DXMenuItem {
		DXMenuItemCollection items;
		EventHandler onBeforePopup;
		public event EventHandler BeforePopup {
			add { onBeforePopup += value; }
			remove { onBeforePopup -= value; }
		}
		public DXSubMenuItem() : this("") {}
		public DXSubMenuItem(string caption) : this(caption, null) {}
		public DXSubMenuItem(string caption, EventHandler beforePopup) : base(caption){
			items = new DXMenuItemCollection();
			items.CollectionChanged +=new CollectionChangeEventHandler(OnItemsChanged);
			onBeforePopup = beforePopup;
		}
		/// <summary>
		/// Clearing the children disposes each one through OnRemoveComplete; the handler is
		/// detached first, so the clear is not reported back here.
		/// </summary>
		public override void Dispose() {
			if(this.Items != null) {
				items.CollectionChanged -=new CollectionChangeEventHandler(OnItemsChanged);
				items.Clear();
				items = null;
			}
			onBeforePopup = null;
			base.Dispose ();
		}
		protected virtual void OnItemsChanged(object sender, CollectionChangeEventArgs e) {
		}
		public DXMenuItemCollection Items { get { return items; } }
		protected virtual void OnBeforePopup() {
			if(onBeforePopup != null) {
				onBeforePopup(this, EventArgs.Empty);
			}
		}
		public void GenerateBeforePopupEvent() {
			OnBeforePopup();
		}
	}
	/// <summary>
	/// Root of a popup: a submenu with an empty caption whose Items become the top level of the
	/// context menu.
	/// </summary>
	public class DXPopupMenu : DXSubMenuItem {
		public DXPopupMenu(EventHandler beforePopup) : base("", beforePopup) {}
		public DXPopupMenu() : base("") {}
	}
	/// <summary>
	/// Item whose Checked state toggles on each click before the Click handlers run, so those
	/// handlers see the new value.
	/// </summary>
	public class DXMenuCheckItem : DXMenuItem {
		bool check;
		EventHandler onCheckedChanged;
		public event EventHandler CheckedChanged {
			add { onCheckedChanged += value; }
			remove { onCheckedChanged -= value; }
		}
		public DXMenuCheckItem() : this("") {}
		public DXMenuCheckItem(string caption) : this(caption, false) {}
		public DXMenuCheckItem(string caption, bool check, Image image, EventHandler checkedChanged) : this(caption, check) {
			Image = image;
			onCheckedChanged = checkedChanged;
		}
		public DXMenuCheckItem(string caption, bool check) : base(caption){
			this.check = check;
		}
		public override void Dispose() {
			this.onCheckedChanged = null;
			base.Dispose ();
		}
		public bool Checked {
			get { return check; }
			set {
				if(Checked == value) return;
				check = value;
				OnCheckedChanged();
			}
		}
		protected override void OnClick() {
			Checked = !Checked;
			base.OnClick ();
		}
		/// <summary>
		/// Notifies the owning collection first, then CheckedChanged subscribers; setting the same
		/// value raises neither.
		/// </summary>
		protected virtual void OnCheckedChanged() {
			OnChanged();
			if(onCheckedChanged != null) onCheckedChanged(this, EventArgs.Empty);
		}
	}
}
