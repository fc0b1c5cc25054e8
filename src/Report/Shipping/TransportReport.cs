/*
 * Prints handover notices for a set of shipments: one report page set per handover carrier, all
 * merged into a single preview or print job. ShowReport loads each shipment joined with its cargo
 * rows and carrier, filtered by carrier and handover date, and separately loads all goods lines
 * for the same shipments. The cargo rows are grouped by carrier id. Each group gets a fresh
 * TransportReport whose header, one detail row per cargo row, and footer with a count, total
 * pieces, the configured note and a signature line are built in that order. If no group is
 * produced, a message is shown and nothing is printed.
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
    /// Handover notice (交單通知): one page per handover carrier (the shipments' ShippingTranCargo
    /// companies) listing the shipments to hand over (handover date, order no, container, B/L no,
    /// arrival date, goods, pieces, weight, remark), then the report_tran_note text and a place
    /// to sign. Shipments without a carrier come on a page of their own.
    /// </summary>
    public class TransportReport : SimpleReport
    {
        public TransportReport() : base(true)
        {
            aMainDataTable.Columns.Add("date_handover", typeof(DateTime));
            aMainDataTable.Columns.Add("order_no", typeof(string));
            aMainDataTable.Columns.Add("container", typeof(string));
            aMainDataTable.Columns.Add("lading_no", typeof(string));
            aMainDataTable.Columns.Add("date_ship", typeof(DateTime));
            aMainDataTable.Columns.Add("item", typeof(string));
            aMainDataTable.Columns.Add("qty", typeof(decimal));
            aMainDataTable.Columns.Add("weight_total", typeof(decimal));
            aMainDataTable.Columns.Add("remark", typeof(string));
        }

        /// <summary>
        /// Single-shipment form of the list overload below.
        /// </summary>
        public static void ShowReport(long pCompanyAutoID, long pTranAutoID, DateTime? pDateFrom, DateTime? pDateTo, bool pPreview, bool pChinese, bool pUseSubNo)
        {
            ShowReport(pCompanyAutoID, new List<long>() { pTranAutoID }, pDateFrom, pDateTo, pPreview, pChinese, pUseSubNo);
        }

        /// <summary>
        /// pCompanyAutoID above 0 keeps that carrier only; pDateFrom/pDateTo (inclusive) keep the
        /// handovers dated in the range. With pUseSubNo a cargo row that names a sub-no lists only
        /// the goods of that sub-no and shows it after the order no. pChinese picks the Chinese
        /// sender lines.
        /// </summary>
        public static void ShowReport(long pCompanyAutoID, List<long> pTranAutoIDList, DateTime? pDateFrom, DateTime? pDateTo, bool pPreview, bool pChinese, bool pUseSubNo)
        {
            string _Where = "";
            // These conditions are on the left-joined cargo table. A shipment with no cargo row
            // has nulls there, fails any of them, and so only appears when no carrier or date
            // filter is given.
            if (pCompanyAutoID > 0) _Where += string.Format(" and ShippingTranCargo.tranc_comp_auto_id = {0} ", pCompanyAutoID);
            if (pDateFrom.HasValue) _Where += string.Format(" and ShippingTranCargo.tranc_date >= '{0}' ", pDateFrom.Value.Date.ToString("yyyy/MM/dd"));
            // The end date is moved to the next day and compared with "<", so handovers on pDateTo
            // itself are kept.
            if (pDateTo.HasValue) _Where += string.Format(" and ShippingTranCargo.tranc_date < '{0}' ", pDateTo.Value.Date.AddDays(1).ToString("yyyy/MM/dd"));

            string _Sql = string.Format(@"select ShippingTran._auto_id as tran_auto_id, ShippingTran.tran_code, ShippingTran.tran_customer_order
                                            , ShippingTran.tran_tank_no, ShippingTran.tran_lading_no, ShippingTran.tran_lading_date
                                            , ShippingTranCargo.tranc_comp_auto_id, ShippingTranCargo.tranc_date, ShippingTranCargo.tranc_remark, ShippingTranCargo.tranc_subno
                                            , ShippingTranCargo.tranc_comp_tel, ShippingTranCargo.tranc_comp_fax, ShippingTranCargo.tranc_main_contact
                                            , Company.comp_name
                                            from ShippingTran
                                            left join ShippingTranCargo on ShippingTranCargo.tranc_tran_auto_id = ShippingTran._auto_id
                                            left join Company on Company._auto_id = ShippingTranCargo.tranc_comp_auto_id
                                            where ShippingTran._auto_id {0}
                                            {1}
                                            order by Company.comp_name, ShippingTranCargo.tranc_date, ShippingTran.tran_code, ShippingTranCargo.tranc_index", GetInList(pTranAutoIDList), _Where);
            DataTable _Cargo = Common.DBController.Fill(_Sql);
            // All goods lines for every shipment are loaded in one query, then matched to cargo
            // rows in memory below.
            DataTable _Details = Common.DBController.Fill(string.Format(@"select trand_tran_auto_id, trand_subno, trand_pro_name, trand_qty, trand_total_weight
                                            from ShippingTranDetails where trand_tran_auto_id {0}
                                            order by trand_tran_auto_id, trand_subno, _auto_id", GetInList(pTranAutoIDList)));

            List<DevExpress.XtraReports.IReport> _ReportList = new List<DevExpress.XtraReports.IReport>();
            string[] _Sender = GetTranCompany(pChinese);
            // _Note and _Today are read once and reused on every carrier's page; _Today is the
            // database's system time, not the local clock.
            string _Note = Common.GetSetting("report_tran_note", "");
            DateTime _Today = Common.DBController.GetSystemDateTime();

            // Rows are grouped by carrier id, using -1 as the fallback value when the cargo
            // company is missing, so shipments with no carrier share one group.
            foreach (IGrouping<long, DataRow> _Carrier in _Cargo.Rows.Cast<DataRow>().GroupBy(_Row => Convert.ToInt64(memdb.main.GetValue(_Row, "tranc_comp_auto_id", -1L))))
            {
                TransportReport _Report = new TransportReport();
                // The header's name and contact lines come from the group's first cargo row only.
                DataRow _First = _Carrier.First();
                string _CarrierName = GetText(_First, "comp_name");
                _Report.Title = "交單通知 " + _CarrierName;

                float _Width = _Report.ContentWidth;
                float _Y = _Report.AddCompanyHeader(_Report.ReportHeader, _Sender[0], _Sender[1], _Sender[2], "交單通知");
                _Report.AddText(_Report.ReportHeader, "致:", 0F, _Y, 60F);
                // An empty carrier name prints as "(未指定交單運輸)" so the unassigned group still has a
                // heading.
                _Report.AddText(_Report.ReportHeader, _CarrierName == "" ? "(未指定交單運輸)" : _CarrierName, 60F, _Y, 500F, 23F, TextAlignment.MiddleLeft, 9.75F, true);
                _Report.AddText(_Report.ReportHeader, "日期:", _Width - 230F, _Y, 60F);
                _Report.AddText(_Report.ReportHeader, _Today.ToString("yyyy/MM/dd"), _Width - 170F, _Y, 170F);
                _Y += 23F;
                List<string> _Contact = new List<string>();
                if (GetText(_First, "tranc_main_contact") != "") _Contact.Add("聯絡人: " + GetText(_First, "tranc_main_contact"));
                if (GetText(_First, "tranc_comp_tel") != "") _Contact.Add("電話: " + GetText(_First, "tranc_comp_tel"));
                if (GetText(_First, "tranc_comp_fax") != "") _Contact.Add("傳真: " + GetText(_First, "tranc_comp_fax"));
                // Only the contact parts that are present are joined, four spaces apart; with
                // none, an empty label still takes the line.
                _Report.AddText(_Report.ReportHeader, string.Join("    ", _Contact.ToArray()), 60F, _Y, 700F);
                _Y += 33F;

                // The widths add up to 1089, the landscape ContentWidth, so the columns fill the
                // page between the margins.
                float[] _Widths = new float[] { 85F, 130F, 120F, 120F, 85F, 230F, 70F, 80F, 169F };
                TextAlignment[] _Align = new TextAlignment[] { TextAlignment.MiddleCenter, TextAlignment.MiddleLeft, TextAlignment.MiddleLeft, TextAlignment.MiddleLeft, TextAlignment.MiddleCenter, TextAlignment.MiddleLeft, TextAlignment.MiddleRight, TextAlignment.MiddleRight, TextAlignment.MiddleLeft };
                _Report.AddCaptionRow(_Report.ReportHeader, _Y, new string[] { "交單日期", "訂貨單號", "櫃號", "提單號", "船到日期", "貨品", "件數", "總重量", "備註" }, _Widths, _Align);
                _Report.AddFieldRow(_Report.Detail, _Report.aMainDataTable, 0F,
                    new string[] { "date_handover", "order_no", "container", "lading_no", "date_ship", "item", "qty", "weight_total", "remark" },
                    new string[] { "{0:yyyy/MM/dd}", "", "", "", "{0:yyyy/MM/dd}", "", "{0:#,0.##}", "{0:#,0.###}", "" }, _Widths, _Align);

                decimal _TotalQty = 0m;
                // Each cargo row becomes one detail row, so a shipment with several cargo rows
                // under the same carrier is listed several times.
                foreach (DataRow _Row in _Carrier)
                {
                    long _TranAutoID = Convert.ToInt64(_Row["tran_auto_id"]);
                    string _SubNo = GetText(_Row, "tranc_subno");
                    // Sub-no filtering applies only when pUseSubNo is set and the row names a
                    // sub-no. Otherwise every goods line of the shipment is used.
                    bool _BySubNo = pUseSubNo && _SubNo != "";
                    List<DataRow> _Lines = _Details.Rows.Cast<DataRow>().Where(_Line => Convert.ToInt64(_Line["trand_tran_auto_id"]) == _TranAutoID
                        && (!_BySubNo || GetText(_Line, "trand_subno") == _SubNo)).ToList();

                    string _OrderNo = GetText(_Row, "tran_customer_order");
                    if (_BySubNo) _OrderNo += " (" + _SubNo + ")";
                    // One "name x qty" text per goods line, joined by CRLF. The bound field is
                    // multiline and can grow, so several goods make a taller row. An empty name
                    // trims to "x qty".
                    string _Item = string.Join("\r\n", _Lines.Select(_Line => (GetText(_Line, "trand_pro_name") + " x " + GetDecimal(_Line, "trand_qty").ToString("#,0.##")).Trim()).ToArray());
                    // Pieces and weight are summed over the same matched lines, so they agree with
                    // the goods text on that row.
                    decimal _Qty = _Lines.Sum(_Line => GetDecimal(_Line, "trand_qty"));
                    decimal _Weight = _Lines.Sum(_Line => GetDecimal(_Line, "trand_total_weight"));
                    _Report.aMainDataTable.Rows.Add(GetDate(_Row, "tranc_date"), _OrderNo, GetText(_Row, "tran_tank_no"), GetText(_Row, "tran_lading_no"),
                        GetDate(_Row, "tran_lading_date"), _Item, _Qty, _Weight, GetText(_Row, "tranc_remark"));
                    _TotalQty += _Qty;
                }

                float _FY = 5F;
                // The count is the number of cargo rows in the group, which equals the number of
                // detail rows.
                _Report.AddText(_Report.ReportFooter, string.Format("共 {0} 項    總件數: {1:#,0.##}", _Carrier.Count(), _TotalQty), 0F, _FY, _Width, 23F, TextAlignment.MiddleLeft, 9.75F, true).Borders = BorderSide.Top;
                _FY += 33F;
                if (!string.IsNullOrEmpty(_Note))
                {
                    // The note box is 20 per line plus 5. For example, a three-line note is 65
                    // high, and the following content moves down 75.
                    int _NoteLines = _Note.Split('\n').Length;
                    _Report.AddText(_Report.ReportFooter, _Note, 0F, _FY, _Width, 20F * _NoteLines + 5F, TextAlignment.TopLeft);
                    _FY += 20F * _NoteLines + 15F;
                }
                // The signature caption and its underlined blank sit 30 below the note, or below
                // the totals when there is no note, aligned to the right edge.
                _Report.AddText(_Report.ReportFooter, "收貨人簽署:", _Width - 400F, _FY + 30F, 100F);
                _Report.AddText(_Report.ReportFooter, "", _Width - 300F, _FY + 30F, 300F).Borders = BorderSide.Bottom;
                _ReportList.Add(_Report);
            }

            // An empty result from the cargo query produces no group and so no report.
            if (_ReportList.Count <= 0)
            {
                Common.ShowMessage("沒有交單記錄！", Message.MessageType.Error);
                return;
            }
            ReportViewer.PrintMergeReport(_ReportList, pPreview, false, "");
        }
    }
}
