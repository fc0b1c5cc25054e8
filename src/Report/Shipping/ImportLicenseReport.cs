/*
 * Builds one import licence page per shipment and previews or prints them all as one document
 * through ReportViewer.PrintMergeReport. ShowReport loads the chosen shipments, with their origin
 * and exporter names, and then loads all of their goods lines in a second query. It then walks the
 * shipments in tran_code order. For each one it creates a report, fills its header labels and
 * copies that shipment's goods lines into the report's aMainDataTable. The footer totals are added
 * up while the lines are copied, so grouping does not change them.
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
    /// Import licence sheet: one page per shipment with the importer (the tran_comp_* settings),
    /// the foreign shipper, country of origin, container, B/L no, arrival date and order no, then
    /// its goods (product, plant no, pieces, unit weight, total weight) with totals.
    /// </summary>
    public class ImportLicenseReport : SimpleReport
    {
        public ImportLicenseReport() : base(false)
        {
            // The columns are in the same order as the values in the Rows.Add call below: sub-no,
            // product, plant no, pieces, unit weight text and total weight. Their names must match
            // the ones AddFieldRow binds.
            aMainDataTable.Columns.Add("subno", typeof(string));
            aMainDataTable.Columns.Add("item", typeof(string));
            aMainDataTable.Columns.Add("factory", typeof(string));
            aMainDataTable.Columns.Add("qty", typeof(decimal));
            // The unit weight stays text, copied as entered from trand_weight_text, so it is
            // printed without a number format and is never summed.
            aMainDataTable.Columns.Add("weight", typeof(string));
            aMainDataTable.Columns.Add("weight_total", typeof(decimal));
        }

        public static void ShowReport(long pTranAutoID, bool pUseGroup, bool pPreview)
        {
            ShowReport(new List<long>() { pTranAutoID }, pUseGroup, pPreview);
        }

        /// <summary>
        /// pUseGroup merges the goods lines of a shipment that share sub-no, product, unit weight
        /// and plant no, adding up their pieces and weights.
        /// </summary>
        public static void ShowReport(List<long> pTranAutoIDList, bool pUseGroup, bool pPreview)
        {
            // The text GetInList builds from the id list follows "_auto_id" directly. The left
            // joins keep a shipment whose origin or exporter row is missing; its names then come
            // back null.
            string _Sql = string.Format(@"select ShippingTran.*
                                            , Naming.nam_name as origin_name
                                            , Exporter.comp_name as exp_name, Exporter.comp_othername as exp_othername
                                            from ShippingTran
                                            left join Naming on Naming._auto_id = ShippingTran.tran_org_auto_id
                                            left join Company Exporter on Exporter._auto_id = ShippingTran.tran_exc_auto_id
                                            where ShippingTran._auto_id {0}
                                            order by ShippingTran.tran_code", GetInList(pTranAutoIDList));
            DataTable _Tran = Common.DBController.Fill(_Sql);
            // One query loads the goods lines of every shipment, sorted by shipment, sub-no and
            // entry order. Each report below takes its own lines by trand_tran_auto_id, and they
            // keep that order.
            DataTable _Details = Common.DBController.Fill(string.Format(@"select trand_tran_auto_id, trand_subno, trand_pro_name, trand_factory, trand_qty, trand_weight_text, trand_total_weight
                                            from ShippingTranDetails where trand_tran_auto_id {0}
                                            order by trand_tran_auto_id, trand_subno, _auto_id", GetInList(pTranAutoIDList)));

            List<DevExpress.XtraReports.IReport> _ReportList = new List<DevExpress.XtraReports.IReport>();
            // The importer lines are the same on every page, so they are read once. This is the
            // same false flag InvoiceReport passes when pChineseHeader is off.
            string[] _Importer = GetTranCompany(false);

            foreach (DataRow _Row in _Tran.Rows)
            {
                long _TranAutoID = Convert.ToInt64(_Row["_auto_id"]);
                ImportLicenseReport _Report = new ImportLicenseReport();
                _Report.Title = "Import Licence " + GetText(_Row, "tran_code");

                float _Width = _Report.ContentWidth;
                // AddCompanyHeader returns the Y at which the next header row starts, and every
                // row below moves it down.
                float _Y = _Report.AddCompanyHeader(_Report.ReportHeader, _Importer[0], _Importer[1], _Importer[2], "IMPORT LICENCE / 進口許可證資料");
                // The exporter's other name is preferred; exp_name is used only when the other
                // name is empty.
                string _Exporter = GetText(_Row, "exp_othername") != "" ? GetText(_Row, "exp_othername") : GetText(_Row, "exp_name");
                object _ShipDate = GetDate(_Row, "tran_lading_date");
                // The Arrival cell shows tran_lading_date as yyyy/MM/dd, and stays blank when
                // GetDate gives DBNull.
                string[,] _Fields = new string[,] {
                    { "Shipper 外國發貨公司:", _Exporter, "Order No. 訂貨單號:", GetText(_Row, "tran_customer_order") },
                    { "Origin 生產國家:", GetText(_Row, "origin_name"), "Container 櫃號:", GetText(_Row, "tran_tank_no") },
                    { "B/L No. 提單號:", GetText(_Row, "tran_lading_no"), "Arrival 船到日期:", _ShipDate == DBNull.Value ? "" : ((DateTime)_ShipDate).ToString("yyyy/MM/dd") } };
                // Each row has a label at 0 (150 wide), a bold value at 150 (230 wide), a label at
                // 390 (140 wide) and a bold value from 530 to the content's right edge. The three
                // 23-high rows add 69 to _Y before the 10 gap.
                for (int i = 0; i < _Fields.GetLength(0); i++)
                {
                    _Report.AddText(_Report.ReportHeader, _Fields[i, 0], 0F, _Y, 150F);
                    _Report.AddText(_Report.ReportHeader, _Fields[i, 1], 150F, _Y, 230F, 23F, TextAlignment.MiddleLeft, 9.75F, true);
                    _Report.AddText(_Report.ReportHeader, _Fields[i, 2], 390F, _Y, 140F);
                    _Report.AddText(_Report.ReportHeader, _Fields[i, 3], 530F, _Y, _Width - 530F, 23F, TextAlignment.MiddleLeft, 9.75F, true);
                    _Y += 23F;
                }
                _Y += 10F;

                // The six widths add up to 747. The caption row and the detail row share the
                // widths and the alignments, so each heading sits over its values.
                float[] _Widths = new float[] { 70F, 227F, 110F, 90F, 110F, 140F };
                TextAlignment[] _Align = new TextAlignment[] { TextAlignment.MiddleLeft, TextAlignment.MiddleLeft, TextAlignment.MiddleLeft, TextAlignment.MiddleRight, TextAlignment.MiddleRight, TextAlignment.MiddleRight };
                _Report.AddCaptionRow(_Report.ReportHeader, _Y, new string[] { "Sub No.", "Description 貨品", "Plant No. 廠號", "Qty 件數", "Weight 件重", "Total (T) 總重量" }, _Widths, _Align);
                // Pieces are shown with up to two decimals and total weight with up to three, both
                // with thousands separators; for example 1234.5 pieces print as 1,234.5.
                _Report.AddFieldRow(_Report.Detail, _Report.aMainDataTable, 0F, new string[] { "subno", "item", "factory", "qty", "weight", "weight_total" },
                    new string[] { "", "", "", "{0:#,0.##}", "", "{0:#,0.###}" }, _Widths, _Align);

                // Lines in sub-no order; with pUseGroup equal lines are merged into the first.
                Dictionary<string, DataRow> _Merged = new Dictionary<string, DataRow>();
                decimal _TotalQty = 0m;
                decimal _TotalWeight = 0m;
                foreach (DataRow _Line in _Details.Rows.Cast<DataRow>().Where(_Line => Convert.ToInt64(_Line["trand_tran_auto_id"]) == _TranAutoID))
                {
                    decimal _Qty = GetDecimal(_Line, "trand_qty");
                    decimal _Weight = GetDecimal(_Line, "trand_total_weight");
                    // The totals take in every line before the grouping check, so merged and
                    // unmerged output show the same sums.
                    _TotalQty += _Qty;
                    _TotalWeight += _Weight;
                    // The key joins sub-no, product, unit weight text and plant no with tabs.
                    // Example: two lines A/X/25kg/P1 with 10 and 5 pieces and weights 0.25 and
                    // 0.125 become one row of 15 pieces and 0.375.
                    string _Key = string.Join("\t", new string[] { GetText(_Line, "trand_subno"), GetText(_Line, "trand_pro_name"), GetText(_Line, "trand_weight_text"), GetText(_Line, "trand_factory") });
                    DataRow _Target;
                    // Without pUseGroup the dictionary is still filled but never read, so each
                    // goods line gets its own row.
                    if (pUseGroup && _Merged.TryGetValue(_Key, out _Target))
                    {
                        _Target["qty"] = (decimal)_Target["qty"] + _Qty;
                        _Target["weight_total"] = (decimal)_Target["weight_total"] + _Weight;
                        continue;
                    }
                    // Rows.Add returns the new row, which is kept as the merge target for later
                    // lines with the same key.
                    _Target = _Report.aMainDataTable.Rows.Add(GetText(_Line, "trand_subno"), GetText(_Line, "trand_pro_name"), GetText(_Line, "trand_factory"), _Qty, GetText(_Line, "trand_weight_text"), _Weight);
                    _Merged[_Key] = _Target;
                }

                // _X is 70 + 227 + 110 = 407, the left edge of the pieces column. The Total
                // caption fills 287 to 407, the pieces total sits at 407 (90 wide), and the weight
                // total sits at 407 + 90 + 110 = 607 (140 wide).
                float _X = _Widths[0] + _Widths[1] + _Widths[2];
                _Report.AddText(_Report.ReportFooter, "Total 總數:", _X - 120F, 5F, 120F, 23F, TextAlignment.MiddleRight, 9.75F, true);
                _Report.AddText(_Report.ReportFooter, _TotalQty.ToString("#,0.##"), _X, 5F, _Widths[3], 23F, TextAlignment.MiddleRight, 9.75F, true).Borders = BorderSide.Top;
                _Report.AddText(_Report.ReportFooter, _TotalWeight.ToString("#,0.###"), _X + _Widths[3] + _Widths[4], 5F, _Widths[5], 23F, TextAlignment.MiddleRight, 9.75F, true).Borders = BorderSide.Top;
                _ReportList.Add(_Report);
            }

            // The list is empty only when no shipment row came back for the given ids.
            if (_ReportList.Count <= 0)
            {
                Common.ShowMessage("沒有資料！", Message.MessageType.Error);
                return;
            }
            ReportViewer.PrintMergeReport(_ReportList, pPreview, false, "");
        }
    }
}
