/*
 * Shows one check box for each writable, browsable bool property of an options object, laid out
 * in columns, and hands out a collaborator per check box that binds it to its property. Captions
 * follow the order of the SortEnumerator's names when one is set, else alphabetical order when
 * Sort is on, else the order the type describes them.
 */
namespace DevExpress.Web.ASPxDataControls.Design.UIControls {
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using DevExpress.Web.ASPxDataControls.Design.Helpers;

	[ToolboxItem(false)]
	public class OptionsPanel : System.Windows.Forms.UserControl {
		private object optionsObject = null;
		private bool sort = false;
		private Type sortEnumerator = null;
		private int lowColumnsCountBound = 1;
		private int highColumnsCountBound = 4;
		private const int RowHeight = 20;
		private UIControlsEditingObjectCollaboratorCollection collaborators = new UIControlsEditingObjectCollaboratorCollection();

		public OptionsPanel() {
			AutoScroll = true;
		}

		/// <summary>
		/// Setting it builds the check boxes and their collaborators anew; null leaves the panel empty.
		/// </summary>
		public object OptionsObject {
			get { return optionsObject; }
			set {
				optionsObject = value;
				CreateCheckBoxes();
			}
		}
		public bool Sort {
			get { return sort; }
			set { sort = value; }
		}
		public Type SortEnumerator {
			get { return sortEnumerator; }
			set { sortEnumerator = value; }
		}
		public int LowColumnsCountBound {
			get { return lowColumnsCountBound; }
			set { lowColumnsCountBound = value; }
		}
		public int HighColumnsCountBound {
			get { return highColumnsCountBound; }
			set { highColumnsCountBound = value; }
		}
		public UIControlsEditingObjectCollaboratorCollection Colaborators {
			get { return collaborators; }
		}

		public void AssignEvent(EventHandler handler) {
			foreach(UIControlsEditingObjectCollaborator collaborator in collaborators)
				((CheckBox)collaborator.UIControl).CheckedChanged += handler;
		}

		private void CreateCheckBoxes() {
			SuspendLayout();
			Controls.Clear();
			collaborators = new UIControlsEditingObjectCollaboratorCollection();
			if(optionsObject != null) {
				ArrayList names = GetOptionNames();
				int columns = GetColumnsCount(names.Count);
				int columnWidth = Math.Max(1, ClientSize.Width / columns);
				for(int i = 0; i < names.Count; i++) {
					CheckBox checkBox = new CheckBox();
					checkBox.Text = (string)names[i];
					checkBox.Name = "cb" + names[i];
					checkBox.Location = new Point((i % columns) * columnWidth, (i / columns) * RowHeight);
					checkBox.Size = new Size(columnWidth - 4, RowHeight);
					Controls.Add(checkBox);
					collaborators.Add(new UIControlsEditingObjectCollaborator(checkBox, (string)names[i], typeof(bool)));
				}
			}
			ResumeLayout();
		}
		/// <summary>
		/// As many columns as fit 120 pixels each, kept within the two bounds and the option count.
		/// </summary>
		private int GetColumnsCount(int count) {
			int columns = Math.Min(HighColumnsCountBound, Math.Max(LowColumnsCountBound, ClientSize.Width / 120));
			return Math.Max(1, Math.Min(columns, Math.Max(1, count)));
		}
		private ArrayList GetOptionNames() {
			ArrayList names = new ArrayList();
			foreach(PropertyDescriptor property in TypeDescriptor.GetProperties(optionsObject))
				if(property.PropertyType == typeof(bool) && !property.IsReadOnly && property.IsBrowsable)
					names.Add(property.Name);
			if(SortEnumerator != null && SortEnumerator.IsEnum) {
				ArrayList ordered = new ArrayList();
				foreach(string name in Enum.GetNames(SortEnumerator))
					if(names.Contains(name)) {
						ordered.Add(name);
						names.Remove(name);
					}
				if(Sort) names.Sort();
				ordered.AddRange(names);
				return ordered;
			}
			if(Sort) names.Sort();
			return names;
		}
	}
}
