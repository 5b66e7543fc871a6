// The grid's html render in client processing mode: it renders the header row, the group panel, the
// rows of the shown page (group rows with expand buttons, data rows, the edit row) and the footer from
// the client object's row list, into the tables the server rendered.
function ASPxGridHtmlRender(grid) {
	ASPxGridHtmlRenderCore.call(this, grid);
	this.groupPanelText = "Drag a column header here to group by that column";
	this.footerMode = "ClientOnly";
	this.rowTRs = [];
}
ASPxGridHtmlRender.prototype = Object.create(ASPxGridHtmlRenderCore.prototype);
ASPxGridHtmlRender.prototype.constructor = ASPxGridHtmlRender;

function ASPxGridEncode(text) {
	return String(text).replace(/&/g, "&amp;").replace(/</g, "&lt;").replace(/>/g, "&gt;").replace(/"/g, "&quot;");
}
function ASPxGridFormatNumber(value, digits, groups) {
	var text = Math.abs(value).toFixed(digits);
	if(groups) {
		var parts = text.split(".");
		parts[0] = parts[0].replace(/\B(?=(\d{3})+(?!\d))/g, ",");
		text = parts.join(".");
	}
	return (value < 0 ? "-" : "") + text;
}
function ASPxGridDisplayText(value, format) {
	if(value == null) return "";
	if(format) {
		var match = /^([NnFfCcPp])(\d*)$/.exec(format);
		if(match && typeof value == "number") {
			var digits = match[2] != "" ? parseInt(match[2], 10) : 2, kind = match[1].toUpperCase();
			if(kind == "P") return ASPxGridFormatNumber(value * 100, digits, true) + " %";
			return (kind == "C" ? "$" : "") + ASPxGridFormatNumber(value, digits, kind != "F");
		}
	}
	if(value instanceof Date) {
		var text = (value.getMonth() + 1) + "/" + value.getDate() + "/" + value.getFullYear();
		if(format == "d" || (value.getHours() == 0 && value.getMinutes() == 0 && value.getSeconds() == 0)) return text;
		var hours = value.getHours() % 12 == 0 ? 12 : value.getHours() % 12;
		return text + " " + hours + ":" + ASPxGridPad(value.getMinutes()) + ":" + ASPxGridPad(value.getSeconds()) + (value.getHours() < 12 ? " AM" : " PM");
	}
	if(typeof value == "boolean") return value ? "True" : "False";
	return String(value);
}
// String.Format with {0[:format]}, {1}, {2} items.
function ASPxGridFormat(format, args) {
	return format.replace(/\{(\d+)(?::([^}]*))?\}/g, function(m, index, itemFormat) {
		var value = args[parseInt(index, 10)];
		return typeof value == "string" && !itemFormat ? value : ASPxGridDisplayText(value, itemFormat);
	});
}
function ASPxGridUnitText(unit) {
	if(unit == null) return "";
	if(typeof unit == "number") return unit + "px";
	return unit.value != null ? unit.value + (unit.type || "px") : String(unit);
}
ASPxGridHtmlRender.prototype.CreateCell = function(tr, html, id) {
	var td = document.createElement("td");
	if(id != null) td.id = id;
	td.innerHTML = html;
	td.style.padding = "1px 4px";
	tr.appendChild(td);
	return td;
};
ASPxGridHtmlRender.prototype.ClearRow = function(tr) {
	while(tr.cells.length > 0) tr.deleteCell(0);
};
ASPxGridHtmlRender.prototype.GetTemplateHtml = function(column, name) {
	var grid = this.grid;
	var id = column != null && column["use" + name] ? grid.name + "Column" + column.index + name + "Pattern" :
		(grid["use" + name] ? grid.name + name + "Pattern" : null);
	var pattern = id != null ? document.getElementById(id) : null;
	if(pattern == null) return null;
	var cells = pattern.getElementsByTagName("TD");
	return cells.length > 0 ? cells[0].innerHTML : pattern.innerHTML;
};
ASPxGridHtmlRender.prototype.GetLeadingCount = function(dataColumns) {
	var count = 0;
	while(count < dataColumns.length && dataColumns[count].type == "RowBtnColumn") count++;
	return count;
};
ASPxGridHtmlRender.prototype.GetSortMark = function(column) {
	if(column.sortingOrder == "None") return "";
	var img = this.sortingImages.images[column.sortingOrder];
	return img ? " <img src=\"" + img + "\"/>" : (column.sortingOrder == "Ascending" ? " &#9650;" : " &#9660;");
};
ASPxGridHtmlRender.prototype.GetHeaderHtml = function(column) {
	var html = this.GetTemplateHtml(column, "HeaderTemplate");
	if(html == null) html = ASPxGridEncode(column.headerText) + this.GetSortMark(column);
	var grid = this.grid;
	if(grid.enableGroupingButtons && column.enableGroupingButton && column.fieldIndex >= 0) {
		var grouped = column.groupIndex >= 0;
		var img = this.groupingImages.images[grouped ? "Ungroup" : "Group"];
		html = "<span id=\"" + grid.name + idDlmtr + (grouped ? "UB" : "GB") + idDlmtr + column.index + "\" onclick=\"OnGBCl(event)\" style=\"cursor:pointer\">" +
			(img ? "<img src=\"" + img + "\"/>" : (grouped ? "[-]" : "[+]")) + "</span> " + html;
	}
	return html;
};
ASPxGridHtmlRender.prototype.GetRowButtonHtml = function(button) {
	if(button == null || button == "" || button == "Empty") return "&nbsp;";
	var img = this.rowBtnImages.images[button];
	var title = this.rowBtnToolTips.toolTips[button] || button;
	return "<span onclick=\"OnRBCl(event, '" + button + "')\" title=\"" + ASPxGridEncode(title) + "\" style=\"cursor:pointer\">" +
		(img ? "<img src=\"" + img + "\"/>" : ASPxGridEncode(button)) + "</span>";
};
ASPxGridHtmlRender.prototype.SetColumnWidth = function(td, column) {
	if(column.width != null) td.style.width = ASPxGridUnitText(column.width);
};
ASPxGridHtmlRender.prototype.Render = function() {
	var grid = this.grid;
	var dataColumns = grid.GetDataColumns();
	var groupCount = grid.GetGroupColumns().length;
	this.RenderHeaders(dataColumns, groupCount);
	this.RenderGroupPanel();
	this.RenderRows(dataColumns, groupCount);
	this.RenderFooter(dataColumns, groupCount);
	this.RenderSearchItem(dataColumns, groupCount);
	ASPxGridFire(grid.ItemRendered, grid, new ASPxGridEventArgs());
};
// The cells before the data columns: indicator, row button columns placed first, one indent per group level.
ASPxGridHtmlRender.prototype.RenderLeftCells = function(tr, dataColumns, indentCount, rowButton) {
	var grid = this.grid;
	if(grid.showIndicator) {
		var td = this.CreateCell(tr, rowButton != null ? "&nbsp;" : "");
		td.style.width = "15px";
		if(rowButton != null) td.setAttribute("onclick", "OnRBMoveToCl(event)");
	}
	var leading = this.GetLeadingCount(dataColumns);
	for(var i = 0; i < leading; i++)
		this.CreateCell(tr, rowButton != null ? this.GetRowButtonHtml(rowButton(dataColumns[i])) : "");
	for(var i = 0; i < indentCount; i++)
		this.CreateCell(tr, "").style.width = "20px";
	return leading;
};
ASPxGridHtmlRender.prototype.RenderHeaders = function(dataColumns, groupCount) {
	var grid = this.grid;
	var tr = document.getElementById(grid.name + "~headerpanel");
	if(tr == null) return;
	var sample = document.getElementById(grid.name + idDlmtr + "CH" + idDlmtr + (dataColumns.length > 0 ? dataColumns[0].index : 0));
	if(sample != null && this.headerClass == null) this.headerClass = sample.className;
	this.ClearRow(tr);
	var editing = grid.IsEditing();
	var leading = this.RenderLeftCells(tr, dataColumns, groupCount,
		function(column) { return editing ? column.editHeaderPanelButton : column.headerPanelButton; });
	for(var i = leading; i < dataColumns.length; i++) {
		var column = dataColumns[i];
		var td;
		if(column.type == "RowBtnColumn")
			td = this.CreateCell(tr, this.GetRowButtonHtml(editing ? column.editHeaderPanelButton : column.headerPanelButton));
		else {
			td = this.CreateCell(tr, this.GetHeaderHtml(column), grid.name + idDlmtr + "CH" + idDlmtr + column.index);
			td.setAttribute("onmousedown", "return OnHMDown(event)");
			td.setAttribute("onmousemove", "return OnHMMove(event)");
			td.style.cursor = "default";
		}
		if(this.headerClass) td.className = this.headerClass;
		grid.headerStyle.ApplyTo(td);
		column.headerStyle.ApplyTo(td);
		this.SetColumnWidth(td, column);
	}
};
ASPxGridHtmlRender.prototype.RenderGroupPanel = function() {
	var grid = this.grid;
	var tr = document.getElementById(grid.name + "~grouppanel");
	if(tr == null || tr.cells.length == 0) return;
	var groups = grid.GetGroupColumns();
	var html = this.GetTemplateHtml(null, "GroupPanelTemplate");
	if(groups.length == 0 || html == null) {
		html = groups.length == 0 ? ASPxGridEncode(this.groupPanelText) : "<table cellspacing=\"4\"><tr>";
		for(var i = 0; i < groups.length; i++)
			html += "<td id=\"" + grid.name + idDlmtr + "GH" + idDlmtr + groups[i].index + "\" onmousedown=\"return OnHMDown(event)\"" +
				" class=\"" + (this.headerClass || "") + "\" style=\"border:1px solid #808080;padding:2px 6px;cursor:default;white-space:nowrap\">" +
				this.GetHeaderHtml(groups[i]) + "</td>";
		if(groups.length > 0) html += "</tr></table>";
	}
	tr.cells[0].innerHTML = html;
};
ASPxGridHtmlRender.prototype.RemoveRows = function(tbody) {
	var prefix = this.grid.name + idDlmtr;
	for(var i = tbody.rows.length - 1; i >= 0; i--) {
		var tr = tbody.rows[i], parts = tr.id.split(idDlmtr);
		if(tr.id.indexOf(prefix) == 0 && (parts[1] == "DR" || parts[1] == "ER" || parts[1] == "CR")) tbody.removeChild(tr);
	}
	this.rowTRs = [];
};
ASPxGridHtmlRender.prototype.RenderRows = function(dataColumns, groupCount) {
	var grid = this.grid;
	var space = document.getElementById(grid.name + "~space");
	if(space == null) return;
	var tbody = space.parentNode;
	this.RemoveRows(tbody);
	var pageRows = grid.GetPageRows();
	var editRow = grid.editRow;
	var placed = false;
	for(var i = 0; i < pageRows.length; i++) {
		if(editRow != null && editRow.isNew && !placed && editRow.before == pageRows[i]) {
			this.RenderDataRow(tbody, space, editRow, dataColumns, groupCount, i, true);
			placed = true;
		}
		if(pageRows[i].isGroup)
			this.RenderGroupRow(tbody, space, pageRows[i], dataColumns, groupCount);
		else
			this.RenderDataRow(tbody, space, pageRows[i], dataColumns, groupCount, i, editRow == pageRows[i]);
	}
	if(editRow != null && editRow.isNew && !placed)
		this.RenderDataRow(tbody, space, editRow, dataColumns, groupCount, pageRows.length, true);
};
ASPxGridHtmlRender.prototype.AddRowTR = function(tbody, space, id, prefix) {
	var tr = document.createElement("tr");
	tr.id = this.grid.name + idDlmtr + prefix + idDlmtr + id;
	tr.setAttribute("onclick", "OnTRCl(event)");
	tr.setAttribute("ondblclick", "OnTRDblCl(event)");
	tbody.insertBefore(tr, space);
	this.rowTRs.push(tr);
	return tr;
};
ASPxGridHtmlRender.prototype.RenderGroupRow = function(tbody, space, row, dataColumns, groupCount) {
	var grid = this.grid;
	var tr = this.AddRowTR(tbody, space, row.key, row.expanded ? "ER" : "CR");
	var leading = this.RenderLeftCells(tr, dataColumns, row.level, function() { return ""; });
	var eb = this.CreateCell(tr, "", grid.name + idDlmtr + "EB" + idDlmtr + row.key);
	eb.setAttribute("onclick", "OnEBCl(event)");
	eb.style.cursor = "pointer";
	eb.style.width = "20px";
	eb.style.textAlign = "center";
	var img = row.expanded ? (this.imgEBCollapse || this.expandImages.images["Collapse"]) : (this.imgEBExpand || this.expandImages.images["Expand"]);
	eb.innerHTML = img ? "<img src=\"" + img + "\"/>" : (row.expanded ? "&minus;" : "+");
	var column = row.column;
	var summary = "", first = true;
	for(var i = 0; i < grid.summaryItems.length; i++) {
		var item = grid.summaryItems[i];
		if(item.isTotal || item.columnIndex >= 0) continue;
		summary += (first ? " " : ", ") + ASPxGridFormat(item.displayFormat != "" ? item.displayFormat : item.type + "={0}", [row.summaryValues[i]]);
		first = false;
	}
	var html = this.GetTemplateHtml(column, "GroupItemTemplate");
	if(html == null)
		html = ASPxGridEncode(ASPxGridFormat(column.groupFormatString, [column.headerText, ASPxGridDisplayText(row.groupValue, ""), summary]));
	var td = this.CreateCell(tr, html);
	td.colSpan = dataColumns.length - leading + groupCount - row.level;
	td.style.fontWeight = "bold";
};
ASPxGridHtmlRender.prototype.RenderDataRow = function(tbody, space, row, dataColumns, groupCount, position, editing) {
	var grid = this.grid;
	var tr = this.AddRowTR(tbody, space, row.key, "DR");
	var leading = this.RenderLeftCells(tr, dataColumns, groupCount,
		function(column) { return editing ? column.editRowButton : column.rowButton; });
	var style = editing ? grid.editItemStyle : (position % 2 == 1 ? grid.altItemStyle : grid.itemStyle);
	style.ApplyTo(tr);
	for(var i = leading; i < dataColumns.length; i++) {
		var column = dataColumns[i];
		var value = column.fieldIndex >= 0 ? row.record.values[column.fieldIndex] : null;
		var html = null;
		if(column.type == "RowBtnColumn")
			html = this.GetRowButtonHtml(editing ? column.editRowButton : column.rowButton);
		else if(editing && column.fieldIndex >= 0 && !column.readOnly && this.GetTemplateHtml(column, "EditItemTemplate") == null) {
			var id = grid.name + idDlmtr + "ED" + idDlmtr + column.index;
			html = typeof value == "boolean" ? "<input type=\"checkbox\" id=\"" + id + "\"" + (value ? " checked" : "") + "/>" :
				"<input type=\"text\" id=\"" + id + "\" style=\"width:100%;box-sizing:border-box\" value=\"" +
				ASPxGridEncode(ASPxGridDisplayText(value, column.editFormatString)) + "\"/>";
		}
		else
			html = this.GetTemplateHtml(column, editing ? "EditItemTemplate" : "ItemTemplate");
		if(html == null)
			html = typeof value == "boolean" ? "<input type=\"checkbox\" disabled" + (value ? " checked" : "") + "/>" : ASPxGridEncode(ASPxGridDisplayText(value, ""));
		var td = this.CreateCell(tr, html, String(column.index));
		(editing ? column.editItemStyle : (position % 2 == 1 ? column.altItemStyle : column.itemStyle)).ApplyTo(td);
		this.SetColumnWidth(td, column);
	}
	if(editing) {
		var inputs = tr.getElementsByTagName("INPUT");
		for(var i = 0; i < inputs.length; i++)
			inputs[i].onkeydown = function(e) {
				e = ASPxGridEvt(e);
				if(e.keyCode == 13) { grid.PostEdit("", e); return false; }
				if(e.keyCode == 27) { grid.CancelEdit("", e); return false; }
				return true;
			};
		if(inputs.length > 0) setTimeout(function() { try { inputs[0].focus(); } catch(ex) { } }, 0);
	}
};
// The values typed into the edit row, by data field index, converted to the type of the field's values.
ASPxGridHtmlRender.prototype.GetEditValues = function(row) {
	var grid = this.grid, result = {};
	for(var i = 0; i < grid.columns.length; i++) {
		var column = grid.columns[i];
		var input = document.getElementById(grid.name + idDlmtr + "ED" + idDlmtr + column.index);
		if(input == null || column.fieldIndex < 0) continue;
		var sample = row.record.values[column.fieldIndex];
		if(sample == null)
			for(var r = 0; r < grid.records.length && sample == null; r++) sample = grid.records[r].values[column.fieldIndex];
		var value;
		if(input.type == "checkbox") value = input.checked;
		else if(input.value == "") value = null;
		else if(typeof sample == "number") { value = parseFloat(input.value.replace(/,/g, "")); if(isNaN(value)) value = null; }
		else if(sample instanceof Date) { value = new Date(Date.parse(input.value)); if(isNaN(value.getTime())) value = null; }
		else if(typeof sample == "boolean") value = /^(true|1|yes)$/i.test(input.value);
		else value = input.value;
		result[column.fieldIndex] = value;
	}
	return result;
};
ASPxGridHtmlRender.prototype.RenderFooter = function(dataColumns, groupCount) {
	var grid = this.grid;
	var tr = document.getElementById(grid.name + "~footer");
	if(tr == null) return;
	this.ClearRow(tr);
	var leading = this.RenderLeftCells(tr, dataColumns, groupCount, null);
	for(var i = leading; i < dataColumns.length; i++) {
		var column = dataColumns[i];
		var text = column.footerText;
		for(var s = 0; s < grid.summaryItems.length; s++) {
			var item = grid.summaryItems[s];
			if(item.isTotal && (item.columnIndex == column.index || item.columnIndex < 0 && item.fieldIndex == column.fieldIndex))
				text = ASPxGridFormat(item.displayFormat != "" ? item.displayFormat : "{0}", [grid.totalValues[s]]);
		}
		var html = this.GetTemplateHtml(column, "FooterTemplate");
		var td = this.CreateCell(tr, html != null ? html : ASPxGridEncode(text));
		grid.footerItemStyle.ApplyTo(td);
		column.footerStyle.ApplyTo(td);
		this.SetColumnWidth(td, column);
	}
};
// The search row (AppearanceOptions.ShowSearchItem): a text box per searchable column; Enter searches.
ASPxGridHtmlRender.prototype.RenderSearchItem = function(dataColumns, groupCount) {
	var grid = this.grid;
	var tr = document.getElementById(grid.name + "~search");
	if(tr == null || !this.showSearchItem) return;
	this.ClearRow(tr);
	var leading = this.RenderLeftCells(tr, dataColumns, groupCount, null);
	for(var i = leading; i < dataColumns.length; i++) {
		var column = dataColumns[i];
		var html = "";
		if(column.fieldIndex >= 0 && column.enableSearchControl) {
			var id = grid.name + idDlmtr + "SE" + idDlmtr + column.index;
			var text = grid.searchColumnIndex == column.index ? grid.searchString : "";
			html = "<input type=\"text\" id=\"" + id + "\" name=\"" + id + "\" onfocus=\"OnSEFocus(event)\" style=\"width:100%\" value=\"" + ASPxGridEncode(text) + "\"/>";
		}
		this.SetColumnWidth(this.CreateCell(tr, html), column);
	}
};
