using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using rental.General;

namespace rental.Report
{
    /// <summary>
    /// Base of the on-screen listing reports: a caption line, a grid over MainDataView and a pivot
    /// footer under it. A report that calls UsePivotGrid shows its pivot in the grid instead
    /// (ConvertPivotToGrid) and hides the footer.
    /// </summary>
    public class GridReport : UserControl
    {
        private Label aCaption;
        private GridControl aGrid;
        private GridView aGridView;
        private GridFooterControl aPivotFooter;
        private bool _UsePivotGrid = false;

        public DataView MainDataView { get; set; }

        public GridReport()
        {
            aGrid = Common.GetNewGridControl(Common.GetFont(10), false);
            aGrid.Dock = DockStyle.Fill;
            aGridView = aGrid.MainView as GridView;
            aGridView.OptionsView.ShowFooter = true;

            aPivotFooter = new GridFooterControl();
            aPivotFooter.Dock = DockStyle.Bottom;
            aPivotFooter.Visible = false;

            aCaption = new Label();
            aCaption.Dock = DockStyle.Top;
            aCaption.Height = 30;
            aCaption.TextAlign = ContentAlignment.MiddleLeft;
            aCaption.Font = Common.GetFont(12, FontStyle.Bold);

            // The fill control is added first so it takes the space the others leave.
            this.Controls.Add(aGrid);
            this.Controls.Add(aPivotFooter);
            this.Controls.Add(aCaption);
            this.Size = new Size(900, 500);
        }

        #region ----- Grid -----
        public GridControl GetGrid()
        {
            return aGrid;
        }

        public GridView GetGridView()
        {
            return aGridView;
        }

        public GridFooterControl GetPivodFooterGrid()
        {
            return aPivotFooter;
        }

        /// <summary>
        /// The caption over the grid; it is also the title of the printout. "\r\n" breaks it.
        /// </summary>
        public string GridViewCaption
        {
            get { return aCaption.Text; }
            set
            {
                aCaption.Text = value ?? "";
                int _Lines = aCaption.Text.Split('\n').Length;
                aCaption.Height = 10 + 22 * _Lines;
            }
        }

        public void UsePivotGrid()
        {
            _UsePivotGrid = true;
            aPivotFooter.Visible = false;
        }

        public bool IsPivotGrid
        {
            get { return _UsePivotGrid; }
        }

        /// <summary>
        /// Rebuilds the grid's columns and rows from the pivot footer's fields and data: the row
        /// fields, one column per column value, and the totals; numbers get a sum footer.
        /// </summary>
        public void ConvertPivotToGrid()
        {
            List<GridFooterControl.FieldInfo> _Info = new List<GridFooterControl.FieldInfo>();
            DataTable _Table = aPivotFooter.GetFlatTable(_Info);

            aGridView.BeginUpdate();
            aGridView.Columns.Clear();
            foreach (GridFooterControl.FieldInfo _Item in _Info)
            {
                if (_Table.Columns[_Item.FieldName].DataType == typeof(decimal))
                    Common.AddNewColumn(aGridView, _Item.Caption, _Item.FieldName, _Item.Width, FormatType.Numeric, string.IsNullOrEmpty(_Item.Format) ? "n2" : _Item.Format, HorzAlignment.Far, false, false);
                else
                    Common.AddNewColumn(aGridView, _Item.Caption, _Item.FieldName, _Item.Width, FormatType.None, "", HorzAlignment.Near, false, false);
            }
            aGridView.EndUpdate();
            aGrid.DataSource = new DataView(_Table);
        }
        #endregion

        #region ----- Print / Export -----
        /// <summary>
        /// Prints the grid as it shows: its visible columns (widths scaled to the page) and rows,
        /// under GridViewCaption, with the sums of the number columns at the end.
        /// </summary>
        public virtual void PrintPreview(bool pPreview)
        {
            DataView _View = aGrid.DataSource as DataView;
            if (_View == null) _View = MainDataView;
            if (_View == null) return;

            List<GridColumn> _Columns = new List<GridColumn>();
            foreach (GridColumn _Column in aGridView.Columns)
            {
                if (_Column.Visible && _View.Table.Columns.Contains(_Column.FieldName)) _Columns.Add(_Column);
            }
            if (_Columns.Count <= 0) return;

            float _Total = _Columns.Sum(_Column => (float)Math.Max(_Column.Width, 20));
            SimpleReport _Report = new SimpleReport(_Total > 760);
            float _Scale = Math.Min(1F, _Report.ContentWidth / _Total);

            DataTable _Table = _Report.GetDataTable();
            _Table.Merge(_View.ToTable());

            string _Caption = string.IsNullOrEmpty(GridViewCaption) ? (FindForm() != null ? FindForm().Text : "") : GridViewCaption;
            XRLabel _Title = _Report.AddText(_Report.ReportHeader, _Caption, 0F, 0F, _Report.ContentWidth, 22F * _Caption.Split('\n').Length + 8F, TextAlignment.MiddleLeft, 12F, true);
            _Title.Multiline = true;

            float _X = 0F;
            foreach (GridColumn _Column in _Columns)
            {
                float _Width = Math.Max(_Column.Width, 20) * _Scale;
                bool _Number = _Column.DisplayFormat.FormatType == FormatType.Numeric;
                TextAlignment _Align = _Number ? TextAlignment.MiddleRight : TextAlignment.MiddleLeft;
                XRLabel _Head = _Report.AddText(_Report.PageHeader, _Column.Caption, _X, 0F, _Width, 23F, _Align, 9F, true);
                _Head.Borders = BorderSide.Bottom;

                string _Format = string.IsNullOrEmpty(_Column.DisplayFormat.FormatString) ? "" : "{0:" + _Column.DisplayFormat.FormatString + "}";
                _Report.AddField(_Report.Detail, _Table, _Column.FieldName, _Format, _X, 0F, _Width, 20F, _Align, 9F);

                if (_Number && _Column.Summary.Count > 0)
                {
                    decimal _Sum = 0m;
                    foreach (DataRow _Row in _Table.Rows)
                    {
                        if (!_Row.IsNull(_Column.FieldName)) _Sum += Convert.ToDecimal(_Row[_Column.FieldName]);
                    }
                    XRLabel _Foot = _Report.AddText(_Report.ReportFooter, string.Format("{0:" + (string.IsNullOrEmpty(_Column.DisplayFormat.FormatString) ? "n2" : _Column.DisplayFormat.FormatString) + "}", _Sum), _X, 0F, _Width, 23F, _Align, 9F, true);
                    _Foot.Borders = BorderSide.Top;
                }
                _X += _Width;
            }

            ReportViewer.PrintMergeReport(new List<DevExpress.XtraReports.IReport>() { _Report }, pPreview, false, "");
        }

        public virtual void ExportExcel(string pSheetName = "", DevExpress.Export.ExportType pType = DevExpress.Export.ExportType.Default)
        {
            Common.ExportExcel(aGridView, pType);
        }
        #endregion

        #region ----- OnShowForm -----
        /// <summary>
        /// Hosts pGrid in a listing window with pSearch above it and the buttons 列印 (print
        /// preview), 匯出 (Excel) and 關閉. pModal shows it as a dialog, pMaximized opens it
        /// maximized, pAllowFilter adds the grid's filter row. pKeyDown gets the window's key
        /// presses (Esc closes, Ctrl+P prints the screen); pBeforeOutput runs before each print or export,
        /// so a pivot report can bring its grid up to date. A window with the same caption that
        /// is already open is brought to the front instead.
        /// </summary>
        public static void OnShowForm(string pCaption, GridReport pGrid, Control pSearch, bool pModal, bool pMaximized, bool pAllowFilter,
            Action<KeyEventArgs> pKeyDown, Action pBeforeOutput)
        {
            memdb.controls.editform _ListForm = new memdb.controls.editform();
            if (!pModal)
            {
                _ListForm = Common.ShowForm("gridreport_" + pCaption, _ListForm) as memdb.controls.editform;
                if (_ListForm == null) return;
            }

            if (pAllowFilter)
            {
                pGrid.GetGridView().OptionsView.ShowAutoFilterRow = true;
                pGrid.GetGridView().OptionsCustomization.AllowFilter = true;
            }
            pGrid.GetPivodFooterGrid().Visible = !pGrid.IsPivotGrid && pGrid.GetPivodFooterGrid().HasField;

            Action _BeforeOutput = () =>
            {
                if (pBeforeOutput != null) pBeforeOutput();
            };

            _ListForm.ButtonPanelDockStyle = DockStyle.Top;
            _ListForm.Width = 1100;
            _ListForm.Height = 650;
            _ListForm.Text = pCaption;
            _ListForm.AddButton("列印", "print", Keys.F11, true, (sender, e) =>
            {
                _ListForm.Cursor = Cursors.WaitCursor;
                _BeforeOutput();
                pGrid.PrintPreview(true);
                _ListForm.Cursor = Cursors.Default;
            });
            _ListForm.AddButton("匯出", "edit", Keys.None, true, (sender, e) =>
            {
                _BeforeOutput();
                pGrid.ExportExcel(pCaption);
            });
            _ListForm.AddButton("關閉", "cancel", Keys.F12, false, (sender, e) =>
            {
                _ListForm.Close();
            });
            _ListForm.KeyPreview = true;
            _ListForm.KeyDown += (sender, e) =>
            {
                if (e.KeyCode == Keys.Escape)
                {
                    _ListForm.Close();
                    e.Handled = true;
                }
                else if (e.Control && e.KeyCode == Keys.P)
                {
                    Common.PrintScreen();
                }
                if (pKeyDown != null) pKeyDown(e);
            };
            _ListForm.FormBorderStyle = FormBorderStyle.Sizable;
            _ListForm.RefreshButton();
            _ListForm.AddContent(pGrid);
            if (pSearch != null) _ListForm.AddSearch(pSearch);
            if (pMaximized) _ListForm.WindowState = FormWindowState.Maximized;

            if (pModal)
            {
                using (_ListForm)
                {
                    _ListForm.ShowDialog();
                }
            }
            else
            {
                _ListForm.Show();
            }
        }
        #endregion
    }
}
