// Stand-in for DevExpress XtraReports' pivot grid (DevExpress.XtraReports.UI.XRPivotGrid and
// DevExpress.XtraReports.UI.PivotGrid): sums the data fields of its data source by row x column field values,
// with row and column grand totals, and prints the result as text rows in the report.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using DevExpress.Utils;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraReports.UI.PivotGrid;

namespace DevExpress.XtraReports.UI.PivotGrid
{
    public class XRPivotGridField
    {
        public XRPivotGridField() { }
        public XRPivotGridField(string pFieldName, PivotArea pArea) { FieldName = pFieldName; Area = pArea; Caption = pFieldName; }
        public string Name { get; set; }
        public string FieldName { get; set; }
        public PivotArea Area { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; } = 100;
        public bool Visible { get; set; } = true;
        public FormatInfo GrandTotalCellFormat { get; } = new FormatInfo();
        public XRPivotGridFieldAppearances Appearance { get; } = new XRPivotGridFieldAppearances();
    }

    public class XRPivotGridFieldAppearances
    {
        public AppearanceObject Cell { get; } = new AppearanceObject();
        public AppearanceObject FieldHeader { get; } = new AppearanceObject();
        public AppearanceObject FieldValue { get; } = new AppearanceObject();
        public AppearanceObject FieldValueGrandTotal { get; } = new AppearanceObject();
        public AppearanceObject FieldValueTotal { get; } = new AppearanceObject();
    }

    public class XRPivotGridAppearances
    {
        public AppearanceObject Cell { get; } = new AppearanceObject();
        public AppearanceObject TotalCell { get; } = new AppearanceObject();
        public AppearanceObject GrandTotalCell { get; } = new AppearanceObject();
        public AppearanceObject FieldHeader { get; } = new AppearanceObject();
        public AppearanceObject FieldValue { get; } = new AppearanceObject();
        public AppearanceObject FieldValueTotal { get; } = new AppearanceObject();
        public AppearanceObject FieldValueGrandTotal { get; } = new AppearanceObject();
    }

    public class XRPivotGridFieldCollection : XRCollection<XRPivotGridField>
    {
        public XRPivotGridField Add(string pFieldName, PivotArea pArea)
        {
            XRPivotGridField _Field = new XRPivotGridField(pFieldName, pArea);
            Add(_Field);
            return _Field;
        }
        public XRPivotGridField this[string pFieldName]
        {
            get { return this.FirstOrDefault(f => f.FieldName == pFieldName || f.Name == pFieldName); }
        }
    }

    public class PivotFieldDisplayTextEventArgs : EventArgs
    {
        public XRPivotGridField Field { get; internal set; }
        public XRPivotGridField DataField { get; internal set; }
        public bool IsColumn { get; internal set; }
        public PivotGridValueType ValueType { get; internal set; }
        public object Value { get; internal set; }
        public string DisplayText { get; set; }
    }

    public class PivotCellDisplayTextEventArgs : EventArgs
    {
        public XRPivotGridField DataField { get; internal set; }
        public PivotGridValueType RowValueType { get; internal set; }
        public PivotGridValueType ColumnValueType { get; internal set; }
        public object Value { get; internal set; }
        public string DisplayText { get; set; }
    }

    public class PivotCellValueInfo
    {
        public PivotGridValueType ValueType { get; internal set; }
        public object Value { get; internal set; }
    }

    public class CustomExportCellEventArgs : EventArgs
    {
        public XRPivotGridField DataField { get; internal set; }
        public PivotCellValueInfo RowValue { get; internal set; }
        public PivotCellValueInfo ColumnValue { get; internal set; }
        public object Value { get; internal set; }
        public string Text { get; set; }
        public AppearanceObject Appearance { get; internal set; }
    }
}

namespace DevExpress.XtraReports.UI
{
    public class XRPivotGrid : XRControl
    {
        public object DataSource { get; set; }
        public string DataMember { get; set; } = "";
        public XRPivotGridFieldCollection Fields { get; } = new XRPivotGridFieldCollection();
        public XRPivotGridAppearances Appearance { get; } = new XRPivotGridAppearances();
        public event EventHandler<PivotFieldDisplayTextEventArgs> FieldValueDisplayText;
        public event EventHandler<CustomExportCellEventArgs> PrintCell;

        // The saved layout is the field list; the program adds the fields again right after restoring it.
        public void RestoreLayoutFromStream(Stream pStream)
        {
            // Only rewinds the stream and restores nothing; the library's RestoreLayoutFromStream
            // reads the fields and layout back from it.
            if (pStream != null && pStream.CanSeek) pStream.Position = 0;
        }

        string ValueText(XRPivotGridField pField, XRPivotGridField pDataField, bool pIsColumn, PivotGridValueType pType, object pValue, string pText)
        {
            PivotFieldDisplayTextEventArgs _Args = new PivotFieldDisplayTextEventArgs { Field = pField, DataField = pDataField, IsColumn = pIsColumn, ValueType = pType, Value = pValue, DisplayText = pText };
            FieldValueDisplayText?.Invoke(this, _Args);
            return _Args.DisplayText ?? "";
        }

        string CellText(XRPivotGridField pData, PivotGridValueType pRowType, PivotGridValueType pColumnType, object pRowValue, object pColumnValue, decimal pValue)
        {
            bool _GrandTotal = pRowType == PivotGridValueType.GrandTotal || pColumnType == PivotGridValueType.GrandTotal;
            string _Text = _GrandTotal && !pData.GrandTotalCellFormat.IsEmpty ? pData.GrandTotalCellFormat.GetDisplayText(pValue) : pValue.ToString("#,0.##", CultureInfo.CurrentCulture);
            CustomExportCellEventArgs _Export = new CustomExportCellEventArgs
            {
                DataField = pData, Value = pValue, Text = _Text, Appearance = new AppearanceObject(),
                RowValue = new PivotCellValueInfo { ValueType = pRowType, Value = pRowValue },
                ColumnValue = new PivotCellValueInfo { ValueType = pColumnType, Value = pColumnValue }
            };
            PrintCell?.Invoke(this, _Export);
            return _Export.Text ?? "";
        }

        /// <summary>
        /// Several row or column fields make one flat key such as "A / B"; the library nests each
        /// field's values in its own header level and adds subtotals.
        /// </summary>
        static string Key(object pRow, List<XRPivotGridField> pFields)
        {
            return string.Join(" / ", pFields.Select(f => ReportRenderer.FormatValue(ReportRenderer.GetFieldValue(pRow, f.FieldName), "")));
        }

        // Text rows: header (row captions, column values, grand total captions), one row per row value, grand total row.
        internal List<string> BuildLines()
        {
            object _Source = DataSource;
            if (_Source is System.Data.DataSet && !string.IsNullOrEmpty(DataMember) && ((System.Data.DataSet)_Source).Tables.Contains(DataMember))
                _Source = ((System.Data.DataSet)_Source).Tables[DataMember];
            List<object> _Rows = _Source == null ? new List<object>() : ReportRenderer.ListOf(_Source);
            List<XRPivotGridField> _RowFields = Fields.Where(f => f.Visible && f.Area == PivotArea.RowArea).ToList();
            List<XRPivotGridField> _ColumnFields = Fields.Where(f => f.Visible && f.Area == PivotArea.ColumnArea).ToList();
            List<XRPivotGridField> _DataFields = Fields.Where(f => f.Visible && f.Area == PivotArea.DataArea).ToList();

            // Keys sort as text in the current culture, so "10" comes before "9"; the library
            // sorts field values by their own type.
            List<string> _RowKeys = _Rows.Select(r => Key(r, _RowFields)).Distinct().OrderBy(k => k, StringComparer.CurrentCulture).ToList();
            List<string> _ColumnKeys = _Rows.Select(r => Key(r, _ColumnFields)).Distinct().OrderBy(k => k, StringComparer.CurrentCulture).ToList();
            // Data fields are always summed; the library applies each field's summary type, with
            // Sum only as the default.
            Func<string, string, XRPivotGridField, decimal> _Sum = (pRowKey, pColumnKey, pData) => _Rows
                .Where(r => (pRowKey == null || Key(r, _RowFields) == pRowKey) && (pColumnKey == null || Key(r, _ColumnFields) == pColumnKey))
                .Select(r => ReportRenderer.GetFieldValue(r, pData.FieldName))
                .Where(v => v != null && v != DBNull.Value).Sum(v => Convert.ToDecimal(v, CultureInfo.CurrentCulture));

            List<List<string>> _Table = new List<List<string>>();
            List<string> _Header = new List<string> { string.Join(" / ", _RowFields.Select(f => f.Caption)) };
            foreach (string _Column in _ColumnKeys)
                foreach (XRPivotGridField _Data in _DataFields)
                    _Header.Add(ValueText(_ColumnFields.FirstOrDefault(), _Data, true, PivotGridValueType.Value, _Column, _DataFields.Count > 1 ? _Column + " " + _Data.Caption : _Column));
            foreach (XRPivotGridField _Data in _DataFields)
                _Header.Add(ValueText(null, _Data, true, PivotGridValueType.GrandTotal, null, "Grand Total"));
            _Table.Add(_Header);

            foreach (string _RowKey in _RowKeys.Concat(new string[] { null }))
            {
                PivotGridValueType _RowType = _RowKey == null ? PivotGridValueType.GrandTotal : PivotGridValueType.Value;
                List<string> _Line = new List<string> { ValueText(_RowFields.FirstOrDefault(), _DataFields.FirstOrDefault(), false, _RowType, _RowKey, _RowKey ?? "Grand Total") };
                foreach (string _Column in _ColumnKeys)
                    foreach (XRPivotGridField _Data in _DataFields)
                        _Line.Add(CellText(_Data, _RowType, PivotGridValueType.Value, _RowKey, _Column, _Sum(_RowKey, _Column, _Data)));
                foreach (XRPivotGridField _Data in _DataFields)
                    _Line.Add(CellText(_Data, _RowType, PivotGridValueType.GrandTotal, _RowKey, null, _Sum(_RowKey, null, _Data)));
                _Table.Add(_Line);
            }

            int _ColumnCount = _Table[0].Count;
            int[] _Widths = new int[_ColumnCount];
            for (int c = 0; c < _ColumnCount; c++)
            {
                XRPivotGridField _Field = c == 0 || _DataFields.Count == 0 ? _RowFields.FirstOrDefault() : _DataFields[(c - 1) % _DataFields.Count];
                int _Min = _Field == null ? 0 : (int)(_Field.Width / ReportRenderer.ColWidth);
                _Widths[c] = Math.Max(_Min, _Table.Max(r => ReportRenderer.DisplayWidth(r[c])));
            }
            return _Table.Select(r =>
            {
                StringBuilder _Builder = new StringBuilder();
                for (int c = 0; c < _ColumnCount; c++)
                {
                    int _Pad = _Widths[c] - ReportRenderer.DisplayWidth(r[c]);
                    if (c == 0) _Builder.Append(r[c]).Append(' ', _Pad);
                    else _Builder.Append(' ', _Pad + 1).Append(r[c]);
                }
                return _Builder.ToString().TrimEnd();
            }).ToList();
        }
    }
}
