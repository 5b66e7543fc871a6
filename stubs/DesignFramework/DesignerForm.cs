/*
 * Stands in for the designer-form classes of the maker's WinForms design library: a designer
 * (BaseDesigner) lists groups of items, each item opening an editor page (a frame type, by name)
 * or running a command; BaseDesignerForm shows those groups in a tree on the left, hosts the
 * selected page on the right and has OK, Cancel and Apply buttons whose clicks it reports to the
 * page through IBaseDesignerForm.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Web.ASPxDataControls.Design.Helpers;
using DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Frames;

namespace DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Design {
	public delegate void ApplyButtonClickHandler(object sender, EventArgs e);
	public delegate void OkButtonClickHandler(object sender, EventArgs e);

	public class DesignerItem {
		string caption, description, frameTypeName;
		EventHandler click;
		Image largeImage, smallImage;
		object tag;

		public DesignerItem(string caption, string description, Type frameType, Image largeImage, Image smallImage, object tag) {
			this.caption = caption;
			this.description = description;
			this.frameTypeName = frameType == null ? null : frameType.FullName;
			this.largeImage = largeImage;
			this.smallImage = smallImage;
			this.tag = tag;
		}
		public DesignerItem(string caption, string description, EventHandler click, Image largeImage, Image smallImage) :
			this(caption, description, (Type)null, largeImage, smallImage, null) {
			this.click = click;
		}
		public string Caption { get { return caption; } }
		public string Description { get { return description; } }
		/// <summary>
		/// The page is kept by type name; the form resolves it when the item is selected.
		/// </summary>
		public string FrameTypeName { get { return frameTypeName; } }
		public EventHandler Click { get { return click; } }
		public Image LargeImage { get { return largeImage; } }
		public Image SmallImage { get { return smallImage; } }
		public object Tag { get { return tag; } }
	}

	public class DesignerGroup : CollectionBase {
		string caption, description;
		Image image;
		bool expanded;

		public DesignerGroup(string caption, string description, Image image, bool expanded) {
			this.caption = caption;
			this.description = description;
			this.image = image;
			this.expanded = expanded;
		}
		public string Caption { get { return caption; } }
		public string Description { get { return description; } }
		public Image Image { get { return image; } }
		public bool Expanded { get { return expanded; } }
		public DesignerItem this[int index] { get { return (DesignerItem)List[index]; } }
		public void Add(DesignerItem item) {
			List.Add(item);
		}
	}

	public class DesignerGroupCollection : CollectionBase {
		public DesignerGroup this[int index] { get { return (DesignerGroup)List[index]; } }
		/// <summary>
		/// The first group with that caption, or null.
		/// </summary>
		public DesignerGroup this[string caption] {
			get {
				foreach(DesignerGroup group in List)
					if(group.Caption == caption) return group;
				return null;
			}
		}
		public DesignerGroup Add(string caption, string description, Image image, bool expanded) {
			DesignerGroup group = new DesignerGroup(caption, description, image, expanded);
			List.Add(group);
			return group;
		}
	}

	public class BaseDesigner {
		DesignerGroupCollection groups = new DesignerGroupCollection();

		public DesignerGroupCollection Groups { get { return groups; } }
		/// <summary>
		/// Fills Groups; called by the form each time the designer is made active.
		/// </summary>
		protected virtual void CreateGroups() {}
		public void Init() {
			CreateGroups();
		}
	}

	public class BaseDesignerForm : Form, IBaseDesignerForm {
		TreeView tvItems;
		Splitter splitter;
		Panel pnlFrame, pnlButtons;
		Button bOk, bCancel, bApply;
		XtraFrame xf;
		BaseDesigner activeDesigner;
		object editingComponent;
		static readonly object applyButtonClick = new object(), okButtonClick = new object();

		public BaseDesignerForm() {
			tvItems = new TreeView();
			tvItems.Dock = DockStyle.Left;
			tvItems.Width = 180;
			tvItems.HideSelection = false;
			tvItems.AfterSelect += new TreeViewEventHandler(OnItemSelected);
			splitter = new Splitter();
			splitter.Dock = DockStyle.Left;
			pnlFrame = new Panel();
			pnlFrame.Dock = DockStyle.Fill;
			pnlButtons = new Panel();
			pnlButtons.Dock = DockStyle.Bottom;
			pnlButtons.Height = 40;
			bOk = CreateButton("&OK", DialogResult.OK);
			bOk.Click += new EventHandler(OnOkClick);
			bCancel = CreateButton("&Cancel", DialogResult.Cancel);
			bApply = CreateButton("&Apply", DialogResult.None);
			bApply.Enabled = false;
			bApply.Click += new EventHandler(OnApplyClick);
			pnlButtons.Resize += new EventHandler(OnButtonsPanelResize);
			Controls.Add(pnlFrame);
			Controls.Add(splitter);
			Controls.Add(tvItems);
			Controls.Add(pnlButtons);
			AcceptButton = bOk;
			CancelButton = bCancel;
			StartPosition = FormStartPosition.CenterScreen;
			ShowInTaskbar = false;
			MinimizeBox = false;
			OnButtonsPanelResize(pnlButtons, EventArgs.Empty);
		}
		Button CreateButton(string text, DialogResult result) {
			Button button = new Button();
			button.Text = text;
			button.Size = new Size(80, 24);
			button.DialogResult = result;
			button.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			pnlButtons.Controls.Add(button);
			return button;
		}
		void OnButtonsPanelResize(object sender, EventArgs e) {
			int x = pnlButtons.ClientSize.Width - 8;
			foreach(Button button in new Button[] { bApply, bCancel, bOk }) {
				x -= button.Width;
				button.Location = new Point(x, 8);
				x -= 6;
			}
		}

		protected XtraFrame XF { get { return xf; } }
		protected BaseDesigner ActiveDesigner {
			get { return activeDesigner; }
			set { activeDesigner = value; }
		}
		protected object EditingComponent { get { return editingComponent; } }

		protected virtual void CreateDesigner() {}
		/// <summary>
		/// The page type by its full name, from the assemblies loaded (a frame lives in its control's assembly).
		/// </summary>
		protected virtual Type ResolveType(string type) {
			foreach(System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies()) {
				Type frameType = assembly.GetType(type, false);
				if(frameType != null) return frameType;
			}
			return null;
		}

		public virtual void InitEditingObject(object editingObject) {
			InitEditingObject(editingObject, "");
		}
		/// <summary>
		/// Builds the designer's groups into the tree and opens the item captioned designerName,
		/// or the first page when no item has that caption.
		/// </summary>
		public virtual void InitEditingObject(object editingObject, string designerName) {
			editingComponent = editingObject;
			CreateDesigner();
			tvItems.Nodes.Clear();
			if(ActiveDesigner == null) return;
			ActiveDesigner.Init();
			TreeNode start = null, first = null;
			foreach(DesignerGroup group in ActiveDesigner.Groups) {
				TreeNode groupNode = tvItems.Nodes.Add(group.Caption);
				for(int i = 0; i < group.Count; i++) {
					TreeNode node = groupNode.Nodes.Add(group[i].Caption);
					node.Tag = group[i];
					if(group[i].FrameTypeName == null) continue;
					if(first == null) first = node;
					if(start == null && group[i].Caption == designerName) start = node;
				}
				if(group.Expanded) groupNode.Expand();
			}
			if(start == null) start = first;
			if(start != null) {
				start.EnsureVisible();
				tvItems.SelectedNode = start;
				ShowItem((DesignerItem)start.Tag);
			}
		}

		void OnItemSelected(object sender, TreeViewEventArgs e) {
			DesignerItem item = e.Node.Tag as DesignerItem;
			if(item != null) ShowItem(item);
		}
		void ShowItem(DesignerItem item) {
			if(item.Click != null) {
				item.Click(this, EventArgs.Empty);
				return;
			}
			if(xf != null && xf.InitInfo != null && xf.InitInfo.Caption == item.Caption && xf.GetType().FullName == item.FrameTypeName) return;
			Type frameType = ResolveType(item.FrameTypeName);
			if(frameType == null) return;
			XtraFrame frame = (XtraFrame)Activator.CreateInstance(frameType);
			frame.InitFrame(new XtraFrameBaseInit(EditingComponent, item.Caption, item.LargeImage as Bitmap));
			frame.Dock = DockStyle.Fill;
			if(xf != null) {
				pnlFrame.Controls.Remove(xf);
				xf.Dispose();
			}
			xf = frame;
			// a page joins the form once it is shown, so that it loads (InitASPxFrame) before it is first shown
			if(Visible) pnlFrame.Controls.Add(frame);
		}
		protected override void OnShown(EventArgs e) {
			if(xf != null && xf.Parent == null) pnlFrame.Controls.Add(xf);
			base.OnShown(e);
		}

		void OnOkClick(object sender, EventArgs e) {
			RaiseButtonClick(okButtonClick);
		}
		void OnApplyClick(object sender, EventArgs e) {
			RaiseButtonClick(applyButtonClick);
		}
		void RaiseButtonClick(object key) {
			Delegate d = Events[key];
			if(d != null) d.DynamicInvoke(this, EventArgs.Empty);
		}

		public void EnableApplyButton(bool isEnable) {
			bApply.Enabled = isEnable;
		}
		public event ApplyButtonClickHandler ApplyButtonClick {
			add { Events.AddHandler(applyButtonClick, value); }
			remove { Events.RemoveHandler(applyButtonClick, value); }
		}
		public event OkButtonClickHandler OkButtonClick {
			add { Events.AddHandler(okButtonClick, value); }
			remove { Events.RemoveHandler(okButtonClick, value); }
		}
		event CancelEventHandler IBaseDesignerForm.Closing {
			add { Closing += value; }
			remove { Closing -= value; }
		}
	}
}
