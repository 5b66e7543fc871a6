/*
 * Describes a product for the about box and reports whether the grid and editors run under a
 * registered licence, which decides the stage ShowAbout passes.
 */
using System;
using System.ComponentModel;
using DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.About;

namespace DevExpress.Web.ASPxDataControls.Design
{
	public class ProductInfo
	{
		private string title;
		private ProductKind kind;
		private Type versionType;
		/// <summary>
		/// No shown code sets isBetaVersion, so IsBetaVersion always returns false.
		/// </summary>
		private bool isBetaVersion = false;
		private ProductInfoStage stage = ProductInfoStage.Trial;

		public ProductInfo(string title, Type versionType) :
			this(title, versionType, ProductKind.Default) {}

		public ProductInfo(string title, Type versionType, ProductKind kind, ProductInfoStage stage)
		{
			this.stage = stage;
			this.title = title;
			this.kind = kind;
			this.versionType = versionType;
		}
		public ProductInfo(string title, Type versionType, ProductKind kind) : 
			this(title, versionType, kind, ProductInfoStage.Trial)
		{}

		public bool IsBetaVersion
		{
			get { return isBetaVersion; }
		}

		public string Title
		{
			get { return title; }
		}

		public ProductKind Kind
		{
			get { return kind; }
			set { kind = value; }
		}

		public Type VersionType
		{
			get { return versionType; }
		}

		public ProductInfoStage Stage
		{
			get { return stage; }
		}
	}

	public class LicenseHelper
	{
		public static bool CheckLicense() 
		{
			DXLicense license = LicenseManager.Validate(typeof(ASPxWebControl), 0) as DXLicense;
			// True only for a DXLicense other than Trial; a null result or another licence type
			// counts as unlicensed.
			return (license != null && license.LicType != DXLicenseType.Trial);
		}

		public static void ShowAbout()
		{
			// Title, type and kind are the same either way; only the stage follows the licence
			// check.
			if(!CheckLicense())
				AboutSN.Show("ASPxGrid and Editors",
					typeof(ASPxWebControl), ProductKind.ASPxGrid, ProductInfoStage.Trial);
			else
				AboutSN.Show("ASPxGrid and Editors",
					typeof(ASPxWebControl), ProductKind.ASPxGrid, ProductInfoStage.Registered);
		}

	}

	public class ASPxControlLicenseProvider : DXLicenseProvider 
	{
		/// <summary>
		/// Reports the grid product kind to the base provider.
		/// </summary>
		protected override ProductKind Kind 
		{
			get { return ProductKind.ASPxGrid; }
		}
	}

}
