/*
 * Provides the base for reports built entirely in code on a DevExpress XtraReport, fed from one
 * in-memory DataTable inside a DataSet. The constructor sizes an A4 page, creates five bands at
 * zero height except a page footer with page numbers, and binds the report to MainDataTable so the
 * detail band repeats once per table row. Derived reports add columns to aMainDataTable, place
 * labels with the layout helpers, and fill the table before printing. Every helper that adds a
 * label also raises its band's height to the label's bottom, so bands only ever grow to fit what
 * was placed. The static helpers read sender settings, build SQL id lists and read DataRow values
 * with defaults.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;

using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using rental.General;

namespace rental.Report
{
    /// <summary>
    /// Base of the reports laid out in code: an A4 page with a report header (company lines and
    /// title), a page header, the detail band over MainDataTable, a report footer and page numbers
    /// in the page footer. The helpers place labels in a band at x/y in report units (1/100 inch).
    /// </summary>
    public class SimpleReport : XtraReport, IReport
    {
        /// <summary>
        /// The table is added to this set in the constructor, and the set is the report's data
        /// source.
        /// </summary>
        protected DataSet aMainDataSet = new DataSet("MainDataSet");
        protected DataTable aMainDataTable = new DataTable("MainDataTable");
        protected ReportHeaderBand aReportHeader = new ReportHeaderBand();
        protected PageHeaderBand aPageHeader = new PageHeaderBand();
        protected DetailBand aDetail = new DetailBand();
        protected ReportFooterBand aReportFooter = new ReportFooterBand();
        protected PageFooterBand aPageFooter = new PageFooterBand();
        private string _Title = "";

        public SimpleReport(bool pLandscape = false)
        {
            // Landscape must be set before ContentWidth is read for the page-number label, because
            // ContentWidth depends on it.
            aMainDataSet.Tables.Add(aMainDataTable);

            this.PaperKind = System.Drawing.Printing.PaperKind.A4;
            this.Landscape = pLandscape;
            // Sizes are in hundredths of an inch: A4 is 827 by 1169, swapped for landscape.
            this.PageWidth = pLandscape ? 1169 : 827;
            this.PageHeight = pLandscape ? 827 : 1169;
            this.Margins = new System.Drawing.Printing.Margins(40, 40, 40, 40);
            this.ShowPrintMarginsWarning = false;
            this.Font = Common.GetFont(9.75F);

            // Bands start empty and are grown by Grow as labels are added.
            aReportHeader.HeightF = 0F;
            aPageHeader.HeightF = 0F;
            aDetail.HeightF = 0F;
            aReportFooter.HeightF = 0F;
            aPageFooter.HeightF = 25F;

            XRPageInfo _PageInfo = new XRPageInfo();
            // Prints the current page and the total page count, centred across the content width.
            _PageInfo.Format = "{0} / {1}";
            _PageInfo.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            _PageInfo.SizeF = new SizeF(ContentWidth, 23F);
            _PageInfo.TextAlignment = TextAlignment.MiddleCenter;
            aPageFooter.Controls.AddRange(new XRControl[] { _PageInfo });

            this.Bands.AddRange(new Band[] { aReportHeader, aPageHeader, aDetail, aReportFooter, aPageFooter });
            // With DataMember set, the detail band repeats once per MainDataTable row, and the
            // bound fields read that row.
            this.DataSource = aMainDataSet;
            this.DataMember = "MainDataTable";
        }

        public ReportHeaderBand ReportHeader { get { return aReportHeader; } }
        public PageHeaderBand PageHeader { get { return aPageHeader; } }
        public DetailBand Detail { get { return aDetail; } }
        public ReportFooterBand ReportFooter { get { return aReportFooter; } }

        /// <summary>
        /// Printable width between the margins.
        /// </summary>
        public float ContentWidth
        {
            // Computed from Landscape, not PageWidth, with the 40-unit left and right margins
            // removed: 1089 landscape, 747 portrait.
            get { return (Landscape ? 1169 : 827) - 80; }
        }

        #region IReport
        public DataSet GetDataSet()
        {
            return aMainDataSet;
        }

        public DataTable GetDataTable()
        {
            return aMainDataTable;
        }

        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }

        public void SetFilter(string pMessage) { }

        public void SetFooterGridLayout(GridFooterControl pGridFooter, MemoryStream pStream) { }
        #endregion

        #region Layout helpers
        /// <summary>
        /// Adds a fixed text. The band grows to hold it.
        /// </summary>
        public XRLabel AddText(Band pBand, string pText, float pX, float pY, float pWidth, float pHeight = 23F,
            TextAlignment pAlignment = TextAlignment.MiddleLeft, float pFontSize = 9.75F, bool pBold = false)
        {
            XRLabel _Label = NewLabel(pX, pY, pWidth, pHeight, pAlignment, pFontSize, pBold);
            _Label.Text = pText ?? "";
            // Multiline is turned on only when the text has a line break, so single-line text
            // keeps its alignment in a fixed-height box.
            _Label.Multiline = (pText ?? "").Contains("\n");
            pBand.Controls.AddRange(new XRControl[] { _Label });
            Grow(pBand, pY + pHeight);
            return _Label;
        }

        /// <summary>
        /// Adds a label bound to pMember of pTable (or "Relation.column" inside a detail report),
        /// printed with pFormat such as "{0:n2}" when given.
        /// </summary>
        public XRLabel AddField(Band pBand, DataTable pTable, string pMember, string pFormat, float pX, float pY, float pWidth, float pHeight = 23F,
            TextAlignment pAlignment = TextAlignment.MiddleLeft, float pFontSize = 9.75F, bool pBold = false)
        {
            XRLabel _Label = NewLabel(pX, pY, pWidth, pHeight, pAlignment, pFontSize, pBold);
            // With a format, the binding renders the value through it; without one, the raw
            // value's text is shown.
            if (string.IsNullOrEmpty(pFormat))
                _Label.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", pTable, pMember) });
            else
                _Label.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", pTable, pMember, pFormat) });
            _Label.Multiline = true;
            // Bound labels may grow vertically with their content; the band's height set by Grow
            // is only the minimum.
            _Label.CanGrow = true;
            pBand.Controls.AddRange(new XRControl[] { _Label });
            Grow(pBand, pY + pHeight);
            return _Label;
        }

        /// <summary>
        /// A row of captions with a line under them, for the top of a list.
        /// </summary>
        public void AddCaptionRow(Band pBand, float pY, string[] pCaptions, float[] pWidths, TextAlignment[] pAlignments)
        {
            float _X = 0F;
            // pWidths and pAlignments need at least as many entries as pCaptions. Each caption
            // starts where the previous one ended, from x 0.
            for (int i = 0; i < pCaptions.Length; i++)
            {
                XRLabel _Label = AddText(pBand, pCaptions[i], _X, pY, pWidths[i], 23F, pAlignments[i], 9.75F, true);
                _Label.Borders = BorderSide.Bottom;
                _X += pWidths[i];
            }
        }

        /// <summary>
        /// A row of bound fields in the same columns as AddCaptionRow.
        /// </summary>
        public void AddFieldRow(Band pBand, DataTable pTable, float pY, string[] pMembers, string[] pFormats, float[] pWidths, TextAlignment[] pAlignments)
        {
            float _X = 0F;
            for (int i = 0; i < pMembers.Length; i++)
            {
                // An empty member leaves a blank gap of that column's width, keeping later columns
                // aligned with the captions.
                if (!string.IsNullOrEmpty(pMembers[i]))
                    AddField(pBand, pTable, pMembers[i], pFormats[i], _X, pY, pWidths[i], 23F, pAlignments[i]);
                _X += pWidths[i];
            }
        }

        /// <summary>
        /// Company name (large), address and phone lines, then the report title, centred.
        /// Returns the y under the title.
        /// </summary>
        public float AddCompanyHeader(Band pBand, string pName, string pAddress, string pPhone, string pTitle)
        {
            // Example: one address line and one phone line put the title at y 30+20+20+5 = 75, and
            // the method returns 115, leaving 10 under the 30-high title.
            float _Y = 0F;
            AddText(pBand, pName, 0F, _Y, ContentWidth, 30F, TextAlignment.MiddleCenter, 15.75F, true);
            _Y += 30F;
            foreach (string _Line in new string[] { pAddress, pPhone })
            {
                if (string.IsNullOrEmpty(_Line)) continue;
                // CRLF is normalised first, so a multi-line setting becomes one centred 20-high
                // label per line; an empty address or phone takes no space.
                foreach (string _Part in _Line.Replace("\r\n", "\n").Split('\n'))
                {
                    AddText(pBand, _Part, 0F, _Y, ContentWidth, 20F, TextAlignment.MiddleCenter);
                    _Y += 20F;
                }
            }
            _Y += 5F;
            XRLabel _Title = AddText(pBand, pTitle, 0F, _Y, ContentWidth, 30F, TextAlignment.MiddleCenter, 14F, true);
            _Title.Borders = BorderSide.Bottom;
            return _Y + 40F;
        }

        private XRLabel NewLabel(float pX, float pY, float pWidth, float pHeight, TextAlignment pAlignment, float pFontSize, bool pBold)
        {
            XRLabel _Label = new XRLabel();
            _Label.LocationFloat = new DevExpress.Utils.PointFloat(pX, pY);
            _Label.SizeF = new SizeF(pWidth, pHeight);
            // Two units of left and right padding at 100 dpi, matching the report units.
            _Label.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            _Label.TextAlignment = pAlignment;
            _Label.Font = Common.GetFont(pFontSize, pBold ? FontStyle.Bold : FontStyle.Regular);
            return _Label;
        }

        private static void Grow(Band pBand, float pBottom)
        {
            // Only raises the height, so adding a label higher up never shrinks a band.
            if (pBand.HeightF < pBottom) pBand.HeightF = pBottom;
        }
        #endregion

        #region Shared data helpers
        /// <summary>
        /// Sender lines from Settings: pChinese picks tran_comp_name/tran_comp_address, otherwise
        /// their _other (English) forms, falling back to the Chinese ones when empty.
        /// </summary>
        public static string[] GetTranCompany(bool pChinese)
        {
            // The returned array is always name, address, phone line, in that order, as the
            // callers index it.
            string _Name = Common.GetSetting("tran_comp_name", "DEMO Company");
            string _Address = Common.GetSetting("tran_comp_address", "");
            if (!pChinese)
            {
                // The English settings are read with the Chinese values as their defaults.
                _Name = Common.GetSetting("tran_comp_name_other", _Name);
                _Address = Common.GetSetting("tran_comp_address_other", _Address);
            }
            List<string> _Phone = new List<string>();
            string _Tel = Common.GetSetting("tran_comp_tel", "");
            string _Fax = Common.GetSetting("tran_comp_fax", "");
            // The tel and fax labels follow pChinese. Parts that are missing are left out, and the
            // rest are joined four spaces apart.
            if (_Tel != "") _Phone.Add((pChinese ? "電話: " : "Tel: ") + _Tel);
            if (_Fax != "") _Phone.Add((pChinese ? "傳真: " : "Fax: ") + _Fax);
            return new string[] { _Name, _Address, string.Join("    ", _Phone.ToArray()) };
        }

        /// <summary>
        /// "in (1,2,3)" text for a list of ids; "in (-1)" for none, which matches no row.
        /// </summary>
        public static string GetInList(List<long> pList)
        {
            // A null or empty list gives "in (-1)" so the query stays valid and returns nothing.
            if (pList == null || pList.Count <= 0) return " in (-1) ";
            return " in (" + string.Join(",", pList.ToArray()) + ") ";
        }

        public static string GetText(DataRow pRow, string pField)
        {
            return Convert.ToString(memdb.main.GetValue(pRow, pField, ""));
        }

        public static decimal GetDecimal(DataRow pRow, string pField)
        {
            object _Value = memdb.main.GetValue(pRow, pField, 0m);
            decimal _Result = 0m;
            // A stored decimal is returned as is. Anything else is parsed from its text, and
            // unparsable text gives 0.
            if (_Value is decimal) return (decimal)_Value;
            decimal.TryParse(Convert.ToString(_Value), out _Result);
            return _Result;
        }

        public static object GetDate(DataRow pRow, string pField)
        {
            object _Value = memdb.main.GetValue(pRow, pField, DBNull.Value);
            // Missing or unparsable values give DBNull rather than a default date, so a DateTime
            // column accepts them and the cell prints empty.
            if (_Value == null || _Value == DBNull.Value) return DBNull.Value;
            DateTime _Date;
            if (_Value is DateTime) return _Value;
            if (DateTime.TryParse(Convert.ToString(_Value), out _Date)) return _Date;
            return DBNull.Value;
        }
        #endregion
    }
}
