/*
 * Grants component licenses. GetLicense first reuses a key saved in the license context or in a
 * static per-type cache, where "F" means full and "T" means trial. Without a saved key, it checks
 * registered serials for the Product codes at design time, and every other case becomes full. The
 * result is saved back to both stores, so later calls for the same type skip the registry check.
 */
namespace DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.About
{
	using System;
	using System.ComponentModel;
	using System.Collections;

	public class DXLicenseProvider: LicenseProvider
	{
		public override License GetLicense(LicenseContext context, 
			Type type, object instance, bool allowExceptions)
		{
			DXLicenseType licType = DXLicenseType.None;
			string key = GetSavedLicenseKey(context, type);
			if (key != null && key != "") 
			{
				licType = ParseKey(key);
			}
			if (licType == DXLicenseType.None) 
			{
				if (context.UsageMode == LicenseUsageMode.Designtime && Product != null) 
				{
					// Any accepted serial gives Full, and no serial gives Trial.
					licType = Utility.Get(Product) == "" ? DXLicenseType.Trial : DXLicenseType.Full;
				} 
				else 
				{
					// At run time, or when Product is null as in this base class, the license is
					// always Full.
					licType = DXLicenseType.Full;
				}
			}
			key = EncodeKey(licType);
			if (key != null) SetSavedLicenseKey(context, type, key);
			return licType == DXLicenseType.None ? null : new DXLicense(licType);
		}
		/// <summary>
		/// Shared by all provider instances and keyed by assembly-qualified type name; entries last
		/// for the life of the process.
		/// </summary>
		static private Hashtable keys = new Hashtable();
		private string GetSavedLicenseKey(LicenseContext context, Type type) 
		{
			object key;
			key=context.GetSavedLicenseKey(type, null);
			if (key == null) key = keys[type.AssemblyQualifiedName];
			return key != null ? key.ToString() : null;
		}
		private void SetSavedLicenseKey(LicenseContext context, Type type, string key) 
		{
			if (key == null) return;
			keys[type.AssemblyQualifiedName] = key;
			context.SetSavedLicenseKey(type, key);
		}
		protected virtual DXLicenseType ParseKey(string key) 
		{
			if (key == "F") return DXLicenseType.Full;
			else if (key == "T") return DXLicenseType.Trial;
			return DXLicenseType.None;
		}
		protected virtual string EncodeKey(DXLicenseType licType) 
		{
			return licType == DXLicenseType.Full ? "F" :
				licType == DXLicenseType.Trial ? "T" :
				null;
		}
		/// <summary>
		/// The codes of Kind, so null here: a derived provider overrides this with its codes, or Kind,
		/// to turn on the serial check.
		/// </summary>
		protected virtual int[] Product 
		{
			get 		 
			{
				return Utility.GetProductCodes(Kind);
			}
		}
		/// <summary>
		/// Default here, which has no codes; a derived provider names its product instead of listing
		/// codes.
		/// </summary>
		protected virtual ProductKind Kind 
		{
			get { return ProductKind.Default; }
		}
	}
	public enum DXLicenseType { None, Trial, Full }
	public class DXLicense: License
	{
		DXLicenseType licType;
		public DXLicense(DXLicenseType licType) 
		{
			this.licType = licType;		
		}
		public DXLicenseType LicType 
		{ 
			get { return licType; } 
		} 
		 
		/// <summary>
		/// Fixed text; the license kind is carried by LicType.
		/// </summary>
		public override string LicenseKey 
		{ 
			get { return "Key"; } 
		} 
		 
		public override void Dispose() 
		{ 
		} 
	}
}
