/*
 * Loads an optional printing assembly by partial name once, in the static constructor, and records
 * whether it was found. Print and preview both go through CreateLink, which lazily creates one
 * shared printing-system object, builds a link object from the same assembly, binds the printing
 * system and the printable component to it by reflection, and generates the document. Each step
 * returns quietly when the assembly, the printable or a created object is missing, so callers need
 * no checks of their own.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Drawing.Printing;

namespace DevExpress.Web.ASPxDataControls.Design.WinControls.XtraPrinting 
{
	public class PrintHelper
	{		
		/// <summary>
		/// Set only in the static constructor, so it stays fixed for the life of the process.
		/// </summary>
		static bool isPrintingAvailable;

		static Assembly printingAssembly;

		static object ps;

		static PrintHelper() {
			ps = null;
			printingAssembly = Assembly.LoadWithPartialName("DevExpress.Web.ASPxDataControls.Design.WinControls.XtraPrinting3");
			isPrintingAvailable = (printingAssembly != null);
		}

		public static bool IsPrintingAvailable{
			get {
				return isPrintingAvailable;
			}
		}
		
		protected static void CreatePS() {
			if(printingAssembly == null) return;
			// The printing system is created once and reused by every later link.
			if(ps != null) return ;
			ps = printingAssembly.CreateInstance("DevExpress.Web.ASPxDataControls.Design.WinControls.XtraPrinting.PrintingSystem");
		}

		protected static object CreateLink(IPrintable printable) {
			if(printable == null ) return null;
			CreatePS();
			if(ps == null) return null;
			object link = printingAssembly.CreateInstance("DevExpress.Web.ASPxDataControls.Design.WinControls.XtraPrinting.PrintableComponentLink");
			if(link == null) return null;
			Type linkType = link.GetType();
			// Members are bound by name at run time, so these calls compile without a reference to
			// the printing assembly.
			linkType.InvokeMember("PrintingSystem", BindingFlags.SetProperty, null, link, new object[]{ps});
			linkType.InvokeMember("Component", BindingFlags.SetProperty, null, link, new object[] {printable});
			// The document is built only after both properties are set.
			linkType.InvokeMember("CreateDocument", BindingFlags.InvokeMethod, null, link, null);
			return link;
		}

		public static void ShowPreview(IPrintable printable) {
			object link = CreateLink(printable);
			if(link != null) {
				link.GetType().InvokeMember("ShowPreview", BindingFlags.InvokeMethod, null,  link, null);
			}
		}
		public static void Print(IPrintable printable) {
			object link = CreateLink(printable); 
			if(link != null) {
                // Print is invoked on the shared printing system, not on the link; the link only
                // binds and builds the document beforehand.
                ps.GetType().InvokeMember("Print", BindingFlags.InvokeMethod, null,  ps, null);				
			}
		}
	}
}
