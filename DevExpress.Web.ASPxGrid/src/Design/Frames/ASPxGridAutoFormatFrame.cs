/*
 * Prepares the grid's auto-format preview. It hands the base frame a C# script, as text, that
 * fills the preview grid with ten rows of sample data and binds the page. It adds the running
 * assembly's name to the base list of assembly names. It also strips attributes the script set
 * from the markup the base class persists. The preview control's ID is spliced into the script, so
 * the script works on whatever columns that grid already holds.
 */
using System;
using System.Collections;
using DevExpress.Web.ASPxDataControls.Design.Frames;
using DevExpress.Web.ASPxGrid;

namespace DevExpress.Web.ASPxGrid.Design.Frames
{
	public class ASPxGridAutoFormatFrame : AutoFormatDesignerFrame
	{
		protected ASPxGrid PreviewGrid
		{
			get { return PreviewCtrl as ASPxGrid; }
		}
		/// <summary>
		/// When the grid has columns, each bound column's DataField becomes a table column once. An
		/// empty DataField takes the name the table assigns and gets a blank header. DataKeyField
		/// ends on the last field added, and PreviewField falls back to the first bound column if no
		/// bound column matched it. When the grid has no columns, four fixed columns are added and
		/// the grid auto-generates its columns.
		/// </summary>
		protected override string GetInitializeScript()
		{
			// Each sample cell joins the row and column index as text, so row 3, column 2 holds
			// "32".
			return 
@"DataSet dataSet = new DataSet();
dataSet.Tables.Add(""tempTable"");
if(" + PreviewCtrl.ID + @".Columns.Count > 0) {
bool hasPreviewField = false;
for(int i = 0; i < " + PreviewCtrl.ID + @".Columns.Count; i++) {
DevExpress.Web.ASPxGrid.BoundColumn column = " + PreviewCtrl.ID + @".Columns[i] as DevExpress.Web.ASPxGrid.BoundColumn;
if (!hasPreviewField && column != null)
    hasPreviewField = " + PreviewCtrl.ID + @".PreviewField == column.DataField;
if(column != null)if(!dataSet.Tables[0].Columns.Contains(column.DataField)) {

dataSet.Tables[0].Columns.Add(column.DataField);
if(column.DataField == """") {
column.DataField = dataSet.Tables[0].Columns[dataSet.Tables[0].Columns.Count-1].ColumnName;
column.HeaderText = "" "";
}
" + PreviewCtrl.ID + @".DataKeyField = column.DataField;
}}
if(!hasPreviewField && dataSet.Tables[0].Columns.Count > 0)
" + PreviewCtrl.ID + @".PreviewField = dataSet.Tables[0].Columns[0].ColumnName;
}
else {
dataSet.Tables[0].Columns.Add(""Column1"");
dataSet.Tables[0].Columns.Add(""Column2"");
dataSet.Tables[0].Columns.Add(""Column3"");
dataSet.Tables[0].Columns.Add(""Column4"");
" + PreviewCtrl.ID + @".DataKeyField = ""Column1"";
" + PreviewCtrl.ID + @".PreviewField = ""Column1"";
" + PreviewCtrl.ID + @".Width = Unit.Percentage(100);
" + PreviewCtrl.ID + @".DataMember = """";
" + PreviewCtrl.ID + @".AutoGenerateColumns = true;
}ArrayList al = new ArrayList();
for(int j = 0; j < 10; j++) {
al.Clear();
for(int i = 0; i < dataSet.Tables[0].Columns.Count; i++) {
al.Add(j.ToString() + i.ToString());
}
dataSet.Tables[0].Rows.Add(al.ToArray());
}
" + PreviewCtrl.ID + @".DataSource = dataSet;
Page.DataBind();
";
		}
		protected override string[] GetAssembliesName()
		{
			string[] assemblyNames = base.GetAssembliesName();
            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
            string asspName = assembly.GetName().Name;
			string[] resNames = new string[assemblyNames.Length + 1];
			assemblyNames.CopyTo(resNames, 0);
            resNames[assemblyNames.Length] = asspName;
			return resNames;
		}
		
		/// <summary>
		/// With no columns, the preview used the script's fixed table, so DataKeyField and
		/// AutoGenerateColumns, which the script set, are dropped along with any GroupSummary
		/// block; DataMember is dropped in every case.
		/// </summary>
		protected override string GetControlsPersist()
		{
			string ctrlPersist = base.GetControlsPersist();
			if (PreviewGrid.Columns.Count == 0)
			{
				ctrlPersist = RemoveDataKeyField(ctrlPersist);
				ctrlPersist = RemoveGroupSummary(ctrlPersist);
				ctrlPersist = RemoveAutoGenerateColumns(ctrlPersist);
			}
			ctrlPersist = RemoveDataMember(ctrlPersist);
			return ctrlPersist;
		}

		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose (disposing);
		}

		#region Remove Designer properties
		private string RemoveDataKeyField(string ctrlPersist)
		{
			// Removes the attribute and at most one trailing space, so 'A="1" DataKeyField="x" B'
			// becomes 'A="1" B'.
			string pattern = "DataKeyField=\"[^\"]*\" ?";
			System.Text.RegularExpressions.Regex rx = new System.Text.RegularExpressions.Regex(pattern);
			return rx.Replace(ctrlPersist, "");
		}

		private string RemoveDataMember(string ctrlPersist)
		{
			// Here the leading space is part of the match and one space is put back, so neighbours
			// stay apart: 'A="1" DataMember="m" B' becomes 'A="1" B'.
			string pattern = " DataMember=\"[^\"]*\" ?";
			System.Text.RegularExpressions.Regex rx = new System.Text.RegularExpressions.Regex(pattern);
			return rx.Replace(ctrlPersist, " ");
		}

		private string RemoveGroupSummary(string ctrlPersist)
		{
			// [\W\w]* matches any character, newlines included, and is greedy, so one match spans
			// from the first <GroupSummary to the last /GroupSummary>.
			string pattern = "<GroupSummary[\\W\\w]*/GroupSummary>";
			System.Text.RegularExpressions.Regex rx = new System.Text.RegularExpressions.Regex(pattern);
			return rx.Replace(ctrlPersist, "");
		}

		private string RemoveAutoGenerateColumns(string ctrlPersist)
		{
			string pattern = "AutoGenerateColumns=\"[^\"]*\" ?";
			System.Text.RegularExpressions.Regex rx = new System.Text.RegularExpressions.Regex(pattern);
			return rx.Replace(ctrlPersist, "");
		}

		private string RemovePreviewField(string ctrlPersist)
		{
			string pattern = "PreviewField=\"[^\"]*\" ?";
			System.Text.RegularExpressions.Regex rx = new System.Text.RegularExpressions.Regex(pattern);
			return rx.Replace(ctrlPersist, "");
		}
		#endregion

		private System.ComponentModel.IContainer components = null;

		public ASPxGridAutoFormatFrame()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
	}
}
