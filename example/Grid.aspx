<%@ Page Language="C#" %>
<%@ Import Namespace="System.Data" %>
<%@ Import Namespace="DevExpress.Web.ASPxDataControls" %>
<%@ Import Namespace="DevExpress.Web.ASPxGrid" %>
<script runat="server">
	// A grid over a table kept in the session (?reset starts it afresh). Client processing mode
	// (the default) lets the browser page, sort, group, search and edit, posting the edits back; ?mode=server
	// makes every command a post-back. The table below the grid shows what reached the source.
	static DataTable CreateOrders() {
		DataTable table = new DataTable("Orders");
		table.Columns.Add("ID", typeof(int));
		table.Columns.Add("Product", typeof(string));
		table.Columns.Add("Category", typeof(string));
		table.Columns.Add("Price", typeof(decimal));
		table.Columns.Add("Ordered", typeof(DateTime));
		table.Columns.Add("Shipped", typeof(bool));
		table.PrimaryKey = new DataColumn[] { table.Columns["ID"] };
		string[] products = { "Chai", "Chang", "Syrup", "Cajun", "Gumbo", "Jam", "Pears", "Sauce", "Kobe", "Tofu", "Konbu", "Queso" };
		string[] categories = { "Beverages", "Condiments", "Produce", "Seafood" };
		for(int i = 0; i < 36; i++)
			table.Rows.Add(i + 1, products[i % products.Length] + " " + (i / products.Length + 1), categories[i % categories.Length],
				5m + (i * 7) % 40, new DateTime(2026, 1, 1).AddDays(i * 3), i % 3 != 0);
		return table;
	}
	DataTable Orders {
		get {
			DataTable table = Session["Orders"] as DataTable;
			if(table == null || (!IsPostBack && Request.QueryString["reset"] != null))
				Session["Orders"] = table = CreateOrders();
			return table;
		}
	}
	protected void Page_Init(object sender, EventArgs e) {
		OrdersGrid.ProcessingMode = Request.QueryString["mode"] == "server" ? ProcessingMode.Server : ProcessingMode.Client;
		OrdersGrid.DataSource = Orders;
	}
	protected void Page_Load(object sender, EventArgs e) {
		if(!IsPostBack)
			OrdersGrid.DataBind();
		ModeLink.NavigateUrl = OrdersGrid.ProcessingMode == ProcessingMode.Server ? "Grid.aspx" : "Grid.aspx?mode=server";
		ModeLink.Text = OrdersGrid.ProcessingMode == ProcessingMode.Server ? "switch to client mode" : "switch to server mode";
	}
	protected void Page_PreRender(object sender, EventArgs e) {
		SourceView.DataSource = Orders;
		SourceView.DataBind();
	}
</script>
<html>
<head><title>Grid</title></head>
<body>
<form id="MainForm" runat="server">
	<h2>Grid (<%= OrdersGrid.ProcessingMode %> mode)</h2>
	<p><asp:HyperLink ID="ModeLink" runat="server" /> | <a href="Default.aspx">back</a></p>
	<dxg:ASPxGrid ID="OrdersGrid" runat="server" DataKeyField="ID" AutoGenerateColumns="False" PageSize="8" Width="760px">
		<AppearanceOptions ShowFooter="True" ShowStatusBar="True" ShowPager="True" ShowNavigator="True" ShowSearchItem="True" ShowGroupPanel="True" />
		<BehaviorOptions EnableMultiSelection="True" />
		<Columns>
			<dxg:BoundColumn DataField="ID" VisibleIndex="0" Width="40px">
				<SummaryItem SummaryType="Count" DisplayFormat="{0} rows" />
			</dxg:BoundColumn>
			<dxg:BoundColumn DataField="Product" VisibleIndex="1" Width="140px" />
			<dxg:BoundColumn DataField="Category" VisibleIndex="2" Width="120px" />
			<dxg:BoundColumn DataField="Price" VisibleIndex="3" Width="90px">
				<SummaryItem SummaryType="Sum" DisplayFormat="Sum={0}" />
			</dxg:BoundColumn>
			<dxg:BoundColumn DataField="Ordered" VisibleIndex="4" Width="110px" />
			<dxg:BoundColumn DataField="Shipped" VisibleIndex="5" Width="70px" />
			<dxg:TemplateColumn VisibleIndex="6" Width="120px" HeaderText="Template">
				<ItemTemplate><i>order #<%# DataBinder.Eval(Container, "DataItem.ID") %></i></ItemTemplate>
			</dxg:TemplateColumn>
			<dxg:RowBtnColumn VisibleIndex="7" FixedPosition="Right" HeaderPanelButton="Append" RowButton="Edit" />
			<dxg:RowBtnColumn VisibleIndex="8" FixedPosition="Right" />
		</Columns>
		<GroupSummary>
			<dxg:SummaryItem SummaryType="Sum" FieldName="Price" DisplayFormat="price sum {0}" />
			<dxg:SummaryItem SummaryType="Count" FieldName="ID" DisplayFormat="{0} orders" />
		</GroupSummary>
	</dxg:ASPxGrid>
	<h3>The source table</h3>
	<asp:GridView ID="SourceView" runat="server" EnableViewState="False" />
</form>
</body>
</html>
