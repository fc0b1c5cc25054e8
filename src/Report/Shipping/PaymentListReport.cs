/*
 * Builds and prints a landscape list of shipment payment lines for the given shipments, optionally
 * narrowed by company, pay date and paid state. ShowReport composes a SQL filter, loads the joined
 * rows, and stops with a message when nothing matches. Otherwise it fills the report's
 * MainDataTable one row per payment line, grouped by company name, and adds a caption row and
 * bound detail fields laid out in the same column widths. While filling, it keeps four totals per
 * company and overall, then writes them as a table in the report footer before handing the single
 * report to the viewer.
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
    /// List of the shipments' payment lines (應收/應付), company by company: shipment, charge item,
    /// direction, qty, price, amount, paid and invoice no; per company and at the end the totals
    /// payable, receivable and unpaid.
    /// </summary>
    public class PaymentListReport : SimpleReport
    {
        /// <summary>
        /// Column order here must match both the values passed to Rows.Add and the member list
        /// given to AddFieldRow in ShowReport.
        /// </summary>
        public PaymentListReport() : base(true)
        {
            aMainDataTable.Columns.Add("company", typeof(string));
            aMainDataTable.Columns.Add("tran_code", typeof(string));
            aMainDataTable.Columns.Add("order_no", typeof(string));
            aMainDataTable.Columns.Add("container", typeof(string));
            aMainDataTable.Columns.Add("item", typeof(string));
            aMainDataTable.Columns.Add("sign_name", typeof(string));
            aMainDataTable.Columns.Add("qty", typeof(decimal));
            aMainDataTable.Columns.Add("price", typeof(decimal));
            aMainDataTable.Columns.Add("amount", typeof(decimal));
            aMainDataTable.Columns.Add("paid", typeof(string));
            aMainDataTable.Columns.Add("inv_code", typeof(string));
        }

        /// <summary>
        /// tranp_paysign 1 is receivable (應收) and -1 payable (應付), as the company payment
        /// report and its search panel count them.
        /// </summary>
        public static string GetPaySignCaption(int pPaySign)
        {
            // Only the sign matters, so any positive or negative value maps to a caption; zero or
            // an unknown sign gives an empty caption.
            if (pPaySign > 0) return "應收";
            if (pPaySign < 0) return "應付";
            return "";
        }

        /// <summary>
        /// pCompanyAutoID above 0 keeps that company's lines; pDateFrom/pDateTo (inclusive) keep
        /// the lines whose pay date is in the range. pUnpaidOnly leaves out the paid lines.
        /// </summary>
        public static void ShowReport(string pCaption, List<long> pTranAutoIDList, long pCompanyAutoID = -1, DateTime? pDateFrom = null, DateTime? pDateTo = null, bool pPreview = true, bool pUnpaidOnly = false)
        {
            // Each condition starts with " and " so it can follow the fixed id filter in the where
            // clause.
            string _Where = "";
            if (pCompanyAutoID > 0) _Where += string.Format(" and ShippingTranPayment.tranp_comp_auto_id = {0} ", pCompanyAutoID);
            if (pDateFrom.HasValue) _Where += string.Format(" and ShippingTranPayment.tranp_pay_date >= '{0}' ", pDateFrom.Value.Date.ToString("yyyy/MM/dd"));
            // The end date is moved to the next day and compared with "<", so every time on
            // pDateTo itself is kept; a pDateTo on any day keeps pay dates up to but not including
            // the following midnight.
            if (pDateTo.HasValue) _Where += string.Format(" and ShippingTranPayment.tranp_pay_date < '{0}' ", pDateTo.Value.Date.AddDays(1).ToString("yyyy/MM/dd"));
            // A null paid value counts as 0, which matches the "> 0 means paid" test used when the
            // rows are read below.
            if (pUnpaidOnly) _Where += " and isnull(ShippingTranPayment.tranp_paid, 0) <= 0 ";

            // The inner join keeps only payments whose shipment exists, and the left joins let a
            // payment without a company, account or invoice still appear with empty text. The
            // ordering puts each company's lines together, which the grouping below relies on to
            // keep the detail rows in the same order.
            string _Sql = string.Format(@"select ShippingTranPayment.*
                                            , Company.comp_code, Company.comp_name
                                            , Account.acc_name
                                            , Invoice.inv_code
                                            , ShippingTran.tran_code, ShippingTran.tran_customer_order, ShippingTran.tran_tank_no
                                            from ShippingTranPayment
                                            inner join ShippingTran on ShippingTran._auto_id = ShippingTranPayment.tranp_tran_auto_id
                                            left join Company on Company._auto_id = ShippingTranPayment.tranp_comp_auto_id
                                            left join Account on Account._auto_id = ShippingTranPayment.tranp_acc_auto_id
                                            left join Invoice on Invoice._auto_id = ShippingTranPayment.tranp_inv_auto_id
                                            where ShippingTranPayment.tranp_tran_auto_id {0}
                                            {1}
                                            order by Company.comp_code, Company.comp_name, ShippingTran.tran_code, ShippingTranPayment._auto_id", GetInList(pTranAutoIDList), _Where);
            DataTable _Payment = Common.DBController.Fill(_Sql);
            // Nothing is built or shown when no line matches; the user gets an error message
            // instead.
            if (_Payment.Rows.Count <= 0)
            {
                Common.ShowMessage("沒有應收/應付記錄！", Message.MessageType.Error);
                return;
            }

            PaymentListReport _Report = new PaymentListReport();
            _Report.Title = pCaption;
            // The argument true selects the Chinese sender name and address.
            string[] _Sender = GetTranCompany(true);
            float _Width = _Report.ContentWidth;
            float _Y = _Report.AddCompanyHeader(_Report.ReportHeader, _Sender[0], _Sender[1], _Sender[2], pCaption);
            _Report.AddText(_Report.ReportHeader, "列印日期: " + Common.DBController.GetSystemDateTime().ToString("yyyy/MM/dd"), 0F, _Y, 300F);
            _Y += 30F;

            // These widths add up to 1089, which is the landscape ContentWidth (1169 minus 80 of
            // margins), so the columns fill the printable width exactly.
            float[] _Widths = new float[] { 170F, 100F, 110F, 110F, 170F, 50F, 60F, 90F, 100F, 39F, 90F };
            TextAlignment[] _Align = new TextAlignment[] { TextAlignment.MiddleLeft, TextAlignment.MiddleLeft, TextAlignment.MiddleLeft, TextAlignment.MiddleLeft, TextAlignment.MiddleLeft,
                TextAlignment.MiddleCenter, TextAlignment.MiddleRight, TextAlignment.MiddleRight, TextAlignment.MiddleRight, TextAlignment.MiddleCenter, TextAlignment.MiddleLeft };
            _Report.AddCaptionRow(_Report.ReportHeader, _Y, new string[] { "公司", "編號", "訂貨單號", "櫃號", "項目", "收付", "數量", "單價", "金額", "已付", "發票編號" }, _Widths, _Align);
            // The format strings apply only to qty, price and amount; an empty format binds the
            // raw value.
            _Report.AddFieldRow(_Report.Detail, _Report.aMainDataTable, 0F,
                new string[] { "company", "tran_code", "order_no", "container", "item", "sign_name", "qty", "price", "amount", "paid", "inv_code" },
                new string[] { "", "", "", "", "", "", "{0:#,0.##}", "{0:n2}", "{0:n2}", "", "" }, _Widths, _Align);
            ((XRLabel)_Report.Detail.Controls[0]).ProcessDuplicatesMode = ProcessDuplicatesMode.Suppress;

            // Totals per company: payable, receivable, unpaid payable, unpaid receivable.
            List<string> _Summary = new List<string>();
            // Slots are 0 payable, 1 receivable, 2 unpaid payable, 3 unpaid receivable; _All
            // accumulates each company's _Sum.
            decimal[] _All = new decimal[4];
            // Grouping by company name keeps the first-appearance order from the SQL ordering.
            // Companies with the same name fall into one group.
            foreach (IGrouping<string, DataRow> _Company in _Payment.Rows.Cast<DataRow>().GroupBy(_Row => GetText(_Row, "comp_name")))
            {
                decimal[] _Sum = new decimal[4];
                foreach (DataRow _Row in _Company)
                {
                    // The sign is truncated to an int, so only its direction is used for the
                    // caption and the slot.
                    int _Sign = (int)GetDecimal(_Row, "tranp_paysign");
                    bool _Paid = GetDecimal(_Row, "tranp_paid") > 0;
                    decimal _Qty = GetDecimal(_Row, "tranp_qty");
                    // tranp_amount is read as the unit price, and the line amount printed and
                    // summed is qty times that value.
                    decimal _Price = GetDecimal(_Row, "tranp_amount");
                    _Report.aMainDataTable.Rows.Add(_Company.Key, GetText(_Row, "tran_code"), GetText(_Row, "tran_customer_order"), GetText(_Row, "tran_tank_no"),
                        GetText(_Row, "acc_name"), GetPaySignCaption(_Sign), _Qty, _Price, _Qty * _Price, _Paid ? "是" : "", GetText(_Row, "inv_code"));
                    // Sign -1 goes to slot 0 and +1 to slot 1. A zero sign still prints a detail
                    // row but is left out of every total. Example: sign -1, qty 2, price 50,
                    // unpaid gives _Sum[0] += 100 and _Sum[2] += 100.
                    int _Index = _Sign < 0 ? 0 : (_Sign > 0 ? 1 : -1);
                    if (_Index < 0) continue;
                    _Sum[_Index] += _Qty * _Price;
                    if (!_Paid) _Sum[_Index + 2] += _Qty * _Price;
                }
                for (int i = 0; i < 4; i++) _All[i] += _Sum[i];
                // Each summary line is stored as five tab-separated cells and split again when the
                // footer is drawn. An empty company name prints as "(未指定)".
                _Summary.Add(string.Format("{0}\t{1:n2}\t{2:n2}\t{3:n2}\t{4:n2}", _Company.Key == "" ? "(未指定)" : _Company.Key, _Sum[0], _Sum[1], _Sum[2], _Sum[3]));
            }
            _Summary.Add(string.Format("{0}\t{1:n2}\t{2:n2}\t{3:n2}\t{4:n2}", "總數", _All[0], _All[1], _All[2], _All[3]));

            float[] _SumWidths = new float[] { 300F, 130F, 130F, 130F, 130F };
            TextAlignment[] _SumAlign = new TextAlignment[] { TextAlignment.MiddleLeft, TextAlignment.MiddleRight, TextAlignment.MiddleRight, TextAlignment.MiddleRight, TextAlignment.MiddleRight };
            _Report.AddCaptionRow(_Report.ReportFooter, 15F, new string[] { "公司", "應付", "應收", "未付", "未收" }, _SumWidths, _SumAlign);
            // 38 is the caption row's y of 15 plus its height of 23, so the first summary line
            // starts right under the captions.
            float _FY = 38F;
            for (int i = 0; i < _Summary.Count; i++)
            {
                string[] _Parts = _Summary[i].Split('\t');
                float _X = 0F;
                for (int j = 0; j < _Parts.Length; j++)
                {
                    // Only the last line, the overall total, is bold and gets a top border.
                    XRLabel _Label = _Report.AddText(_Report.ReportFooter, _Parts[j], _X, _FY, _SumWidths[j], 23F, _SumAlign[j], 9.75F, i == _Summary.Count - 1);
                    if (i == _Summary.Count - 1) _Label.Borders = BorderSide.Top;
                    _X += _SumWidths[j];
                }
                _FY += 23F;
            }

            ReportViewer.PrintMergeReport(new List<DevExpress.XtraReports.IReport>() { _Report }, pPreview, false, "");
        }
    }
}
