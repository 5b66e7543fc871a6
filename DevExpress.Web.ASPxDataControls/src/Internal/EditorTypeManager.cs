/*
 * Static lookups between EditorType values and EditorProperties types. A single table indexed by
 * the enum's integer value serves both directions.
 */
using System;

namespace DevExpress.Web.ASPxDataControls.Internal {
	public class EditorTypeManager {
		public static Type GetEditorPropertiesByEditorType(EditorType editorType) {
			// Returns null for a null slot. An integer outside the table throws
			// IndexOutOfRangeException.
			return editorPropertiesTypes[(int)editorType];
		}
		public static Type GetEditorPropertiesByDataType(Type dataType) {
			EditorType eType;
			if(dataType == typeof(bool))
				eType = EditorType.CheckBox;
			else if(dataType == typeof(DateTime))
				eType = EditorType.DateEdit;
			else
				eType = EditorType.TextBox;
			return GetEditorPropertiesByEditorType(eType);
		}
		/// <summary>
		/// Linear search for an exact type match, so typeof(DateEditProperties) at index 5 yields
		/// (EditorType)5. Subclasses and unlisted types yield Custom.
		/// </summary>
		public static EditorType GetEditorTypeByEditorPropertiesType(Type type) {
			for(int i = 0; i < editorPropertiesTypes.Length; i++)
				if(editorPropertiesTypes[i] != null && type == editorPropertiesTypes[i]) return (EditorType)i;
			return EditorType.Custom;
		}

		/// <summary>
		/// The first and last slots are null, and the search skips null slots.
		/// </summary>
		private static Type[] editorPropertiesTypes = new Type[] {
			null, typeof(ButtonEditProperties), typeof(BinaryImageProperties), typeof(CalendarProperties), typeof(CheckBoxProperties), typeof(DateEditProperties), typeof(DropDownListProperties), typeof(HyperLinkProperties), typeof(ImageProperties), typeof(LabelProperties), typeof(ListBoxProperties), typeof(LookupProperties), typeof(MemoProperties), typeof(RadioButtonListProperties), typeof(SpinEditProperties), typeof(TextBoxProperties), null
		};
	}
}
