<%@ Page Language="C#" %>
<%@ Register Assembly="DevExpress.Web.ASPxDataControls" Namespace="DevExpress.Web.ASPxDataControls" TagPrefix="dxe" %>
<%@ Import Namespace="System.IO" %>
<%@ Import Namespace="System.Drawing" %>
<%@ Import Namespace="DevExpress.Web.ASPxDataControls" %>
<script runat="server">
	// The look-and-feel controller gives the page's controls their look and styles; its
	// skin (the controller's styles) and a control's layout are saved to a file and loaded back.
	static string SkinFile { get { return Path.Combine(Path.GetTempPath(), "aspx-example-skin.xml"); } }
	static string LayoutFile { get { return Path.Combine(Path.GetTempPath(), "aspx-example-layout.xml"); } }
	protected void Page_Load(object sender, EventArgs e) {
		if(!IsPostBack) {
			foreach(string name in Enum.GetNames(typeof(LookAndFeelKind)))
				KindList.Items.Add(name);
			KindList.SelectedValue = Controller.LookAndFeel.Kind.ToString();
			TextBox.Text = "Styled text";
		}
	}
	void Show(string text) {
		Result.Text = Server.HtmlEncode(text);
	}
	protected void KindList_Changed(object sender, EventArgs e) {
		Controller.LookAndFeel.Kind = (LookAndFeelKind)Enum.Parse(typeof(LookAndFeelKind), KindList.SelectedValue);
	}
	protected void StyleButton_Click(object sender, EventArgs e) {
		Controller.LookAndFeel.ButtonStyle.BackColor = Color.LightSteelBlue;
		Controller.LookAndFeel.ButtonStyle.ForeColor = Color.DarkBlue;
		Controller.LookAndFeel.EditorStyle.BackColor = Color.LightYellow;
		Controller.LookAndFeel.LabelStyle.ForeColor = Color.DarkGreen;
		Controller.LookAndFeel.LabelStyle.Font.Bold = true;
	}
	protected void ResetButton_Click(object sender, EventArgs e) {
		Controller.LookAndFeel.ButtonStyle.Reset();
		Controller.LookAndFeel.EditorStyle.Reset();
		Controller.LookAndFeel.LabelStyle.Reset();
	}
	protected void SaveSkinButton_Click(object sender, EventArgs e) {
		using(FileStream stream = new FileStream(SkinFile, FileMode.Create))
			Controller.SaveAutoFormat(stream);
		Show("Skin saved to " + SkinFile + ":\n" + File.ReadAllText(SkinFile));
	}
	protected void LoadSkinButton_Click(object sender, EventArgs e) {
		using(FileStream stream = new FileStream(SkinFile, FileMode.Open))
			Controller.LoadAutoFormat(stream);
		KindList.SelectedValue = Controller.LookAndFeel.Kind.ToString();
		Show("Skin loaded from " + SkinFile);
	}
	protected void SaveLayoutButton_Click(object sender, EventArgs e) {
		TextBox.SaveLayout(LayoutFile);
		Show("Layout of the text box saved to " + LayoutFile + ":\n" + File.ReadAllText(LayoutFile));
	}
	protected void LoadLayoutButton_Click(object sender, EventArgs e) {
		TextBox.LoadLayout(LayoutFile);
		Show("Layout of the text box loaded from " + LayoutFile);
	}
	protected void ToggleLayoutButton_Click(object sender, EventArgs e) {
		TextBox.Width = TextBox.Width == Unit.Pixel(300) ? Unit.Pixel(150) : Unit.Pixel(300);
		TextBox.ReadOnly = !TextBox.ReadOnly;
	}
</script>
<html>
<head><title>Look and feel</title></head>
<body>
<form id="MainForm" runat="server">
	<p><a href="Default.aspx">Home</a></p>
	<dxe:ASPxLookAndFeelController ID="Controller" runat="server" />
	<p>Look and feel: <asp:DropDownList ID="KindList" runat="server" AutoPostBack="true" OnSelectedIndexChanged="KindList_Changed" />
		<dxe:ASPxButton ID="StyleButton" runat="server" Text="Apply styles" OnClick="StyleButton_Click" />
		<dxe:ASPxButton ID="ResetButton" runat="server" Text="Reset styles" OnClick="ResetButton_Click" /></p>
	<table>
		<tr><td>ASPxTextBox</td><td><dxe:ASPxTextBox ID="TextBox" runat="server" Width="150px" /></td></tr>
		<tr><td>ASPxSpinEdit</td><td><dxe:ASPxSpinEdit ID="SpinEdit" runat="server" Number="3" /></td></tr>
		<tr><td>ASPxDateEdit</td><td><dxe:ASPxDateEdit ID="DateEdit" runat="server" /></td></tr>
		<tr><td>ASPxLabel</td><td><dxe:ASPxLabel ID="Label" runat="server" Text="A label" /></td></tr>
		<tr><td>ASPxCheckBox</td><td><dxe:ASPxCheckBox ID="CheckBox" runat="server" Text="A check box" /></td></tr>
	</table>
	<p>Skin (the controller's look and styles):
		<dxe:ASPxButton ID="SaveSkinButton" runat="server" Text="Save skin" OnClick="SaveSkinButton_Click" />
		<dxe:ASPxButton ID="LoadSkinButton" runat="server" Text="Load skin" OnClick="LoadSkinButton_Click" /></p>
	<p>Layout (the text box's width and read-only state):
		<dxe:ASPxButton ID="ToggleLayoutButton" runat="server" Text="Change layout" OnClick="ToggleLayoutButton_Click" />
		<dxe:ASPxButton ID="SaveLayoutButton" runat="server" Text="Save layout" OnClick="SaveLayoutButton_Click" />
		<dxe:ASPxButton ID="LoadLayoutButton" runat="server" Text="Load layout" OnClick="LoadLayoutButton_Click" /></p>
	<pre><asp:Label ID="Result" runat="server" EnableViewState="false" /></pre>
</form>
</body>
</html>
