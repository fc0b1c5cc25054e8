/*
 * Prints a statement for each invoiced company. ShowReport turns its filters into extra conditions
 * for InvoiceReport.LoadPayment, groups the payment lines by company id and passes each group to
 * CreateStatement. PrintMergeReport then shows all the pages as one document. CreateStatement
 * reduces each group to one row per invoice and shipment, adding up the amounts and checking the
 * paid flags, and puts the total and the unpaid part in the footer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using SeasonWorkshopCore.General;

namespace rental.Report.Shipping
{
    /// <summary>
    /// Group invoice (statement): one page per invoiced company listing its invoices (number,
    /// date, order no, container, amount, paid or not) with the total, the unpaid total and the
    /// comp_dn_footer text.
    /// </summary>
    public class InvoiceStatementReport : SimpleReport
    {
        public InvoiceStatementReport() : base(false)
        {
            // These columns match AddFieldRow's names and the Rows.Add order in CreateStatement.
            // inv_date is typed DateTime so that the {0:yyyy/MM/dd} format applies to it.
            aMainDataTable.Columns.Add("inv_code", typeof(string));
            aMainDataTable.Columns.Add("inv_date", typeof(DateTime));
            aMainDataTable.Columns.Add("order_no", typeof(string));
            aMainDataTable.Columns.Add("container", typeof(string));
            aMainDataTable.Columns.Add("amount", typeof(decimal));
            aMainDataTable.Columns.Add("paid", typeof(string));
        }

        /// <summary>
        /// The invoices of the shipments in pTranAutoIDList (all shipments when it is empty),
        /// with pay sign pPaySign (1 = receivable, -1 = payable, 0 = both), narrowed to company
        /// pCompanyAutoID when it is above 0 and to invoice dates from pDateFrom to pDateTo (both
        /// inclusive) when given. pChinese prints Chinese captions and sender lines.
        /// </summary>
        public static void ShowReport(List<long> pTranAutoIDList, int pPaySign, long pCompanyAutoID = -1, DateTime? pDateFrom = null, DateTime? pDateTo = null, bool pPreview = true, bool pChinese = false)
        {
            string _Where = "";
            // Each filter adds an " and ..." condition, the form LoadPayment expects after its own
            // first condition. With no filter at all, every invoiced payment line is loaded.
            if (pTranAutoIDList != null && pTranAutoIDList.Count > 0) _Where += " and ShippingTranPayment.tranp_tran_auto_id " + GetInList(pTranAutoIDList);
            if (pPaySign != 0) _Where += string.Format(" and ShippingTranPayment.tranp_paysign = {0} ", pPaySign);
            if (pCompanyAutoID > 0) _Where += string.Format(" and ShippingTranPayment.tranp_comp_auto_id = {0} ", pCompanyAutoID);
            if (pDateFrom.HasValue) _Where += string.Format(" and Invoice.inv_date >= '{0}' ", pDateFrom.Value.Date.ToString("yyyy/MM/dd"));
            // The upper bound is the start of the day after pDateTo, so invoices dated on pDateTo
            // itself are kept, whatever time of day pDateTo carries.
            if (pDateTo.HasValue) _Where += string.Format(" and Invoice.inv_date < '{0}' ", pDateTo.Value.Date.AddDays(1).ToString("yyyy/MM/dd"));

            DataTable _Payment = InvoiceReport.LoadPayment(_Where);
            List<DevExpress.XtraReports.IReport> _ReportList = new List<DevExpress.XtraReports.IReport>();
            // Here pChinese chooses both the captions and the sender lines.
            string[] _Sender = GetTranCompany(pChinese);
            string _Footer = Common.GetSetting("comp_dn_footer", "");
            string _Period = "";
            if (pDateFrom.HasValue || pDateTo.HasValue)
            {
                // A missing side leaves its half blank; for example, giving only pDateFrom prints
                // its date followed by " - ".
                _Period = string.Format("{0} - {1}", pDateFrom.HasValue ? pDateFrom.Value.ToString("yyyy/MM/dd") : "", pDateTo.HasValue ? pDateTo.Value.ToString("yyyy/MM/dd") : "");
            }

            // The lines are grouped by tranp_comp_auto_id, read with -1 as GetValue's fallback.
            // Each company gets its own page, in the order the companies first appear in the
            // invoice-sorted rows.
            foreach (IGrouping<long, DataRow> _Company in _Payment.Rows.Cast<DataRow>().GroupBy(_Row => Convert.ToInt64(memdb.main.GetValue(_Row, "tranp_comp_auto_id", -1L))))
            {
                _ReportList.Add(CreateStatement(_Company.ToList(), _Sender, _Footer, _Period, pChinese));
            }

            if (_ReportList.Count <= 0)
            {
                Common.ShowMessage("沒有發票記錄！", Message.MessageType.Error);
                return;
            }
            ReportViewer.PrintMergeReport(_ReportList, pPreview, false, "");
        }

        private static InvoiceStatementReport CreateStatement(List<DataRow> pRows, string[] pSender, string pFooter, string pPeriod, bool pChinese)
        {
            InvoiceStatementReport _Report = new InvoiceStatementReport();
            // The recipient's name and address come from the group's first line; every line in the
            // group has the same company id.
            string[] _Company = InvoiceReport.GetCompanyLines(pRows[0], pChinese);
            string _Title = InvoiceReport.Caption(pChinese, "發票結算單", "STATEMENT");
            _Report.Title = _Title + " " + _Company[0];

            float _Width = _Report.ContentWidth;
            float _Y = _Report.AddCompanyHeader(_Report.ReportHeader, pSender[0], pSender[1], pSender[2], _Title);
            _Report.AddText(_Report.ReportHeader, InvoiceReport.Caption(pChinese, "致:", "To:"), 0F, _Y, 60F);
            _Report.AddText(_Report.ReportHeader, _Company[0], 60F, _Y, 400F, 23F, TextAlignment.MiddleLeft, 9.75F, true);
            // The period is printed only when a date filter was given.
            if (pPeriod != "")
            {
                _Report.AddText(_Report.ReportHeader, InvoiceReport.Caption(pChinese, "期間:", "Period:"), _Width - 260F, _Y, 70F);
                _Report.AddText(_Report.ReportHeader, pPeriod, _Width - 190F, _Y, 190F);
            }
            _Y += 23F;
            // The address box is 46 high; the step of 56 that follows leaves a gap of 10 before
            // the column captions.
            _Report.AddText(_Report.ReportHeader, _Company[1], 60F, _Y, 400F, 46F, TextAlignment.TopLeft);
            _Y += 56F;

            // The widths add up to 747. The Amount column starts at 130 + 90 + 150 + 150 = 520 and
            // is 120 wide, so on a 747-wide page the footer values at width - 227 line up with it.
            float[] _Widths = new float[] { 130F, 90F, 150F, 150F, 120F, 107F };
            TextAlignment[] _Align = new TextAlignment[] { TextAlignment.MiddleLeft, TextAlignment.MiddleCenter, TextAlignment.MiddleLeft, TextAlignment.MiddleLeft, TextAlignment.MiddleRight, TextAlignment.MiddleCenter };
            _Report.AddCaptionRow(_Report.ReportHeader, _Y, new string[] {
                InvoiceReport.Caption(pChinese, "發票編號", "Invoice No."), InvoiceReport.Caption(pChinese, "日期", "Date"),
                InvoiceReport.Caption(pChinese, "訂單號", "Order No."), InvoiceReport.Caption(pChinese, "櫃號", "Container"),
                InvoiceReport.Caption(pChinese, "金額", "Amount"), InvoiceReport.Caption(pChinese, "已付", "Paid") }, _Widths, _Align);
            _Report.AddFieldRow(_Report.Detail, _Report.aMainDataTable, 0F, new string[] { "inv_code", "inv_date", "order_no", "container", "amount", "paid" },
                new string[] { "", "{0:yyyy/MM/dd}", "", "", "{0:n2}", "" }, _Widths, _Align);

            // One line per invoice and shipment; the line is paid when all its payments are.
            decimal _Total = 0m;
            decimal _Unpaid = 0m;
            // Example: one invoice with two payment lines for the same shipment, 1 × 100 paid and
            // 2 × 50 unpaid, gives one row of 200.00 with Paid left blank, and adds 200 to both
            // the total and the unpaid sum.
            foreach (IGrouping<string, DataRow> _Line in pRows.GroupBy(_Row => GetText(_Row, "inv_code") + "\t" + GetText(_Row, "tranp_tran_auto_id")))
            {
                DataRow _First = _Line.First();
                decimal _Amount = _Line.Sum(_Row => GetDecimal(_Row, "tranp_qty") * GetDecimal(_Row, "tranp_amount"));
                // A line counts as paid only when tranp_paid is above 0 on every payment row in
                // its group.
                bool _Paid = _Line.All(_Row => GetDecimal(_Row, "tranp_paid") > 0);
                _Report.aMainDataTable.Rows.Add(GetText(_First, "inv_code"), GetDate(_First, "inv_date"), GetText(_First, "tran_customer_order"), GetText(_First, "tran_tank_no"), _Amount, _Paid ? InvoiceReport.Caption(pChinese, "是", "Yes") : "");
                _Total += _Amount;
                if (!_Paid) _Unpaid += _Amount;
            }

            // The Total and Outstanding rows are 23 apart, at y 5 and 28. Their captions span
            // width - 357 to width - 227, just left of the values.
            _Report.AddText(_Report.ReportFooter, InvoiceReport.Caption(pChinese, "總數:", "Total:"), _Width - 357F, 5F, 130F, 23F, TextAlignment.MiddleRight, 9.75F, true);
            XRLabel _TotalValue = _Report.AddText(_Report.ReportFooter, _Total.ToString("n2"), _Width - 227F, 5F, 120F, 23F, TextAlignment.MiddleRight, 9.75F, true);
            _TotalValue.Borders = BorderSide.Top;
            _Report.AddText(_Report.ReportFooter, InvoiceReport.Caption(pChinese, "未付:", "Outstanding:"), _Width - 357F, 28F, 130F, 23F, TextAlignment.MiddleRight, 9.75F, true);
            XRLabel _UnpaidValue = _Report.AddText(_Report.ReportFooter, _Unpaid.ToString("n2"), _Width - 227F, 28F, 120F, 23F, TextAlignment.MiddleRight, 9.75F, true);
            _UnpaidValue.Borders = BorderSide.Bottom;
            if (!string.IsNullOrEmpty(pFooter))
            {
                int _Lines = pFooter.Split('\n').Length;
                // The footer text starts at 65, below the Outstanding row, and is 20 high per
                // "\n"-separated line plus 5.
                _Report.AddText(_Report.ReportFooter, pFooter, 0F, 65F, _Width, 20F * _Lines + 5F, TextAlignment.TopLeft);
            }
            return _Report;
        }
    }
}
