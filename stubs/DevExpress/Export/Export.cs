// Stand-in for DevExpress.Export (DevExpress export engine): the export type enum, and the .xls writer behind
// GridView.ExportToXls (handing on to the NPOI package).
using System;
using System.Collections.Generic;
using System.IO;
using DevExpress.XtraPrinting;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace DevExpress.Export
{
    public enum ExportType { Default, DataAware, WYSIWYG }

    internal static class XlsWriter
    {
        // Writes captions, rows (numbers and dates as typed cells, the rest as text) and the footer texts.
        public static void Write(Stream pStream, XlsExportOptions pOptions, string pSheetName, List<string> pCaptions, List<int> pWidths,
            List<object[]> pRows, List<string> pFooter)
        {
            HSSFWorkbook _Book = new HSSFWorkbook();
            ISheet _Sheet = _Book.CreateSheet(pSheetName);
            _Sheet.DisplayGridlines = pOptions.ShowGridLines;
            IFont _Bold = _Book.CreateFont(); _Bold.IsBold = true;
            ICellStyle _HeaderStyle = _Book.CreateCellStyle(); _HeaderStyle.SetFont(_Bold);
            _HeaderStyle.FillForegroundColor = NPOI.HSSF.Util.HSSFColor.Grey25Percent.Index; _HeaderStyle.FillPattern = FillPattern.SolidForeground;
            ICellStyle _DateStyle = _Book.CreateCellStyle(); _DateStyle.DataFormat = _Book.CreateDataFormat().GetFormat("yyyy/mm/dd");
            ICellStyle _DateTimeStyle = _Book.CreateCellStyle(); _DateTimeStyle.DataFormat = _Book.CreateDataFormat().GetFormat("yyyy/mm/dd hh:mm");
            IRow _Header = _Sheet.CreateRow(0);
            for (int c = 0; c < pCaptions.Count; c++)
            {
                ICell _Cell = _Header.CreateCell(c);
                _Cell.SetCellValue(pCaptions[c] ?? "");
                _Cell.CellStyle = _HeaderStyle;
                _Sheet.SetColumnWidth(c, Math.Min(255, Math.Max(4, pWidths[c] / 7)) * 256);
            }
            int _RowIndex = 1;
            foreach (object[] _Values in pRows)
            {
                IRow _Row = _Sheet.CreateRow(_RowIndex++);
                for (int c = 0; c < _Values.Length; c++)
                {
                    object _Value = _Values[c];
                    if (_Value == null || _Value is DBNull) continue;
                    ICell _Cell = _Row.CreateCell(c);
                    if (_Value is DateTime)
                    {
                        DateTime _Date = (DateTime)_Value;
                        _Cell.SetCellValue(_Date);
                        _Cell.CellStyle = _Date.TimeOfDay == TimeSpan.Zero ? _DateStyle : _DateTimeStyle;
                    }
                    else if (_Value is decimal || _Value is double || _Value is float || _Value is int || _Value is long || _Value is short || _Value is byte)
                        _Cell.SetCellValue(Convert.ToDouble(_Value));
                    else
                        _Cell.SetCellValue(Convert.ToString(_Value));
                }
            }
            if (pFooter != null)
            {
                IRow _Row = _Sheet.CreateRow(_RowIndex);
                for (int c = 0; c < pFooter.Count; c++)
                    if (!string.IsNullOrEmpty(pFooter[c])) { ICell _Cell = _Row.CreateCell(c); _Cell.SetCellValue(pFooter[c]); _Cell.CellStyle = _HeaderStyle; }
            }
            _Book.Write(pStream, true);
        }
    }
}
