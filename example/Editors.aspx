<%@ Page Language="C#" %>
<%@ Register Assembly="DevExpress.Web.ASPxDataControls" Namespace="DevExpress.Web.ASPxDataControls" TagPrefix="dxe" %>
<%@ Import Namespace="System.IO" %>
<%@ Import Namespace="System.Drawing" %>
<%@ Import Namespace="System.Drawing.Imaging" %>
<%@ Import Namespace="DevExpress.Web.ASPxDataControls" %>
<script runat="server">
	// The editors render, the values typed, spun, picked and ticked come back
	// with the post-back, and the server events (click and command too) report what changed.
	protected void Page_Init(object sender, EventArgs e) {
		ButtonEdit.EditorProperties.Buttons.Clear();
		ButtonEdit.EditorProperties.Buttons.Add(new EditorButton("Upper", ""));
		ButtonEdit.EditorProperties.Buttons.Add(new EditorButton("Clear", ""));
		BinaryImage.Content = CreatePicture(Color.SteelBlue, "bytes");
	}
	protected void Page_Load(object sender, EventArgs e) {
		if(!IsPostBack) {
			TextBox.Text = "Hello";
			Memo.Text = "First line\r\nSecond line";
			ButtonEdit.Text = "button edit";
			SpinEdit.Number = 5;
			DateEdit.SelectedDate = new DateTime(2026, 12, 18);
			Calendar.SelectedDate = new DateTime(2026, 12, 24);
			CheckBox.Checked = true;
		}
	}
	// A picture made in code, as an image field of a table would hold it.
	static byte[] CreatePicture(Color color, string text) {
		using(Bitmap bitmap = new Bitmap(80, 30)) {
			using(Graphics g = Graphics.FromImage(bitmap)) {
				g.Clear(color);
				g.DrawString(text, SystemFonts.DefaultFont, Brushes.White, 4, 8);
			}
			using(MemoryStream stream = new MemoryStream()) {
				bitmap.Save(stream, ImageFormat.Png);
				return stream.ToArray();
			}
		}
	}
	void Log(string text) {
		EventLog.Text += Server.HtmlEncode(text) + "<br/>";
	}
	protected void TextBox_TextChanged(object sender, EventArgs e) { Log("TextBox.TextChanged: " + TextBox.Text); }
	protected void Memo_TextChanged(object sender, EventArgs e) { Log("Memo.TextChanged: " + Memo.Text); }
	protected void ButtonEdit_ButtonClick(object sender, ButtonEditClickEventArgs e) {
		Log("ButtonEdit.ButtonClick: button " + e.ButtonIndex);
		if(e.ButtonIndex == 0) ButtonEdit.Text = ButtonEdit.Text.ToUpper();
		else ButtonEdit.Text = "";
	}
	protected void SpinEdit_NumberChanged(object sender, EventArgs e) { Log("SpinEdit.NumberChanged: " + SpinEdit.Number); }
	protected void DateEdit_SelectedDateChanged(object sender, SelectedDateChangedEventArgs e) { Log("DateEdit.SelectedDateChanged: " + e.SelectedDate.ToString("d")); }
	protected void Calendar_SelectedDateChanged(object sender, SelectedDateChangedEventArgs e) { Log("Calendar.SelectedDateChanged: " + e.SelectedDate.ToString("d")); }
	protected void CheckBox_CheckedChanged(object sender, EventArgs e) { Log("CheckBox.CheckedChanged: " + CheckBox.Checked); }
	protected void SubmitButton_Click(object sender, EventArgs e) {
		Log("SubmitButton.Click");
		Result.Text = Server.HtmlEncode(string.Format("Text box: {0} | Memo: {1} | Button edit: {2} | Spin: {3} | Date: {4} | Calendar: {5} | Check box: {6}",
			TextBox.Text, Memo.Text.Replace("\n", " / "), ButtonEdit.Text, SpinEdit.Number, DateEdit.SelectedDate.ToString("d"),
			Calendar.SelectedDate.ToString("d"), CheckBox.Checked));
	}
	protected void ClickButton_Click(object sender, EventArgs e) {
		ClickCount.Text = (int.Parse("0" + ClickCount.Text) + 1).ToString();
		Log("ClickButton.Click");
	}
	protected void ClickButton_Command(object sender, CommandEventArgs e) {
		Log("ClickButton.Command: " + e.CommandName + " " + e.CommandArgument);
	}
</script>
<html>
<head><title>Editors</title></head>
<body>
<form id="MainForm" runat="server">
	<p><a href="Default.aspx">Home</a></p>
	<h3>Text editors</h3>
	<table>
		<tr><td>ASPxTextBox</td><td><dxe:ASPxTextBox ID="TextBox" runat="server" Width="200px" OnTextChanged="TextBox_TextChanged" /></td></tr>
		<tr><td>ASPxMemo</td><td><dxe:ASPxMemo ID="Memo" runat="server" Width="200px" Height="50px" OnTextChanged="Memo_TextChanged" /></td></tr>
		<tr><td>ASPxButtonEdit</td><td><dxe:ASPxButtonEdit ID="ButtonEdit" runat="server" Width="250px" OnButtonClick="ButtonEdit_ButtonClick" /></td></tr>
	</table>
	<h3>Numbers and dates</h3>
	<table>
		<tr><td>ASPxSpinEdit</td><td><dxe:ASPxSpinEdit ID="SpinEdit" runat="server" Width="120px" OnNumberChanged="SpinEdit_NumberChanged" /></td></tr>
		<tr><td>ASPxDateEdit</td><td><dxe:ASPxDateEdit ID="DateEdit" runat="server" Width="150px" OnSelectedDateChanged="DateEdit_SelectedDateChanged" /></td></tr>
		<tr><td>ASPxCalendar</td><td><dxe:ASPxCalendar ID="Calendar" runat="server" OnSelectedDateChanged="Calendar_SelectedDateChanged" /></td></tr>
	</table>
	<h3>Check box</h3>
	<dxe:ASPxCheckBox ID="CheckBox" runat="server" Text="Active" OnCheckedChanged="CheckBox_CheckedChanged" />
	<h3>Buttons, links, images, labels</h3>
	<table>
		<tr><td>ASPxButton</td><td><dxe:ASPxButton ID="ClickButton" runat="server" Text="Click me" OnClick="ClickButton_Click" CommandName="Count" CommandArgument="up" OnCommand="ClickButton_Command" /> clicks: <asp:Label ID="ClickCount" runat="server" Text="0" EnableViewState="true" /></td></tr>
		<tr><td>ASPxHyperLink</td><td><dxe:ASPxHyperLink ID="HyperLink" runat="server" Text="Lists page" NavigateURL="Lists.aspx" /></td></tr>
		<tr><td>ASPxImage</td><td><dxe:ASPxImage ID="Image" runat="server" ImageURL="Images/picture.gif" /></td></tr>
		<tr><td>ASPxBinaryImage</td><td><dxe:ASPxBinaryImage ID="BinaryImage" runat="server" /></td></tr>
		<tr><td>ASPxLabel</td><td><dxe:ASPxLabel ID="Label" runat="server" Text="A label" /></td></tr>
	</table>
	<p><dxe:ASPxButton ID="SubmitButton" runat="server" Text="Submit" OnClick="SubmitButton_Click" /></p>
	<p>Posted: <asp:Label ID="Result" runat="server" /></p>
	<p>Events:<br/><asp:Label ID="EventLog" runat="server" EnableViewState="false" /></p>
</form>
</body>
</html>
