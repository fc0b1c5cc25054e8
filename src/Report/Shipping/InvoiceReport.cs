/*
 * Prints one invoice for each invoice number found among the payment lines of the given shipments.
 * LoadPayment reads the invoiced payment lines, with their invoice, company, charge item and
 * shipment data, in one query. ShowReport narrows those lines by shipment and pay sign and groups
 * them by inv_code. CreateInvoice then lays out one report per group, and PrintMergeReport shows
 * all of them as one document. InvoiceStatementReport also calls LoadPayment, Caption and
 * GetCompanyLines.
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
    /// One invoice per Invoice record that the shipments' payment lines carry (the numbers come
    /// from ShippingTranEdit.GeneratePaymentInvoiceNo, which the callers run first): sender from
    /// the tran_comp_* settings, the invoiced company, invoice number and date, one line per
    /// payment (charge item, order no, container, qty, price, amount), the total and the
    /// comp_rec_footer text.
    /// </summary>
    public class InvoiceReport : SimpleReport
    {
        public InvoiceReport() : base(false)
        {
            // These columns match the names AddFieldRow binds in CreateInvoice and the order of
            // values in its Rows.Add call.
            aMainDataTable.Columns.Add("item", typeof(string));
            aMainDataTable.Columns.Add("order_no", typeof(string));
            aMainDataTable.Columns.Add("container", typeof(string));
            aMainDataTable.Columns.Add("qty", typeof(decimal));
            aMainDataTable.Columns.Add("price", typeof(decimal));
            aMainDataTable.Columns.Add("amount", typeof(decimal));
        }

        /// <summary>
        /// Text in Chinese or English.
        /// </summary>
        public static string Caption(bool pChinese, string pChineseText, string pEnglishText)
        {
            return pChinese ? pChineseText : pEnglishText;
        }

        /// <summary>
        /// The invoiced company's name (Chinese comp_name, or comp_othername for English when set)
        /// and address lines.
        /// </summary>
        public static string[] GetCompanyLines(DataRow pRow, bool pChinese)
        {
            // comp_othername replaces the name only for English and only when it is not empty.
            string _Name = GetText(pRow, "comp_name");
            if (!pChinese && GetText(pRow, "comp_othername") != "") _Name = GetText(pRow, "comp_othername");
            string _Address = GetText(pRow, "comp_address");
            // The second address line is added after a line break and the result is trimmed, so
            // when comp_address is empty the address is comp_address2 alone.
            if (GetText(pRow, "comp_address2") != "") _Address = (_Address + "\r\n" + GetText(pRow, "comp_address2")).Trim();
            return new string[] { _Name, _Address };
        }

        /// <summary>
        /// Payment lines of the shipments that have an invoice, with invoice, company, charge item
        /// and shipment columns, in invoice number order. pWhere adds conditions.
        /// </summary>
        public static DataTable LoadPayment(string pWhere)
        {
            // Only lines with an invoice id above 0 whose shipment and invoice rows exist (inner
            // joins) come back. Company and account are left joins, so a missing one leaves its
            // columns null. pWhere goes right after the first condition and must start with " and"
            // or be empty.
            string _Sql = string.Format(@"select ShippingTranPayment._auto_id, ShippingTranPayment.tranp_tran_auto_id, ShippingTranPayment.tranp_inv_auto_id
                                            , ShippingTranPayment.tranp_comp_auto_id, ShippingTranPayment.tranp_paysign, ShippingTranPayment.tranp_paid
                                            , ShippingTranPayment.tranp_amount, ShippingTranPayment.tranp_qty, ShippingTranPayment.tranp_pay_date
                                            , Invoice.inv_code, Invoice.inv_date
                                            , Company.comp_code, Company.comp_name, Company.comp_othername, Company.comp_address, Company.comp_address2
                                            , Account.acc_name, Account.acc_othername
                                            , ShippingTran.tran_code, ShippingTran.tran_customer_order, ShippingTran.tran_tank_no
                                            from ShippingTranPayment
                                            inner join ShippingTran on ShippingTran._auto_id = ShippingTranPayment.tranp_tran_auto_id
                                            inner join Invoice on Invoice._auto_id = ShippingTranPayment.tranp_inv_auto_id
                                            left join Company on Company._auto_id = ShippingTranPayment.tranp_comp_auto_id
                                            left join Account on Account._auto_id = ShippingTranPayment.tranp_acc_auto_id
                                            where ShippingTranPayment.tranp_inv_auto_id > 0
                                            {0}
                                            order by Invoice.inv_code, ShippingTran.tran_code, ShippingTranPayment._auto_id", pWhere);
            // Rows are sorted by invoice code, then shipment code, then entry order, which sets
            // the order of the invoices and of the lines within each.
            return Common.DBController.Fill(_Sql);
        }

        public static void ShowReport(long pTranAutoID, string pInvoiceCode, int pPaySign, bool pPreview, bool pChinese = false, bool pChineseHeader = false)
        {
            ShowReport(new List<long>() { pTranAutoID }, pInvoiceCode, pPaySign, pPreview, pChinese, pChineseHeader);
        }

        /// <summary>
        /// Prints (or previews) the invoices of the shipments whose payment lines have pay sign
        /// pPaySign (1 = receivable, the customer invoices; -1 = payable; 0 = both). pInvoiceCode,
        /// when not empty, keeps only that invoice. pChinese prints Chinese captions and names;
        /// pChineseHeader prints the sender in Chinese (tran_comp_name/tran_comp_address) instead
        /// of English (the _other settings).
        /// </summary>
        public static void ShowReport(List<long> pTranAutoIDList, string pInvoiceCode, int pPaySign, bool pPreview, bool pChinese = false, bool pChineseHeader = false)
        {
            // The shipment filter is always added. A pPaySign of 0 leaves out the sign condition,
            // so both receivable and payable lines are loaded.
            string _Where = " and ShippingTranPayment.tranp_tran_auto_id " + GetInList(pTranAutoIDList);
            if (pPaySign != 0) _Where += string.Format(" and ShippingTranPayment.tranp_paysign = {0} ", pPaySign);
            DataTable _Payment = LoadPayment(_Where);
            List<DevExpress.XtraReports.IReport> _ReportList = new List<DevExpress.XtraReports.IReport>();
            // The sender lines and the footer text are read once and shared by every invoice.
            string[] _Sender = GetTranCompany(pChineseHeader);
            string _Footer = Common.GetSetting("comp_rec_footer", "");

            // GroupBy keeps the order in which keys first appear, so the invoices come out in the
            // inv_code order LoadPayment sorted them into.
            foreach (IGrouping<string, DataRow> _Invoice in _Payment.Rows.Cast<DataRow>().GroupBy(_Row => GetText(_Row, "inv_code")))
            {
                // pInvoiceCode is matched ignoring case. Other invoices are skipped after loading;
                // the query does not exclude them.
                if (!string.IsNullOrEmpty(pInvoiceCode) && string.Compare(_Invoice.Key, pInvoiceCode, true) != 0) continue;
                _ReportList.Add(CreateInvoice(_Invoice.ToList(), _Sender, _Footer, pChinese));
            }

            // The list is empty when no invoiced payment line matched, or when pInvoiceCode
            // matched none of them.
            if (_ReportList.Count <= 0)
            {
                Common.ShowMessage("沒有發票記錄！", Message.MessageType.Error);
                return;
            }
            ReportViewer.PrintMergeReport(_ReportList, pPreview, false, "");
        }

        private static InvoiceReport CreateInvoice(List<DataRow> pRows, string[] pSender, string pFooter, bool pChinese)
        {
            InvoiceReport _Report = new InvoiceReport();
            // Every group has at least one row, so pRows[0] exists. The recipient and the invoice
            // number and date are taken from it.
            DataRow _First = pRows[0];
            string[] _Company = GetCompanyLines(_First, pChinese);
            _Report.Title = Caption(pChinese, "發票", "INVOICE") + " " + GetText(_First, "inv_code");

            float _Width = _Report.ContentWidth;
            float _Y = _Report.AddCompanyHeader(_Report.ReportHeader, pSender[0], pSender[1], pSender[2], Caption(pChinese, "發票", "INVOICE"));
            // The left side holds "To:" (60 wide) and the company from x 60. The right side holds
            // each caption at width - 260 and its value at width - 160, running to the right edge.
            _Report.AddText(_Report.ReportHeader, Caption(pChinese, "致:", "To:"), 0F, _Y, 60F);
            _Report.AddText(_Report.ReportHeader, _Company[0], 60F, _Y, 400F, 23F, TextAlignment.MiddleLeft, 9.75F, true);
            _Report.AddText(_Report.ReportHeader, Caption(pChinese, "發票編號:", "Invoice No.:"), _Width - 260F, _Y, 100F);
            _Report.AddText(_Report.ReportHeader, GetText(_First, "inv_code"), _Width - 160F, _Y, 160F);
            _Y += 23F;
            object _Date = GetDate(_First, "inv_date");
            // The address box is two 23-high lines tall (46), and the step of 56 that follows
            // leaves a gap of 10 before the column captions.
            _Report.AddText(_Report.ReportHeader, _Company[1], 60F, _Y, 400F, 46F, TextAlignment.TopLeft);
            _Report.AddText(_Report.ReportHeader, Caption(pChinese, "日期:", "Date:"), _Width - 260F, _Y, 100F);
            _Report.AddText(_Report.ReportHeader, _Date == DBNull.Value ? "" : ((DateTime)_Date).ToString("yyyy/MM/dd"), _Width - 160F, _Y, 160F);
            _Y += 56F;

            // The widths add up to 747 and are shared by the caption row and the detail row.
            float[] _Widths = new float[] { 227F, 120F, 120F, 70F, 100F, 110F };
            TextAlignment[] _Align = new TextAlignment[] { TextAlignment.MiddleLeft, TextAlignment.MiddleLeft, TextAlignment.MiddleLeft, TextAlignment.MiddleRight, TextAlignment.MiddleRight, TextAlignment.MiddleRight };
            _Report.AddCaptionRow(_Report.ReportHeader, _Y, new string[] {
                Caption(pChinese, "項目", "Description"), Caption(pChinese, "訂單號", "Order No."), Caption(pChinese, "櫃號", "Container"),
                Caption(pChinese, "數量", "Qty"), Caption(pChinese, "單價", "Unit Price"), Caption(pChinese, "金額", "Amount") }, _Widths, _Align);
            _Report.AddFieldRow(_Report.Detail, _Report.aMainDataTable, 0F, new string[] { "item", "order_no", "container", "qty", "price", "amount" },
                new string[] { "", "", "", "{0:#,0.##}", "{0:n2}", "{0:n2}" }, _Widths, _Align);

            decimal _Total = 0m;
            foreach (DataRow _Row in pRows)
            {
                // tranp_amount serves as the unit price, and the line amount is qty × price. For
                // example, 3 at 150 gives 450.00, and the same product is added to the total.
                decimal _Qty = GetDecimal(_Row, "tranp_qty");
                decimal _Price = GetDecimal(_Row, "tranp_amount");
                string _Item = GetText(_Row, "acc_name");
                // The English charge item name is used only when acc_othername is set; otherwise
                // acc_name is shown.
                if (!pChinese && GetText(_Row, "acc_othername") != "") _Item = GetText(_Row, "acc_othername");
                _Report.aMainDataTable.Rows.Add(_Item, GetText(_Row, "tran_customer_order"), GetText(_Row, "tran_tank_no"), _Qty, _Price, _Qty * _Price);
                _Total += _Qty * _Price;
            }

            // The total's caption sits at width - 210 (100 wide), next to the value at width - 110
            // (110 wide), which ends at the right edge.
            XRLabel _TotalLabel = _Report.AddText(_Report.ReportFooter, Caption(pChinese, "總數:", "Total:"), _Width - 210F, 5F, 100F, 23F, TextAlignment.MiddleRight, 9.75F, true);
            XRLabel _TotalValue = _Report.AddText(_Report.ReportFooter, _Total.ToString("n2"), _Width - 110F, 5F, 110F, 23F, TextAlignment.MiddleRight, 9.75F, true);
            _TotalValue.Borders = BorderSide.Top | BorderSide.Bottom;
            if (!string.IsNullOrEmpty(pFooter))
            {
                // The footer box is 20 high per "\n"-separated line plus 5, so three lines give
                // 65. It starts at 45, below the total.
                int _Lines = pFooter.Split('\n').Length;
                _Report.AddText(_Report.ReportFooter, pFooter, 0F, 45F, _Width, 20F * _Lines + 5F, TextAlignment.TopLeft);
            }
            return _Report;
        }
    }
}
