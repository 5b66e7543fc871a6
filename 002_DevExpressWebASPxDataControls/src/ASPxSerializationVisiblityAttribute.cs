/*
 * Marks how a property is exposed to layout serialization, as one of the
 * ASPxSerializationVisiblity values. Shared instances exist for Visible, LayoutVisible and Hidden.
 * Equality depends only on the Visibility value, so any attribute whose value is Visible counts as
 * the default.
 */
using System;
namespace System.ComponentModel {
	public class ASPxSerializationVisiblityAttribute : System.Attribute {
		public static readonly ASPxSerializationVisiblityAttribute Default;
		public static readonly ASPxSerializationVisiblityAttribute Visible = new ASPxSerializationVisiblityAttribute(ASPxSerializationVisiblity.Visible);
		public static readonly ASPxSerializationVisiblityAttribute LayoutVisible = new ASPxSerializationVisiblityAttribute(ASPxSerializationVisiblity.LayoutVisible);
		public static readonly ASPxSerializationVisiblityAttribute Hidden = new ASPxSerializationVisiblityAttribute(ASPxSerializationVisiblity.Hidden);
		private ASPxSerializationVisiblity visibility;
		public ASPxSerializationVisiblity Visibility { get { return visibility; } }
		/// <summary>
		/// Default is assigned in the static constructor, which runs after all static field
		/// initializers, so Visible already exists when it is copied.
		/// </summary>
		static ASPxSerializationVisiblityAttribute() {
			Default = Visible;
		}
		public ASPxSerializationVisiblityAttribute(ASPxSerializationVisiblity visibility) {
			this.visibility = visibility;
		}
		/// <summary>
		/// Two distinct instances with the same Visibility are equal.
		/// </summary>
		public override bool Equals(object obj) {
			if(obj == this)
				return true;
			ASPxSerializationVisiblityAttribute attr = obj as ASPxSerializationVisiblityAttribute;
			return (attr != null) && (attr.Visibility == Visibility);
		}
		public override int GetHashCode() {
			return base.GetHashCode();
		}
		public override bool IsDefaultAttribute() {
			return Equals(Default);
		}
	}
}
namespace DevExpress.Web.ASPxDataControls.Internal {
	/// <summary>
	/// Carries an integer restore position for a property. Two instances are equal when their
	/// RestoreIndex values match.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class ASPxPropertyRestoreOrderAttribute : Attribute {
		private int restoreIndex;
		public ASPxPropertyRestoreOrderAttribute(int restoreIndex) {
			this.restoreIndex = restoreIndex;
		}
		public int RestoreIndex { get { return restoreIndex; } }
		public override bool Equals(object obj) {
			if(obj == this)
				return true;
			ASPxPropertyRestoreOrderAttribute attr = obj as ASPxPropertyRestoreOrderAttribute;
			return attr != null && attr.RestoreIndex == RestoreIndex;
		}
		public override int GetHashCode() {
			return base.GetHashCode();
		}
	}
}
