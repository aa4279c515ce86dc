/*
 * Shows a grid of client update results, where each client has child rows of field names and
 * statuses, and writes the grid's rows to an Excel workbook on demand. The constructor sets grid
 * options, builds the parent and child field layouts, fills a two-client sample collection and
 * binds it to the grid. The export button asks for a file name, then ExportXamDataGridRecords
 * walks the grid's records depth first and calls the header and row builders. Those builders all
 * write into one shared worksheet at the row held in excelWorksheetCounter. Export saves the
 * workbook and resets that counter, and the saved file is then opened unless the export failed.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows.Controls;
using Microsoft.Win32;
using System.ComponentModel;
using System.IO;
using Infragistics.Excel;

namespace XamDataGridExportData
{
    /// <summary>
    /// Window that shows the update multiple log and exports it to Excel.
    /// </summary>
    public partial class MainWindow : Window
    {
        #region GenericMethodDataMemberDeclaration
        /// <summary>
        /// Sample data built by LoadData and bound as the grid's DataSource;
        /// UpdateMultipleLogFieldColList exposes the same instance.
        /// </summary>
        private UpdateMultipleLogFieldCol _updateMultipleLogFieldCol;
        /// <summary>
        /// Index of the next worksheet row to write. The header and row builders each write at this
        /// index and then add one. It goes back to 0 after every save and after a failed export, so
        /// the next export starts at the top of the sheet again.
        /// </summary>
        int excelWorksheetCounter;
        /// <summary>
        /// Created once in LoadDataToGrid and reused by every export; Export only switches its
        /// format before saving.
        /// </summary>
        Infragistics.Excel.Workbook excelWorkbook;
        /// <summary>
        /// The only sheet added to the workbook, so every export writes into it from row 0.
        /// </summary>
        Infragistics.Excel.Worksheet excelWorksheet;

        public UpdateMultipleLogFieldCol UpdateMultipleLogFieldColList
        {
            get { return _updateMultipleLogFieldCol; }
            set { _updateMultipleLogFieldCol = value; }
        }

        /// <summary>
        /// Chooses where cell values go. When true, a value goes to the field's ActualPosition
        /// column shifted by the nesting level. When false, it goes to the cell's index. Nothing
        /// assigns it again after this initializer.
        /// </summary>
        bool IsActualPositionExist = true;
        #endregion
        # region ClassConstructor
        /// <summary>
        /// The constructor.
        /// </summary>
        public MainWindow()
        {
            // Must run first because it creates UpdateMultipleLogGrid from the XAML, which the
            // next two calls configure.
            InitializeComponent();

            SetGridProperties();
           // Also creates the workbook and worksheet, so the export button depends on this call
           // having run.
           LoadDataToGrid();
        }
        # endregion

        # region GenericMethods
        /// <summary>
        /// This method is used set XamDataGrid properties
        /// </summary>
        private void SetGridProperties()
        {
            // Hides the area used for grouping by drag, although AllowGroupBy is still switched on
            // at the end of LoadDataToGrid.
            UpdateMultipleLogGrid.GroupByArea.Visibility = Visibility.Collapsed;
            UpdateMultipleLogGrid.FieldSettings.AllowEdit = false;
            UpdateMultipleLogGrid.FieldLayoutSettings.AutoGenerateFields = true;
            UpdateMultipleLogGrid.FieldSettings.CellClickAction = CellClickAction.SelectCell;
            UpdateMultipleLogGrid.ScrollingMode = ScrollingMode.Immediate;
            UpdateMultipleLogGrid.FieldSettings.LabelClickAction = LabelClickAction.SelectField;
        }

        /// <summary>
        /// Method used to load data into grid
        /// </summary>
        private void LoadDataToGrid()
        {
            InitializeLayout();

            // The counter and workbook are prepared here before any export can run.
            excelWorksheetCounter = 0;
            
            excelWorkbook = new Workbook();
            excelWorksheet = excelWorkbook.Worksheets.Add("XamDataGridWorkSheet1");
            LoadData();

            // Setting null first makes the grid drop its earlier binding before the new collection
            // is assigned.
            UpdateMultipleLogGrid.DataSource = null;
            UpdateMultipleLogGrid.DataSource = _updateMultipleLogFieldCol;
            UpdateMultipleLogGrid.FieldSettings.AllowGroupBy = true;
        }

        private void InitializeLayout()
        {
            UpdateMultipleLogGrid.DataSource = null;

            FieldLayout fieldLayout = new FieldLayout();
            // Parent layout. Name must match an UpdateMultipleLogField property, and Label is the
            // text written to the Excel header row, so ClientName is headed "ClientSortName".
            // Every call passes true for isExpandable, which FillGrid stores negated, so none of
            // these fields is expandable.
            fieldLayout.Fields.Add(FillGrid("ClientID", "ClientID", 300, 155, true, false, Visibility.Visible, true));
            fieldLayout.Fields.Add(FillGrid("ClientSubID", "ClientSubID", 300, 160, true, false, Visibility.Visible, true));
            fieldLayout.Fields.Add(FillGrid("ClientName", "ClientSortName", 400, 160, true, false, Visibility.Visible, true));
            fieldLayout.Fields.Add(FillGrid("Status", "Status", 400, 100, true, false, Visibility.Visible, true));
            // Comments and ClientGUID are collapsed, and the export skips any field that is not
            // Visible, so neither one reaches the worksheet.
            fieldLayout.Fields.Add(FillGrid("Comments", "Comments", 650, 650, true, false, Visibility.Collapsed, true));
            fieldLayout.Fields.Add(FillGrid("ClientGUID", "ClientGUIDComments", 650, 650, true, false, Visibility.Collapsed, true));
            UpdateMultipleLogGrid.Height = 298;
            UpdateMultipleLogGrid.VerticalAlignment = VerticalAlignment.Top;
            //Add main layout
            UpdateMultipleLogGrid.FieldLayouts.Clear();
            // Added first, ahead of the child layout used for LogField records.
            UpdateMultipleLogGrid.FieldLayouts.Add(fieldLayout);

            //Add child layout
            FieldLayout childLayout_LogField = new FieldLayout();
            // Child layout for LogField items. LogFieldName and LogFieldStatus are exported under
            // the headers FieldName and FieldStatus, shifted right by their nesting level.
            childLayout_LogField.Fields.Add(FillGrid("LogFieldName", "FieldName", 300, 165, true, false, Visibility.Visible, true));
            childLayout_LogField.Fields.Add(FillGrid("LogFieldStatus", "FieldStatus", 650, 450, true, false, Visibility.Visible, true));            
            UpdateMultipleLogGrid.FieldLayouts.Add(childLayout_LogField);

        }

        /// <summary>
        /// Builds one field definition from the arguments. isExpandable is stored negated: passing
        /// true sets Field.IsExpandable to false. The export writes only fields whose
        /// IsExpandableResolved is false.
        /// </summary>
        private Field FillGrid(string fieldName, string labelName, int cellMaxWidth, int cellWidth, bool allowResize, bool allowEdit, Visibility objVisibility, bool isExpandable)
        {
            Field field = new Field();
            field.Name = fieldName;
            field.Label = labelName;
            field.Settings.AllowResize = allowResize;
            field.Settings.AllowEdit = allowEdit;
            field.Settings.CellMaxWidth = cellMaxWidth;
            field.Settings.CellWidth = cellWidth;
            field.IsExpandable = !isExpandable;
            field.Visibility = objVisibility;

            return field;
        }

        /// <summary>
        /// Same as the overload above, except that it also sets ActualPosition. The export uses
        /// that position for the column when IsActualPositionExist is true.
        /// </summary>
        private Field FillGrid(string fieldName, string labelName, int cellMaxWidth, int cellWidth, bool allowResize, bool allowEdit, Visibility objVisibility, bool isExpandable, FieldPosition actualPosition)
        {
            Field field = new Field();
            field.Name = fieldName;
            field.Label = labelName;
            field.Settings.AllowResize = allowResize;
            field.Settings.AllowEdit = allowEdit;
            field.Settings.CellMaxWidth = cellMaxWidth;
            field.Settings.CellWidth = cellWidth;
            field.IsExpandable = !isExpandable;
            field.Visibility = objVisibility;
            field.ActualPosition = actualPosition;

            return field;
        }
        /// <summary>
        /// Method to load data into UpdateMultipleField collection class
        /// </summary>
        private void LoadData()
        {
            try
            {
                // A new collection replaces any earlier one. Any exception in this block is
                // ignored, which would leave only the clients added before the failure.
                _updateMultipleLogFieldCol = new UpdateMultipleLogFieldCol();

                UpdateMultipleLogField updateMultipleLogField = new UpdateMultipleLogField();
                // First sample client: fixed GUID and IDs, plus two LogField children that become
                // its child rows.
                updateMultipleLogField.ClientGUID = new Guid("AB95D561-9AF6-4E2E-8B56-11EA0BCAE490");
                updateMultipleLogField.ClientID = "040215";
                updateMultipleLogField.ClientName = "Sample, Alex";
                updateMultipleLogField.ClientSubID = "Sub";
                updateMultipleLogField.Comments = null;
                updateMultipleLogField.Status = "Successful";

                LogField field1 = new LogField("Class", "Updated Successfully");
                LogField field2 = new LogField("Line of business", "Updated Successfully");

                updateMultipleLogField.LogFieldList.Add(field1);
                updateMultipleLogField.LogFieldList.Add(field2);

                // The client is added only after its children are in place.
                _updateMultipleLogFieldCol.Add(updateMultipleLogField);

                UpdateMultipleLogField updateMultipleLogField1 = new UpdateMultipleLogField();
                updateMultipleLogField1.ClientGUID = new Guid("C1B765AC-8A14-4178-8FCE-DBA0F29EFB6E");
                updateMultipleLogField1.ClientID = "040216";
                updateMultipleLogField1.ClientName = "Example, Alex";
                updateMultipleLogField1.ClientSubID = "Sub1";
                updateMultipleLogField1.Comments = null;
                updateMultipleLogField1.Status = "Successful";

                LogField field3 = new LogField("Class", "Updated Successfully");
                LogField field4 = new LogField("Line of business", "Updated Successfully");

                updateMultipleLogField1.LogFieldList.Add(field3);
                updateMultipleLogField1.LogFieldList.Add(field4);

                _updateMultipleLogFieldCol.Add(updateMultipleLogField1);
            }
            catch (Exception)
            {
            }
        }
        # endregion

        # region ControlEvents

        /// <summary>
        /// Method to export contents to excel sheet method call
        /// </summary>
        /// <param name="sender">event issuing control</param>
        /// <param name="e"></param>
        private void btnExport_Click(Object sender, RoutedEventArgs e)
        {
            // Passes the grid itself; OnExportToExcel casts it back to DataPresenterBase.
            ExportToExcel(UpdateMultipleLogGrid);
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        #endregion
        # region XamDataGridToExcelExporting
        /// <summary>
        /// Export the grid contents as .xls file to the given location
        /// </summary>
        /// <param name="data"></param>
        public void ExportToExcel(Object data)
        {
            // Stays empty unless the .xls branch runs.
            string exportedFilePath = string.Empty;
            // The three filter entries give FilterIndex 1 for .xls, 2 for .pdf and 3 for .xps.
            // FileName is only the suggested default name.
            var saveFileDialog = new SaveFileDialog()
            {
                Filter = "Microsoft Office Excel Workbook(.xls)|*.xls|PDF Document(.pdf)|*.pdf|XPS Document(.xps)|*.xps",
                FileName = "Default123"
            };            

            // ShowDialog returns a nullable bool, so the export goes ahead only on an explicit
            // true.
            if (saveFileDialog.ShowDialog() == true)
            {
                // FilterIndex counts from 1. Only case 1 exists, so picking the PDF or XPS entry
                // closes the dialog with nothing written.
                switch (saveFileDialog.FilterIndex)
                {
                    case 1://Export as .XLS file
                        #region Export As .XLS File
                        exportedFilePath = OnExportToExcel(data, saveFileDialog.FileName);

                        // An empty path means the export failed and a message has already been
                        // shown, so no file is opened.
                        if (!string.IsNullOrEmpty(exportedFilePath))
                        {
                            StartProcess(exportedFilePath);
                        }
                        #endregion
                        break;
                }
            }
        }

        /// <summary>
        /// Opens the exported file
        /// </summary>
        /// <param name="path"></param>
        private void StartProcess(string path)
        {
            try
            {
                // The file path itself is used as the process name, so the system's program for
                // that extension opens the file.
                using (System.Diagnostics.Process process = new System.Diagnostics.Process())
                {
                    process.StartInfo.FileName = path;
                    // WaitForInputIdle is called only when Start reports a new process. Any
                    // exception here is ignored, so a failure to open the file does not undo the
                    // finished export.
                    bool processStatus = process.Start();
                    if (processStatus)
                        process.WaitForInputIdle();
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Called from this class by passing xamDataGrid if the user click on save button of .xls file format
        /// </summary>
        /// <param name="data">XamDataGrid Alert data grid</param>  
        /// <param name="path">file path to save to</param>
        private string OnExportToExcel(Object data, string path)
        {
            // When data is not a DataPresenterBase, nothing is written and the path comes back as
            // given.
            DataPresenterBase xamDataGrid = data as DataPresenterBase;

            if (xamDataGrid != null)
            {
                try
                {
                    //If the File Path is null, then get the folder path and get a default file name
                    // then add the extension
                    if (string.IsNullOrEmpty(path))
                    {
                        // Fallback when no path is given: the first free Report name in the local
                        // application data folder, such as Report.xls and then Report(1).xls.
                        string basePath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
                        path = GetFileName(basePath, "Report", 0, ".xls");
                    }

                    //If the path doesnt have an extension, then add 
                    FileInfo fileInfo = new FileInfo(path);
                    // The extension is compared exactly, so "a.xlsx" becomes "a.xlsx.xls" and
                    // "a.XLS" becomes "a.XLS.xls". Every path that reaches Export from here
                    // therefore ends in .xls.
                    if (fileInfo.Extension != ".xls")
                    {
                        path += ".xls";
                    }

                    Export(xamDataGrid, path);
                }
                catch (Exception ex)
                {
                    // An empty return tells ExportToExcel not to try opening the file. The next
                    // export starts again at the top of the worksheet.
                    excelWorksheetCounter = 0;
                    MessageBox.Show(ex.Message);
                    path = string.Empty;
                }              
            }
            return path;
        }

        /// <summary>
        /// Export the grid to the given excel file path
        /// </summary>
        /// <param name="xamDataGrid"></param>
        /// <param name="FileName"></param>
        public void Export(DataPresenterBase xamDataGrid, string FileName)
        {
            // Takes the text after the last backslash and keeps it from its first dot on, so
            // C:\out\report.v2.xls gives ".v2.xls". Because paths from OnExportToExcel end in
            // .xls, that text always holds a dot, and the 2007 branch is reached only when Export
            // is called directly with an .xlsx name.
            string[] fileSplit = FileName.Split('\\');
            int fileLength = fileSplit.Length;
            string lastFile = fileSplit[fileLength - 1];
            int extOccurNo = lastFile.IndexOf('.');
            string extCompare = lastFile.Substring(extOccurNo);
            if (!string.IsNullOrEmpty(extCompare))
            {
                // An extension ending in ".xlsx" selects the 2007 format. Every other extension
                // selects 97-2003.
                if (extCompare.EndsWith(".xlsx")) excelWorkbook.SetCurrentFormat(WorkbookFormat.Excel2007);
                else excelWorkbook.SetCurrentFormat(WorkbookFormat.Excel97To2003);
            }
            // Writes every record from the top level down before saving. The counter reset after
            // saving lets the next export start at row 0.
            ExportXamDataGridRecords(xamDataGrid.Records);
            excelWorkbook.Save(FileName);
            excelWorksheetCounter = 0;
        }

        /// <summary>
        /// Method to export the grid contents as .xls file to the selected location
        /// </summary>
        /// <param name="records">Alert data grid records</param>
        private void ExportXamDataGridRecords(RecordCollectionBase records)
        {
            // A null collection ends the recursion.
            if (null == records) return;

            foreach (Record record in records)
            {
                DataRecord dataRecord = record as DataRecord;
                // A header row is written before the first data record of each collection, so
                // every reached set of child rows gets its own header. For the two sample clients,
                // with their children reached, the rows are: header, client 1, child header, two
                // log rows, client 2, child header, two log rows.
                if (null != dataRecord && record.Index == 0)
                {
                    //Create Header
                    MakeWorkSheetHeaderRow(record);
                }
                //Create Rows
                MakeWorkSheetRow(record);
                if (record.HasChildren)
                {
                    // For a data record, the walk goes into the ChildRecords of the last entry in
                    // its ChildRecords, so only that last child collection is exported. Group-by
                    // records recurse into their own ChildRecords.
                    if (null != dataRecord)
                        ExportXamDataGridRecords(dataRecord.ChildRecords[dataRecord.ChildRecords.Count - 1].ChildRecords);
                    else
                    {
                        GroupByRecord groupByRecord = record as GroupByRecord;
                        ExportXamDataGridRecords(groupByRecord.ChildRecords);
                    }
                }
            }
        }

        /// <summary>
        /// Creates the column names in the Excel Header Row
        /// </summary>
        /// <param name="record">records from XamDataGrid</param>
        private WorksheetRow MakeWorkSheetHeaderRow(Record record)
        {
            // The level serves both as the Excel outline level and as the number of columns the
            // header shifts right.
            int level = GetHierarchichalLevel(record);
            WorksheetRow worksheetRow = excelWorksheet.Rows[excelWorksheetCounter];
            worksheetRow.OutlineLevel = level;
            if (level == 0)
            {
                worksheetRow.Hidden = false;
            }
            else
            {
                // A nested header is hidden when its parent is collapsed in the grid, so the sheet
                // opens in the same state the grid shows.
                if (record.ParentRecord.GetType() == typeof(GroupByRecord))
                    worksheetRow.Hidden = !(record.ParentRecord.IsExpanded);
                else
                    worksheetRow.Hidden = !(record.ParentDataRecord.IsExpanded);
            }
            for (int i = 0; i < record.FieldLayout.Fields.Count; i++)
            {
                // Only visible, non-expandable fields get a header cell.
                if (record.FieldLayout.Fields[i].IsExpandableResolved == false && record.FieldLayout.Fields[i].Visibility == Visibility.Visible)
                {
                    // The shading goes to column i + level, by field index, while the label goes
                    // to ActualPosition.Column + level. The two match when a field's position
                    // column equals its index.
                    worksheetRow = FormatHeaderCells(worksheetRow, level, i);
                    //Used to hide guid field.
                    if (!(record.FieldLayout.Fields[i].Label).ToString().ToLower().Contains("guid"))
                    {
                        worksheetRow.Cells[record.FieldLayout.Fields[i].ActualPosition.Column + level].Value = (record.FieldLayout.Fields[i].Label).ToString();
                    }
                }
            }
            excelWorksheetCounter++;
            return worksheetRow;
        }

        /// <summary>
        /// Sets the Cell formatting for the Excel Header
        /// </summary>
        /// <param name="excelWorkSheetRow">Work sheet Row</param>
        /// <param name="level">hierarchical level info</param>
        /// <param name="i">column index</param>
        private WorksheetRow FormatHeaderCells(WorksheetRow excelWorkSheetRow, int level, int i)
        {
            excelWorkSheetRow.Cells[i + level].CellFormat.FillPatternForegroundColor = Color.LightGray;
            excelWorkSheetRow.Cells[i + level].CellFormat.FillPattern = FillPatternStyle.Solid;
            return excelWorkSheetRow;
        }

        /// <summary>
        /// Creates the rows for the Excel out of the grid rows
        /// </summary>
        /// <param name="record">records from XamDataGrid</param>
        private WorksheetRow MakeWorkSheetRow(Record record)
        {
            int level = GetHierarchichalLevel(record);
            DataRecord dataRecord = record as DataRecord;
            GroupByRecord groupByRecord = record as GroupByRecord;
            // Uses the same shared row index as the header builder, so header and data rows
            // interleave in the order of the walk.
            WorksheetRow worksheetRow = excelWorksheet.Rows[excelWorksheetCounter];
            if (record != null)
            {
                // Top-level rows keep the default outline level and visibility. Nested rows are
                // hidden when their parent is collapsed.
                if (level > 0)
                {
                    if (record.ParentRecord.GetType() == typeof(GroupByRecord))
                    {
                        worksheetRow.Hidden = !(record.ParentRecord.IsExpanded);
                    }
                    else
                    {
                        worksheetRow.Hidden = !(record.ParentDataRecord.IsExpanded);
                    }
                    worksheetRow.OutlineLevel = level;
                }
            }
            // Only records whose exact type is DataRecord take the cell branch. Any other record
            // is written as a group-by row.
            if (record.GetType() == typeof(DataRecord) && dataRecord != null)
            {
                for (int i = 0; i < dataRecord.Cells.Count; i++)
                {
                    // Null values get their own branch because the next branch calls GetType on
                    // the value. Both branches keep only visible, non-expandable fields.
                    if ((dataRecord.Cells[i].Value == null && !dataRecord.Cells[i].Field.IsExpandableResolved) && dataRecord.Cells[i].Field.Visibility == Visibility.Visible)
                    {
                        if (IsActualPositionExist)
                        {
                            // The column shifts right by the nesting level. A field at position
                            // column 1 lands in column 1 on a top-level row and in column 2 on a
                            // row one level down.
                            worksheetRow.Cells[dataRecord.Cells[i].Field.ActualPosition.Column + level].Value = dataRecord.Cells[i].Value;
                            worksheetRow.Cells[dataRecord.Cells[i].Field.ActualPosition.Column + level].CellFormat.WrapText = ExcelDefaultableBoolean.True;
                        }
                        else
                        {
                            worksheetRow.Cells[i].Value = dataRecord.Cells[i].Value;
                            worksheetRow.Cells[i].CellFormat.WrapText = ExcelDefaultableBoolean.True;
                        }
                    }
                    else if (dataRecord.Cells[i].Field.IsExpandableResolved == false && dataRecord.Cells[i].Field.Visibility == Visibility.Visible)
                    {
                        // Guid values are left out of the sheet, in the same way that a GUID label
                        // is left out of the header.
                        if ((dataRecord.Cells[i].Value).GetType() != typeof(Guid))
                        {

                            if (IsActualPositionExist)
                            {
                                worksheetRow.Cells[dataRecord.Cells[i].Field.ActualPosition.Column + level].Value = dataRecord.Cells[i].Value;
                                worksheetRow.Cells[dataRecord.Cells[i].Field.ActualPosition.Column + level].CellFormat.WrapText = ExcelDefaultableBoolean.True;
                            }
                            else
                            {
                                worksheetRow.Cells[i].Value = dataRecord.Cells[i].Value;
                                worksheetRow.Cells[i].CellFormat.WrapText = ExcelDefaultableBoolean.True;
                            }

                        }
                    }
                }
            }
            else
            {
                // A group-by row carries only the group description, placed in the column that
                // matches the row's level.
                worksheetRow.Cells[level].Value = groupByRecord.Description;
                // Styles as many columns as the first child record's layout has fields, starting
                // at the level column.
                for (int i = 0; i < groupByRecord.ChildRecords[0].FieldLayout.Fields.Count; i++)
                {
                    FormatGroupByRecordCells(worksheetRow, level, i);
                }
            }
            excelWorksheetCounter++;
            return worksheetRow;
        }

        /// <summary>
        /// Sets the Cell format for the Excel Rows
        /// </summary>
        /// <param name="excelWorkSheetRow">Worksheet Header Row</param>
        /// <param name="level">Hierarchical level info</param>
        /// <param name="i">column index</param>
        private WorksheetRow FormatGroupByRecordCells(WorksheetRow excelWorkSheetRow, int level, int i)
        {
            excelWorkSheetRow.Cells[i + level].CellFormat.BottomBorderColor = Color.Black;
            excelWorkSheetRow.Cells[i + level].CellFormat.LeftBorderColor = Color.LightBlue; 
            excelWorkSheetRow.Cells[i + level].CellFormat.BottomBorderStyle = CellBorderLineStyle.Thin;            
            // The light blue solid fill and thin black bottom border set group rows apart from
            // data rows.
            excelWorkSheetRow.Cells[i + level].CellFormat.FillPatternForegroundColor = Color.LightBlue;
            excelWorkSheetRow.Cells[i + level].CellFormat.FillPattern = FillPatternStyle.Solid;
            return excelWorkSheetRow;
        }

        /// <summary>
        /// Computes the hierarchical level information for grouping the Rows
        /// </summary>
        /// <param name="record">records from XamDataGrid</param>
        /// <returns>the level info</returns>
        private int GetHierarchichalLevel(Record record)
        {
            // Counts the steps up to a top-level record. Each step moves to ParentRecord when that
            // is a GroupByRecord, otherwise to ParentDataRecord. A record whose parent is not a
            // group row therefore climbs straight to its parent data record, counting one level
            // for that step.
            int heirarchialLevel = 0;
            while (record.ParentDataRecord != null || record.ParentRecord != null)
            {
                if (record.ParentRecord.GetType() == typeof(GroupByRecord))
                {
                    heirarchialLevel++;
                    record = record.ParentRecord;
                }
                else
                {
                    heirarchialLevel++;
                    record = record.ParentDataRecord;
                }
            }
            return heirarchialLevel;
        }

        /// <summary>
        /// Method to check if the file exists then to get a different name for the file to be
        /// saved in path
        /// </summary>
        /// <param name="basePath">Complete File Path</param>
        /// <param name="fileName">Cutting the file name using last indexof (.)</param>
        /// <param name="counter">increment loop variable</param>
        private string GetFileName(string basePath, string fileName, int counter, string extn)
        {
            // Recursive: tries fileName, then fileName(1), fileName(2) and so on, and returns the
            // first full name with extn that does not exist. For example, when Report.xls and
            // Report(1).xls exist, it returns basePath\Report(2).xls.
            string file = basePath + "\\" + fileName;
            string returnFile = string.Empty;
            if (counter > 0)
            {
                file = basePath + "\\" + fileName + "(" + counter + ")";
            }
            if (File.Exists(file + extn))
            {
                returnFile = GetFileName(basePath, fileName, counter + 1, extn);
            }
            else
            {
                returnFile = file + extn;
            }
            return returnFile;
        }
        #endregion
    }
}
