// Look-and-feel labels are drawn by the server alone; their styles come from ASPxLookAndFeelStyle.
