// Stand-in for DevExpress.XtraPrinting export options (DevExpress printing system): the settings that
// GridView.ExportToXls takes.
namespace DevExpress.XtraPrinting
{
    public enum TextExportMode { Value, Text }

    public class ExportOptionsBase { }

    public class XlsExportOptions : ExportOptionsBase
    {
        public XlsExportOptions() { TextExportMode = TextExportMode.Value; ShowGridLines = false; SheetName = ""; }
        public XlsExportOptions(TextExportMode pMode) : this() { TextExportMode = pMode; }
        public TextExportMode TextExportMode { get; set; }
        public bool ShowGridLines { get; set; }
        public string SheetName { get; set; }
        public bool ExportHyperlinks { get; set; } = true;
        public bool Suppress256ColumnsWarning { get; set; }
        public bool Suppress65536RowsWarning { get; set; }
    }

    public class XlsExportOptionsEx : XlsExportOptions
    {
        public DevExpress.Export.ExportType ExportType { get; set; }
        public bool ShowGroupSummaries { get; set; } = true;
        public bool ShowTotalSummaries { get; set; } = true;
        public bool AllowGrouping { get; set; }
        public bool AllowFixedColumns { get; set; }
    }
}
