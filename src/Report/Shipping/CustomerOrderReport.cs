/*
 * Builds a landscape A4 shipping report. ShowReport reads the ShippingTran rows for the given ids
 * and copies each one into the report's MainDataTable, using a running index in place of the
 * database id. For each row it then loads the detail lines, merging them when grouping is on, and
 * the cargo rows, whose values are folded into text fields on the main row. The filled report goes
 * to ReportViewer.PrintMergeReport. The IReport members expose the dataset built by the designer,
 * and the remaining members do nothing.
 */
using System;
using System.Data;
using DevExpress.XtraReports.UI;
using System.Collections.Generic;
using DevExpress.XtraPrinting;

namespace rental.Report.Shipping
{
    public partial class CustomerOrderReport : DevExpress.XtraReports.UI.XtraReport, IReport
    {
        /// <summary>
        /// InitializeComponent creates the tables, relations and bands, so it must run before
        /// ShowReport touches aMainDataTable or aDetailDataTable.
        /// </summary>
        public CustomerOrderReport()
        {
            InitializeComponent();
        }

        #region IReport 成員

        /// <summary>
        /// Returns the same dataset instance that ShowReport fills row by row.
        /// </summary>
        public System.Data.DataSet GetDataSet()
        {
            return aMainDataSet;
        }

        public System.Data.DataTable GetDataTable()
        {
            // MainDataTable is at index 0 because it is the first table passed to Tables.AddRange
            // in the designer.
            return aMainDataSet.Tables[0];
        }

        #endregion

        /// <summary>
        /// The getter always returns an empty string, and the setter discards whatever is assigned.
        /// </summary>
        public string Title
        {
            get { return ""; }
            set { }
        }

        public void SetFilter(string pMessage) { }

        public void SetFooterGridLayout(General.GridFooterControl pGridFooter, System.IO.MemoryStream pStream) { }

        public void SetCompanySign(string pText)
        {
        }

        /// <summary>
        /// pShippingTranAutoIDList selects the ShippingTran rows to print. pUseGroup merges detail
        /// lines that share the same subno, product, weight text and factory. pPreview is passed
        /// straight to PrintMergeReport.
        /// </summary>
        public static void ShowReport(List<long> pShippingTranAutoIDList, bool pUseGroup = true, bool pPreview = true)
        {
            List<DevExpress.XtraReports.IReport> aReportList = new List<DevExpress.XtraReports.IReport>();

            string aCompanyChiName = Common.GetSetting("tran_comp_name", "DEMO Company");  //設定檔中的公司中文檔名稱
            string aCompanyEngName = Common.GetSetting("tran_comp_name_other", "DEMO Company");
            string aCompanyChiAddress = Common.GetSetting("tran_comp_address", "");
            string aCompanyEngAddress = Common.GetSetting("tran_comp_address_other", "");

            string aHeader = "";
            string aWherePart = "";
            // The ids are longs joined with commas, so [5, 9] gives " in ( 5,9 ) ". An empty list
            // becomes "1=0" instead of an invalid "in ( )", so the query returns no rows and the
            // report has no main rows.
            if (pShippingTranAutoIDList.Count > 0) {
                aWherePart = " and ShippingTran._auto_id in ( " + string.Join(",", pShippingTranAutoIDList.ToArray()) + " ) ";
            } else {
                aWherePart = " and 1=0 ";
            }
            string aSQL = string.Format(@"select ShippingTran.*
                                            , Naming.nam_name as origin_name
                                            , Listings.lst_name as status_name
                                            , Status.lst_name as out_status
                                            , Exporter.comp_name as exp_name
                                            , Customer.comp_name as cus_name
                                            from ShippingTran
                                            left join Naming on Naming._auto_id = ShippingTran.tran_org_auto_id
                                            left join Listings on Listings._auto_id = ShippingTran.tran_lading_status_auto_id
                                            left join Listings Status on Status._auto_id = ShippingTran.tran_out_stock_status_auto_id
                                            left join Company Exporter on Exporter._auto_id = ShippingTran.tran_exc_auto_id
                                            left join Company Customer on Customer._auto_id = ShippingTran.tran_cus_auto_id
                                            where 1=1
                                            {0}
                                            order by ShippingTran.tran_lading_date
                                            ", aWherePart);
            // Rows come back ordered by lading date, and the Detail band also sorts them by
            // date_ship, which is copied from that date.
            DataTable aMainDataTable = Common.DBController.Fill(aSQL);

            CustomerOrderReport aReport = new CustomerOrderReport();
            aReport.aCompany1.Text = aCompanyChiName;
            aReport.aPrintDate.Text = Common.DBController.GetSystemDateTime().ToString("yyyy/MM/dd");

            // aIndex starts at 1. It is the report row's _auto_id, which GroupHeader1 groups on,
            // and the printed "1." label. It is also the main_auto_id that Relation1 uses to link
            // detail rows to their main row.
            int aIndex = 1;
            foreach (DataRow aNewRow in aMainDataTable.Rows)
            {
                // The real database id is kept here only for the detail and cargo queries below.
                long aTranAutoID = Convert.ToInt64(aNewRow["_auto_id"]);
                DataRow aTargetRow = aReport.aMainDataTable.NewRow();

                aTargetRow["_auto_id"] = aIndex;
                aTargetRow["order_no"] = aNewRow["tran_customer_order"].ToString();
                aTargetRow["container"] = aNewRow["tran_tank_no"].ToString();
                aTargetRow["origin"] = aNewRow["origin_name"].ToString();
                aTargetRow["status"] = aNewRow["status_name"].ToString();
                aTargetRow["remark"] = aNewRow["tran_remark"].ToString();
                aTargetRow["company"] = aNewRow["exp_name"].ToString();
                aTargetRow["customer"] = aNewRow["cus_name"].ToString();
                aTargetRow["out_status"] = aNewRow["out_status"].ToString();
                aTargetRow["index"] = string.Format("{0}.", aIndex.ToString());
                // When a source date is null the target is left unset, so the column stays DBNull
                // and the bound label prints empty.
                if (!aNewRow.IsNull("tran_date")) aTargetRow["main_date"] = Convert.ToDateTime(aNewRow["tran_date"]);
                if (!aNewRow.IsNull("tran_lading_date")) aTargetRow["date_ship"] = Convert.ToDateTime(aNewRow["tran_lading_date"]);
                if (!aNewRow.IsNull("tran_tank_heavy_lastday")) aTargetRow["date_last"] = Convert.ToDateTime(aNewRow["tran_tank_heavy_lastday"]);
                if (!aNewRow.IsNull("tran_lading_status_date")) aTargetRow["date_release"] = Convert.ToDateTime(aNewRow["tran_lading_status_date"]);

                // The main row is added before its detail rows, so the Relation1 foreign-key
                // constraint finds the parent when the children are added.
                aReport.aMainDataTable.Rows.Add(aTargetRow);

                //明細
                long aSubNo = 1;
                string aSubSql = string.Format("select * from ShippingTranDetails where trand_tran_auto_id = {0}", aTranAutoID);
                DataTable aDetailDataTable = Common.DBController.Fill(aSubSql);
                DataView aView = new DataView(aDetailDataTable);
                // Both branches walk the details in this sort order, so merged rows and subno
                // groups come out in a stable sequence.
                aView.Sort = "trand_subno, trand_pro_name, trand_weight_text, trand_factory";

                List<string> aSubNoList = new List<string>();
                if (pUseGroup)
                {
                    // Clone copies only the schema. aNewView is sorted on the same four keys,
                    // which lets Find match on all four of them.
                    DataTable aNewDataTable = aDetailDataTable.Clone();
                    DataView aNewView = new DataView(aNewDataTable);
                    aNewView.Sort = "trand_subno, trand_pro_name, trand_weight_text, trand_factory";

                    foreach (DataRowView aNewRow1 in aView) {
                        DataRow aNewRow2 = aNewRow1.Row;
                        // aSubNoList collects distinct subno values only in this grouped branch.
                        // With pUseGroup false it stays empty, so header_visible ends up false.
                        if (!aSubNoList.Contains(aNewRow2["trand_subno"].ToString()))
                        {
                            aSubNoList.Add(aNewRow2["trand_subno"].ToString());
                        }

                        int aIndex2 = aNewView.Find(new object[] { aNewRow2["trand_subno"].ToString(), aNewRow2["trand_pro_name"].ToString(), aNewRow2["trand_weight_text"].ToString(), aNewRow2["trand_factory"].ToString() });
                        if (aIndex2 >= 0)
                        {
                            // A matching row absorbs the quantity and weight. For example, two
                            // lines with qty 3 and 5 and weights 1.2 and 2.0 become one row with
                            // qty 8 and weight 3.2.
                            aNewView[aIndex2]["trand_qty"] = Convert.ToDecimal(aNewView[aIndex2]["trand_qty"]) + Convert.ToDecimal(aNewRow2["trand_qty"]);
                            aNewView[aIndex2]["trand_total_weight"] = Convert.ToDecimal(aNewView[aIndex2]["trand_total_weight"]) + Convert.ToDecimal(aNewRow2["trand_total_weight"]);
                        }
                        else
                        {
                            DataRow aNewRow3 = aNewDataTable.NewRow();
                            aNewRow3["trand_pro_name"] = aNewRow2["trand_pro_name"].ToString();
                            aNewRow3["trand_qty"] = Convert.ToDecimal(aNewRow2["trand_qty"]);
                            aNewRow3["trand_weight_text"] = aNewRow2["trand_weight_text"].ToString();
                            aNewRow3["trand_total_weight"] = Convert.ToDecimal(aNewRow2["trand_total_weight"]);
                            aNewRow3["trand_factory"] = aNewRow2["trand_factory"].ToString();
                            aNewRow3["trand_subno"] = aNewRow2["trand_subno"].ToString();
                            aNewDataTable.Rows.Add(aNewRow3);
                        }
                    }
                    aDetailDataTable = aNewDataTable;
                }

                // ruleHeaderVisible shows aHeaderSummaryPanel, with its group-running qty and
                // weight totals, only when a transaction has more than one distinct subno.
                if (aSubNoList.Count > 1)
                {
                    aTargetRow["header_visible"] = true;
                }
                else
                {
                    aTargetRow["header_visible"] = false;
                }

                // Each row is written to the report detail table. main_auto_id is set to aIndex so
                // Relation1 ties it to the main row added above. visible is set to 1, so ruleHide
                // ([visible]=0) never hides these rows.
                foreach (DataRow aNewRow2 in aDetailDataTable.Rows)
                {
                    DataRow aNewRow3 = aReport.aDetailDataTable.NewRow();
                    aNewRow3["item"] = aNewRow2["trand_pro_name"].ToString();
                    aNewRow3["qty"] = Convert.ToDecimal(aNewRow2["trand_qty"]);
                    aNewRow3["weight"] = aNewRow2["trand_weight_text"].ToString();
                    aNewRow3["weight_total"] = Convert.ToDecimal(aNewRow2["trand_total_weight"]);
                    aNewRow3["main_auto_id"] = Convert.ToInt32(aIndex);
                    aNewRow3["subno"] = aNewRow2["trand_subno"].ToString();
                    aNewRow3["factory"] = aNewRow2["trand_factory"].ToString();
                    aNewRow3["visible"] = 1;
                    aReport.aDetailDataTable.Rows.Add(aNewRow3);
                    aSubNo++;
                }

                //===取得其他工作時程資料
                long aSubNo2 = 1;
                string aSubSql2 = string.Format(@"select ShippingTranCargo._auto_id, ShippingTranCargo.tranc_date
                                                    , ShippingTranCargo.tranc_remark
                                                    , Company.comp_name
                                                    from ShippingTranCargo
                                                    left join Company on Company._auto_id = ShippingTranCargo.tranc_comp_auto_id
                                                    where tranc_tran_auto_id = {0}", aTranAutoID);
                // Cargo rows are reduced to distinct company names, distinct dates and distinct
                // non-empty remarks, each kept in first-seen order.
                DataTable aCargoDataTable = Common.DBController.Fill(aSubSql2);
                List<string> aTransport = new List<string>();
                List<string> aDeliveryDate = new List<string>();
                List<string> aRemark = new List<string>();
                foreach (DataRow aNewRow2 in aCargoDataTable.Rows)
                {
                    string aName = aNewRow2["comp_name"].ToString();
                    string aRemarkString = aNewRow2["tranc_remark"].ToString();

                    if (!string.IsNullOrEmpty(aName) && !aTransport.Contains(aName))
                    {
                        aTransport.Add(aName);
                    }
                    if (!aNewRow2.IsNull("tranc_date"))
                    {
                        // The date is compared as a yyyy/MM/dd string, so two entries on the same
                        // day count once whatever their time.
                        string aDate = Convert.ToDateTime(aNewRow2["tranc_date"]).ToString("yyyy/MM/dd");
                        if (!aDeliveryDate.Contains(aDate))
                            aDeliveryDate.Add(aDate);
                    }

                    if (!string.IsNullOrEmpty(aRemarkString) && !aRemark.Contains(aRemarkString))
                    {
                        aRemark.Add(aRemarkString);
                    }
                }

                if (aRemark.Count > 0)
                    aTargetRow["cargo_remark"] = string.Join(", ", aRemark);
                else
                    aTargetRow["cargo_remark"] = "";

                // Transport and handover dates are joined with CRLF for the multiline label. With
                // no cargo, these columns stay DBNull; cargo_remark, by contrast, is set to an
                // empty string.
                if (aTransport.Count > 0)
                    aTargetRow["transport"] = string.Join("\r\n", aTransport);

                if (aDeliveryDate.Count > 0)
                    aTargetRow["date_handover"] = string.Join("\r\n", aDeliveryDate);

                // The index moves on only after both child tables have used it, so every child of
                // this main row carries the same key.
                aIndex++;
            }

            aReportList.Add(aReport);
            // The list always holds this single report.
            ReportViewer.PrintMergeReport(aReportList, pPreview, false, "");
        }

        /// <summary>
        /// Formats with "n2". A negative amount is shown in parentheses without a minus sign, so
        /// -1234.5 gives "( $1,234.50 )" and 0 gives "$0.00".
        /// </summary>
        private static string GetAmount(decimal pAmount)
        {
            //回傳 pAmount 的標準輸出貨幣格式
            if (pAmount >= 0)
            {
                return "$" + pAmount.ToString("n2");
            }
            else
            {
                return "( $" + Math.Abs(pAmount).ToString("n2") + " )";
            }
        }

        /// <summary>
        /// Once set to true, the flag is never cleared on this instance. The xrLabel51 handler sets
        /// it, and the two footer handlers cancel printing while it is still false.
        /// </summary>
        bool _ReportFooter = false;
        private void xrLabel51_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            _ReportFooter = true;
        }
        private void aFooterTotalBand_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            if (!_ReportFooter)
                e.Cancel = true;
        }

        private void aFooterSignBand_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            if (!_ReportFooter)
                e.Cancel = true;
        }

        /// <summary>
        /// Detail1_BeforePrint is attached to Detail1 in the designer and does nothing; whether
        /// Detail1 prints is controlled by ruleHide.
        /// </summary>
        private void Detail1_BeforePrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {

        }
    }
}
