// Stands in for the serialization helpers of the control maker's WinForms utility library that ViewStyle and
// ViewStyleCodeDomSerializer use: the XtraSerializableProperty marker and HashCodeDomSerializer, a designer
// code serializer that writes a keyed table as one "table.Add(key, value)" call per entry it is asked to keep.
using System;
using System.CodeDom;
using System.Collections;
using System.ComponentModel.Design.Serialization;

namespace DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Serializing {
	// Marks a property that the layout serializer saves and restores.
	[AttributeUsage(AttributeTargets.Property)]
	public class XtraSerializablePropertyAttribute : Attribute {
	}
}

namespace DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Serializers {
	public class HashCodeDomSerializer : CodeDomSerializer {
		protected virtual string AddMethodName { get { return "Add"; } }
		protected virtual bool IsNeedSerializeEntry(object value, DictionaryEntry entry) { return true; }
		// The table is reached through the expression of the property being serialized (ExpressionContext).
		public override object Serialize(IDesignerSerializationManager manager, object value) {
			ExpressionContext context = manager.Context[typeof(ExpressionContext)] as ExpressionContext;
			IEnumerable entries = value as IEnumerable;
			CodeStatementCollection statements = new CodeStatementCollection();
			if(context == null || entries == null) return statements;
			foreach(object item in entries) {
				if(!(item is DictionaryEntry)) continue;
				DictionaryEntry entry = (DictionaryEntry)item;
				if(!IsNeedSerializeEntry(value, entry)) continue;
				CodeExpression key = SerializeToExpression(manager, entry.Key);
				CodeExpression val = SerializeToExpression(manager, entry.Value);
				if(key != null && val != null)
					statements.Add(new CodeMethodInvokeExpression(context.Expression, AddMethodName, key, val));
			}
			return statements;
		}
	}
}
