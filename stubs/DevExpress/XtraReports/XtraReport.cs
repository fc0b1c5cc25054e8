// Stand-in for DevExpress XtraReports (DevExpress.XtraReports.UI.XtraReport): the report root with its page
// settings. CreateDocument renders the bands into text lines (see ReportRenderer); the preview window draws
// those pages (text and pictures), and Print sends the same pages to a printer through PrintDocument.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    public class XtraReport : XtraReportBase, IReport, ISupportInitialize
    {
        int _PageWidth, _PageHeight;

        public XtraReport()
        {
            Margins = new Margins(100, 100, 100, 100);
            PaperKind = PaperKind.Letter;
        }

        public XRCollection<XRCrossBandControl> CrossBandControls { get; } = new XRCollection<XRCrossBandControl>();
        public XRCollection<FormattingRule> FormattingRuleSheet { get; } = new XRCollection<FormattingRule>();
        public XRCollection<XRControlStyle> StyleSheet { get; } = new XRCollection<XRControlStyle>();
        public bool Landscape { get; set; }
        public PaperKind PaperKind { get; set; }
        public Margins Margins { get; set; }
        public bool ShowPrintMarginsWarning { get; set; } = true;
        public string Version { get; set; }
        public string PrinterName { get; set; } = "";
        public int PageWidth { get { return _PageWidth > 0 ? _PageWidth : GetPageSize().Width; } set { _PageWidth = value; } }
        public int PageHeight { get { return _PageHeight > 0 ? _PageHeight : GetPageSize().Height; } set { _PageHeight = value; } }

        // Page size in 1/100 inch: as set, or from the paper kind turned by Landscape.
        internal Size GetPageSize()
        {
            if (_PageWidth > 0 && _PageHeight > 0)
                return new Size(_PageWidth, _PageHeight);
            Size _Size;
            switch (PaperKind)
            {
                case PaperKind.A4: _Size = new Size(827, 1169); break;
                case PaperKind.A5: _Size = new Size(583, 827); break;
                case PaperKind.A3: _Size = new Size(1169, 1654); break;
                case PaperKind.Legal: _Size = new Size(850, 1400); break;
                default: _Size = new Size(850, 1100); break;
            }
            return Landscape ? new Size(_Size.Height, _Size.Width) : _Size;
        }

        internal Margins GetMargins()
        {
            return new Margins(Margins.Left, Margins.Right, Margins.Top, Margins.Bottom);
        }

        // The document: filled by CreateDocument; pages of other reports may be appended before preview/print.
        public PageList Pages { get; } = new PageList();
        bool _Created;

        // Renders the report and returns the printed text, page after page (the same lines preview and print show).
        public string[] CreateDocument()
        {
            // XtraReports' CreateDocument returns nothing, but this stub returns the rendered text
            // lines of every page. It also clears Pages first, so a second call drops any pages
            // appended from other reports.
            Pages.Clear();
            Pages.AddRange(new ReportRenderer(this).Render());
            _Created = true;
            return Pages.SelectMany(p => p.Lines).ToArray();
        }

        public void ShowPreview()
        {
            if (!_Created) CreateDocument();
            new ReportPreviewForm(this).Show();
        }

        public void ShowPreviewDialog()
        {
            if (!_Created) CreateDocument();
            using (ReportPreviewForm _Form = new ReportPreviewForm(this))
                _Form.ShowDialog();
        }

        public void Print(string pPrinterName = "")
        {
            if (!_Created) CreateDocument();
            using (PrintDocument _Document = CreatePrintDocument())
            {
                if (!string.IsNullOrEmpty(pPrinterName)) _Document.PrinterSettings.PrinterName = pPrinterName;
                _Document.Print();
            }
        }

        // Lets the user pick the printer first; null when cancelled.
        internal bool? PrintWithDialog(IWin32Window pOwner)
        {
            if (!_Created) CreateDocument();
            using (PrintDocument _Document = CreatePrintDocument())
            using (PrintDialog _Dialog = new PrintDialog { Document = _Document, UseEXDialog = true })
            {
                if (_Dialog.ShowDialog(pOwner) != DialogResult.OK) return null;
                _Document.Print();
                return true;
            }
        }

        internal PrintDocument CreatePrintDocument()
        {
            PrintDocument _Document = new PrintDocument();
            _Document.DocumentName = Name ?? GetType().Name;
            if (!string.IsNullOrEmpty(PrinterName)) _Document.PrinterSettings.PrinterName = PrinterName;
            _Document.DefaultPageSettings.Landscape = Landscape;
            _Document.DefaultPageSettings.Margins = GetMargins();
            try
            {
                foreach (PaperSize _Size in _Document.PrinterSettings.PaperSizes)
                    if (_Size.Kind == PaperKind) { _Document.DefaultPageSettings.PaperSize = _Size; break; }
            }
            catch (InvalidPrinterException) { }
            int _Next = 0;
            _Document.BeginPrint += (s, e) => _Next = 0;
            _Document.QueryPageSettings += (s, e) =>
            {
                if (_Next >= Pages.Count) return;
                e.PageSettings.Landscape = Pages[_Next].Landscape;
                e.PageSettings.Margins = Pages[_Next].Margins;
            };
            _Document.PrintPage += (s, e) =>
            {
                if (_Next < Pages.Count)
                    DrawPage(e.Graphics, Pages[_Next], e.MarginBounds);
                _Next++;
                e.HasMorePages = _Next < Pages.Count;
            };
            return _Document;
        }

        // Draws one page into pBounds (1/100 inch): body lines from the top, page footer lines at the bottom.
        internal static void DrawPage(Graphics pGraphics, Page pPage, RectangleF pBounds)
        {
            // XtraReports draws each control at its own bounds with its own font. This stub
            // instead lays each page out as a fixed character grid at 11.5 hundredths of an inch,
            // one column per character and two for wide ones. Control fonts, alignment and colours
            // are therefore not reproduced, and only the page font's family is used, for wide
            // characters.
            using (Font _Font = new Font(FontFamily.GenericMonospace, 11.5F, GraphicsUnit.World))
            using (Font _WideFont = new Font(pPage.Font != null ? pPage.Font.FontFamily : FontFamily.GenericSansSerif, 11.5F, GraphicsUnit.World))
            using (StringFormat _Format = new StringFormat(StringFormat.GenericTypographic))
            {
                int _Footer = pPage.FooterStart >= 0 ? pPage.FooterStart : pPage.Lines.Count;
                for (int i = 0; i < pPage.Lines.Count; i++)
                {
                    float _Y = i < _Footer
                        ? pBounds.Top + i * ReportRenderer.LineHeight
                        : pBounds.Bottom - (pPage.Lines.Count - i) * ReportRenderer.LineHeight;
                    int _Column = 0;
                    foreach (char c in pPage.Lines[i])
                    {
                        if (!char.IsWhiteSpace(c))
                            pGraphics.DrawString(c.ToString(), ReportRenderer.IsWide(c) ? _WideFont : _Font, Brushes.Black, pBounds.Left + _Column * ReportRenderer.ColWidth, _Y, _Format);
                        _Column += ReportRenderer.IsWide(c) ? 2 : 1;
                    }
                }
                foreach (PlacedImage _Image in pPage.Images)
                {
                    float _X = pBounds.Left + _Image.X, _Y = _Image.Line < _Footer
                        ? pBounds.Top + _Image.Line * ReportRenderer.LineHeight
                        : pBounds.Bottom - (pPage.Lines.Count - _Image.Line) * ReportRenderer.LineHeight;
                    if (_Image.Image != null) pGraphics.DrawImage(_Image.Image, _X, _Y, _Image.Width, _Image.Height);
                    if ((_Image.Borders & BorderSide.Top) != 0) pGraphics.DrawLine(Pens.Black, _X, _Y, _X + _Image.Width, _Y);
                    if ((_Image.Borders & BorderSide.Bottom) != 0) pGraphics.DrawLine(Pens.Black, _X, _Y + _Image.Height, _X + _Image.Width, _Y + _Image.Height);
                    if ((_Image.Borders & BorderSide.Left) != 0) pGraphics.DrawLine(Pens.Black, _X, _Y, _X, _Y + _Image.Height);
                    if ((_Image.Borders & BorderSide.Right) != 0) pGraphics.DrawLine(Pens.Black, _X + _Image.Width, _Y, _X + _Image.Width, _Y + _Image.Height);
                }
            }
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    // Preview window: the rendered pages drawn one below the other, with print and close buttons.
    internal class ReportPreviewForm : Form
    {
        const int Gap = 20;
        readonly XtraReport _Report;
        readonly PagePanel _Panel;

        class PagePanel : Panel
        {
            public PagePanel() { DoubleBuffered = true; ResizeRedraw = true; AutoScroll = true; BackColor = Color.Gray; }
        }

        public ReportPreviewForm(XtraReport pReport)
        {
            _Report = pReport;
            Text = "預覽 - " + (pReport.Name ?? pReport.GetType().Name);
            Size = new Size(1000, 750);
            StartPosition = FormStartPosition.CenterScreen;
            WindowState = FormWindowState.Maximized;

            _Panel = new PagePanel { Dock = DockStyle.Fill };
            _Panel.Paint += OnPaintPages;
            ToolStrip _Tools = new ToolStrip { Dock = DockStyle.Top };
            _Tools.Items.Add(new ToolStripButton("列印", null, (s, e) => PrintReport()));
            _Tools.Items.Add(new ToolStripButton("關閉", null, (s, e) => Close()));
            _Tools.Items.Add(new ToolStripLabel(string.Format("共 {0} 頁", pReport.Pages.Count)));
            Controls.Add(_Panel);
            Controls.Add(_Tools);
            KeyPreview = true;
            KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) Close(); };
            Load += (s, e) => UpdateScrollSize();
        }

        void UpdateScrollSize()
        {
            float _Scale;
            using (Graphics g = CreateGraphics()) _Scale = g.DpiX / 100F;
            int _Width = _Report.Pages.Count == 0 ? 0 : _Report.Pages.Max(p => p.PageSize.Width);
            int _Height = _Report.Pages.Sum(p => p.PageSize.Height + Gap);
            _Panel.AutoScrollMinSize = new Size((int)((_Width + 2 * Gap) * _Scale), (int)((_Height + Gap) * _Scale));
        }

        void OnPaintPages(object sender, PaintEventArgs e)
        {
            float _Scale = e.Graphics.DpiX / 100F;
            e.Graphics.TranslateTransform(_Panel.AutoScrollPosition.X, _Panel.AutoScrollPosition.Y);
            e.Graphics.ScaleTransform(_Scale, _Scale);
            float _Top = Gap;
            foreach (Page _Page in _Report.Pages)
            {
                Margins _Margins = _Page.Margins;
                RectangleF _Sheet = new RectangleF(Gap, _Top, _Page.PageSize.Width, _Page.PageSize.Height);
                e.Graphics.FillRectangle(Brushes.White, _Sheet);
                RectangleF _Body = new RectangleF(_Sheet.Left + _Margins.Left, _Sheet.Top + _Margins.Top,
                    _Sheet.Width - _Margins.Left - _Margins.Right, _Sheet.Height - _Margins.Top - _Margins.Bottom);
                GraphicsState _State = e.Graphics.Save();
                e.Graphics.SetClip(_Sheet);
                XtraReport.DrawPage(e.Graphics, _Page, _Body);
                e.Graphics.Restore(_State);
                _Top += _Page.PageSize.Height + Gap;
            }
        }

        void PrintReport()
        {
            try
            {
                _Report.PrintWithDialog(this);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}

namespace DevExpress.XtraReports.UI
{
    // Preview/print front for one report (the report's own document, including pages appended to it).
    public class ReportPrintTool : IDisposable
    {
        public ReportPrintTool(IReport pReport) { Report = pReport; }
        public IReport Report { get; private set; }
        public void ShowPreview() { Report.ShowPreview(); }
        public void ShowPreviewDialog() { Report.ShowPreviewDialog(); }
        public void Print() { Report.Print(""); }
        public void Print(string pPrinterName) { Report.Print(pPrinterName); }
        /// <summary>
        /// XtraReports' ReportPrintTool.PrintDialog always shows a print dialog. Here, an IReport
        /// that is not an XtraReport is printed at once with an empty printer name and no dialog,
        /// and true is returned.
        /// </summary>
        public bool? PrintDialog()
        {
            XtraReport _Report = Report as XtraReport;
            if (_Report != null) return _Report.PrintWithDialog(null);
            Report.Print("");
            return true;
        }
        public void Dispose() { }
    }
}
