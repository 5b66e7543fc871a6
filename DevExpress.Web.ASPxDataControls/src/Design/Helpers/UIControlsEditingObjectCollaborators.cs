/*
 * Binds WinForms editor controls to named properties of one object through reflection, so values
 * can move both ways. Each collaborator pairs a control with a property name and remembers the
 * text of the last value written into the control. The manager copies property values into the
 * controls, and copies a control's value back only when its converted value differs from that
 * remembered text. A factory chooses an assigner by control type to read and write the control's
 * value; unknown controls get one that reads null and ignores writes. The manager can also
 * snapshot every property value and restore the snapshot later.
 */
using System;
using System.Reflection;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Web.ASPxDataControls.Design.UIControls;

namespace DevExpress.Web.ASPxDataControls.Design.Helpers {
	/// <summary>
	/// A thin wrapper over an ArrayList: order is insertion order, duplicates are allowed, and the
	/// indexer returns null for items that are not collaborators.
	/// </summary>
	public class UIControlsEditingObjectCollaboratorCollection: System.Collections.ICollection {
		ArrayList al = null;

		public UIControlsEditingObjectCollaboratorCollection() : base() {
			al = new ArrayList();
		}
	
		public UIControlsEditingObjectCollaborator Add(UIControlsEditingObjectCollaborator collaborator) {
			al.Add(collaborator);
			return collaborator;
		}
		public void AddRange(ICollection collection) {
			al.AddRange(collection);
		}
		/// <summary>
		/// Returns the first collaborator whose control Equals ctrl, or null if there is none.
		/// </summary>
		public UIControlsEditingObjectCollaborator FindByControl(Control ctrl) {
			for(int i = 0; i < al.Count; i++) {
				UIControlsEditingObjectCollaborator item = al[i] as UIControlsEditingObjectCollaborator;
				if(item.UIControl.Equals(ctrl))
					return item;
			}
			return null;
		}
		public void Remove(UIControlsEditingObjectCollaborator collaborator) {
			al.Remove(collaborator);
		}
		public UIControlsEditingObjectCollaborator this[int index] {
			get { return al[index] as UIControlsEditingObjectCollaborator; }
		}
		bool ICollection.IsSynchronized {
			get { return al.IsSynchronized; }
		}
		object ICollection.SyncRoot {
			get { return al.SyncRoot; }
		}
		public int Count {
			get { return al.Count; }
		}
		IEnumerator IEnumerable.GetEnumerator() {
			return al.GetEnumerator();
		}
		void ICollection.CopyTo(Array array, int index) {
			al.CopyTo(array, index);
		}
		/// <summary>
		/// Replaces the contents with a shallow copy of dist's list. Both collections then share
		/// the same collaborator objects, but later adds or removes on one do not affect the other.
		/// </summary>
		public void Assign(UIControlsEditingObjectCollaboratorCollection dist) {
			al.Clear();
			al = dist.al.Clone() as ArrayList;
		}
	}
	public class UIControlsEditingObjectCollaborator {
		private Control ctrl;
		private string propertyName;
		/// <summary>
		/// Holds the text form of the value that AssignUIControl last wrote into the control;
		/// IsChanged compares against it.
		/// </summary>
		private string oldValue;
		
		public Control UIControl {
			get { return ctrl; }
		}
		public string PropertyName {
			get { return propertyName; }
		}
		/// <summary>
		/// Defaults to object until the manager's Add sets it from reflection; GetTypedValue
		/// converts to this type.
		/// </summary>
		public Type PropertyType {
			get { return propertyType; }
			set {
				if(propertyType == value) return;
				propertyType = value;
			}
		}
		/// <summary>
		/// Compares text forms, so values of different types can be matched. Example: the int 5 was
		/// assigned, so oldValue is "5"; a text box still showing "5" converts to the int 5, whose
		/// text "5" is equal, so nothing has changed. Comparer.Default ranks null below any string,
		/// so null against "" counts as a change.
		/// </summary>
		public bool IsChanged {
			get {
				object typedValue = GetTypedValue();
				string newValue = typedValue != null ? typedValue.ToString() : null;
				bool result = Comparer.Default.Compare(oldValue, newValue) != 0;
				return result;
			}
		}
		Type propertyType = typeof(object);
		public UIControlsEditingObjectCollaborator(Control ctrl, string propertyName, Type propertyType) : this(ctrl, propertyName) {
			this.propertyType = propertyType;
		}
		public UIControlsEditingObjectCollaborator(Control ctrl, string propertyName) {
			this.ctrl = ctrl;
			this.propertyName = propertyName;
		}

		/// <summary>
		/// Records oldValue before writing, so a later IsChanged reports no change unless the
		/// control's value differs. If the assigner alters the value, as the date picker does with
		/// out-of-range dates, IsChanged reports a change.
		/// </summary>
		public void AssignUIControl(object value) {
			if(value == null)
				oldValue = null;
			else oldValue = value.ToString();
			// A new assigner is created on each call and chosen by the control's runtime type.
			UIControlAssignerBase assigner = UIControlAssignerBase.CreateControlAssigner(UIControl);
			assigner.SetValue(value);
		}
		public object GetUIControlValue() {
			UIControlAssignerBase assigner = UIControlAssignerBase.CreateControlAssigner(UIControl);
			return assigner.GetValue();
		}
		/// <summary>
		/// Returns the control's value unchanged when its type already matches. Otherwise it tries
		/// the target type's converter from the value's type, then the value type's converter to
		/// the target type, and returns null if neither applies. Example: the text "12" with
		/// PropertyType int goes through Int32Converter and comes back as 12.
		/// </summary>
		public object GetTypedValue() {
			object ctrlValue = GetUIControlValue();
			object result = null;
			if(PropertyType == ctrlValue.GetType()) return ctrlValue;
			TypeConverter propertyConverter = TypeDescriptor.GetConverter(PropertyType);
			if(propertyConverter.CanConvertFrom(ctrlValue.GetType()))
				result = propertyConverter.ConvertFrom(ctrlValue);
			if(result == null) {
				propertyConverter = TypeDescriptor.GetConverter(ctrlValue.GetType());
				if(propertyConverter.CanConvertTo(PropertyType))
					result = propertyConverter.ConvertTo(ctrlValue, PropertyType);
			}
			return result;
		}
		public void AddToolTip(ToolTip toolTipController, string toolTip) {
			toolTipController.SetToolTip(UIControl, toolTip);
		}
	}
	public class UIControlsEditingObjectCollaboratorManager {
		private object propertiesOwner = null;
		/// <summary>
		/// Filled by SaveData with one entry per collaborator in collection order; LoadData reads
		/// it back by the same indexes.
		/// </summary>
		private ArrayList dataStore = null;
		private UIControlsEditingObjectCollaboratorCollection collaborators;
		private string name = String.Empty;
		private ToolTip toolTipController;

		public string Name {
			get { return name; }
		}
		private ArrayList DataStore {
			get {
				if(dataStore == null) dataStore = new ArrayList();
				return dataStore;
			}
		}
		private UIControlsEditingObjectCollaboratorCollection Collaborators {
			get {
				if(collaborators == null) collaborators = new UIControlsEditingObjectCollaboratorCollection();
				return collaborators;
			}
		}
		public int CollaboratorsCount {
			get { return Collaborators.Count; }
		}
		public UIControlsEditingObjectCollaboratorManager(object propertiesOwnerObject, ToolTip toolTipController) {
			this.propertiesOwner = propertiesOwnerObject;
			this.toolTipController = toolTipController;
		}
		public UIControlsEditingObjectCollaboratorManager(string managerName, object propertiesOwnerObject, ToolTip toolTipController) : this(propertiesOwnerObject, toolTipController) {
			name = managerName;
		}
		/// <summary>
		/// Looks up a public property of that name on the owner's runtime type; if there is none,
		/// the collaborator is not added and null is returned. Otherwise PropertyType is set, and a
		/// DescriptionAttribute (inherited ones included) becomes the control's tooltip.
		/// </summary>
		public UIControlsEditingObjectCollaborator Add(UIControlsEditingObjectCollaborator collaborator) {
			PropertyInfo info = propertiesOwner.GetType().GetProperty(collaborator.PropertyName);
			if(info == null) return null;
			collaborator.PropertyType = info.PropertyType;
			object[] attributes = info.GetCustomAttributes(typeof(DescriptionAttribute), true);
			if(attributes.Length > 0) {
				DescriptionAttribute description = attributes[0] as DescriptionAttribute;
				collaborator.AddToolTip(toolTipController, description.Description);
			}
			return Collaborators.Add(collaborator);
		}
		public UIControlsEditingObjectCollaborator Add(Control ctrl, string propertyName) {
			return Add(new UIControlsEditingObjectCollaborator(ctrl, propertyName));
		}
		/// <summary>
		/// Unlike the single-item Add, this does no property lookup, so each entry keeps its
		/// current PropertyType and gets no tooltip.
		/// </summary>
		public void Add(UIControlsEditingObjectCollaboratorCollection collection) {
			Collaborators.AddRange(collection);
		}
		public void RemoveCollaboratorByControl(Control ctrl) {
			UIControlsEditingObjectCollaborator collab = Collaborators.FindByControl(ctrl);
			if(collab != null) Collaborators.Remove(collab);
		}
		public void AssignCollaborators(UIControlsEditingObjectCollaboratorCollection collaborators) {
			Collaborators.Assign(collaborators);
		}
		/// <summary>
		/// Matches by reference, whereas FindByControl uses Equals.
		/// </summary>
		public string GetPropertyNameByControl(Control ctrl) {
			for(int i = 0; i < Collaborators.Count; i++)
				if(Collaborators[i].UIControl == ctrl)
					return Collaborators[i].PropertyName;
			return null;
		}
		/// <summary>
		/// With true, every property value is pushed into its control and the result stays false.
		/// With false, only changed controls are written back, and the result is true if any was.
		/// Calling SendDataToProperty before the || keeps it running for every collaborator even
		/// after one has returned true.
		/// </summary>
		public bool ExchangeData(bool isToUIControls) {
			bool result = false;
			for(int i = 0; i < Collaborators.Count; i++) {
				if(isToUIControls)
					SendDataToUIControl(Collaborators[i]);
				else
					result = SendDataToProperty(Collaborators[i]) || result;
			}
			return result;
		}
		private void SendDataToUIControl(UIControlsEditingObjectCollaborator collaborator) {
			object propertyValue = GetProperty(collaborator);
			collaborator.AssignUIControl(propertyValue);
		}
		/// <summary>
		/// After the property is set, the control is reloaded from the property, so it shows the
		/// value as the owner stored it and the next IsChanged is false.
		/// </summary>
		private bool SendDataToProperty(UIControlsEditingObjectCollaborator collaborator) {
			if(collaborator.IsChanged) {
				SetProperty(collaborator);
				SendDataToUIControl(collaborator);
				return true;
			}
			return false;
		}
		/// <summary>
		/// Sets each bound property to null but leaves the controls as they are.
		/// </summary>
		public void ClearProperties() {
			foreach(UIControlsEditingObjectCollaborator sr in Collaborators) {
				SetProperty(sr.PropertyName, null);
			}
		}
		public void SetProperty(string propertyName, object value) {
			DesignUtils.SetObjectPropertyValue(propertiesOwner, propertyName, value);
		}
		private void SetProperty(UIControlsEditingObjectCollaborator collaborator) {
			SetProperty(collaborator.PropertyName, collaborator.GetTypedValue());
		}
		private object GetProperty(UIControlsEditingObjectCollaborator collaborator) {
			return DesignUtils.GetObjectPropertyValue(propertiesOwner, collaborator.PropertyName);
		}
		public void SaveData() {
			DataStore.Clear();
			for(int i = 0; i < Collaborators.Count; i++)
				DataStore.Add(GetProperty(Collaborators[i]));
		}
		/// <summary>
		/// SaveData must have run on the same collaborators, because entries are matched by index.
		/// Each snapshot value goes into its control first and is then written back to the property
		/// in its converted form.
		/// </summary>
		public void LoadData() {
			for(int i = 0; i < Collaborators.Count; i++) {
				Collaborators[i].AssignUIControl(DataStore[i]);
				SetProperty(Collaborators[i]);
			}
		}
	}
	internal abstract class UIControlAssignerBase {
		public abstract object GetValue();
		public abstract void SetValue(object val);

		protected Control ctrl = null;
		protected UIControlAssignerBase(Control ctrl) {
			this.ctrl = ctrl;
		}
		/// <summary>
		/// The checks run in order and the first matching type wins; a control of any other type
		/// gets the null assigner.
		/// </summary>
		public static UIControlAssignerBase CreateControlAssigner(Control ctrl) {
			if(ctrl is CheckBox) return new CheckBoxUIControlAssigner(ctrl);
			if(ctrl is TextBoxBase) return new TextBoxUIControlAssigner(ctrl);
			if(ctrl is NumericUpDown) return new NumericUpDownUIControlAssigner(ctrl);
			if(ctrl is ListControl) return new ListControlUIControlAssigner(ctrl);
			if(ctrl is DateTimePicker) return new DateTimePickerUIControlAssigner(ctrl);
			if(ctrl is UrlPicker)
				return new UrlPickerUIControlAssigner(ctrl);
			if(ctrl is ColorPicker)
				return new ColorPickerUIControlAssigner(ctrl);
			return new NullUIControlAssigner(ctrl);
		}
	}
	/// <summary>
	/// Used for unsupported controls: writes are ignored and reads return null.
	/// </summary>
	internal class NullUIControlAssigner: UIControlAssignerBase {
		public NullUIControlAssigner(Control ctrl) : base(ctrl) {}
		public override object GetValue() {
			return null;
		}
		public override void SetValue(object val) {}
	}
	internal class CheckBoxUIControlAssigner: UIControlAssignerBase {
		public CheckBoxUIControlAssigner(Control ctrl) : base(ctrl) {}
		public override object GetValue() {
			return (ctrl as CheckBox).Checked;
		}
		/// <summary>
		/// Expects a bool; the unboxing cast fails for any other value.
		/// </summary>
		public override void SetValue(object val) {
			(ctrl as CheckBox).Checked = (bool)val;
		}
	}
	internal class TextBoxUIControlAssigner: UIControlAssignerBase {
		public TextBoxUIControlAssigner(Control ctrl) : base(ctrl) {}
		public override object GetValue() {
			return (ctrl as TextBoxBase).Text;
		}
		/// <summary>
		/// Null becomes an empty string and other values use ToString; GetTypedValue later converts
		/// this text back to the property type.
		/// </summary>
		public override void SetValue(object val) {
			(ctrl as TextBoxBase).Text = val != null ? val.ToString() : "";
		}
	}
	internal class NumericUpDownUIControlAssigner: UIControlAssignerBase {
		public NumericUpDownUIControlAssigner(Control ctrl) : base(ctrl) {}
		public override object GetValue() {
			return (ctrl as NumericUpDown).Value;
		}
		/// <summary>
		/// Convert.ToDecimal turns null into 0, and the NumericUpDown Value setter throws for
		/// values outside its Minimum to Maximum range.
		/// </summary>
		public override void SetValue(object val) {
			decimal convertedVal = Convert.ToDecimal(val);
			(ctrl as NumericUpDown).Value = convertedVal;
		}
	}
	internal class ListControlUIControlAssigner: UIControlAssignerBase {
		public ListControlUIControlAssigner(Control ctrl) : base(ctrl) {}
		public override object GetValue() {
			return (ctrl as ListControl).Text;
		}
		public override void SetValue(object val) {
			if(val != null)
				(ctrl as ListControl).Text = val.ToString();
			else
				(ctrl as ListControl).Text = "";
		}
	}
	internal class DateTimePickerUIControlAssigner: UIControlAssignerBase {
		public DateTimePickerUIControlAssigner(Control ctrl) : base(ctrl) {}
		public override object GetValue() {
			return ((DateTimePicker)ctrl).Value;
		}
		/// <summary>
		/// Dates before MinDate or after MaxDate are replaced with the current time rather than
		/// rejected, and the casts require a DateTime.
		/// </summary>
		public override void SetValue(object val) {
			if((DateTime)val < ((DateTimePicker)ctrl).MinDate)
				((DateTimePicker)ctrl).Value = System.DateTime.Now;
			else
				if((DateTime)val > ((DateTimePicker)ctrl).MaxDate)
					((DateTimePicker)ctrl).Value = System.DateTime.Now;
				else
					((DateTimePicker)ctrl).Value = (DateTime)val;
		}
	}
	internal class UrlPickerUIControlAssigner: UIControlAssignerBase {
		public UrlPickerUIControlAssigner(Control ctrl) : base(ctrl) {}
		public override object GetValue() {
			return ((UrlPicker)ctrl).Text;
		}
		/// <summary>
		/// Handled like a text box: null becomes an empty string, other values use ToString.
		/// </summary>
		public override void SetValue(object val) {
			((UrlPicker)ctrl).Text = val != null ? val.ToString() : "";
		}
	}
	internal class ColorPickerUIControlAssigner: UIControlAssignerBase {
		public ColorPickerUIControlAssigner(Control ctrl) : base(ctrl) {}
		public override object GetValue() {
			return ((ColorPicker)ctrl).Color;
		}
		/// <summary>
		/// The cast requires a Color value.
		/// </summary>
		public override void SetValue(object val) {
			((ColorPicker)ctrl).Color = (Color)val;
		}
	}
}
