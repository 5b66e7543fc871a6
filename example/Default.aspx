<%@ Page Language="C#" %>
<%@ Register Assembly="DevExpress.Web.ASPxDataControls" Namespace="DevExpress.Web.ASPxDataControls" TagPrefix="dxe" %>
<script runat="server">
	// The licence check as the controls run it: a registered (or, with no saved key at run time, full)
	// licence renders the controls as they are; a trial licence adds the trial banner to each page.
	protected void Page_Load(object sender, EventArgs e) {
		bool licensed = DevExpress.Web.ASPxDataControls.Design.LicenseHelper.CheckLicense();
		LicenceLabel.Text = licensed ? "Licensed: the controls render without the trial banner." : "Trial: the controls add the trial banner to the page.";
	}
</script>
<html>
<head><title>Web controls example</title></head>
<body>
<form id="MainForm" runat="server">
	<h2>Web controls example</h2>
	<ul>
		<li><a href="Editors.aspx">Editors</a>: text box, memo, button editor, spin editor, date editor and calendar, check box, button, hyperlink, image, binary image, label</li>
		<li><a href="Lists.aspx">List editors</a>: list box, drop-down list, radio button list, lookup</li>
		<li><a href="Data.aspx">Data controller and data navigator</a>: editors bound to a table's fields, navigation, edit, insert, append, delete, post, cancel</li>
		<li><a href="Grid.aspx">Grid</a>: paging, sorting, grouping, summaries, editing, search, templates, focus and selection, button and status bars (client mode; <a href="Grid.aspx?mode=server">server mode</a>)</li>
		<li><a href="LookAndFeel.aspx">Look and feel</a>: look-and-feel controller and styles, saving a skin and a layout to a file and loading them back</li>
	</ul>
	<p>Licence check: <asp:Label ID="LicenceLabel" runat="server" /></p>
	<dxe:ASPxLabel ID="LicensedLabel" runat="server" Text="This label is an ASPxLabel: the trial banner would show above it." />
</form>
</body>
</html>
