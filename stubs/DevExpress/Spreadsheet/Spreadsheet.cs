// Stand-in for DevExpress.Spreadsheet (DevExpress spreadsheet document API): reading a workbook's cells as the
// import does (Workbook.LoadDocument, Worksheets[i], GetUsedRange, Rows[r][c] / Rows[r]["A"], DisplayText,
// Value), handing on to the NPOI package for .xlsx and .xls files.
using System;
using System.Globalization;
using System.IO;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace DevExpress.Spreadsheet
{
    public enum DocumentFormat { Undefined, Xlsx, Xls, Csv }

    public class Workbook : IDisposable
    {
        IWorkbook fBook;
        public Workbook() { Worksheets = new WorksheetCollection(this); }
        public WorksheetCollection Worksheets { get; private set; }
        internal IWorkbook Book { get { return fBook; } }
        internal IFormulaEvaluator Evaluator;
        internal DataFormatter Formatter = new DataFormatter(CultureInfo.CurrentCulture);

        public bool LoadDocument(string pFile)
        {
            using (FileStream _Stream = new FileStream(pFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)) return LoadDocument(_Stream);
        }
        /// <summary>
        /// The format argument is ignored and the file is read as LoadDocument(pFile) reads it,
        /// through WorkbookFactory, unlike DevExpress, which loads the document in the given
        /// format.
        /// </summary>
        public bool LoadDocument(string pFile, DocumentFormat pFormat) { return LoadDocument(pFile); }
        public bool LoadDocument(Stream pStream)
        {
            fBook = WorkbookFactory.Create(pStream);
            Evaluator = fBook.GetCreationHelper().CreateFormulaEvaluator();
            return true;
        }
        /// <summary>
        /// As with the file overload, the format argument is ignored and WorkbookFactory reads the
        /// stream whatever format is passed, unlike DevExpress, which uses the given format.
        /// </summary>
        public bool LoadDocument(Stream pStream, DocumentFormat pFormat) { return LoadDocument(pStream); }
        public void Dispose() { if (fBook != null) fBook.Close(); fBook = null; }
    }

    public class WorksheetCollection
    {
        readonly Workbook fOwner;
        internal WorksheetCollection(Workbook pOwner) { fOwner = pOwner; }
        public int Count { get { return fOwner.Book == null ? 0 : fOwner.Book.NumberOfSheets; } }
        public Worksheet this[int index] { get { return new Worksheet(fOwner, fOwner.Book.GetSheetAt(index)); } }
        public Worksheet this[string pName] { get { ISheet _Sheet = fOwner.Book.GetSheet(pName); return _Sheet == null ? null : new Worksheet(fOwner, _Sheet); } }
        public Worksheet ActiveWorksheet { get { return this[fOwner.Book.ActiveSheetIndex]; } }
    }

    public class Worksheet
    {
        internal readonly Workbook Owner;
        internal readonly ISheet Sheet;
        internal Worksheet(Workbook pOwner, ISheet pSheet) { Owner = pOwner; Sheet = pSheet; Rows = new RowCollection(this); }
        public string Name { get { return Sheet.SheetName; } }
        public RowCollection Rows { get; private set; }
        public Cell this[int pRow, int pColumn] { get { return new Cell(this, pRow, pColumn); } }
        public Cell this[string pReference] { get { CellReference _Ref = new CellReference(pReference); return new Cell(this, _Ref.Row, _Ref.Col); } }
        public Cell Cells(int pRow, int pColumn) { return new Cell(this, pRow, pColumn); }

        // The rectangle from the first to the last row/column that holds a cell.
        public CellRange GetUsedRange()
        {
            int _Top = Sheet.FirstRowNum, _Bottom = Sheet.LastRowNum, _Left = int.MaxValue, _Right = -1;
            for (int r = _Top; r <= _Bottom; r++)
            {
                IRow _Row = Sheet.GetRow(r);
                if (_Row == null || _Row.LastCellNum <= 0) continue;
                _Left = Math.Min(_Left, Math.Max(0, (int)_Row.FirstCellNum));
                _Right = Math.Max(_Right, _Row.LastCellNum - 1);
            }
            if (_Right < 0) return new CellRange(this, 0, 0, 0, 0);
            return new CellRange(this, Math.Max(0, _Top), _Left, _Bottom, _Right);
        }

        internal int UsedColumnCount { get { if (fUsedColumns < 0) fUsedColumns = GetUsedRange().RightColumnIndex + 1; return fUsedColumns; } }
        int fUsedColumns = -1;
    }

    public class CellRange
    {
        readonly Worksheet fSheet;
        internal CellRange(Worksheet pSheet, int pTop, int pLeft, int pBottom, int pRight) { fSheet = pSheet; TopRowIndex = pTop; LeftColumnIndex = pLeft; BottomRowIndex = pBottom; RightColumnIndex = pRight; }
        public int TopRowIndex { get; private set; }
        public int BottomRowIndex { get; private set; }
        public int LeftColumnIndex { get; private set; }
        public int RightColumnIndex { get; private set; }
        public int RowCount { get { return BottomRowIndex - TopRowIndex + 1; } }
        public int ColumnCount { get { return RightColumnIndex - LeftColumnIndex + 1; } }
        public Cell this[int pRow, int pColumn] { get { return new Cell(fSheet, TopRowIndex + pRow, LeftColumnIndex + pColumn); } }
    }

    public class RowCollection
    {
        readonly Worksheet fSheet;
        internal RowCollection(Worksheet pSheet) { fSheet = pSheet; }
        public Row this[int index] { get { return new Row(fSheet, index); } }
        public int LastUsedIndex { get { return fSheet.Sheet.LastRowNum; } }
    }

    // One sheet row; cells by column index or by column letter ("A").
    public class Row
    {
        readonly Worksheet fSheet;
        internal Row(Worksheet pSheet, int pIndex) { fSheet = pSheet; Index = pIndex; }
        public int Index { get; private set; }
        public int RowIndex { get { return Index; } }
        public int ColumnCount { get { return fSheet.UsedColumnCount; } }
        public Cell this[int pColumn] { get { return new Cell(fSheet, Index, pColumn); } }
        public Cell this[string pColumn] { get { return new Cell(fSheet, Index, CellReference.ConvertColStringToIndex(pColumn)); } }
    }

    public class Cell
    {
        readonly Worksheet fSheet;
        internal Cell(Worksheet pSheet, int pRow, int pColumn) { fSheet = pSheet; RowIndex = pRow; ColumnIndex = pColumn; }
        public int RowIndex { get; private set; }
        public int ColumnIndex { get; private set; }
        ICell Source { get { IRow _Row = fSheet.Sheet.GetRow(RowIndex); return _Row == null ? null : _Row.GetCell(ColumnIndex); } }

        // The text the cell shows (its value formatted by the cell's number format).
        public string DisplayText
        {
            get
            {
                ICell _Cell = Source;
                if (_Cell == null) return "";
                try { return fSheet.Owner.Formatter.FormatCellValue(_Cell, fSheet.Owner.Evaluator) ?? ""; }
                catch (Exception) { return _Cell.ToString() ?? ""; }
            }
        }

        public CellValue Value { get { return CellValue.From(Source, fSheet.Owner.Evaluator); } }
        public string Formula { get { ICell _Cell = Source; return _Cell != null && _Cell.CellType == CellType.Formula ? "=" + _Cell.CellFormula : ""; } }
    }

    public class CellValue
    {
        public static readonly CellValue Empty = new CellValue();
        public bool IsEmpty { get; private set; } = true;
        public bool IsNumeric { get; private set; }
        public bool IsText { get; private set; }
        public bool IsBoolean { get; private set; }
        public bool IsDateTime { get; private set; }
        public bool IsError { get; private set; }
        public double NumericValue { get; private set; }
        public string TextValue { get; private set; } = "";
        public bool BooleanValue { get; private set; }
        public DateTime DateTimeValue { get; private set; }
        public override string ToString() { return IsText ? TextValue : IsNumeric ? NumericValue.ToString(CultureInfo.CurrentCulture) : IsBoolean ? BooleanValue.ToString() : ""; }

        internal static CellValue From(ICell pCell, IFormulaEvaluator pEvaluator)
        {
            CellValue _Value = new CellValue();
            if (pCell == null) return _Value;
            CellType _Type = pCell.CellType;
            if (_Type == CellType.Formula)
            {
                try { _Type = pEvaluator.EvaluateFormulaCell(pCell); } catch (Exception) { _Type = pCell.CachedFormulaResultType; }
            }
            switch (_Type)
            {
                case CellType.Numeric:
                    _Value.IsEmpty = false; _Value.IsNumeric = true; _Value.NumericValue = pCell.NumericCellValue;
                    if (DateUtil.IsCellDateFormatted(pCell)) { _Value.IsDateTime = true; _Value.DateTimeValue = DateUtil.GetJavaDate(pCell.NumericCellValue); }
                    break;
                case CellType.String:
                    _Value.IsEmpty = string.IsNullOrEmpty(pCell.StringCellValue); _Value.IsText = true; _Value.TextValue = pCell.StringCellValue ?? "";
                    break;
                case CellType.Boolean:
                    _Value.IsEmpty = false; _Value.IsBoolean = true; _Value.BooleanValue = pCell.BooleanCellValue;
                    break;
                // An error cell only sets IsError here; unlike the DevExpress CellValue, this stub
                // has no ErrorValue telling which error the cell holds.
                case CellType.Error:
                    _Value.IsEmpty = false; _Value.IsError = true;
                    break;
            }
            return _Value;
        }
    }
}
