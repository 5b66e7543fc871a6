/*
 * Supplies three helpers: a property descriptor that mirrors another descriptor but forces its
 * designer serialization visibility, a table row whose control lookup tries its ASPx cells first,
 * and a browser classifier driven by substrings of the user-agent string. The descriptor passes
 * every value operation to the wrapped descriptor, so only how the designer persists the property
 * changes.
 */
using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DevExpress.Web.ASPxDataControls.Internal {
	public sealed class ColumnsPropertyDescriptor: PropertyDescriptor {
		private PropertyDescriptor parentPropertyDescriptor;
		private bool visible;

		public ColumnsPropertyDescriptor(PropertyDescriptor parentPropertyDescriptor, bool vis): base(parentPropertyDescriptor) {
			this.parentPropertyDescriptor = parentPropertyDescriptor;
			this.visible = vis;
		}
		public override System.ComponentModel.AttributeCollection Attributes {
			get {
				// Copies the parent's attributes one for one, swapping only an attribute whose
				// exact type is DesignerSerializationVisibilityAttribute for Visible or Hidden per
				// the constructor flag; if the parent has no such attribute, none is added.
				Attribute[] attrs = new Attribute[parentPropertyDescriptor.Attributes.Count];
				for (int i = 0; i < attrs.Length; i++) {
					if (parentPropertyDescriptor.Attributes[i].GetType() == typeof(DesignerSerializationVisibilityAttribute)) {
						DesignerSerializationVisibility dsv = visible ? DesignerSerializationVisibility.Visible : DesignerSerializationVisibility.Hidden;
						attrs[i] = new DesignerSerializationVisibilityAttribute(dsv);
					}
					else {
						attrs[i] = parentPropertyDescriptor.Attributes[i];
					}
				}
				return new System.ComponentModel.AttributeCollection(attrs);
			}
		}
		public override Type ComponentType { get { return parentPropertyDescriptor.ComponentType; } }
		public override bool IsReadOnly { get { return parentPropertyDescriptor.IsReadOnly; } }
		public override Type PropertyType { get { return parentPropertyDescriptor.PropertyType; } }
		public override bool CanResetValue(object component) { return parentPropertyDescriptor.CanResetValue(component); }
		public override object GetValue(object component) { return parentPropertyDescriptor.GetValue(component); }
		public override void ResetValue(object component) { parentPropertyDescriptor.ResetValue(component); }
		public override void SetValue(object component, object value) { parentPropertyDescriptor.SetValue(component, value); }
		public override bool ShouldSerializeValue(object component) { return parentPropertyDescriptor.ShouldSerializeValue(component); }
	}
}

namespace DevExpress.Web.ASPxDataControls {
	public class ASPxTableRow: TableRow, INamingContainer {
		protected WebControl fOwner;
		public ASPxTableRow(WebControl owner) : base() {
			fOwner = owner;
		}
		/// <summary>
		/// Asks each ASPxTableCellBase child in order and returns the first hit, so a control
		/// inside a cell is found before the row's own naming-container lookup runs.
		/// </summary>
		public override Control FindControl(string id) {
			for(int i=0; i<Controls.Count; i++) {
				if(Controls[i] is ASPxTableCellBase) {
					Control ctrl = Controls[i].FindControl(id);
					if(ctrl!=null) return ctrl;
				}
			}
			return base.FindControl(id);
		}
	}

	public class Browser {
		public Browser(BrowserType browserType) {
		  this.browserType = browserType;
		}
		/// <summary>
		/// userAgent must not be null. Tests run in order and the first match wins, so
		/// BrowserType.Opera is chosen even when the string also contains msie; for example
		/// "Mozilla/4.0 (compatible; MSIE 7.0)" lowercases, contains "msie 7" and becomes
		/// BrowserType.IE6.
		/// </summary>
		public Browser(string userAgent) {	// case-insensitive
			userAgent = userAgent.ToLower(System.Globalization.CultureInfo.InvariantCulture);
			if(userAgent.IndexOf("opera")>-1) {
				browserType = BrowserType.Opera;
			} else if(userAgent.IndexOf("safari")>-1) {
				browserType = BrowserType.Safari;
			} else if(userAgent.IndexOf("msie 5.5")>-1 || userAgent.IndexOf("msie 6")>-1 || userAgent.IndexOf("msie 7")>-1) {
				browserType = BrowserType.IE6;
			} else if(userAgent.IndexOf("msie")>-1 && userAgent.IndexOf("msie 5.5")==-1 && userAgent.IndexOf("msie 6")==-1) {
				browserType = BrowserType.IE4;
			} else if(userAgent.IndexOf("mozilla/4")>-1 && userAgent.IndexOf("msie")==-1) {
				browserType = BrowserType.Netscape4;
			} else if(userAgent.IndexOf("mozilla/5")>-1 && userAgent.IndexOf("safari")>-1) {
				browserType = BrowserType.Safari;
			} else if(userAgent.IndexOf("mozilla/5")>-1 && userAgent.IndexOf("netscape6")>-1) {
				browserType = BrowserType.Netscape6;
			} else if(userAgent.IndexOf("mozilla/5")>-1 && userAgent.IndexOf("netscape/7")>-1) {
				browserType = BrowserType.Netscape7;
			} else if(userAgent.IndexOf("mozilla/5")>-1 && userAgent.IndexOf("netscape6")==-1 && userAgent.IndexOf("netscape/7")==-1) {
				browserType = BrowserType.Mozilla;
			} else {
				browserType = BrowserType.Unknown;
			}
		}
		BrowserType browserType = BrowserType.Unknown;
		[Description("For internal use only.")]
		public BrowserType BrowserType { get { return browserType; } }
	}
}
