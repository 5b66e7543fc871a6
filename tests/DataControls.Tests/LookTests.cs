/*
 * Checks that a look-and-feel controller's styles reach the button, editor and label in its page,
 * that a skin saved by one page restores the same styles in another, and that the licence context
 * decides the trial banner. It also checks that control layouts save and load only the properties
 * marked for layout. LookPage keeps the saved skin and the licence context in statics of the
 * host's application domain, so one request's save is read by the next, and the tests switch the
 * licence context through PageHost.Invoke.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxDataControls;
using Xunit;

namespace DataControls.Tests {
	// A look-and-feel controller with a button, an editor and a label; the skin saved by one page is loaded by the next.
	public class LookPage : TestPage {
		/// <summary>
		/// Written by the Save click and read by a later request with load in the query.
		/// </summary>
		public static byte[] Skin;
		protected override void CreateControls() {
			ASPxLookAndFeelController controller = Add(new ASPxLookAndFeelController(), "Controller");
			ASPxButton save = Add(new ASPxButton(), "Save");
			Add(new ASPxTextBox(), "Text");
			Add(new ASPxLabel(), "Label").Text = "label";
			// Any styled value must differ from the controller's defaults, so the test can see it
			// reach the rendered tags.
			if(Request.QueryString["styled"] != null) {
				controller.LookAndFeel.Kind = LookAndFeelKind.Style3D;
				controller.LookAndFeel.ButtonStyle.BackColor = Color.LightSteelBlue;
				controller.LookAndFeel.EditorStyle.BackColor = Color.LightYellow;
				controller.LookAndFeel.LabelStyle.ForeColor = Color.DarkGreen;
			}
			save.Click += delegate {
				MemoryStream stream = new MemoryStream();
				controller.SaveAutoFormat(stream);
				Skin = stream.ToArray();
			};
			// The load is hooked to Load, after the controls are created, so the loaded skin
			// replaces the defaults before rendering.
			if(Request.QueryString["load"] != null)
				Load += delegate { controller.LoadAutoFormat(new MemoryStream(Skin)); };
		}
		// a saved licence key as a licence file compiled into the application gives it: "T" trial, "F" full; null: none (run time)
		class SavedKeyContext : LicenseContext {
			string key;
			public SavedKeyContext(string key) { this.key = key; }
			public override string GetSavedLicenseKey(Type type, Assembly resourceAssembly) { return key; }
		}
		/// <summary>
		/// The host's own run-time context, captured on the first call so that passing null can
		/// restore it after a saved key was set.
		/// </summary>
		static LicenseContext runtime;
		public static void SetLicenceKey(string key) {
			if(runtime == null)
				runtime = LicenseManager.CurrentContext;
			LicenseManager.CurrentContext = key == null ? runtime : new SavedKeyContext(key);
		}
	}

	public class LookTests {
		[Fact]
		public void LookAndFeelStylesReachTheControls() {
			Browser browser = new Browser(typeof(LookPage));
			browser.Get();
			// Unstyled, the default kind gives buttons a solid border; Style3D makes it outset.
			Assert.Contains("border-style:Solid", Browser.Attribute(browser.Tag("Save"), "style"));
			browser.Get("styled=1");
			string button = Browser.Attribute(browser.Tag("Save"), "style");
			Assert.Contains("background-color:LightSteelBlue", button);
			Assert.Contains("border-style:Outset", button);
			Assert.Contains("background-color:LightYellow", Browser.Attribute(browser.Tag("Text"), "style"));
			Assert.Contains("color:DarkGreen", browser.Tag("Label"));
		}

		[Fact]
		public void SkinSavedByOnePageIsLoadedByAnother() {
			Browser browser = new Browser(typeof(LookPage));
			browser.Get("styled=1");
			browser.Post("Save", "CLICK");
			Browser next = new Browser(typeof(LookPage));
			next.Get("load=1");
			// The second page sets no styles itself, so equal style attributes show the skin
			// carried all of them.
			Assert.Equal(Browser.Attribute(browser.Tag("Save"), "style"), Browser.Attribute(next.Tag("Save"), "style"));
			Assert.Equal(Browser.Attribute(browser.Tag("Text"), "style"), Browser.Attribute(next.Tag("Text"), "style"));
		}

		[Fact]
		public void TheLicenceCheckDecidesTheTrialBanner() {
			Browser browser = new Browser(typeof(LookPage));
			try {
				Assert.DoesNotContain("TRIAL", browser.Get());
				PageHost.Instance.Invoke(typeof(LookPage), "SetLicenceKey", "T");
				Assert.Contains("trialNode.innerHTML = 'This application was created using the TRIAL version", browser.Get());
				PageHost.Instance.Invoke(typeof(LookPage), "SetLicenceKey", "F");
				Assert.DoesNotContain("TRIAL", browser.Get());
			} finally {
				PageHost.Instance.Invoke(typeof(LookPage), "SetLicenceKey", "F");
				PageHost.Instance.Invoke(typeof(LookPage), "SetLicenceKey", null);
			}
		}

		// A control's layout keeps the properties marked for it (size, read-only, text) and leaves the others (the data field).
		[Fact]
		public void LayoutRoundTripKeepsTheLayoutProperties() {
			string file = Path.GetTempFileName();
			try {
				ASPxTextBox saved = new ASPxTextBox();
				saved.Width = Unit.Pixel(300);
				saved.ReadOnly = true;
				saved.Text = "typed";
				saved.DataField = "Name";
				saved.SaveLayout(file);
				ASPxTextBox loaded = new ASPxTextBox();
				loaded.LoadLayout(file);
				Assert.Equal(Unit.Pixel(300), loaded.Width);
				Assert.True(loaded.ReadOnly);
				Assert.Equal("typed", loaded.Text);
				// DataField is not a layout property, so the loaded box keeps its default empty
				// field.
				Assert.Equal("", loaded.DataField);
			} finally {
				File.Delete(file);
			}
		}

		// An empty layout holds nothing to load: the control keeps its properties.
		[Fact]
		public void EmptyLayoutLoadsNothing() {
			ASPxTextBox box = new ASPxTextBox();
			box.Text = "typed";
			// An empty stream must leave the box untouched rather than clear its text.
			box.LoadLayout(new MemoryStream());
			Assert.Equal("typed", box.Text);
		}
	}
}
