// Stand-in for DevExpress XtraReports (DevExpress.XtraReports.UI bands): the horizontal strips of a report
// (margins, report/page headers and footers, detail, group headers/footers, sub-bands, detail reports).
using System;
using System.Data;
using DevExpress.XtraReports.UI;

namespace DevExpress.XtraReports
{
    // What the program's report list (ReportViewer) needs of any report.
    public interface IReport
    {
        string PrinterName { get; set; }
        /// <summary>
        /// Returns the printed text lines here; the library's CreateDocument returns nothing and
        /// builds a printing-system document instead.
        /// </summary>
        string[] CreateDocument();
        void ShowPreview();
        void ShowPreviewDialog();
        void Print(string pPrinterName = "");
    }
}

namespace DevExpress.XtraReports.UI
{
    public class Band : XRControl
    {
        public Band()
        {
            SubBands = new SubBandCollection(this);
            HeightF = 0F;
            WidthF = 0F;
        }
        public SubBandCollection SubBands { get; private set; }
    }

    public class SubBandCollection : XRCollection<SubBand>
    {
        readonly Band _Owner;
        public SubBandCollection(Band pOwner) { _Owner = pOwner; }
        protected override void InsertItem(int pIndex, SubBand pItem)
        {
            pItem.Parent = _Owner;
            base.InsertItem(pIndex, pItem);
        }
    }

    public class BandCollection : XRCollection<Band>
    {
        readonly XtraReportBase _Owner;
        public BandCollection(XtraReportBase pOwner) { _Owner = pOwner; }
        protected override void InsertItem(int pIndex, Band pItem)
        {
            pItem.Parent = _Owner;
            base.InsertItem(pIndex, pItem);
        }
        public Band this[string pName]
        {
            get
            {
                foreach (Band _Band in this)
                    if (_Band.Name == pName) return _Band;
                return null;
            }
        }
    }

    public class TopMarginBand : Band { }
    public class BottomMarginBand : Band { }
    public class ReportHeaderBand : Band { }
    public class ReportFooterBand : Band { }
    public class PageHeaderBand : Band { }
    public class PageFooterBand : Band { }
    public class SubBand : Band
    {
        public bool Expanded { get; set; } = true;
    }

    public class DetailBand : Band
    {
        public XRCollection<GroupField> SortFields { get; } = new XRCollection<GroupField>();
        public bool KeepTogetherWithDetailReports { get; set; }
    }

    public class GroupBand : Band
    {
        public int Level { get; set; }
        public GroupUnion GroupUnion { get; set; }
    }

    public class GroupHeaderBand : GroupBand
    {
        public XRCollection<GroupField> GroupFields { get; } = new XRCollection<GroupField>();
    }

    public class GroupFooterBand : GroupBand { }

    // A band that owns bands and a data source: the report itself and its detail reports.
    public class XtraReportBase : Band
    {
        public XtraReportBase() { Bands = new BandCollection(this); }
        public BandCollection Bands { get; private set; }
        public object DataSource { get; set; }
        public string DataMember { get; set; } = "";

        // The data row being printed (set while the document is created).
        internal object CurrentRow;

        public object GetCurrentColumnValue(string pColumnName)
        {
            return ReportRenderer.GetFieldValue(CurrentRow, pColumnName);
        }
    }

    public class DetailReportBand : XtraReportBase
    {
        public int Level { get; set; }
    }
}
