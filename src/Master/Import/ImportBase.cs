using System;
using System.Collections.Generic;
using DevExpress.Spreadsheet;

namespace rental.Master.Import
{
    /// <summary>
    /// Reads the first sheet of an .xlsx file row by row. With a header row, the first row's texts
    /// fill FirstColumnList / FirstColumnIndexList and the data starts on the second row. Each data
    /// row raises ImportRowEvent and then goes to ImportRow; an exception in a row is reported
    /// through ImportErrorEvent and the next row still runs.
    /// </summary>
    public abstract class ImportBase
    {
        public class ImportArgs : EventArgs
        {
            public Row Row;
            /// <summary>
            /// 1 for the first data row.
            /// </summary>
            public int RowIndex;
            public int TotalRows;
        }

        public class ImportErrorArgs : EventArgs
        {
            public string Error = "";
            public ImportArgs Args;
        }

        public event EventHandler<ImportArgs> ImportRowEvent;
        public event EventHandler<ImportErrorArgs> ImportErrorEvent;

        /// <summary>
        /// Header text -> column index.
        /// </summary>
        public Dictionary<string, int> FirstColumnList = new Dictionary<string, int>();

        /// <summary>
        /// Column index -> header text.
        /// </summary>
        public Dictionary<int, string> FirstColumnIndexList = new Dictionary<int, string>();

        public abstract void ImportStart();
        public abstract void ImportFinish();
        public abstract void ImportRow(ImportArgs pArgs);

        public void RaiseError(ImportErrorArgs pArgs)
        {
            if (ImportErrorEvent != null) ImportErrorEvent(this, pArgs);
        }

        /// <summary>
        /// Header texts are kept without line breaks and with brackets turned into "_", so
        /// "單位(KG或LBS)" is found as "單位_KG或LBS_".
        /// </summary>
        public static string NormalizeHeader(string pText)
        {
            string _Result = (pText ?? "").Replace("\r", "").Replace("\n", "").Trim();
            foreach (string _Bracket in new string[] { "(", ")", "（", "）" })
            {
                _Result = _Result.Replace(_Bracket, "_");
            }
            return _Result;
        }

        public void LoadExcel(string pFile, bool pHasHeader)
        {
            FirstColumnList.Clear();
            FirstColumnIndexList.Clear();
            using (Workbook _Workbook = new Workbook())
            {
                _Workbook.LoadDocument(pFile);
                Worksheet _Sheet = _Workbook.Worksheets[0];
                var _Range = _Sheet.GetUsedRange();
                int _FirstRow = _Range.TopRowIndex;
                int _LastRow = _Range.BottomRowIndex;
                int _ColumnCount = _Range.RightColumnIndex + 1;

                if (pHasHeader)
                {
                    Row _Header = _Sheet.Rows[_FirstRow];
                    for (int i = 0; i < _ColumnCount; i++)
                    {
                        string _Text = NormalizeHeader(_Header[i].DisplayText);
                        if (string.IsNullOrEmpty(_Text)) continue;
                        FirstColumnIndexList[i] = _Text;
                        // A repeated header keeps its first column.
                        if (!FirstColumnList.ContainsKey(_Text)) FirstColumnList[_Text] = i;
                    }
                    _FirstRow++;
                }

                // Rows with no text in any cell (e.g. formatted but empty rows at the end) are
                // left out of the count and the import.
                List<int> _RowList = new List<int>();
                for (int r = _FirstRow; r <= _LastRow; r++)
                {
                    Row _Row = _Sheet.Rows[r];
                    for (int i = 0; i < _ColumnCount; i++)
                    {
                        if (!string.IsNullOrEmpty(_Row[i].DisplayText.Trim()))
                        {
                            _RowList.Add(r);
                            break;
                        }
                    }
                }

                ImportStart();
                int _Index = 0;
                foreach (int r in _RowList)
                {
                    _Index++;
                    ImportArgs _Args = new ImportArgs() { Row = _Sheet.Rows[r], RowIndex = _Index, TotalRows = _RowList.Count };
                    if (ImportRowEvent != null) ImportRowEvent(this, _Args);
                    try
                    {
                        ImportRow(_Args);
                    }
                    catch (Exception ex)
                    {
                        RaiseError(new ImportErrorArgs() { Error = ex.Message, Args = _Args });
                    }
                }
                ImportFinish();
            }
        }
    }
}
