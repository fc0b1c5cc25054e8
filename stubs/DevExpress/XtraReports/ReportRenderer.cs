// Stand-in for DevExpress XtraReports' document creation (no layout engine): walks the bands of a report,
// band by band and data row by data row (groups, detail reports over relations, summaries, formatting rules,
// BeforePrint handlers), and writes the text every visible label prints into lines of fixed-width columns,
// cut into pages by line count. Pictures are kept beside the lines they cover.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using DevExpress.Utils;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    // A picture, or (Image null) the border sides of a label, placed from a text line on.
    internal class PlacedImage
    {
        public int Line;
        public float X, Width, Height;
        public Image Image;
        public BorderSide Borders;
    }

    internal class ReportRenderer
    {
        public const float ColWidth = 7F;     // 1/100 inch per text column
        public const float LineHeight = 14F;  // 1/100 inch per text line
        const string TotalPagesToken = "\u0001";

        class Piece
        {
            public float X, Y, W, H;
            public string[] Lines;
            public TextAlignment Align;
            public Image Image;
            public BorderSide Borders;
        }

        class Block
        {
            public List<string> Lines = new List<string>();
            public List<PlacedImage> Images = new List<PlacedImage>();
        }

        readonly XtraReport _Report;
        readonly List<XtraReportBase> _Levels = new List<XtraReportBase>();
        readonly Dictionary<XRControl, bool> _DesignVisible = new Dictionary<XRControl, bool>();
        readonly Dictionary<string, HashSet<DataRow>> _RuleRows = new Dictionary<string, HashSet<DataRow>>();
        readonly List<Page> _Pages = new List<Page>();
        Page _Page;
        int _Capacity, _FooterLines;
        List<object> _RootRows = new List<object>();

        public ReportRenderer(XtraReport pReport)
        {
            _Report = pReport;
        }

        public List<Page> Render()
        {
            Snapshot(_Report);
            Size _PageSize = _Report.GetPageSize();
            float _Body = _PageSize.Height - _Report.Margins.Top - _Report.Margins.Bottom;
            _Capacity = Math.Max(10, (int)(_Body / LineHeight));
            _FooterLines = PageBandLines(typeof(PageFooterBand), 1) + PageBandLines(typeof(BottomMarginBand), 1);

            RenderLevel(_Report);
            if (_Page == null) StartPage(true);
            ClosePage();
            foreach (KeyValuePair<XRControl, bool> _Design in _DesignVisible) _Design.Key.Visible = _Design.Value;

            string _Total = _Pages.Count.ToString();
            foreach (Page _P in _Pages)
                for (int i = 0; i < _P.Lines.Count; i++)
                    _P.Lines[i] = _P.Lines[i].Replace(TotalPagesToken, _Total);
            return _Pages;
        }

        #region ----- data -----
        internal static DataRow AsDataRow(object pRow)
        {
            if (pRow is DataRow) return (DataRow)pRow;
            if (pRow is DataRowView) return ((DataRowView)pRow).Row;
            return null;
        }

        internal static object GetFieldValue(object pRow, string pField)
        {
            if (pRow == null || string.IsNullOrEmpty(pField)) return null;
            DataRow _Row = AsDataRow(pRow);
            if (_Row != null)
                return _Row.Table.Columns.Contains(pField) && _Row.RowState != DataRowState.Deleted ? _Row[pField] : null;
            PropertyDescriptor _Property = TypeDescriptor.GetProperties(pRow).Find(pField, true);
            return _Property == null ? null : _Property.GetValue(pRow);
        }

        internal static List<object> ListOf(object pSource)
        {
            if (pSource is IListSource) pSource = ((IListSource)pSource).GetList();
            if (pSource is DataTable) pSource = ((DataTable)pSource).DefaultView;
            List<object> _List = new List<object>();
            if (pSource is IEnumerable && !(pSource is string))
                foreach (object _Item in (IEnumerable)pSource)
                    _List.Add(_Item is DataRowView ? ((DataRowView)_Item).Row : _Item);
            else if (pSource != null)
                _List.Add(pSource);
            return _List;
        }

        // Rows of a level; null when it has no data source (its detail then prints once).
        List<object> GetRows(XtraReportBase pBase)
        {
            object _Source = pBase.DataSource;
            string _Member = pBase.DataMember ?? "";
            if (_Source == null && pBase is DetailReportBand && _Member != "")
                _Source = _Report.DataSource;
            if (_Source == null) return null;

            DataSet _DataSet = _Source as DataSet ?? (_Source as DataTable)?.DataSet;
            string[] _Parts = _Member.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
            if (_DataSet != null && _Parts.Length > 0)
            {
                string _Last = _Parts[_Parts.Length - 1];
                if (_Parts.Length > 1 || !_DataSet.Tables.Contains(_Last))
                {
                    if (_DataSet.Relations.Contains(_Last))
                    {
                        DataRelation _Relation = _DataSet.Relations[_Last];
                        DataRow _Parent = FindLevelRow(_Relation.ParentTable);
                        if (_Parent != null) return _Parent.GetChildRows(_Relation).Cast<object>().ToList();
                        return ListOf(_Relation.ChildTable);
                    }
                }
                if (_DataSet.Tables.Contains(_Last)) return ListOf(_DataSet.Tables[_Last]);
            }
            if (_Source is DataSet)
                return ((DataSet)_Source).Tables.Count > 0 ? ListOf(((DataSet)_Source).Tables[0]) : new List<object>();
            return ListOf(_Source);
        }

        DataRow FindLevelRow(DataTable pTable)
        {
            for (int i = _Levels.Count - 1; i >= 0; i--)
            {
                DataRow _Row = AsDataRow(_Levels[i].CurrentRow);
                if (_Row != null && (pTable == null || _Row.Table == pTable)) return _Row;
            }
            return null;
        }

        // Splits a binding's member into the table it reads (or null: any level that has the column),
        // the relation that leads to it, and the column name.
        void ResolveMember(object pSource, string pMember, out DataTable pTable, out DataRelation pRelation, out string pField)
        {
            object _Source = pSource ?? _Report.DataSource;
            DataSet _DataSet = _Source as DataSet ?? (_Source as DataTable)?.DataSet ?? (_Source as DataView)?.Table?.DataSet;
            pTable = _Source as DataTable ?? (_Source as DataView)?.Table;
            pRelation = null;
            string[] _Parts = (pMember ?? "").Split('.');
            pField = _Parts[_Parts.Length - 1];
            for (int i = 0; i < _Parts.Length - 1; i++)
            {
                if (_DataSet == null) continue;
                if (_DataSet.Relations.Contains(_Parts[i]))
                {
                    pRelation = _DataSet.Relations[_Parts[i]];
                    pTable = pRelation.ChildTable;
                }
                else if (_DataSet.Tables.Contains(_Parts[i]))
                    pTable = _DataSet.Tables[_Parts[i]];
            }
        }

        object GetBindingValue(XRBinding pBinding)
        {
            DataTable _Table; DataRelation _Relation; string _Field;
            ResolveMember(pBinding.DataSource, pBinding.DataMember, out _Table, out _Relation, out _Field);
            for (int i = _Levels.Count - 1; i >= 0; i--)
            {
                object _Current = _Levels[i].CurrentRow;
                DataRow _Row = AsDataRow(_Current);
                if (_Row != null)
                {
                    if ((_Table == null || _Row.Table == _Table) && _Row.Table.Columns.Contains(_Field))
                        return GetFieldValue(_Row, _Field);
                }
                else if (_Current != null && _Table == null)
                {
                    if (TypeDescriptor.GetProperties(_Current).Find(_Field, true) != null)
                        return GetFieldValue(_Current, _Field);
                }
            }
            if (_Relation != null)
            {
                DataRow _Parent = FindLevelRow(_Relation.ParentTable);
                if (_Parent != null)
                {
                    DataRow[] _Children = _Parent.GetChildRows(_Relation);
                    return _Children.Length > 0 ? GetFieldValue(_Children[0], _Field) : null;
                }
            }
            return null;
        }

        // Sum of the bound column over the rows in scope (children through the binding's relation when it names one).
        object GetSummaryValue(XRBinding pBinding, List<object> pScope)
        {
            DataTable _Table; DataRelation _Relation; string _Field;
            ResolveMember(pBinding.DataSource, pBinding.DataMember, out _Table, out _Relation, out _Field);
            List<object> _Values = new List<object>();
            foreach (object _Item in pScope)
            {
                DataRow _Row = AsDataRow(_Item);
                if (_Row != null && (_Table == null || _Row.Table == _Table) && _Row.Table.Columns.Contains(_Field))
                    _Values.Add(_Row[_Field]);
                else if (_Row != null && _Relation != null && _Relation.ParentTable == _Row.Table)
                    foreach (DataRow _Child in _Row.GetChildRows(_Relation)) _Values.Add(_Child[_Field]);
                else if (_Row == null && _Item != null)
                    _Values.Add(GetFieldValue(_Item, _Field));
                else
                    _Values.Add(GetBindingValue(pBinding));
            }
            // Always a sum: the summary's function is not read, so count, average, minimum and
            // maximum summaries, which DevExpress supports, also print a sum here; nulls and
            // DBNull are skipped, and values that fail to convert count as zero.
            return _Values.Where(v => v != null && v != DBNull.Value).Sum(v => ToDecimal(v));
        }

        static decimal ToDecimal(object pValue)
        {
            try { return Convert.ToDecimal(pValue, CultureInfo.CurrentCulture); }
            catch (FormatException) { return 0M; }
            catch (InvalidCastException) { return 0M; }
        }

        internal static string FormatValue(object pValue, string pFormat)
        {
            if (pValue == null || pValue == DBNull.Value) return "";
            if (!string.IsNullOrEmpty(pFormat))
            {
                try
                {
                    if (pFormat.Contains("{")) return string.Format(CultureInfo.CurrentCulture, pFormat, pValue);
                    if (pValue is IFormattable) return ((IFormattable)pValue).ToString(pFormat, CultureInfo.CurrentCulture);
                }
                catch (FormatException) { }
            }
            return Convert.ToString(pValue, CultureInfo.CurrentCulture);
        }

        class ValueComparer : IComparer<object>
        {
            public int Compare(object a, object b)
            {
                bool _NullA = a == null || a == DBNull.Value, _NullB = b == null || b == DBNull.Value;
                if (_NullA || _NullB) return _NullA == _NullB ? 0 : _NullA ? -1 : 1;
                if (a.GetType() == b.GetType() && a is IComparable) return ((IComparable)a).CompareTo(b);
                if (IsNumber(a) && IsNumber(b)) return Convert.ToDecimal(a).CompareTo(Convert.ToDecimal(b));
                return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCulture);
            }
            static bool IsNumber(object v) { return v is int || v is long || v is decimal || v is double || v is float || v is short || v is byte; }
        }

        bool SameValue(object a, object b)
        {
            return new ValueComparer().Compare(a, b) == 0;
        }
        #endregion

        #region ----- formatting rules -----
        static string ToFilterExpression(string pCondition)
        {
            // The condition is turned into a DataTable.Select filter by plain text replacement,
            // not evaluated as a DevExpress criteria expression, so a function or operator that
            // Select does not accept makes the rule match no row.
            return pCondition.Replace("==", "=").Replace("!=", "<>").Replace("&&", " AND ").Replace("||", " OR ");
        }

        bool RuleMatches(FormattingRule pRule)
        {
            if (string.IsNullOrWhiteSpace(pRule.Condition)) return false;
            DataTable _Table = null; DataRelation _Relation; string _Field;
            if (!string.IsNullOrEmpty(pRule.DataMember) || pRule.DataSource != null)
                ResolveMember(pRule.DataSource, (pRule.DataMember ?? "") + ".x", out _Table, out _Relation, out _Field);
            DataRow _Row = FindLevelRow(_Table) ?? FindLevelRow(null);
            if (_Row == null) return false;
            string _Key = pRule.GetHashCode() + "|" + _Row.Table.GetHashCode();
            HashSet<DataRow> _Rows;
            if (!_RuleRows.TryGetValue(_Key, out _Rows))
            {
                string _Filter = ToFilterExpression(pRule.Condition);
                try { _Rows = new HashSet<DataRow>(_Row.Table.Select(_Filter)); }
                catch (Exception)
                {
                    try { _Rows = new HashSet<DataRow>(_Row.Table.Select("(" + _Filter + ") = true")); }
                    catch (Exception) { _Rows = new HashSet<DataRow>(); }
                }
                _RuleRows[_Key] = _Rows;
            }
            return _Rows.Contains(_Row);
        }

        void ApplyRules(XRControl pControl)
        {
            foreach (FormattingRule _Rule in pControl.FormattingRules)
            {
                // Only the rule's Visible setting takes effect; the other appearance settings a
                // DevExpress formatting rule can apply, such as colors and fonts, are ignored.
                if (_Rule.Formatting.Visible == DefaultBoolean.Default) continue;
                if (RuleMatches(_Rule)) pControl.Visible = _Rule.Formatting.Visible == DefaultBoolean.True;
            }
        }
        #endregion

        #region ----- controls -----
        void Snapshot(XRControl pControl)
        {
            _DesignVisible[pControl] = pControl.Visible;
            foreach (XRControl _Child in pControl.Controls) Snapshot(_Child);
            if (pControl is Band) foreach (SubBand _Sub in ((Band)pControl).SubBands) Snapshot(_Sub);
            if (pControl is XtraReportBase) foreach (Band _Band in ((XtraReportBase)pControl).Bands) Snapshot(_Band);
        }

        void ResetDuplicates(XRControl pControl)
        {
            pControl.LastPrinted = null;
            foreach (XRControl _Child in pControl.Controls) ResetDuplicates(_Child);
            if (pControl is Band) foreach (SubBand _Sub in ((Band)pControl).SubBands) ResetDuplicates(_Sub);
            if (pControl is XtraReportBase) foreach (Band _Band in ((XtraReportBase)pControl).Bands)
                    if (!(_Band is DetailReportBand)) ResetDuplicates(_Band);
        }

        int _PageNumber;

        // Sets the control up for printing (visibility, rules, bound text), runs BeforePrint; false = not printed.
        bool Prepare(XRControl pControl, List<object> pScope)
        {
            bool _Visible;
            if (_DesignVisible.TryGetValue(pControl, out _Visible)) pControl.Visible = _Visible;
            ApplyRules(pControl);
            XRLabel _Label = pControl as XRLabel;
            if (pControl is XRPageInfo)
            {
                XRPageInfo _Info = (XRPageInfo)pControl;
                // Every page-info control gets the page number and a total-pages token, whatever
                // kind it is set to; DevExpress XRPageInfo can also print other kinds of
                // information, such as the current date and time.
                _Info.Text = string.Format(string.IsNullOrEmpty(_Info.Format) ? "{0} / {1}" : _Info.Format, _PageNumber, TotalPagesToken);
            }
            else if (_Label != null)
            {
                XRBinding _Binding = pControl.DataBindings["Text"];
                // A page footer's scope is all root rows, so a Page running summary there covers
                // the whole report, not just that page's rows as in DevExpress.
                if (_Binding != null && _Label.Summary != null && _Label.Summary.Running != SummaryRunning.None)
                {
                    string _Format = string.IsNullOrEmpty(_Label.Summary.FormatString) ? _Binding.FormatString : _Label.Summary.FormatString;
                    _Label.Text = FormatValue(GetSummaryValue(_Binding, pScope), _Format);
                }
                else if (_Binding != null)
                {
                    _Label.Text = FormatValue(GetBindingValue(_Binding), _Binding.FormatString);
                }
            }
            if (!pControl.RaiseBeforePrint() || !pControl.Visible) return false;
            // Merge is handled like Suppress: a repeated value is blanked, whereas DevExpress
            // merges the equal cells into one spanning cell.
            if (_Label != null && (_Label.ProcessDuplicatesMode == ProcessDuplicatesMode.Suppress || _Label.ProcessDuplicatesMode == ProcessDuplicatesMode.SuppressAndShrink || _Label.ProcessDuplicatesMode == ProcessDuplicatesMode.Merge))
            {
                string _Printed = _Label.Text ?? "";
                if (_Label.LastPrinted == _Printed) _Label.Text = "";
                _Label.LastPrinted = _Printed;
            }
            return true;
        }

        void Collect(IEnumerable<XRControl> pControls, float pX, float pY, List<object> pScope, List<Piece> pPieces)
        {
            foreach (XRControl _Control in pControls)
            {
                // Cross-band controls are dropped entirely, while DevExpress draws them across the
                // bands they span.
                if (_Control is XRCrossBandControl || !Prepare(_Control, pScope)) continue;
                float _X = pX + _Control.LeftF, _Y = pY + _Control.TopF, _W = _Control.WidthF, _H = _Control.HeightF;
                if (_Control is XRPictureBox)
                {
                    XRPictureBox _Picture = (XRPictureBox)_Control;
                    if (_Picture.Image != null)
                    {
                        SizeF _Size = ImageSize(_Picture.Image, _Picture.Sizing, _W, _H);
                        pPieces.Add(new Piece { X = _X, Y = _Y, W = _Size.Width, H = _Size.Height, Image = _Picture.Image, Lines = new string[0] });
                    }
                }
                else if (_Control is XRLine)
                {
                    // Only lines at least as wide as they are tall print; DevExpress also draws
                    // vertical lines, which this code skips.
                    if (_W >= _H)
                        pPieces.Add(new Piece { X = _X, Y = _Y, W = _W, H = _H, Lines = new[] { new string(((XRLine)_Control).LineStyle == System.Drawing.Drawing2D.DashStyle.Solid ? '─' : '-', Math.Max(1, (int)(_W / ColWidth))) } });
                }
                else if (_Control is XRPivotGrid)
                {
                    pPieces.Add(new Piece { X = _X, Y = _Y, W = _W, H = _H, Lines = ((XRPivotGrid)_Control).BuildLines().ToArray() });
                }
                else if (_Control is XRLabel)
                {
                    AddText(_Control, _X, _Y, _W, _H, pPieces);
                }
                if (_Control.Controls.Count > 0)
                    Collect(_Control.Controls, _X, _Y, pScope, pPieces);
            }
        }

        static void AddText(XRControl pControl, float pX, float pY, float pW, float pH, List<Piece> pPieces)
        {
            string _Text = pControl.Text ?? "";
            if (_Text.Length == 0 && pControl.CanShrink) return;
            // Text is split only at line breaks and is never wrapped at the label's width, unlike
            // DevExpress labels with word wrap on.
            string[] _Lines = pControl.Multiline
                ? _Text.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n')
                : new[] { _Text.Replace("\r\n", " ").Replace('\r', ' ').Replace('\n', ' ') };
            pPieces.Add(new Piece { X = pX, Y = pY, W = pW, H = pH, Lines = _Lines, Align = pControl.TextAlignment, Borders = pControl.Borders });
        }

        static SizeF ImageSize(Image pImage, ImageSizeMode pMode, float pW, float pH)
        {
            float _DpiX = pImage.HorizontalResolution > 0 ? pImage.HorizontalResolution : 96F;
            float _DpiY = pImage.VerticalResolution > 0 ? pImage.VerticalResolution : 96F;
            float _IW = pImage.Width * 100F / _DpiX, _IH = pImage.Height * 100F / _DpiY;
            if (pMode == ImageSizeMode.StretchImage) return new SizeF(pW, pH);
            float _Scale = Math.Min(pW / _IW, pH / _IH);
            // Every mode other than stretch and zoom only scales down to fit; DevExpress Normal
            // mode keeps the image at its own size and clips it.
            if (pMode != ImageSizeMode.ZoomImage) _Scale = Math.Min(1F, _Scale);
            return new SizeF(_IW * _Scale, _IH * _Scale);
        }

        internal static bool IsWide(char c)
        {
            return (c >= 0x1100 && c <= 0x115F) || (c >= 0x2E80 && c <= 0xA4CF) || (c >= 0xAC00 && c <= 0xD7A3)
                || (c >= 0xF900 && c <= 0xFAFF) || (c >= 0xFE30 && c <= 0xFE4F) || (c >= 0xFF00 && c <= 0xFF60) || (c >= 0xFFE0 && c <= 0xFFE6);
        }

        internal static int DisplayWidth(string s)
        {
            int _Width = 0;
            foreach (char c in s) _Width += IsWide(c) ? 2 : 1;
            return _Width;
        }

        // Puts the band's pieces on text lines: pieces whose tops are close share a line, each at the
        // column of its left edge (moved right as its alignment says, and past text already there).
        static Block Compose(List<Piece> pPieces)
        {
            Block _Block = new Block();
            List<Piece> _Sorted = pPieces.OrderBy(p => p.Y).ThenBy(p => p.X).ToList();
            int i = 0;
            while (i < _Sorted.Count)
            {
                float _Top = _Sorted[i].Y, _Limit = _Top + Math.Max(Math.Min(_Sorted[i].H, LineHeight * 2), 1F) * 0.5F;
                List<Piece> _Row = new List<Piece>();
                while (i < _Sorted.Count && (_Row.Count == 0 || _Sorted[i].Y < _Limit)) _Row.Add(_Sorted[i++]);
                int _Count = Math.Max(1, _Row.Max(p => p.Image != null ? (int)Math.Ceiling(p.H / LineHeight) : p.Lines.Length));
                StringBuilder[] _Builders = Enumerable.Range(0, _Count).Select(n => new StringBuilder()).ToArray();
                int[] _Widths = new int[_Count];
                foreach (Piece _Piece in _Row.OrderBy(p => p.X))
                {
                    if (_Piece.Image != null)
                    {
                        _Block.Images.Add(new PlacedImage { Line = _Block.Lines.Count, X = _Piece.X, Width = _Piece.W, Height = _Piece.H, Image = _Piece.Image });
                        continue;
                    }
                    if (_Piece.Borders != BorderSide.None)
                        _Block.Images.Add(new PlacedImage { Line = _Block.Lines.Count, X = _Piece.X, Width = _Piece.W, Height = _Piece.Lines.Length * LineHeight, Borders = _Piece.Borders });
                    for (int k = 0; k < _Piece.Lines.Length; k++)
                    {
                        string _Text = _Piece.Lines[k];
                        int _TextWidth = DisplayWidth(_Text);
                        int _Column = (int)Math.Round(_Piece.X / ColWidth);
                        int _Cols = Math.Max(1, (int)(_Piece.W / ColWidth));
                        string _Align = _Piece.Align.ToString();
                        if (_Align.EndsWith("Right")) _Column += Math.Max(0, _Cols - _TextWidth);
                        else if (_Align.EndsWith("Center")) _Column += Math.Max(0, (_Cols - _TextWidth) / 2);
                        if (_Widths[k] > 0 && _Column <= _Widths[k]) _Column = _Widths[k] + 1;
                        _Builders[k].Append(' ', _Column - _Widths[k]).Append(_Text);
                        _Widths[k] = _Column + _TextWidth;
                    }
                }
                foreach (StringBuilder _Builder in _Builders) _Block.Lines.Add(_Builder.ToString().TrimEnd());
            }
            return _Block;
        }

        List<Block> BuildBand(Band pBand, List<object> pScope)
        {
            List<Block> _Blocks = new List<Block>();
            if (pBand == null || !Prepare(pBand, pScope)) return _Blocks;
            List<Piece> _Pieces = new List<Piece>();
            Collect(pBand.Controls, 0F, 0F, pScope, _Pieces);
            if (_Pieces.Count > 0) _Blocks.Add(Compose(_Pieces));
            foreach (SubBand _Sub in pBand.SubBands) _Blocks.AddRange(BuildBand(_Sub, pScope));
            return _Blocks;
        }
        #endregion

        #region ----- pages -----
        int PageBandLines(Type pBandType, int pPageNumber)
        {
            _PageNumber = pPageNumber;
            return BuildBand(_Report.Bands.FirstOrDefault(b => b.GetType() == pBandType), _RootRows).Sum(b => b.Lines.Count);
        }

        void AddPageBand(Type pBandType)
        {
            _PageNumber = _Pages.Count + 1;
            foreach (Block _Block in BuildBand(_Report.Bands.FirstOrDefault(b => b.GetType() == pBandType), _RootRows))
                AddLines(_Block);
        }

        void AddLines(Block pBlock)
        {
            foreach (PlacedImage _Image in pBlock.Images)
            {
                _Image.Line += _Page.Lines.Count;
                _Page.Images.Add(_Image);
            }
            _Page.Lines.AddRange(pBlock.Lines);
        }

        void StartPage(bool pWithHeader)
        {
            _Page = new Page { PageSize = _Report.GetPageSize(), Margins = _Report.GetMargins(), Landscape = _Report.Landscape, Font = _Report.Font };
            AddPageBand(typeof(TopMarginBand));
            if (pWithHeader) AddPageHeader();
        }

        void AddPageHeader()
        {
            AddPageBand(typeof(PageHeaderBand));
            _Page.HeaderDone = true;
            _Page.BodyStart = _Page.Lines.Count;
        }

        void ClosePage()
        {
            _Page.FooterStart = _Page.Lines.Count;
            AddPageBand(typeof(PageFooterBand));
            AddPageBand(typeof(BottomMarginBand));
            _Pages.Add(_Page);
            _Page = null;
        }

        // Puts band output on the page; a band that does not fit starts a new page (unless it alone is too tall).
        void Emit(List<Block> pBlocks, bool pBeforePageHeader = false)
        {
            foreach (Block _Block in pBlocks)
            {
                if (_Page == null) StartPage(!pBeforePageHeader);
                else if (!_Page.HeaderDone && !pBeforePageHeader) AddPageHeader();
                // Breaks come only from line counts: a band's PageBreak setting, which DevExpress
                // uses to force a break before or after the band, is not read here.
                int _Room = _Capacity - _FooterLines - _Page.Lines.Count;
                if (_Block.Lines.Count > _Room && _Page.Lines.Count > _Page.BodyStart && _Block.Lines.Count <= _Capacity - _FooterLines - _Page.BodyStart)
                {
                    ClosePage();
                    // Only the page header repeats on the new page; a group header set to repeat
                    // on every page is not printed again, unlike in DevExpress.
                    StartPage(true);
                }
                Block _Part = new Block();
                for (int k = 0; k < _Block.Lines.Count; k++)
                {
                    if (_Page.Lines.Count + _Part.Lines.Count >= _Capacity - _FooterLines && _Page.Lines.Count + _Part.Lines.Count > _Page.BodyStart)
                    {
                        AddLines(_Part);
                        _Part = new Block();
                        ClosePage();
                        StartPage(true);
                    }
                    foreach (PlacedImage _Image in _Block.Images.Where(m => m.Line == k))
                        _Part.Images.Add(new PlacedImage { Line = _Part.Lines.Count, X = _Image.X, Width = _Image.Width, Height = _Image.Height, Image = _Image.Image, Borders = _Image.Borders });
                    _Part.Lines.Add(_Block.Lines[k]);
                }
                AddLines(_Part);
            }
        }
        #endregion

        #region ----- levels -----
        class GroupLevel
        {
            public GroupHeaderBand Header;
            public GroupFooterBand Footer;
            public List<GroupField> Fields;
            public int End;
        }

        void RenderLevel(XtraReportBase pBase)
        {
            List<object> _Rows = GetRows(pBase) ?? new List<object> { null };
            bool _Root = pBase == _Report;

            List<int> _LevelNumbers = pBase.Bands.OfType<GroupBand>().Select(b => b.Level).Distinct().OrderByDescending(n => n).ToList();
            List<GroupLevel> _Groups = _LevelNumbers.Select(n => new GroupLevel
            {
                Header = pBase.Bands.OfType<GroupHeaderBand>().FirstOrDefault(b => b.Level == n),
                Footer = pBase.Bands.OfType<GroupFooterBand>().FirstOrDefault(b => b.Level == n)
            }).ToList();
            foreach (GroupLevel _Group in _Groups)
                _Group.Fields = _Group.Header == null ? new List<GroupField>() : _Group.Header.GroupFields.ToList();
            DetailBand _Detail = pBase.Bands.OfType<DetailBand>().FirstOrDefault();

            // Sort by the group fields (outer group first), then by the detail band's sort fields.
            List<GroupField> _SortFields = _Groups.SelectMany(g => g.Fields).ToList();
            if (_Detail != null) _SortFields.AddRange(_Detail.SortFields);
            _SortFields = _SortFields.Where(f => f.SortOrder != XRColumnSortOrder.None && !string.IsNullOrEmpty(f.FieldName)).ToList();
            if (_SortFields.Count > 0 && _Rows.All(r => r != null))
            {
                IOrderedEnumerable<object> _Sorted = null;
                foreach (GroupField _Field in _SortFields)
                {
                    string _Name = _Field.FieldName;
                    Func<object, object> _Key = r => GetFieldValue(r, _Name);
                    bool _Descending = _Field.SortOrder == XRColumnSortOrder.Descending;
                    if (_Sorted == null) _Sorted = _Descending ? _Rows.OrderByDescending(_Key, new ValueComparer()) : _Rows.OrderBy(_Key, new ValueComparer());
                    else _Sorted = _Descending ? _Sorted.ThenByDescending(_Key, new ValueComparer()) : _Sorted.ThenBy(_Key, new ValueComparer());
                }
                _Rows = _Sorted.ToList();
            }
            if (_Root) _RootRows = _Rows.Where(r => r != null).ToList();

            _Levels.Add(pBase);
            ResetDuplicates(pBase);
            pBase.CurrentRow = _Rows.Count > 0 ? _Rows[0] : null;
            List<object> _All = _Rows.Where(r => r != null).ToList();

            Emit(BuildBand(pBase.Bands.OfType<ReportHeaderBand>().FirstOrDefault(), _All), _Root);

            for (int i = 0; i < _Rows.Count; i++)
            {
                pBase.CurrentRow = _Rows[i];
                int _Changed = 0;
                if (i > 0)
                {
                    _Changed = _Groups.Count;
                    for (int g = 0; g < _Groups.Count && _Changed == _Groups.Count; g++)
                        if (!_Groups[g].Fields.All(f => SameValue(GetFieldValue(_Rows[i], f.FieldName), GetFieldValue(_Rows[i - 1], f.FieldName))))
                            _Changed = g;
                }
                for (int g = _Changed; g < _Groups.Count; g++)
                {
                    int _End = i + 1;
                    while (_End < _Rows.Count && Enumerable.Range(0, g + 1).All(h => _Groups[h].Fields.All(f => SameValue(GetFieldValue(_Rows[_End], f.FieldName), GetFieldValue(_Rows[i], f.FieldName)))))
                        _End++;
                    _Groups[g].End = _End;
                    Emit(BuildBand(_Groups[g].Header, GroupRows(_Rows, i, _End)));
                }

                List<object> _Scope = _Groups.Count > 0 ? GroupRows(_Rows, GroupStart(_Rows, i, _Groups), _Groups[_Groups.Count - 1].End) : _All;
                if (_Rows[i] != null || _Rows.Count == 1)
                    Emit(BuildBand(_Detail, _Rows[i] == null ? _All : _Scope));
                foreach (DetailReportBand _Sub in pBase.Bands.OfType<DetailReportBand>().OrderBy(b => b.Level))
                {
                    if (Prepare(_Sub, _Scope)) RenderLevel(_Sub);
                    pBase.CurrentRow = _Rows[i];
                }

                for (int g = _Groups.Count - 1; g >= 0; g--)
                {
                    if (_Groups[g].End != i + 1) continue;
                    int _Start = i;
                    while (_Start > 0 && Enumerable.Range(0, g + 1).All(h => _Groups[h].Fields.All(f => SameValue(GetFieldValue(_Rows[_Start - 1], f.FieldName), GetFieldValue(_Rows[i], f.FieldName)))))
                        _Start--;
                    Emit(BuildBand(_Groups[g].Footer, GroupRows(_Rows, _Start, i + 1)));
                }
            }

            Emit(BuildBand(pBase.Bands.OfType<ReportFooterBand>().FirstOrDefault(), _All));
            _Levels.Remove(pBase);
            pBase.CurrentRow = null;
        }

        static List<object> GroupRows(List<object> pRows, int pStart, int pEnd)
        {
            return pRows.GetRange(pStart, pEnd - pStart).Where(r => r != null).ToList();
        }

        int GroupStart(List<object> pRows, int pIndex, List<GroupLevel> pGroups)
        {
            int _Start = pIndex;
            while (_Start > 0 && pGroups.All(g => g.Fields.All(f => SameValue(GetFieldValue(pRows[_Start - 1], f.FieldName), GetFieldValue(pRows[pIndex], f.FieldName)))))
                _Start--;
            return _Start;
        }
        #endregion
    }
}
