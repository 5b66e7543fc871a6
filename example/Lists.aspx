<%@ Page Language="C#" %>
<%@ Register Assembly="DevExpress.Web.ASPxDataControls" Namespace="DevExpress.Web.ASPxDataControls" TagPrefix="dxe" %>
<%@ Import Namespace="System.Data" %>
<%@ Import Namespace="DevExpress.Web.ASPxDataControls" %>
<script runat="server">
	// List editors with items given in code and a lookup bound to a table; the picked item's
	// value comes back with the post-back.
	static DataTable CreateCities() {
		DataTable table = new DataTable("Cities");
		table.Columns.Add("ID", typeof(int));
		table.Columns.Add("Name", typeof(string));
		table.Rows.Add(1, "Berlin");
		table.Rows.Add(2, "Lisbon");
		table.Rows.Add(3, "Oslo");
		table.Rows.Add(4, "Vienna");
		return table;
	}
	protected void Page_Init(object sender, EventArgs e) {
		string[] colors = { "Red", "Green", "Blue" };
		foreach(EditorListItemCollection items in new EditorListItemCollection[] { ListBox.EditorProperties.Items, DropDownList.EditorProperties.Items, RadioButtonList.EditorProperties.Items })
			if(items.Count == 0)
				for(int i = 0; i < colors.Length; i++)
					items.Add(colors[i], i + 1);
		Lookup.EditorProperties.ListDataSource = CreateCities();
		Lookup.EditorProperties.ListField = "Name";
		Lookup.EditorProperties.KeyField = "ID";
	}
	protected void Page_Load(object sender, EventArgs e) {
		if(!IsPostBack) {
			ListBox.SelectedIndex = 1;
			DropDownList.SelectedIndex = 2;
			RadioButtonList.SelectedIndex = 0;
			Lookup.Value = 3;
		}
	}
	void Log(string text) {
		EventLog.Text += Server.HtmlEncode(text) + "<br/>";
	}
	protected void List_SelectedIndexChanged(object sender, EventArgs e) {
		ASPxListEditBase list = (ASPxListEditBase)sender;
		Log(list.ID + ".SelectedIndexChanged: " + list.SelectedIndex);
	}
	static string Describe(ASPxListEditBase list) {
		return list.SelectedItem == null ? "(none)" : list.SelectedItem.Text + " = " + list.Value;
	}
	protected void SubmitButton_Click(object sender, EventArgs e) {
		Result.Text = Server.HtmlEncode(string.Format("List box: {0} | Drop-down list: {1} | Radio button list: {2} | Lookup: {3}",
			Describe(ListBox), Describe(DropDownList), Describe(RadioButtonList), Describe(Lookup)));
	}
</script>
<html>
<head><title>List editors</title></head>
<body>
<form id="MainForm" runat="server">
	<p><a href="Default.aspx">Home</a></p>
	<table>
		<tr><td>ASPxListBox</td><td><dxe:ASPxListBox ID="ListBox" runat="server" Width="150px" OnSelectedIndexChanged="List_SelectedIndexChanged" /></td></tr>
		<tr><td>ASPxDropDownList</td><td><dxe:ASPxDropDownList ID="DropDownList" runat="server" Width="150px" OnSelectedIndexChanged="List_SelectedIndexChanged" /></td></tr>
		<tr><td>ASPxRadioButtonList</td><td><dxe:ASPxRadioButtonList ID="RadioButtonList" runat="server" OnSelectedIndexChanged="List_SelectedIndexChanged" /></td></tr>
		<tr><td>ASPxLookup</td><td><dxe:ASPxLookup ID="Lookup" runat="server" Width="150px" OnSelectedIndexChanged="List_SelectedIndexChanged" /></td></tr>
	</table>
	<p><dxe:ASPxButton ID="SubmitButton" runat="server" Text="Submit" OnClick="SubmitButton_Click" /></p>
	<p>Posted: <asp:Label ID="Result" runat="server" /></p>
	<p>Events:<br/><asp:Label ID="EventLog" runat="server" EnableViewState="false" /></p>
</form>
</body>
</html>
