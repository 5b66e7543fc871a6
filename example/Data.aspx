<%@ Page Language="C#" %>
<%@ Register Assembly="DevExpress.Web.ASPxDataControls" Namespace="DevExpress.Web.ASPxDataControls" TagPrefix="dxe" %>
<%@ Import Namespace="System.Data" %>
<%@ Import Namespace="System.IO" %>
<%@ Import Namespace="System.Drawing" %>
<%@ Import Namespace="System.Drawing.Imaging" %>
<%@ Import Namespace="DevExpress.Web.ASPxDataControls" %>
<script runat="server">
	// A data controller over a table kept in the session, editors bound to its fields
	// showing the focused row, and a data navigator moving through the rows and editing, inserting,
	// appending, deleting, posting and cancelling them (ClientSideMode off, or on with ?client=1; the commands
	// are post-backs either way); the table below shows what reached the source.
	static byte[] CreatePicture(Color color) {
		using(Bitmap bitmap = new Bitmap(40, 20)) {
			using(Graphics g = Graphics.FromImage(bitmap))
				g.Clear(color);
			using(MemoryStream stream = new MemoryStream()) {
				bitmap.Save(stream, ImageFormat.Png);
				return stream.ToArray();
			}
		}
	}
	static DataTable CreateProducts() {
		DataTable table = new DataTable("Products");
		table.Columns.Add("ID", typeof(int));
		table.Columns.Add("Name", typeof(string));
		table.Columns.Add("Price", typeof(decimal));
		table.Columns.Add("Received", typeof(DateTime));
		table.Columns.Add("InStock", typeof(bool));
		table.Columns.Add("CityID", typeof(int));
		table.Columns.Add("Picture", typeof(byte[]));
		table.PrimaryKey = new DataColumn[] { table.Columns["ID"] };
		table.Rows.Add(1, "Chai", 18m, new DateTime(2026, 1, 15), true, 1, CreatePicture(Color.Peru));
		table.Rows.Add(2, "Chang", 19.5m, new DateTime(2026, 3, 2), false, 2, CreatePicture(Color.Teal));
		table.Rows.Add(3, "Aniseed Syrup", 10m, new DateTime(2026, 6, 30), true, 3, CreatePicture(Color.Crimson));
		return table;
	}
	static DataTable CreateCities() {
		DataTable table = new DataTable("Cities");
		table.Columns.Add("ID", typeof(int));
		table.Columns.Add("Name", typeof(string));
		table.Rows.Add(1, "Berlin");
		table.Rows.Add(2, "Lisbon");
		table.Rows.Add(3, "Oslo");
		return table;
	}
	DataTable Products {
		get {
			DataTable table = Session["Products"] as DataTable;
			if(table == null)
				Session["Products"] = table = CreateProducts();
			return table;
		}
	}
	protected void Page_Init(object sender, EventArgs e) {
		// the reset link starts again from a new table (the picture requests come to this page too, so they must not carry it)
		if(!IsPostBack && Request.QueryString["reset"] != null) {
			Session.Remove("Products");
			Response.Redirect(Request.QueryString["client"] != null ? "Data.aspx?client=1" : "Data.aspx");
		}
		// Data.aspx?client=1 shows the controller in client-side mode (its default)
		DataController.ClientSideMode = Request.QueryString["client"] != null;
		DataController.DataSource = Products;
		CityLookup.EditorProperties.ListDataSource = CreateCities();
		CityLookup.EditorProperties.ListField = "Name";
		CityLookup.EditorProperties.KeyField = "ID";
		foreach(ASPxWebDataControl control in new ASPxWebDataControl[] { IDLabel, NameBox, PriceSpin, ReceivedDate, InStockBox, CityLookup, PictureImage, Navigator })
			control.DataSource = DataController;
	}
	// The bar's button images are blank placeholders, so each button also shows its command's name.
	protected void Page_Load(object sender, EventArgs e) {
		for(int i = 0; i < Navigator.BarItems.Count; i++) {
			BarButtonItem button = Navigator.BarItems[i] as BarButtonItem;
			if(button != null && button.Text == "") {
				button.Text = button.ButtonType.ToString().Replace("Move", "").Replace("Row", "");
				button.Width = Unit.Pixel(56);
			}
		}
	}
	void Log(string text) {
		EventLog.Text += Server.HtmlEncode(text) + "<br/>";
	}
	protected void DataController_Command(object sender, EventArgs e) {
		DataControllerCommandEventArgs args = e as DataControllerCommandEventArgs;
		Log("DataController: " + (args != null ? args.CommandName : e.GetType().Name) + " (mode " + DataController.DataMode + ")");
	}
	protected void Navigator_ButtonClick(object sender, EventArgs e) {
		Log("Navigator.ButtonClick");
	}
	protected void AppendButton_Click(object sender, EventArgs e) {
		DataController.NewRow(true);
	}
	protected void Page_PreRenderComplete(object sender, EventArgs e) {
		Status.Text = string.Format("Row {0} of {1}, mode {2}", DataController.FocusedRow == null ? 0 : DataController.FocusedRow.Index + 1, DataController.Count, DataController.DataMode);
		SourceGrid.DataSource = Products;
		SourceGrid.DataBind();
	}
</script>
<html>
<head><title>Data controller and navigator</title></head>
<body>
<form id="MainForm" runat="server">
	<p><a href="Default.aspx">Home</a> | <a href="Data.aspx?reset=1">Reset the table</a> | <a href="Data.aspx">Server mode</a> | <a href="Data.aspx?client=1">Client-side mode</a></p>
	<dxe:ASPxDataController ID="DataController" runat="server" ClientSideMode="false" DataKeyField="ID" AutoIncrementKeyField="true"
		OnNewRowCommand="DataController_Command" OnStartEditCommand="DataController_Command" OnUpdateCommand="DataController_Command"
		OnCancelCommand="DataController_Command" OnDeleteCommand="DataController_Command" />
	<dxe:ASPxDataNavigator ID="Navigator" runat="server" OnButtonClick="Navigator_ButtonClick" StatusSections-VisibleInterval="true" StatusSections-RecordCount="true" />
	<dxe:ASPxButton ID="AppendButton" runat="server" Text="Append a row" OnClick="AppendButton_Click" />
	<table>
		<tr><td>ID</td><td><dxe:ASPxLabel ID="IDLabel" runat="server" DataField="ID" /></td></tr>
		<tr><td>Name</td><td><dxe:ASPxTextBox ID="NameBox" runat="server" DataField="Name" Width="200px" /></td></tr>
		<tr><td>Price</td><td><dxe:ASPxSpinEdit ID="PriceSpin" runat="server" DataField="Price" /></td></tr>
		<tr><td>Received</td><td><dxe:ASPxDateEdit ID="ReceivedDate" runat="server" DataField="Received" /></td></tr>
		<tr><td>In stock</td><td><dxe:ASPxCheckBox ID="InStockBox" runat="server" DataField="InStock" /></td></tr>
		<tr><td>City</td><td><dxe:ASPxLookup ID="CityLookup" runat="server" DataField="CityID" Width="150px" /></td></tr>
		<tr><td>Picture</td><td><dxe:ASPxBinaryImage ID="PictureImage" runat="server" DataField="Picture" /></td></tr>
	</table>
	<p><asp:Label ID="Status" runat="server" /></p>
	<p>The table (the data source):</p>
	<asp:GridView ID="SourceGrid" runat="server" AutoGenerateColumns="false" EnableViewState="false">
		<Columns>
			<asp:BoundField DataField="ID" HeaderText="ID" />
			<asp:BoundField DataField="Name" HeaderText="Name" />
			<asp:BoundField DataField="Price" HeaderText="Price" />
			<asp:BoundField DataField="Received" HeaderText="Received" DataFormatString="{0:d}" />
			<asp:BoundField DataField="InStock" HeaderText="In stock" />
			<asp:BoundField DataField="CityID" HeaderText="City" />
		</Columns>
	</asp:GridView>
	<p>Events:<br/><asp:Label ID="EventLog" runat="server" EnableViewState="false" /></p>
</form>
</body>
</html>
