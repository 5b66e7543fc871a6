using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Web.ASPxDataControls.Design;
using DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.About;
using Xunit;

namespace Design.Tests
{
	// Opens the About box as the designers' About verb does (under Xvfb) and reads the licence line it shows.
	public class AboutBoxTests
	{
		[Fact]
		public void UnregisteredDesignTimeCopyShowsTheEvaluationLine()
		{
			string title = null, line = null;
			Exception error = null;
			Thread ui = new Thread(() =>
			{
				LicenseContext saved = LicenseManager.CurrentContext;
				// Visual Studio checks the licence in a design-time context; no serial is stored on this machine.
				LicenseManager.CurrentContext = new DesigntimeLicenseContext();
				System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
				timer.Interval = 100;
				timer.Tick += delegate
				{
					foreach (Form form in Application.OpenForms)
						if (form is AboutSN)
						{
							timer.Stop();
							title = (string)Field(form, "text");
							line = LicenceLine(form);
							form.Close();
							return;
						}
				};
				try
				{
					timer.Start();
					Assert.False(LicenseHelper.CheckLicense());
					LicenseHelper.ShowAbout();
				}
				catch (Exception e) { error = e; }
				finally
				{
					timer.Dispose();
					LicenseManager.CurrentContext = saved;
				}
			});
			ui.SetApartmentState(ApartmentState.STA);
			ui.Start();
			Assert.True(ui.Join(TimeSpan.FromSeconds(60)), "the About box did not close");
			Assert.Null(error);
			Assert.EndsWith(" " + typeof(LicenseHelper).Assembly.GetName().Version, title);
			Assert.Equal("Unregistered evaluation copy", line);
		}

		// A serial shows in the box under the title; without one the box is hidden and the evaluation notice is painted there.
		static string LicenceLine(Form about)
		{
			Control serial = (Control)Field(about, "textBox1");
			if (serial.Visible) return serial.Text;
			return (bool)Field(about, "IsDemo") && !(bool)Field(about, "IsFree") ? (string)Field(about, "demo") : null;
		}

		static object Field(object o, string name)
		{
			return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
		}
	}
}
