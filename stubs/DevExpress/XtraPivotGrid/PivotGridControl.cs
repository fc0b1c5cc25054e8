// Stand-in for DevExpress.XtraPivotGrid (DevExpress WinForms pivot grid): PivotGridControl sums
// (or counts, averages...) the data-area fields of its DataSource by the distinct values of the
// row-area x column-area fields, with row and column grand totals, and shows the result in a
// read-only DataGridView. The computed cells are read through Cells / GetCellValue /
// GetFieldValue / CreateDrillDownDataSource; PivotGridData.Compute is the computation itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data.PivotGrid;
using DevExpress.Utils;

namespace DevExpress.XtraPivotGrid
{
    /// <summary>
    /// Imitates the DevExpress pivot grid by recomputing a PivotGridData and refilling a hosted
    /// read-only DataGridView. The real control paints its own cells, field headers and filter
    /// area; here the whole display is plain grid columns and rows. Adding or removing fields,
    /// setting DataSource, DataMember or most view options, and ListChanged from a bound DataView
    /// or DataTable all call RefreshData. RefreshData does nothing while BeginUpdate or BeginInit
    /// is open, and otherwise runs Compute then Fill. A result column index packs a column value
    /// and a data field: index divided by the data field count picks the value, the remainder picks
    /// the field.
    /// </summary>
    public enum PivotArea { RowArea, ColumnArea, FilterArea, DataArea }
    public enum PivotGridValueType { Value, Total, GrandTotal, CustomTotal }
    public enum PivotSortOrder { Ascending, Descending }

    public class PivotGridFieldAppearances
    {
        public AppearanceObject Cell { get; } = new AppearanceObject();
        public AppearanceObject CellTotal { get; } = new AppearanceObject();
        public AppearanceObject CellGrandTotal { get; } = new AppearanceObject();
        public AppearanceObject Header { get; } = new AppearanceObject();
        public AppearanceObject Value { get; } = new AppearanceObject();
        public AppearanceObject ValueTotal { get; } = new AppearanceObject();
        public AppearanceObject ValueGrandTotal { get; } = new AppearanceObject();
    }

    public class PivotGridField
    {
        public PivotGridField() : this("", PivotArea.FilterArea) { }
        public PivotGridField(string pFieldName, PivotArea pArea) { FieldName = pFieldName; Area = pArea; Caption = ""; Width = 100; Visible = true; AreaIndex = -1; }
        public string Name { get; set; }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public PivotArea Area { get; set; }
        public int AreaIndex { get; set; }
        public int Width { get; set; }
        public bool Visible { get; set; }
        public object Tag { get; set; }
        public PivotSummaryType SummaryType { get; set; } = PivotSummaryType.Sum;
        public PivotSortOrder SortOrder { get; set; }
        public string EmptyCellText { get; set; } = "";
        public string EmptyValueText { get; set; } = "";
        public FormatInfo CellFormat { get; } = new FormatInfo();
        public FormatInfo ValueFormat { get; } = new FormatInfo();
        public FormatInfo TotalCellFormat { get; } = new FormatInfo();
        public FormatInfo TotalValueFormat { get; } = new FormatInfo();
        public FormatInfo GrandTotalCellFormat { get; } = new FormatInfo();
        public PivotGridFieldAppearances Appearance { get; } = new PivotGridFieldAppearances();
        public PivotGridControl PivotGrid { get; internal set; }
        public int Index { get { return PivotGrid == null ? -1 : PivotGrid.Fields.IndexOf(this); } }
        public string HeaderDisplayText { get { return string.IsNullOrEmpty(Caption) ? FieldName : Caption; } }
        public override string ToString() { return HeaderDisplayText; }
    }

    public class PivotGridFieldCollection : CollectionBase
    {
        private readonly PivotGridControl fOwner;
        internal PivotGridFieldCollection(PivotGridControl pOwner) { fOwner = pOwner; }

        public PivotGridField this[int index] { get { return (PivotGridField)List[index]; } }
        public PivotGridField this[string pFieldName]
        {
            get
            {
                foreach (PivotGridField _Field in List) if (_Field.FieldName == pFieldName || _Field.Name == pFieldName) return _Field;
                return null;
            }
        }
        public int Add(PivotGridField pField) { return List.Add(pField); }
        public PivotGridField Add(string pFieldName, PivotArea pArea) { PivotGridField _Field = new PivotGridField(pFieldName, pArea); List.Add(_Field); return _Field; }
        public void AddRange(PivotGridField[] pFields) { foreach (PivotGridField _Field in pFields) List.Add(_Field); }
        public void Remove(PivotGridField pField) { List.Remove(pField); }
        public int IndexOf(PivotGridField pField) { return List.IndexOf(pField); }
        public bool Contains(PivotGridField pField) { return List.Contains(pField); }

        protected override void OnInsertComplete(int index, object value)
        {
            PivotGridField _Field = (PivotGridField)value;
            _Field.PivotGrid = fOwner;
            if (_Field.AreaIndex < 0) _Field.AreaIndex = InnerList.Cast<PivotGridField>().Count(f => f != _Field && f.Area == _Field.Area);
            fOwner.RefreshData();
        }
        protected override void OnRemoveComplete(int index, object value) { ((PivotGridField)value).PivotGrid = null; fOwner.RefreshData(); }
        protected override void OnClearComplete() { fOwner.RefreshData(); }
    }

    public class PivotGridOptionsView
    {
        private readonly Action fChanged;
        private bool fShowColumnGrandTotals = true, fShowRowGrandTotals = true, fShowColumnHeaders = true, fShowRowHeaders = true, fShowDataHeaders = true;
        internal PivotGridOptionsView(Action pChanged) { fChanged = pChanged; }
        public bool ShowColumnGrandTotals { get { return fShowColumnGrandTotals; } set { fShowColumnGrandTotals = value; fChanged(); } }
        public bool ShowRowGrandTotals { get { return fShowRowGrandTotals; } set { fShowRowGrandTotals = value; fChanged(); } }
        /// <summary>
        /// ShowRowHeaders and ShowDataHeaders only trigger a refresh and are never read in this
        /// stub. ShowColumnHeaders here hides the grid's entire header row, including the column
        /// value texts. In DevExpress it shows or hides only the column field headers.
        /// </summary>
        public bool ShowColumnHeaders { get { return fShowColumnHeaders; } set { fShowColumnHeaders = value; fChanged(); } }
        public bool ShowRowHeaders { get { return fShowRowHeaders; } set { fShowRowHeaders = value; fChanged(); } }
        public bool ShowDataHeaders { get { return fShowDataHeaders; } set { fShowDataHeaders = value; fChanged(); } }
        /// <summary>
        /// These two flags are never read in this stub, and Group never builds a value of type
        /// Total, so no subtotal rows or columns appear. DevExpress, when they are true, shows
        /// totals for the outer row and column fields.
        /// </summary>
        public bool ShowColumnTotals { get; set; } = true;
        public bool ShowRowTotals { get; set; } = true;
        /// <summary>
        /// This option is stored but never read in this stub. In DevExpress it shows or hides the
        /// filter header area.
        /// </summary>
        public bool ShowFilterHeaders { get; set; } = true;
        public bool ShowGrandTotalsForSingleValues { get; set; }
    }

    public class PivotGridAppearances
    {
        public AppearanceObject Cell { get; } = new AppearanceObject();
        public AppearanceObject TotalCell { get; } = new AppearanceObject();
        public AppearanceObject GrandTotalCell { get; } = new AppearanceObject();
        public AppearanceObject SelectedCell { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject HeaderArea { get; } = new AppearanceObject();
        public AppearanceObject RowHeaderArea { get; } = new AppearanceObject();
        public AppearanceObject ColumnHeaderArea { get; } = new AppearanceObject();
        public AppearanceObject DataHeaderArea { get; } = new AppearanceObject();
        public AppearanceObject FilterHeaderArea { get; } = new AppearanceObject();
        public AppearanceObject FieldHeader { get; } = new AppearanceObject();
        public AppearanceObject FieldValue { get; } = new AppearanceObject();
        public AppearanceObject FieldValueTotal { get; } = new AppearanceObject();
        public AppearanceObject FieldValueGrandTotal { get; } = new AppearanceObject();
        public AppearanceObject Empty { get; } = new AppearanceObject();
        public AppearanceObject Lines { get; } = new AppearanceObject();
    }

    // One row or column of the result: the values of the area's fields, or a grand total.
    public class PivotAreaValue
    {
        public object[] Values { get; internal set; }
        public PivotGridValueType ValueType { get; internal set; }
        public List<int> SourceRows { get; } = new List<int>();
    }

    // The computed pivot: row and column values (ascending, grand totals last), and the summary of
    // every data field for each row x column (a null row/column stands for the grand total).
    public class PivotGridData
    {
        public List<object> SourceRows { get; private set; }
        public List<PivotGridField> RowFields { get; private set; }
        public List<PivotGridField> ColumnFields { get; private set; }
        public List<PivotGridField> DataFields { get; private set; }
        public List<PivotAreaValue> Rows { get; private set; }
        public List<PivotAreaValue> Columns { get; private set; }

        public static PivotGridData Compute(object pDataSource, string pDataMember, IEnumerable<PivotGridField> pFields, bool pRowGrandTotals, bool pColumnGrandTotals)
        {
            PivotGridData _Data = new PivotGridData();
            IList _List = pDataSource == null ? null : ListBindingHelper.GetList(pDataSource, pDataMember ?? "") as IList;
            _Data.SourceRows = _List == null ? new List<object>() : _List.Cast<object>().ToList();
            List<PivotGridField> _Fields = pFields.Where(f => f.Visible).ToList();
            _Data.RowFields = _Fields.Where(f => f.Area == PivotArea.RowArea).OrderBy(f => f.AreaIndex).ToList();
            _Data.ColumnFields = _Fields.Where(f => f.Area == PivotArea.ColumnArea).OrderBy(f => f.AreaIndex).ToList();
            _Data.DataFields = _Fields.Where(f => f.Area == PivotArea.DataArea).OrderBy(f => f.AreaIndex).ToList();
            _Data.Rows = Group(_Data.SourceRows, _Data.RowFields, pRowGrandTotals && _Data.RowFields.Count > 0);
            _Data.Columns = Group(_Data.SourceRows, _Data.ColumnFields, pColumnGrandTotals && _Data.ColumnFields.Count > 0);
            return _Data;
        }

        private static List<PivotAreaValue> Group(List<object> pRows, List<PivotGridField> pFields, bool pGrandTotal)
        {
            Dictionary<string, PivotAreaValue> _Groups = new Dictionary<string, PivotAreaValue>();
            List<PivotAreaValue> _Result = new List<PivotAreaValue>();
            for (int i = 0; i < pRows.Count; i++)
            {
                object[] _Values = pFields.Select(f => Normalize(GetValue(pRows[i], f.FieldName))).ToArray();
                string _Key = string.Join("\u0001", _Values.Select(v => v == null ? "\u0002" : v.GetType().Name + ":" + Convert.ToString(v, CultureInfo.InvariantCulture)));
                PivotAreaValue _Group;
                if (!_Groups.TryGetValue(_Key, out _Group))
                {
                    _Group = new PivotAreaValue { Values = _Values, ValueType = PivotGridValueType.Value };
                    _Groups[_Key] = _Group;
                    _Result.Add(_Group);
                }
                _Group.SourceRows.Add(i);
            }
            _Result.Sort((a, b) =>
            {
                for (int k = 0; k < pFields.Count; k++)
                {
                    int _Compare = CompareValues(a.Values[k], b.Values[k]);
                    if (_Compare != 0) return pFields[k].SortOrder == PivotSortOrder.Descending ? -_Compare : _Compare;
                }
                return 0;
            });
            if (pGrandTotal || pFields.Count == 0)
            {
                PivotAreaValue _Total = new PivotAreaValue { Values = new object[0], ValueType = PivotGridValueType.GrandTotal };
                for (int i = 0; i < pRows.Count; i++) _Total.SourceRows.Add(i);
                _Result.Add(_Total);
            }
            return _Result;
        }

        private static object Normalize(object pValue) { return pValue is DBNull ? null : pValue; }

        public static object GetValue(object pRow, string pFieldName)
        {
            if (pRow == null || string.IsNullOrEmpty(pFieldName)) return null;
            System.Data.DataRowView _View = pRow as System.Data.DataRowView;
            if (_View != null) return _View.Row.Table.Columns.Contains(pFieldName) ? _View[pFieldName] : null;
            System.Data.DataRow _Row = pRow as System.Data.DataRow;
            if (_Row != null) return _Row.Table.Columns.Contains(pFieldName) ? _Row[pFieldName] : null;
            PropertyDescriptor _Property = TypeDescriptor.GetProperties(pRow).Find(pFieldName, true);
            return _Property == null ? null : _Property.GetValue(pRow);
        }

        public static int CompareValues(object pA, object pB)
        {
            if (pA == null) return pB == null ? 0 : -1;
            if (pB == null) return 1;
            if (IsNumber(pA) && IsNumber(pB)) return Convert.ToDecimal(pA).CompareTo(Convert.ToDecimal(pB));
            if (pA.GetType() == pB.GetType() && pA is IComparable && !(pA is string)) return ((IComparable)pA).CompareTo(pB);
            return string.Compare(Convert.ToString(pA), Convert.ToString(pB), StringComparison.CurrentCulture);
        }

        private static bool IsNumber(object pValue)
        {
            return pValue is int || pValue is long || pValue is short || pValue is byte || pValue is decimal || pValue is double || pValue is float;
        }

        // The source rows in both a row and a column of the result.
        public List<int> GetSourceRows(PivotAreaValue pRow, PivotAreaValue pColumn)
        {
            if (pRow == null && pColumn == null) return Enumerable.Range(0, SourceRows.Count).ToList();
            if (pRow == null) return pColumn.SourceRows;
            if (pColumn == null) return pRow.SourceRows;
            if (pRow.SourceRows.Count > pColumn.SourceRows.Count) { PivotAreaValue _Swap = pRow; pRow = pColumn; pColumn = _Swap; }
            HashSet<int> _Other = new HashSet<int>(pColumn.SourceRows);
            return pRow.SourceRows.Where(_Other.Contains).ToList();
        }

        // The summary of a data field over some source rows; null when no row has a value.
        public object Summarize(PivotGridField pDataField, List<int> pRows)
        {
            List<object> _Values = pRows.Select(i => Normalize(GetValue(SourceRows[i], pDataField.FieldName))).Where(v => v != null).ToList();
            if (pDataField.SummaryType == PivotSummaryType.Count) return _Values.Count;
            if (_Values.Count == 0) return null;
            if (pDataField.SummaryType == PivotSummaryType.Min) return _Values.Aggregate((a, b) => CompareValues(a, b) <= 0 ? a : b);
            if (pDataField.SummaryType == PivotSummaryType.Max) return _Values.Aggregate((a, b) => CompareValues(a, b) >= 0 ? a : b);
            List<decimal> _Numbers = new List<decimal>();
            foreach (object _Value in _Values)
            {
                decimal _Number;
                if (IsNumber(_Value)) _Numbers.Add(Convert.ToDecimal(_Value));
                else if (decimal.TryParse(Convert.ToString(_Value), NumberStyles.Any, CultureInfo.CurrentCulture, out _Number)) _Numbers.Add(_Number);
            }
            if (_Numbers.Count == 0) return null;
            decimal _Sum = _Numbers.Sum();
            decimal _Average = _Sum / _Numbers.Count;
            switch (pDataField.SummaryType)
            {
                case PivotSummaryType.Average: return _Average;
                case PivotSummaryType.Var: case PivotSummaryType.StdDev:
                case PivotSummaryType.Varp: case PivotSummaryType.StdDevp:
                    bool _Sample = pDataField.SummaryType == PivotSummaryType.Var || pDataField.SummaryType == PivotSummaryType.StdDev;
                    int _Divisor = _Sample ? _Numbers.Count - 1 : _Numbers.Count;
                    if (_Divisor <= 0) return null;
                    double _Variance = (double)(_Numbers.Sum(n => (n - _Average) * (n - _Average)) / _Divisor);
                    return pDataField.SummaryType == PivotSummaryType.Var || pDataField.SummaryType == PivotSummaryType.Varp ? (decimal)_Variance : (decimal)Math.Sqrt(_Variance);
                default: return _Sum;
            }
        }
    }

    public class PivotDrillDownDataRow
    {
        internal PivotDrillDownDataRow(object pRow, int pListSourceRowIndex) { Row = pRow; ListSourceRowIndex = pListSourceRowIndex; }
        public object Row { get; private set; }
        public int ListSourceRowIndex { get; private set; }
        public object this[string pFieldName] { get { return PivotGridData.GetValue(Row, pFieldName); } }
        public object this[PivotGridField pField] { get { return PivotGridData.GetValue(Row, pField.FieldName); } }
    }

    // The source rows behind one cell.
    public class PivotDrillDownDataSource : IEnumerable
    {
        private readonly List<PivotDrillDownDataRow> fRows;
        internal PivotDrillDownDataSource(List<PivotDrillDownDataRow> pRows) { fRows = pRows; }
        public int RowCount { get { return fRows.Count; } }
        public PivotDrillDownDataRow this[int index] { get { return fRows[index]; } }
        public object GetValue(int pRowIndex, string pFieldName) { return fRows[pRowIndex][pFieldName]; }
        public IEnumerator GetEnumerator() { return fRows.GetEnumerator(); }
    }

    // What a cell of the result holds.
    public class PivotCellEventArgs : EventArgs
    {
        private readonly PivotGridControl fOwner;
        internal PivotCellEventArgs(PivotGridControl pOwner, int pColumnIndex, int pRowIndex)
        {
            fOwner = pOwner; ColumnIndex = pColumnIndex; RowIndex = pRowIndex;
            PivotAreaValue _Row = pOwner.GetRowValue(pRowIndex), _Column = pOwner.GetColumnValue(pColumnIndex);
            RowValueType = _Row == null ? PivotGridValueType.GrandTotal : _Row.ValueType;
            ColumnValueType = _Column == null ? PivotGridValueType.GrandTotal : _Column.ValueType;
            DataField = pOwner.GetDataField(pColumnIndex);
            Value = pOwner.GetCellValue(pColumnIndex, pRowIndex);
            RowField = pOwner.Data.RowFields.LastOrDefault();
            ColumnField = pOwner.Data.ColumnFields.LastOrDefault();
        }
        public int ColumnIndex { get; private set; }
        public int RowIndex { get; private set; }
        public object Value { get; private set; }
        public PivotGridField DataField { get; private set; }
        public PivotGridField RowField { get; private set; }
        public PivotGridField ColumnField { get; private set; }
        public PivotGridValueType RowValueType { get; private set; }
        public PivotGridValueType ColumnValueType { get; private set; }
        public object GetFieldValue(PivotGridField pField) { return fOwner.GetFieldValueOfCell(pField, ColumnIndex, RowIndex); }
        public PivotDrillDownDataSource CreateDrillDownDataSource() { return fOwner.CreateDrillDownDataSource(ColumnIndex, RowIndex); }
    }
    public delegate void PivotCellEventHandler(object sender, PivotCellEventArgs e);

    public class PivotCustomCellDisplayTextEventArgs : PivotCellEventArgs
    {
        internal PivotCustomCellDisplayTextEventArgs(PivotGridControl pOwner, int pColumnIndex, int pRowIndex, string pText) : base(pOwner, pColumnIndex, pRowIndex) { DisplayText = pText; }
        public string DisplayText { get; set; }
    }

    public class PivotFieldValueDisplayTextEventArgs : EventArgs
    {
        public PivotGridField Field { get; internal set; }
        public PivotGridField DataField { get; internal set; }
        public bool IsColumn { get; internal set; }
        public PivotGridValueType ValueType { get; internal set; }
        public object Value { get; internal set; }
        public string DisplayText { get; set; }
    }

    public class PivotGridCells
    {
        private readonly PivotGridControl fOwner;
        internal PivotGridCells(PivotGridControl pOwner) { fOwner = pOwner; }
        public int RowCount { get { return fOwner.Data.Rows.Count; } }
        public int ColumnCount { get { return fOwner.Data.Columns.Count * Math.Max(1, fOwner.Data.DataFields.Count); } }
        public PivotCellEventArgs GetCellInfo(int pColumnIndex, int pRowIndex) { return new PivotCellEventArgs(fOwner, pColumnIndex, pRowIndex); }
    }

    public class PivotGridControl : Control, ISupportInitialize
    {
        private readonly DataGridView fGrid;
        private object fDataSource;
        private string fDataMember = "";
        private int fUpdateCount;
        private PivotGridData fData;

        public PivotGridControl()
        {
            fGrid = new DataGridView
            {
                Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false, RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.CellSelect,
                BackgroundColor = SystemColors.Window, AutoGenerateColumns = false
            };
            Controls.Add(fGrid);
            Fields = new PivotGridFieldCollection(this);
            OptionsView = new PivotGridOptionsView(RefreshData);
            Appearance = new PivotGridAppearances();
            Appearance.Cell.Changed += (s, e) => ApplyAppearance();
            Appearance.FieldHeader.Changed += (s, e) => ApplyAppearance();
            Cells = new PivotGridCells(this);
            fGrid.CellClick += (s, e) => { if (ToCell(e.ColumnIndex, e.RowIndex) != null) CellClick?.Invoke(this, ToCell(e.ColumnIndex, e.RowIndex)); };
            fGrid.CellDoubleClick += (s, e) => { if (ToCell(e.ColumnIndex, e.RowIndex) != null) CellDoubleClick?.Invoke(this, ToCell(e.ColumnIndex, e.RowIndex)); };
            Size = new Size(400, 200);
            fData = PivotGridData.Compute(null, "", new PivotGridField[0], true, true);
        }

        public PivotGridFieldCollection Fields { get; private set; }
        public PivotGridOptionsView OptionsView { get; private set; }
        public PivotGridAppearances Appearance { get; private set; }
        public PivotGridCells Cells { get; private set; }
        public PivotGridData Data { get { return fData; } }

        public event EventHandler<PivotFieldValueDisplayTextEventArgs> FieldValueDisplayText;
        public event EventHandler<PivotCustomCellDisplayTextEventArgs> CustomCellDisplayText;
        public event PivotCellEventHandler CellClick;
        public event PivotCellEventHandler CellDoubleClick;
        public event EventHandler DataSourceChanged;

        public object DataSource { get { return fDataSource; } set { fDataSource = value; HookSource(); RefreshData(); DataSourceChanged?.Invoke(this, EventArgs.Empty); } }
        public string DataMember { get { return fDataMember; } set { fDataMember = value ?? ""; RefreshData(); } }

        // Recomputes when the rows of a DataView / DataTable source change.
        private System.ComponentModel.IBindingList fHooked;
        private void HookSource()
        {
            if (fHooked != null) fHooked.ListChanged -= OnSourceListChanged;
            fHooked = (fDataSource is System.Data.DataTable ? ((System.Data.DataTable)fDataSource).DefaultView : fDataSource) as System.ComponentModel.IBindingList;
            if (fHooked != null) fHooked.ListChanged += OnSourceListChanged;
        }
        private void OnSourceListChanged(object sender, ListChangedEventArgs e) { RefreshData(); }

        public void BeginUpdate() { fUpdateCount++; }
        public void EndUpdate() { if (fUpdateCount > 0) fUpdateCount--; RefreshData(); }
        public void BeginInit() { BeginUpdate(); }
        public void EndInit() { EndUpdate(); }
        public void RefreshData()
        {
            if (fUpdateCount > 0 || Fields == null || OptionsView == null) return;
            fData = PivotGridData.Compute(fDataSource, fDataMember, Fields.Cast<PivotGridField>(), OptionsView.ShowRowGrandTotals, OptionsView.ShowColumnGrandTotals);
            Fill();
        }

        internal PivotAreaValue GetRowValue(int pRowIndex) { return pRowIndex >= 0 && pRowIndex < fData.Rows.Count ? fData.Rows[pRowIndex] : null; }
        internal PivotAreaValue GetColumnValue(int pColumnIndex)
        {
            int _Index = pColumnIndex / Math.Max(1, fData.DataFields.Count);
            return pColumnIndex >= 0 && _Index < fData.Columns.Count ? fData.Columns[_Index] : null;
        }
        internal PivotGridField GetDataField(int pColumnIndex)
        {
            return fData.DataFields.Count == 0 || pColumnIndex < 0 ? null : fData.DataFields[pColumnIndex % fData.DataFields.Count];
        }

        public object GetCellValue(int pColumnIndex, int pRowIndex)
        {
            PivotGridField _DataField = GetDataField(pColumnIndex);
            PivotAreaValue _Row = GetRowValue(pRowIndex), _Column = GetColumnValue(pColumnIndex);
            if (_DataField == null || _Row == null || _Column == null) return null;
            return fData.Summarize(_DataField, fData.GetSourceRows(_Row, _Column));
        }

        // The summary for given row and column field values (null arrays mean the grand total).
        public object GetCellValue(object[] pColumnValues, object[] pRowValues, PivotGridField pDataField)
        {
            PivotAreaValue _Row = FindValue(fData.Rows, pRowValues), _Column = FindValue(fData.Columns, pColumnValues);
            if ((pRowValues != null && pRowValues.Length > 0 && _Row == null) || (pColumnValues != null && pColumnValues.Length > 0 && _Column == null)) return null;
            return fData.Summarize(pDataField ?? fData.DataFields.FirstOrDefault(), fData.GetSourceRows(_Row, _Column));
        }

        private static PivotAreaValue FindValue(List<PivotAreaValue> pValues, object[] pKey)
        {
            if (pKey == null || pKey.Length == 0) return null;
            return pValues.FirstOrDefault(v => v.ValueType == PivotGridValueType.Value && v.Values.Length >= pKey.Length
                && pKey.Select((k, i) => PivotGridData.CompareValues(k is DBNull ? null : k, v.Values[i]) == 0).All(b => b));
        }

        // The value of a row or column field at a row/column index of the result (null for grand totals).
        public object GetFieldValue(PivotGridField pField, int pLastLevelIndex)
        {
            if (pField == null) return null;
            if (pField.Area == PivotArea.RowArea)
            {
                PivotAreaValue _Row = GetRowValue(pLastLevelIndex);
                int _Level = fData.RowFields.IndexOf(pField);
                return _Row == null || _Level < 0 || _Level >= _Row.Values.Length ? null : _Row.Values[_Level];
            }
            if (pField.Area == PivotArea.ColumnArea)
            {
                PivotAreaValue _Column = pLastLevelIndex >= 0 && pLastLevelIndex < fData.Columns.Count ? fData.Columns[pLastLevelIndex] : null;
                int _Level = fData.ColumnFields.IndexOf(pField);
                return _Column == null || _Level < 0 || _Level >= _Column.Values.Length ? null : _Column.Values[_Level];
            }
            return null;
        }

        public PivotGridValueType GetFieldValueType(bool pIsColumn, int pLastLevelIndex)
        {
            List<PivotAreaValue> _Values = pIsColumn ? fData.Columns : fData.Rows;
            return pLastLevelIndex >= 0 && pLastLevelIndex < _Values.Count ? _Values[pLastLevelIndex].ValueType : PivotGridValueType.GrandTotal;
        }

        internal object GetFieldValueOfCell(PivotGridField pField, int pColumnIndex, int pRowIndex)
        {
            if (pField == null) return null;
            if (pField.Area == PivotArea.RowArea) return GetFieldValue(pField, pRowIndex);
            return GetFieldValue(pField, pColumnIndex / Math.Max(1, fData.DataFields.Count));
        }

        public PivotDrillDownDataSource CreateDrillDownDataSource()
        {
            return new PivotDrillDownDataSource(fData.SourceRows.Select((r, i) => new PivotDrillDownDataRow(r, i)).ToList());
        }

        public PivotDrillDownDataSource CreateDrillDownDataSource(int pColumnIndex, int pRowIndex)
        {
            PivotAreaValue _Row = GetRowValue(pRowIndex), _Column = GetColumnValue(pColumnIndex);
            List<int> _Rows = _Row == null || _Column == null ? new List<int>() : fData.GetSourceRows(_Row, _Column);
            return new PivotDrillDownDataSource(_Rows.Select(i => new PivotDrillDownDataRow(fData.SourceRows[i], i)).ToList());
        }

        // Display text of a row/column value as FieldValueDisplayText leaves it.
        private string ValueText(PivotGridField pField, PivotGridField pDataField, bool pIsColumn, PivotAreaValue pValue, string pDefault)
        {
            PivotFieldValueDisplayTextEventArgs _Args = new PivotFieldValueDisplayTextEventArgs
            {
                Field = pField, DataField = pDataField, IsColumn = pIsColumn, ValueType = pValue.ValueType, DisplayText = pDefault,
                Value = pField == null || pValue.ValueType != PivotGridValueType.Value ? null : pValue.Values[(pIsColumn ? fData.ColumnFields : fData.RowFields).IndexOf(pField)]
            };
            FieldValueDisplayText?.Invoke(this, _Args);
            return _Args.DisplayText ?? "";
        }

        private static string FormatFieldValue(PivotGridField pField, object pValue)
        {
            if (pValue == null) return pField.EmptyValueText ?? "";
            return pField.ValueFormat.IsEmpty ? Convert.ToString(pValue, CultureInfo.CurrentCulture) : pField.ValueFormat.GetDisplayText(pValue);
        }

        private string CellText(int pColumnIndex, int pRowIndex, object pValue)
        {
            PivotGridField _DataField = GetDataField(pColumnIndex);
            bool _GrandTotal = GetRowValue(pRowIndex).ValueType == PivotGridValueType.GrandTotal || GetColumnValue(pColumnIndex).ValueType == PivotGridValueType.GrandTotal;
            FormatInfo _Format = _GrandTotal && !_DataField.GrandTotalCellFormat.IsEmpty ? _DataField.GrandTotalCellFormat : _DataField.CellFormat;
            string _Text = pValue == null ? _DataField.EmptyCellText ?? "" : (_Format.IsEmpty ? Convert.ToString(pValue, CultureInfo.CurrentCulture) : _Format.GetDisplayText(pValue));
            if (CustomCellDisplayText == null) return _Text;
            PivotCustomCellDisplayTextEventArgs _Args = new PivotCustomCellDisplayTextEventArgs(this, pColumnIndex, pRowIndex, _Text);
            CustomCellDisplayText(this, _Args);
            return _Args.DisplayText ?? "";
        }

        private PivotCellEventArgs ToCell(int pGridColumn, int pGridRow)
        {
            int _Column = pGridColumn - fData.RowFields.Count;
            if (_Column < 0 || pGridRow < 0 || _Column >= Cells.ColumnCount || pGridRow >= Cells.RowCount) return null;
            return new PivotCellEventArgs(this, _Column, pGridRow);
        }

        // Lays the result out: one text column per row field, then one column per column value x data field.
        private void Fill()
        {
            fGrid.SuspendLayout();
            fGrid.Rows.Clear();
            fGrid.Columns.Clear();
            fGrid.ColumnHeadersVisible = OptionsView.ShowColumnHeaders;
            foreach (PivotGridField _Field in fData.RowFields)
                fGrid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = _Field.HeaderDisplayText, Width = _Field.Width, SortMode = DataGridViewColumnSortMode.NotSortable, Frozen = true });
            int _DataCount = Math.Max(1, fData.DataFields.Count);
            for (int c = 0; c < Cells.ColumnCount; c++)
            {
                PivotAreaValue _Column = GetColumnValue(c);
                PivotGridField _DataField = GetDataField(c);
                string _Text;
                if (_Column.ValueType == PivotGridValueType.GrandTotal)
                    _Text = fData.ColumnFields.Count == 0 ? (_DataField == null ? "" : _DataField.HeaderDisplayText) : "總計";
                else
                    _Text = string.Join(" ", fData.ColumnFields.Select((f, i) => FormatFieldValue(f, _Column.Values[i])));
                _Text = ValueText(fData.ColumnFields.LastOrDefault(), _DataField, true, _Column, _Text);
                if (_DataCount > 1 && _DataField != null && fData.ColumnFields.Count > 0) _Text = _Text + " " + _DataField.HeaderDisplayText;
                DataGridViewTextBoxColumn _GridColumn = new DataGridViewTextBoxColumn { HeaderText = _Text, Width = _DataField == null ? 100 : _DataField.Width, SortMode = DataGridViewColumnSortMode.NotSortable };
                _GridColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                if (_DataField != null && _Column.ValueType == PivotGridValueType.GrandTotal) _DataField.Appearance.ValueGrandTotal.ApplyTo(_GridColumn.HeaderCell.Style);
                fGrid.Columns.Add(_GridColumn);
            }
            if (fData.DataFields.Count > 0)
            {
                for (int r = 0; r < Cells.RowCount; r++)
                {
                    PivotAreaValue _Row = fData.Rows[r];
                    object[] _Cells = new object[fGrid.Columns.Count];
                    for (int i = 0; i < fData.RowFields.Count; i++)
                    {
                        string _Text = _Row.ValueType == PivotGridValueType.GrandTotal ? (i == 0 ? "總計" : "") : FormatFieldValue(fData.RowFields[i], _Row.Values[i]);
                        _Cells[i] = i == fData.RowFields.Count - 1 || _Row.ValueType == PivotGridValueType.GrandTotal && i == 0
                            ? ValueText(fData.RowFields[i], fData.DataFields.FirstOrDefault(), false, _Row, _Text) : _Text;
                    }
                    for (int c = 0; c < Cells.ColumnCount; c++) _Cells[fData.RowFields.Count + c] = CellText(c, r, GetCellValue(c, r));
                    int _Index = fGrid.Rows.Add(_Cells);
                    DataGridViewRow _GridRow = fGrid.Rows[_Index];
                    if (_Row.ValueType == PivotGridValueType.GrandTotal)
                    {
                        Appearance.GrandTotalCell.ApplyTo(_GridRow.DefaultCellStyle);
                        for (int i = 0; i < fData.RowFields.Count; i++) Appearance.FieldValueGrandTotal.ApplyTo(_GridRow.Cells[i].Style);
                    }
                    else
                    {
                        for (int i = 0; i < fData.RowFields.Count; i++) Appearance.FieldValue.ApplyTo(_GridRow.Cells[i].Style);
                    }
                    for (int c = 0; c < Cells.ColumnCount; c++)
                        if (GetColumnValue(c).ValueType == PivotGridValueType.GrandTotal) Appearance.GrandTotalCell.ApplyTo(_GridRow.Cells[fData.RowFields.Count + c].Style);
                }
            }
            ApplyAppearance();
            fGrid.ResumeLayout();
        }

        private void ApplyAppearance()
        {
            Appearance.Cell.ApplyTo(fGrid.DefaultCellStyle);
            Appearance.FieldHeader.ApplyTo(fGrid.ColumnHeadersDefaultCellStyle);
        }

        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); ApplyAppearance(); }
    }
}
