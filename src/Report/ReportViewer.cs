using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraReports.UI;
using Message = SeasonWorkshopCore.General.Message;

namespace rental.Report
{
    /// <summary>
    /// Shows or prints a list of reports as one document.
    /// </summary>
    public static class ReportViewer
    {
        /// <summary>
        /// Builds every report, appends the pages of the later ones to the first, and previews
        /// the result in one window (pPreview) or prints it: through the print dialog when
        /// pShowPrintDialog is set, otherwise straight to pPrinterName ("" = default printer).
        /// An empty list shows a message instead.
        /// </summary>
        public static void PrintMergeReport(List<DevExpress.XtraReports.IReport> pReportList, bool pPreview, bool pShowPrintDialog, string pPrinterName)
        {
            List<XtraReport> _ReportList = pReportList.OfType<XtraReport>().ToList();
            if (_ReportList.Count <= 0)
            {
                Common.ShowMessage("沒有可列印的資料！", Message.MessageType.Error);
                return;
            }

            XtraReport _MainReport = _ReportList[0];
            _MainReport.CreateDocument();
            for (int i = 1; i < _ReportList.Count; i++)
            {
                _ReportList[i].CreateDocument();
                _MainReport.Pages.AddRange(_ReportList[i].Pages);
            }

            DevExpress.XtraReports.UI.ReportPrintTool _Tool = new DevExpress.XtraReports.UI.ReportPrintTool(_MainReport);
            if (pPreview)
            {
                _Tool.ShowPreviewDialog();
            }
            else if (pShowPrintDialog)
            {
                _Tool.PrintDialog();
            }
            else if (string.IsNullOrEmpty(pPrinterName))
            {
                _Tool.Print();
            }
            else
            {
                _Tool.Print(pPrinterName);
            }
        }
    }
}
