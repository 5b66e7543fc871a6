/*
 * A dialog that edits an object value as text of a chosen type (String, Int32, Decimal, Double,
 * Boolean, DateTime, or none for null). OK is accepted only when the text converts to the chosen
 * type; EditValue then holds the converted value.
 */
namespace DevExpress.Web.ASPxDataControls.Design {
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Globalization;
	using System.Windows.Forms;

	/// <summary>
	/// Each combo box item's index matches its type's index in types, so SelectedType can read the
	/// array with SelectedIndex directly.
	/// </summary>
	public class ObjectEditor : System.Windows.Forms.Form {
		/// <summary>
		/// The trailing null entry appears as "(null)" in the combo box; choosing it makes OK
		/// return null without reading the text box.
		/// </summary>
		private static readonly Type[] types = new Type[] { typeof(string), typeof(int), typeof(decimal), typeof(double), typeof(bool), typeof(DateTime), null };
		private System.Windows.Forms.ComboBox cbType;
		private System.Windows.Forms.TextBox tbValue;
		private System.Windows.Forms.Button bOk;
		private System.Windows.Forms.Button bCancel;
		private object editValue;

		public ObjectEditor(object value) {
			editValue = value;
			Text = "Object Editor";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(300, 104);
			cbType = new ComboBox();
			cbType.DropDownStyle = ComboBoxStyle.DropDownList;
			cbType.SetBounds(8, 8, 284, 21);
			foreach(Type type in types)
				cbType.Items.Add(type == null ? "(null)" : type.Name);
			cbType.SelectedIndexChanged += new EventHandler(cbType_SelectedIndexChanged);
			tbValue = new TextBox();
			tbValue.SetBounds(8, 40, 284, 20);
			bOk = new Button();
			bOk.Text = "OK";
			bOk.SetBounds(132, 72, 75, 24);
			bOk.Click += new EventHandler(bOk_Click);
			bCancel = new Button();
			bCancel.Text = "Cancel";
			bCancel.DialogResult = DialogResult.Cancel;
			bCancel.SetBounds(217, 72, 75, 24);
			Controls.AddRange(new Control[] { cbType, tbValue, bOk, bCancel });
			AcceptButton = bOk;
			CancelButton = bCancel;
			// A null value selects the last "(null)" entry. A value whose type is not listed, such
			// as a long, gets -1 from IndexOf and falls back to String at index 0. The handler is
			// hooked before SelectedIndex is set, so this first selection already enables or
			// disables the text box.
			int index = value == null ? types.Length - 1 : Array.IndexOf(types, value.GetType());
			cbType.SelectedIndex = index < 0 ? 0 : index;
			// The text is written in the current culture, the same culture the converter parses
			// with when OK is pressed.
			if(value != null) tbValue.Text = Convert.ToString(value, CultureInfo.CurrentCulture);
		}

		public object EditValue {
			get { return editValue; }
		}

		private Type SelectedType {
			get { return types[cbType.SelectedIndex]; }
		}
		/// <summary>
		/// Choosing "(null)" disables the text box, because there is nothing to type for a null
		/// result.
		/// </summary>
		private void cbType_SelectedIndexChanged(object sender, EventArgs e) {
			tbValue.Enabled = SelectedType != null;
		}
		private void bOk_Click(object sender, EventArgs e) {
			try {
				// If conversion throws, the assignment never happens, so editValue keeps its
				// earlier value. The early return leaves DialogResult unset, so the dialog stays
				// open for another try.
				editValue = SelectedType == null ? null : TypeDescriptor.GetConverter(SelectedType).ConvertFromString(null, CultureInfo.CurrentCulture, tbValue.Text);
			}
			catch(Exception ex) {
				MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			// bOk has no DialogResult of its own, so the form closes only here, after a successful
			// conversion.
			DialogResult = DialogResult.OK;
		}
	}
}
