/*
 * Hosts a DevExpress pivot grid that fills the control, and records every field added as a row,
 * column or summed data field in its own list as well as adding it to the grid. SetDataTable gives
 * one DataView to both the grid and GetFlatTable, so fields and data should be set before the flat
 * table is asked for. GetFlatTable reads the view's table twice. The first pass collects the
 * distinct column keys and builds the output columns. The second groups rows by row key and adds
 * each data value into its cell and, when shown, into its per-field total.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraPivotGrid;

namespace rental.General
{
    /// <summary>
    /// A pivot grid under a report grid. Fields are added as rows, columns and calculated values;
    /// GetFlatTable spreads the data the same way into a plain table (one line per row value, one
    /// column per column value and data field), so a grid can show or print the pivot.
    /// </summary>
    public class GridFooterControl : UserControl
    {
        /// <summary>
        /// Settings of one added field; GetFlatTable reuses this type to tell its caller the name,
        /// caption, width and format of each output column.
        /// </summary>
        public class FieldInfo
        {
            public string FieldName { get; set; }
            public string Caption { get; set; }
            public int Width { get; set; }
            public string EmptyText { get; set; }
            public string Format { get; set; }
        }

        private PivotGridControl aPivotGrid;
        /// <summary>
        /// GetFlatTable works from these three lists, not from aPivotGrid.Fields, so fields changed
        /// directly through GetPivotGrid do not change the flat table.
        /// </summary>
        private List<FieldInfo> _RowList = new List<FieldInfo>();
        private List<FieldInfo> _ColumnList = new List<FieldInfo>();
        private List<FieldInfo> _CalculateList = new List<FieldInfo>();
        /// <summary>
        /// Null until SetDataTable is called; GetFlatTable then returns only the empty row-field
        /// columns.
        /// </summary>
        private DataView _DataView = null;

        public GridFooterControl()
        {
            aPivotGrid = new PivotGridControl();
            aPivotGrid.Dock = DockStyle.Fill;
            this.Controls.Add(aPivotGrid);
            this.Height = 200;
        }

        public PivotGridControl GetPivotGrid()
        {
            return aPivotGrid;
        }

        public List<FieldInfo> RowList { get { return _RowList; } }
        public List<FieldInfo> ColumnList { get { return _ColumnList; } }
        public List<FieldInfo> CalculateList { get { return _CalculateList; } }

        public bool HasField
        {
            get { return _RowList.Count + _ColumnList.Count + _CalculateList.Count > 0; }
        }

        /// <summary>
        /// pEmptyText is shown for an empty value; pFormat, when given, formats the values.
        /// </summary>
        public PivotGridField AddRow(string pFieldName, string pCaption, int pWidth, string pEmptyText = "", string pFormat = null)
        {
            // A null empty text is stored as "", so GetText returns "" rather than null for blank
            // values.
            _RowList.Add(new FieldInfo() { FieldName = pFieldName, Caption = pCaption, Width = pWidth, EmptyText = pEmptyText ?? "", Format = pFormat });
            return AddField(pFieldName, pCaption, pWidth, PivotArea.RowArea, pFormat);
        }

        public PivotGridField AddColumn(string pFieldName, string pCaption, int pWidth, string pEmptyText = "", string pFormat = null)
        {
            _ColumnList.Add(new FieldInfo() { FieldName = pFieldName, Caption = pCaption, Width = pWidth, EmptyText = pEmptyText ?? "", Format = pFormat });
            return AddField(pFieldName, pCaption, pWidth, PivotArea.ColumnArea, pFormat);
        }

        /// <summary>
        /// A data field summed per row and column value, shown with pFormat (n2 unless given).
        /// </summary>
        public PivotGridField AddCalculate(string pFieldName, string pCaption, int pWidth, string pFormat = "n2")
        {
            _CalculateList.Add(new FieldInfo() { FieldName = pFieldName, Caption = pCaption, Width = pWidth, EmptyText = "", Format = pFormat });
            PivotGridField _Field = AddField(pFieldName, pCaption, pWidth, PivotArea.DataArea, pFormat);
            _Field.GrandTotalCellFormat.FormatType = FormatType.Numeric;
            _Field.GrandTotalCellFormat.FormatString = pFormat;
            return _Field;
        }

        private PivotGridField AddField(string pFieldName, string pCaption, int pWidth, PivotArea pArea, string pFormat)
        {
            PivotGridField _Field = new PivotGridField(pFieldName, pArea);
            _Field.Caption = pCaption;
            // A width of zero or less leaves the grid's default width.
            if (pWidth > 0) _Field.Width = pWidth;
            aPivotGrid.Fields.Add(_Field);
            return _Field;
        }

        public void SetDataTable(DataView pDataView)
        {
            _DataView = pDataView;
            aPivotGrid.DataSource = pDataView;
        }

        public void SetDataTable(DataTable pDataTable)
        {
            // A null table gives a null view, which clears both the grid source and _DataView.
            SetDataTable(pDataTable == null ? null : new DataView(pDataTable));
        }

        public DataView GetDataView()
        {
            return _DataView;
        }

        private static string GetText(object pValue, FieldInfo pInfo)
        {
            // Null, DBNull and values whose text is empty all become EmptyText. A format applies
            // only to IFormattable values; a null provider means the current culture, so decimal
            // 1234.5 with "n2" gives "1,234.50" under an English culture.
            if (pValue == null || pValue == DBNull.Value || pValue.ToString() == "") return pInfo.EmptyText;
            if (!string.IsNullOrEmpty(pInfo.Format) && pValue is IFormattable)
                return ((IFormattable)pValue).ToString(pInfo.Format, null);
            return pValue.ToString();
        }

        /// <summary>
        /// The pivot as a plain table: the row fields first (as text), then one decimal column
        /// "c_n" per column value and data field, then one total column "total_n" per data field
        /// when the pivot shows column grand totals. pColumnInfo receives, per added column, its
        /// caption and format. Rows and columns come in ascending order of their values.
        /// </summary>
        public DataTable GetFlatTable(List<FieldInfo> pColumnInfo)
        {
            DataTable _Result = new DataTable();
            foreach (FieldInfo _Row in _RowList)
            {
                _Result.Columns.Add(_Row.FieldName, typeof(string));
                pColumnInfo.Add(_Row);
            }
            if (_DataView == null) return _Result;

            // Distinct column keys in ascending order of the first row of each key.
            List<string> _ColumnKeys = new List<string>();
            if (_ColumnList.Count > 0)
            {
                // A new view on the underlying table keeps the caller's RowFilter but sorts by the
                // column fields, so any Sort on _DataView is ignored here and below.
                DataView _ColumnView = new DataView(_DataView.Table, _DataView.RowFilter, string.Join(",", _ColumnList.Select(_Item => _Item.FieldName).ToArray()), DataViewRowState.CurrentRows);
                foreach (DataRowView _View in _ColumnView)
                {
                    // Columns are told apart by their display text, so values that format to the
                    // same text share one column.
                    string _Key = string.Join(" ", _ColumnList.Select(_Item => GetText(_View[_Item.FieldName], _Item)).ToArray());
                    if (!_ColumnKeys.Contains(_Key)) _ColumnKeys.Add(_Key);
                }
            }
            else
            {
                // With no column fields there is one empty key, so each data field gets exactly
                // one c_ column.
                _ColumnKeys.Add("");
            }

            Dictionary<string, int> _ColumnIndex = new Dictionary<string, int>();
            int _Index = 0;
            foreach (string _Key in _ColumnKeys)
            {
                foreach (FieldInfo _Calc in _CalculateList)
                {
                    string _Name = "c_" + _Index.ToString();
                    _ColumnIndex[_Key + "\t" + _Calc.FieldName] = _Index++;
                    _Result.Columns.Add(_Name, typeof(decimal));
                    string _Caption = _Key;
                    // With one data field the caption is just the column key; with several, or
                    // with an empty key, the field caption is appended. For example, key "HK" with
                    // data fields Weight and Qty gives "HK Weight" and "HK Qty".
                    if (_CalculateList.Count > 1 || _Caption == "") _Caption = (_Caption + " " + _Calc.Caption).Trim();
                    pColumnInfo.Add(new FieldInfo() { FieldName = _Name, Caption = _Caption, Width = _Calc.Width, Format = _Calc.Format });
                }
            }
            // Totals are added only when the grid shows column grand totals and there are column
            // fields; without column fields the single c_ column per data field already holds the
            // whole sum.
            bool _ShowTotal = aPivotGrid.OptionsView.ShowColumnGrandTotals && _ColumnList.Count > 0;
            if (_ShowTotal)
            {
                for (int i = 0; i < _CalculateList.Count; i++)
                {
                    _Result.Columns.Add("total_" + i.ToString(), typeof(decimal));
                    pColumnInfo.Add(new FieldInfo() { FieldName = "total_" + i.ToString(), Caption = "總數 " + _CalculateList[i].Caption, Width = _CalculateList[i].Width, Format = _CalculateList[i].Format });
                }
            }

            // One line per distinct row key, in ascending order of the row fields.
            string _RowSort = string.Join(",", _RowList.Select(_Item => _Item.FieldName).ToArray());
            // Sorted by the row fields so output lines come in that order; with no row fields
            // every row has key "" and all values fall into one line.
            DataView _RowView = new DataView(_DataView.Table, _DataView.RowFilter, _RowSort, DataViewRowState.CurrentRows);
            Dictionary<string, DataRow> _Lines = new Dictionary<string, DataRow>();
            foreach (DataRowView _View in _RowView)
            {
                // Rows group by their display texts joined with a tab, so all blank values of a
                // field fall under its EmptyText.
                string _RowKey = string.Join("\t", _RowList.Select(_Item => GetText(_View[_Item.FieldName], _Item)).ToArray());
                DataRow _Line;
                if (!_Lines.TryGetValue(_RowKey, out _Line))
                {
                    _Line = _Result.NewRow();
                    foreach (FieldInfo _Row in _RowList) _Line[_Row.FieldName] = GetText(_View[_Row.FieldName], _Row);
                    _Result.Rows.Add(_Line);
                    _Lines[_RowKey] = _Line;
                }
                string _ColumnKey = _ColumnList.Count > 0 ? string.Join(" ", _ColumnList.Select(_Item => GetText(_View[_Item.FieldName], _Item)).ToArray()) : "";
                for (int i = 0; i < _CalculateList.Count; i++)
                {
                    FieldInfo _Calc = _CalculateList[i];
                    object _Value = _View[_Calc.FieldName];
                    // Null values are skipped, so a cell with no values stays DBNull rather than
                    // 0.
                    if (_Value == null || _Value == DBNull.Value) continue;
                    // Convert.ToDecimal throws if a data field holds text that is not a number.
                    decimal _Amount = Convert.ToDecimal(_Value);
                    string _Name = "c_" + _ColumnIndex[_ColumnKey + "\t" + _Calc.FieldName].ToString();
                    // Values of the same row and column key add up; for example, 10 and 5.5 give
                    // 15.5.
                    _Line[_Name] = (_Line.IsNull(_Name) ? 0m : (decimal)_Line[_Name]) + _Amount;
                    if (_ShowTotal)
                    {
                        string _Total = "total_" + i.ToString();
                        // The total for data field i sums that field over all column keys of the
                        // line.
                        _Line[_Total] = (_Line.IsNull(_Total) ? 0m : (decimal)_Line[_Total]) + _Amount;
                    }
                }
            }
            return _Result;
        }
    }
}
