using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing.Design;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Design;
using DevExpress.Web.ASPxDataControls.Design.Helpers;
using DevExpress.Web.ASPxGrid;
using DevExpress.Web.ASPxGrid.Design;
using DesignHost;
using Xunit;

namespace DesignHost.Tests
{
	// The design-time forms, editors and converters, opened on controls sited on the Visual Studio stand-in's page
	// (under Xvfb); a timer acts on each dialog as the user would.
	public class DesignTimeTests
	{
		static Host Page(IComponent control, string name)
		{
			Host host = new Host("Default.aspx");
			host.Add(control, name);
			host.SetSelectedComponents(new[] { control });
			return host;
		}

		// Runs a modal step on a UI thread; each of 'user' acts on the next dialog shown (a dialog may open another).
		static void Modal(Action open, params Action<Form>[] user)
		{
			Exception error = null;
			Thread ui = new Thread(() =>
			{
				var handled = new System.Collections.Generic.List<Form>();
				System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 300 };
				timer.Tick += delegate
				{
					Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
					if (form == null || handled.Contains(form) || handled.Count == user.Length)
						return;
					handled.Add(form);
					try { user[handled.Count - 1](form); }
					catch (Exception e) { error = error ?? e; form.Close(); }
				};
				timer.Start();
				try { open(); }
				catch (Exception e) { error = error ?? e; }
				finally { timer.Dispose(); }
			});
			ui.SetApartmentState(ApartmentState.STA);
			ui.Start();
			ui.Join();
			if (error != null)
				throw new Exception("design-time step failed", error);
		}

		static T Find<T>(Control parent, Func<T, bool> match) where T : Control
		{
			foreach (Control c in parent.Controls)
			{
				T found = c is T t && match(t) ? t : Find(c, match);
				if (found != null)
					return found;
			}
			return null;
		}

		static void Press(Form form, string text) { Find<Button>(form, b => b.Text.Replace("&", "") == text).PerformClick(); }

		static object Value(object owner, string property) { return TypeDescriptor.GetProperties(owner)[property].GetValue(owner); }

		// "..." on a collection property while a Designer form is open: the popup form's collection frame; Add, then
		// OK or Cancel. Gives the number of items added.
		static int AddItem(IComponent control, object owner, string property, UITypeEditor editor, string closeWith)
		{
			Host host = Page(control, control.GetType().Name + "1");
			PropertyDescriptor collection = TypeDescriptor.GetProperties(owner)[property];
			PropertyContext context = new PropertyContext(host, control, owner, collection);
			int before = ((ICollection)collection.GetValue(owner)).Count;
			WebControlDesignerForm.IsRuning = true;
			try
			{
				Modal(() => editor.EditValue(context, context, collection.GetValue(owner)), form =>
				{
					Assert.IsType<WebControlPopupDesignerForm>(form);
					Press(form, "Add");
					Press(form, closeWith);
				});
			}
			finally { WebControlDesignerForm.IsRuning = false; }
			return ((ICollection)collection.GetValue(owner)).Count - before;
		}

		static int EditButtons(string closeWith)
		{
			ASPxButtonEdit edit = new ASPxButtonEdit();
			return AddItem(edit, Value(edit, "EditorProperties"), "Buttons", new ASPxTypeEditor(), closeWith);
		}

		[Fact]
		public void ButtonsEditorAddsAButtonOnOk()
		{
			Assert.Equal(1, EditButtons("OK"));
		}

		[Fact]
		public void ButtonsEditorCancelRestoresTheButtons()
		{
			Assert.Equal(0, EditButtons("Cancel"));
		}

		[Fact]
		public void GridColumnsEditorAddsAColumnOnOk()
		{
			ASPxGrid grid = new ASPxGrid();
			Assert.Equal(1, AddItem(grid, grid, "Columns", new ASPxGridTypeEditor(), "OK"));
		}

		// The Designer... form opened at one of its items, as the designers' verbs open it.
		static void ShowDesignerForm(IComponent component, string caption)
		{
			WebControlDesignerForm form = new WebControlDesignerForm();
			form.InitEditingObject(component, caption);
			form.ShowDialog();
			form.Dispose();
		}

		// The Designer... form at its General item: AutoPostBack reaches the button at once; Cancel takes it back.
		static bool ToggleAutoPostBack(string closeWith)
		{
			ASPxButton button = new ASPxButton();
			Page(button, "ASPxButton1");
			bool before = (bool)Value(button, "AutoPostBack");
			bool during = before;
			Modal(() => ShowDesignerForm(button, "General"), form =>
			{
				CheckBox box = Find<CheckBox>(form, c => c.Text == "AutoPostBack");
				box.Checked = !box.Checked;
				during = (bool)Value(button, "AutoPostBack");
				Press(form, closeWith);
			});
			Assert.NotEqual(before, during);
			return (bool)Value(button, "AutoPostBack") != before;
		}

		[Fact]
		public void DesignerFormGeneralFrameSetsAutoPostBack()
		{
			Assert.True(ToggleAutoPostBack("OK"));
		}

		[Fact]
		public void DesignerFormCancelRestoresAutoPostBack()
		{
			Assert.False(ToggleAutoPostBack("Cancel"));
		}

		// A spin as the toolbox drops it (Number=0): the General frame's up-down control sets its Number.
		[Fact]
		public void DesignerFormGeneralFrameSetsASpinsNumber()
		{
			ASPxSpinEdit spin = new ASPxSpinEdit { Number = 0 };
			Page(spin, "ASPxSpinEdit1");
			Modal(() => ShowDesignerForm(spin, "General"), form =>
			{
				Find<NumericUpDown>(form, c => c.Name == "udNumber").Value = 7;
				Press(form, "OK");
			});
			Assert.Equal(7m, spin.Number);
		}

		// A frame that buffers its own values (the grid's Search frame): an edit reaches the grid, Cancel puts back every
		// buffered value, those the user did not touch included. A height that is no size gives way to the grid's own.
		[Fact]
		public void GridSearchFrameCancelRestoresTheSearchSettings()
		{
			ASPxGrid grid = new ASPxGrid();
			Page(grid, "ASPxGrid1");
			grid.SearchItemPosition = VerticalPosition.Bottom;
			bool ignoreCase = grid.SearchOptions.IgnoreCase;
			bool during = ignoreCase;
			string typed = null;
			Modal(() => ShowDesignerForm(grid, "Search"), form =>
			{
				CheckBox box = Find<CheckBox>(form, c => c.Text == "Ignore Case");
				box.Checked = !box.Checked;
				during = grid.SearchOptions.IgnoreCase;
				TextBox height = Find<TextBox>(form, t => t.Name == "tbItemHeight");
				height.Focus();
				height.Text = "tall";
				Find<TextBox>(form, t => t.Name == "tbButtonWidth").Focus();
				typed = height.Text;
				Press(form, "Cancel");
			});
			Assert.NotEqual(ignoreCase, during);
			Assert.Equal(ignoreCase, grid.SearchOptions.IgnoreCase);
			Assert.Equal(VerticalPosition.Bottom, grid.SearchItemPosition);
			Assert.Equal(grid.SearchItemHeight.ToString(), typed);
		}

		// The Preview frame buffers its values as well: Cancel puts back the grid's own preview height and length.
		[Fact]
		public void GridPreviewFrameCancelRestoresThePreviewSettings()
		{
			ASPxGrid grid = new ASPxGrid();
			Page(grid, "ASPxGrid1");
			grid.PreviewHeight = System.Web.UI.WebControls.Unit.Pixel(40);
			grid.PreviewMaxLength = 30;
			Modal(() => ShowDesignerForm(grid, "Preview"), form =>
			{
				CheckBox box = Find<CheckBox>(form, c => c.Text == "Show Preview Section");
				box.Checked = !box.Checked;
				Press(form, "Cancel");
			});
			Assert.Equal(System.Web.UI.WebControls.Unit.Pixel(40), grid.PreviewHeight);
			Assert.Equal(30, grid.PreviewMaxLength);
		}

		// The Designer form's Layout group: Save Layout writes the button's layout to the file chosen in the save dialog,
		// Restore Layout reads it back.
		static void LayoutCommand(ASPxButton button, string command, string file)
		{
			Modal(() => ShowDesignerForm(button, "General"), form =>
			{
				TreeView items = Find<TreeView>(form, t => true);
				// after this tick: the command's file dialog runs its own loop, in which the timer acts on it
				form.BeginInvoke((Action)delegate
				{
					items.SelectedNode = items.Nodes.Cast<TreeNode>().SelectMany(g => g.Nodes.Cast<TreeNode>()).First(n => n.Text == command);
					Press(form, "OK");
				});
			}, dialog =>
			{
				Find<ComboBox>(dialog, c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
				Press(dialog, command.StartsWith("Save") ? "Save" : "Open");
			});
		}

		[Fact]
		public void LayoutSavedFromTheDesignerFormIsRestored()
		{
			string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "ASPxButton1-layout.xml");
			System.IO.File.Delete(file);
			ASPxButton button = new ASPxButton();
			Page(button, "ASPxButton1");
			button.Text = "Saved";
			LayoutCommand(button, "Save Layout", file);
			Assert.True(System.IO.File.Exists(file));
			button.Text = "Changed";
			LayoutCommand(button, "Restore Layout", file);
			Assert.Equal("Saved", button.Text);
		}

		// The Client-Side Events frame on a handler given by name: the user types a new name and leaves the box, then OK.
		[Fact]
		public void ClientEventsFrameKeepsAnEditedHandlerName()
		{
			ASPxButton button = new ASPxButton();
			Page(button, "ASPxButton1");
			button.ClientSideEvents.Click.ClientFunction = "OnClick";
			Modal(() => ShowDesignerForm(button, "Client-Side Events"), form =>
			{
				Find<ListBox>(form, l => l.Name == "lbEvents").SelectedItem = "Click";
				TextBox name = Find<TextBox>(form, t => t.Name == "tbEventEditor");
				name.Focus();
				name.Text = "OnButtonClick";
				Find<ListBox>(form, l => l.Name == "lbEvents").Focus();
				Press(form, "OK");
			});
			Assert.Equal("OnButtonClick", button.ClientSideEvents.Click.ClientFunction);
		}

		[Fact]
		public void DataSourceConverterListsTheDataSourcesOnThePage()
		{
			ASPxDataController controller = new ASPxDataController();
			Host host = Page(controller, "ASPxDataController1");
			host.Add(new DataSet(), "dataSet1");
			host.Add(new ASPxLabel(), "ASPxLabel1");
			PropertyContext context = new PropertyContext(host, controller, controller, TypeDescriptor.GetProperties(controller)["DataSource"]);
			ICollection values = new ASPxDataControllerDataSourceConverter().GetStandardValues(context);
			Assert.Equal(new object[] { null, "dataSet1" }, values.Cast<object>().ToArray());
		}

		// The Auto Format frame's preview of one control: its designer's control set holds the control and writes its markup.
		[Fact]
		public void AutoFormatPreviewSetWritesTheControlsDeclaration()
		{
			ASPxButton button = new ASPxButton();
			Host host = Page(button, "ASPxButton1");
			AutoPreviewControlSet set = ((IAutoPreviewSupport)host.GetDesigner(button)).GetControlSets()[0];
			set.TagPrefix = "dx";
			System.IO.StringWriter writer = new System.IO.StringWriter();
			set.GenerateAspxDeclaration(writer);
			Assert.Same(button, set[0].Control);
			Assert.Contains("<dx:ASPxButton runat=\"server\" ID=\"ASPxButton\"", writer.ToString());
		}
	}
}
