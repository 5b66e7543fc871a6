// Look-and-feel scroll boxes are drawn by the server; their scroll bars are served by
// ASPxLookAndFeelScrollBar.
