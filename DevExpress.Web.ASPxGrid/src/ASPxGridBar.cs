 /*
  * BarCollection holds bars of a single BarType. On each insert it checks that the bar has that
  * type, and that there is at most one Default or Pager button bar and at most one Default status
  * bar. Inserts and other changes are reported to the owning grid through OnBarsChanged.
  * ButtonBarCollection and StatusBarCollection fix the bar type in their constructors and add
  * typed indexers and Add methods.
  */
 using System;

 using DevExpress.Web.ASPxDataControls;

namespace DevExpress.Web.ASPxGrid {
	using System.Web.UI;
	using System.Web;
	using System.ComponentModel;
	using System.Web.UI.WebControls;
	
	public class BarCollection: Collection {
		BarType barType;
		[Description("Returns the ASPxGrid control to which the bar collection belongs.")]
		public ASPxGrid Owner { get { return base.Owner as ASPxGrid; } }
		[Description("Returns the type of bars the collection contains.")]
		public BarType BarType { get { return barType; } }
		/// <summary>
		/// Without an owner grid, OnBarsChanged has nobody to notify.
		/// </summary>
		protected BarCollection(BarType barType) {
			this.barType = barType;
		}
		protected BarCollection(ASPxGrid owner, BarType barType) : base(owner) {
			this.barType = barType;
		}
		/// <summary>
		/// The source's bar type is copied along with its items. A source that is not a
		/// BarCollection is ignored completely.
		/// </summary>
		public override void Assign(Collection source) {
			if(source is BarCollection) { 
				barType = (source as BarCollection).BarType;
				base.Assign(source);
			}
		}		
		/// <summary>
		/// The checks run before the base insert, so a rejected bar never reaches the list. Values
		/// that are not Bar objects are not checked.
		/// </summary>
		protected override void OnInsert(int index, object value) {
			Bar bar = value as Bar;
			if(bar != null) {
				if(bar.BarType != barType) 
					throw new System.ArgumentException("The type of bar does not match the type of bar collection.");
				if(bar is ButtonBar)
					CheckButtonBarType(bar as ButtonBar, (bar as ButtonBar).ButtonBarType);
				if(bar is StatusBar)
					CheckStatusBarType(bar as StatusBar, (bar as StatusBar).StatusBarType);
			}
			base.OnInsert(index, value);
		}
		protected override void OnInsertComplete(int index, object value) {
			base.OnInsertComplete(index, value);
			OnBarsChanged();
		}

		/// <summary>
		/// Only Default and Pager must be unique; other button bar types may repeat. The bar being
		/// checked is skipped, so re-checking a bar already in the list does not throw. For
		/// example, adding a second Pager bar when one exists throws HttpException.
		/// </summary>
		internal void CheckButtonBarType(ButtonBar bar, ButtonBarType type) {
			if(type == ButtonBarType.Navigator || type == ButtonBarType.Pager)
				for(int i = 0; i < List.Count; i++)
					if((List[i] as ButtonBar).ButtonBarType == type && 
						List[i] != bar) throw new HttpException(
							string.Format("The collection of ButtonBars can contain only one bar of type {0}.", type));
		}
		/// <summary>
		/// Only the Default status bar type must be unique, and the bar itself is excluded from the
		/// comparison.
		/// </summary>
		internal void CheckStatusBarType(StatusBar bar, StatusBarType type) {
			if(type == StatusBarType.Regular)
				for(int i = 0; i < List.Count; i++)
					if((List[i] as StatusBar).StatusBarType == type && 
						List[i] != bar) throw new HttpException(
							string.Format("The collection of StatusBars can contain only one bar of type {0}.", type));
		}
		/// <summary>
		/// Changes other than inserts also reach the owning grid.
		/// </summary>
		protected override void OnChanged() {
			OnBarsChanged();
		}
		internal void OnBarsChanged() {
			if(Owner != null) 
				Owner.OnBarsChanged();
		}
		/// <summary>
		/// The name must match exactly, and the first match in list order is returned; null means
		/// no bar has that name.
		/// </summary>
		public Bar GetBarByName(string barName) {
			for(int i = 0; i < List.Count; i++)
				if((List[i] as Bar).Name == barName)
					return List[i] as Bar;
			return null;
		}
	}
	public class ButtonBarCollection: BarCollection {
		[Description("Returns the ButtonBar object from the ButtonBarCollection at the specified index.")]
		public ButtonBar this[int index] { get { return List[index] as ButtonBar; } }
		public ButtonBarCollection() : base(BarType.ButtonBar) {}
		internal ButtonBarCollection(ASPxGrid owner) : base(owner, BarType.ButtonBar) {}
		public override Type GetItemType() {
			return typeof (ButtonBar);
		}
		public void Add(ButtonBar bar) {
			base.Add(bar);
		}
		public void AddAt(int index, ButtonBar bar) {
			base.AddAt(index, bar);
		}
	}
	public class StatusBarCollection: BarCollection {
		[Description("Returns a StatusBar object from the StatusBarCollection at the specified index.")]
		public StatusBar this[int index] { get { return List[index] as StatusBar; } }
		public StatusBarCollection() : base(BarType.StatusBar) {}
		internal StatusBarCollection(ASPxGrid owner) : base(owner, BarType.StatusBar) {}
		public override Type GetItemType() {
			return typeof (StatusBar);
		}
		public void Add(StatusBar bar) {
			base.Add(bar);
		}
		public void AddAt(int index, StatusBar bar) {
			base.AddAt(index, bar);
		}
	}
}
