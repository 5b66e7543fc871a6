/*
 * Stands in for the data-member picker of the Windows Forms designer (System.Design's internal
 * DesignBindingPicker and DesignBinding), which ExtDataMemberListEditor finds by name and drives by
 * reflection: the drop-down lists the data source's list members (a data set's tables, a list's
 * list-typed properties); a click selects one and closes the drop-down.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace System.Windows.Forms.Design {
	public class DesignBinding {
		object dataSource;
		string dataMember;

		public DesignBinding(object dataSource, string dataMember) {
			this.dataSource = dataSource;
			this.dataMember = dataMember;
		}
		public object DataSource { get { return dataSource; } }
		public string DataMember { get { return dataMember; } }
	}

	[ToolboxItem(false)]
	public class DesignBindingPicker : UserControl {
		ListBox members = new ListBox();
		IWindowsFormsEditorService edSvc;
		object dataSource;
		DesignBinding selectedItem;

		public DesignBindingPicker(ITypeDescriptorContext context, bool showDataSources, bool selectListMembers) {
			members.Dock = DockStyle.Fill;
			members.Click += new EventHandler(OnMemberClick);
			Controls.Add(members);
			Size = new System.Drawing.Size(200, 120);
		}
		public DesignBinding SelectedItem { get { return selectedItem; } }

		/// <summary>
		/// Fills the list with the list members of dataSource and selects the initial binding's member.
		/// </summary>
		public void Start(ITypeDescriptorContext context, IWindowsFormsEditorService edSvc, object dataSource, DesignBinding initialSelection) {
			this.edSvc = edSvc;
			this.dataSource = dataSource;
			selectedItem = null;
			members.Items.Clear();
			if(dataSource != null)
				foreach(PropertyDescriptor pd in ListBindingHelper.GetListItemProperties(dataSource))
					if(typeof(IList).IsAssignableFrom(pd.PropertyType) || typeof(IListSource).IsAssignableFrom(pd.PropertyType))
						members.Items.Add(pd.Name);
			if(initialSelection != null && initialSelection.DataMember != null)
				members.SelectedIndex = members.Items.IndexOf(initialSelection.DataMember);
		}
		public void End() {
			edSvc = null;
			dataSource = null;
		}
		void OnMemberClick(object sender, EventArgs e) {
			if(members.SelectedItem == null) return;
			selectedItem = new DesignBinding(dataSource, (string)members.SelectedItem);
			if(edSvc != null) edSvc.CloseDropDown();
		}
	}
}
