/*
 * Builds a shipping payment report in a grid. InitGrid defines the visible columns. LoadData
 * queries shipping transactions joined to their payment lines and paying companies for a date
 * range and optional filters, labels each row, then pivots the signed totals into four amount
 * columns. OnShowForm ties a search panel to the grid: it reloads on refresh, copies the column
 * summary texts into the panel messages and opens the transaction editor on double-click. InitGrid
 * has to run before any load, because the summary lookups address columns it creates by field
 * name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;
using System.Drawing;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraPrinting;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Card.ViewInfo;
using ReportPrintTool;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;

using DevExpress.Data.PivotGrid;
using DevExpress.XtraPivotGrid;

namespace rental.Report.Shipping
{
    /// <summary>
    /// Grid-based report whose rows are one per transaction and paying company. Payable, receivable
    /// and unpaid amounts come out as separate columns.
    /// </summary>
    public class PaymentGridReport : GridReport
    {
        /// <summary>
        /// Container created in InitializeComponent and released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public PaymentGridReport()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets the font and adds every display column. The field names bind to columns of the
        /// pivoted table that LoadData produces. It should be called once, before the first
        /// LoadData.
        /// </summary>
        public void InitGrid()
        {

            Common.SetApperance(GetGridView(), Common.GetFont(10, FontStyle.Regular));

            // Columns are added in display order and point to the SELECT aliases carried through
            // the pivot.
            Common.AddNewColumn(GetGridView(), "客戶訂單號", "tran_customer_order", 120, FormatType.None, "", HorzAlignment.Near, false, false);
            Common.AddNewColumn(GetGridView(), "編號", "tran_code", 120, FormatType.None, "", HorzAlignment.Near, false, false);
            Common.AddNewColumn(GetGridView(), "日期", "tran_date", 100, FormatType.DateTime, "yyyy/MM/dd", HorzAlignment.Center, false, false);
            Common.AddNewColumn(GetGridView(), "客戶名稱", "cust_name", 150, FormatType.None, "", HorzAlignment.Near, false, false);

            Common.AddNewColumn(GetGridView(), "公司名稱", "paycomp_name", 150, FormatType.None, "", HorzAlignment.Near, false, false);
            Common.AddNewColumn(GetGridView(), "公司類別", "type_name", 80, FormatType.None, "", HorzAlignment.Near, false, false);

            // Amounts use the "n2" format and right alignment so the figures line up by decimal
            // places.
            Common.AddNewColumn(GetGridView(), "應付", "pay_all", 110, FormatType.Numeric, "n2", HorzAlignment.Far, false, false);
            Common.AddNewColumn(GetGridView(), "應收", "receive_all", 110, FormatType.Numeric, "n2", HorzAlignment.Far, false, false);
            Common.AddNewColumn(GetGridView(), "未付", "pay_non", 110, FormatType.Numeric, "n2", HorzAlignment.Far, false, false);
            Common.AddNewColumn(GetGridView(), "未收", "receive_non", 110, FormatType.Numeric, "n2", HorzAlignment.Far, false, false);

        }

        /// <summary>
        /// A pPayStatus of -1, a pPayInOut of 0 and CompanyType.All each mean that filter is left
        /// out. pDateField is placed into the SQL as a column name and compared against the range.
        /// </summary>
        public void LoadData(string pCaption, DateTime pDateFrom, DateTime pDateTo, int pPayStatus, CompanyType pType, int pPayInOut, string pDateField)
        {
            // Only switches the cursor when the grid is hosted on a form; otherwise FindForm
            // returns null.
            if (FindForm() != null) FindForm().Cursor = Cursors.WaitCursor;

            // Existing line breaks become spaces first, then "{r}" markers become breaks. For
            // example, "A\r\nB{r}C" turns into "A B\r\nC". In the reverse order the "{r}" breaks
            // would be flattened too.
            this.GridViewCaption = string.Format("{0}", pCaption.Replace("\r\n", " ").Replace("{r}", "\r\n"));

            List<string> filter = new List<string>();
            string filterStrNon = "";
            // Each active filter adds one predicate. They are joined with "and" below.
            if (pPayStatus != -1)
            {
                filter.Add(string.Format(" ShippingTranPayment.tranp_paid = {0} ", pPayStatus));
            }


            if (pPayInOut != 0)
            {
                filter.Add(string.Format(" ShippingTranPayment.tranp_paysign = {0} ", pPayInOut));
            }

            if (pType != CompanyType.All)
            {
                filter.Add(string.Format(" PayCompany.comp_type = {0} ", (int)pType));
            }

            if (filter.Count > 0)
            {
                // The leading " and " lets the fragment follow the date predicate directly. With
                // no filters the string stays empty and only the date range applies. For example,
                // status 0 and sign -1 give " and tranp_paid = 0 and tranp_paysign = -1" (spacing
                // aside).
                filterStrNon = " and " + string.Join(" and ", filter.ToArray());
            }

            // The date range is half-open: rows from pDateFrom up to, but not including, the day
            // after pDateTo, so the whole last day is counted. total_amount is the signed sum of
            // qty times amount times sign for each transaction, company, paid flag and sign group.
            // The ORDER BY repeats the grouping so the pivot receives each transaction's rows
            // together.
            string sql = string.Format(@"select ShippingTran._auto_id, ShippingTran.tran_customer_order, ShippingTran.tran_code, ShippingTran.tran_date
                                            , Customer._auto_id as cust_auto_id, Customer.comp_code as cust_code, Customer.comp_name as cust_name
                                            , PayCompany._auto_id as paycomp_auto_id, PayCompany.comp_code as paycomp_code, PayCompany.comp_name as paycomp_name
                                            , PayCompany.comp_type as paycomp_type
                                            , ShippingTranPayment.tranp_paid
                                            , ShippingTranPayment.tranp_paysign

                                            , sum(tranp_qty * tranp_amount * tranp_paysign) as total_amount

                                            from ShippingTran
                                            inner join ShippingTranPayment on ShippingTran._auto_id = ShippingTranPayment.tranp_tran_auto_id
                                            inner join Company PayCompany on PayCompany._auto_id = ShippingTranPayment.tranp_comp_auto_id
                                            left join Company Customer on Customer._auto_id = ShippingTran.tran_cus_auto_id
                                            left join Invoice on Invoice._auto_id = ShippingTranPayment.tranp_inv_auto_id

                                            where {2} >= '{0}' and {2} < '{1}'
                                            {3}

                                            group by ShippingTran._auto_id, ShippingTran.tran_customer_order, ShippingTran.tran_code, ShippingTran.tran_date
                                            , Customer._auto_id, Customer.comp_code, Customer.comp_name
                                            , PayCompany._auto_id, PayCompany.comp_code, PayCompany.comp_name
                                            , PayCompany.comp_type
                                            , ShippingTranPayment.tranp_paid
                                            , ShippingTranPayment.tranp_paysign

                                            order by ShippingTran._auto_id, ShippingTran.tran_customer_order, ShippingTran.tran_code, ShippingTran.tran_date
                                            , Customer._auto_id, Customer.comp_code, Customer.comp_name
                                            , PayCompany._auto_id, PayCompany.comp_code, PayCompany.comp_name
                                            , PayCompany.comp_type
                                            , ShippingTranPayment.tranp_paid
                                            , ShippingTranPayment.tranp_paysign

                                            ", pDateFrom.ToString("yyyy/MM/dd"), pDateTo.AddDays(1).ToString("yyyy/MM/dd"), pDateField, filterStrNon);

            // One row per group, holding a signed total_amount.
            DataTable dt1 = Common.DBController.Fill(sql);
            dt1.Columns.Add("type_name", typeof(string));
            dt1.Columns.Add("sign_name", typeof(string));
            // Expression column; true only when tranp_paid is exactly 1.
            dt1.Columns.Add("is_paid", typeof(bool), "tranp_paid=1");
            // Multiplying the signed total by the sign again cancels it for signs of ±1. For
            // example, qty 2, amount 50 and sign -1 give total -100 and abs_amount 100. This
            // positive value is what the pivot sums.
            dt1.Columns.Add("abs_amount", typeof(decimal), "total_amount * tranp_paysign");
            dt1.Columns.Add("payment_value", typeof(decimal));
            dt1.Columns.Add("income_value", typeof(decimal));
            dt1.Columns.Add("payment_value_paid", typeof(decimal));
            dt1.Columns.Add("income_value_paid", typeof(decimal));

            foreach (DataRow dr1 in dt1.Rows)
            {
                // -1 is passed as the fallback when paycomp_type has no value.
                int type_value = Convert.ToInt32(memdb.main.GetValue(dr1, "paycomp_type", -1));
                string type_name = Common.GetCompanyCaption((CompanyType)type_value);

                dr1["type_name"] = type_name;

                int tranp_paysign = Convert.ToInt32(memdb.main.GetValue(dr1, "tranp_paysign", 1));
                // Any sign of 0 or above is labelled receivable; only negative signs are labelled
                // payable.
                if (tranp_paysign >= 0)
                    dr1["sign_name"] = "應收";
                else
                    dr1["sign_name"] = "應付";

            }

            // These must stay the SELECT aliases except tranp_paid and tranp_paysign, plus
            // type_name (one per paycomp_type, kept so the grid can show it). Leaving tranp_paid
            // and tranp_paysign out is what lets the pivot spread them across the amount columns.
            List<string> groupByColumn = new List<string>();
            groupByColumn.Add("_auto_id");
            groupByColumn.Add("tran_customer_order");
            groupByColumn.Add("tran_code");
            groupByColumn.Add("tran_date");
            groupByColumn.Add("cust_auto_id");
            groupByColumn.Add("cust_code");
            groupByColumn.Add("cust_name");
            groupByColumn.Add("paycomp_auto_id");
            groupByColumn.Add("paycomp_code");
            groupByColumn.Add("paycomp_name");
            groupByColumn.Add("paycomp_type");
            groupByColumn.Add("type_name");

            // Each FieldName must match a column added in InitGrid and the summary lookups in
            // OnShowForm. Any tranp_paid of 0 or below counts as unpaid. A pay sign of 1 is
            // receivable (應收) and -1 payable (應付), as in the search panel and sign_name.
            List<PivotOptions> listPivot = new List<PivotOptions>();
            listPivot.Add(new PivotOptions { Caption = "應付", FieldName = "pay_all", ComputeFilter = "tranp_paysign = -1", ComputeExpression = "sum(abs_amount)" });
            listPivot.Add(new PivotOptions { Caption = "應收", FieldName = "receive_all", ComputeFilter = "tranp_paysign = 1", ComputeExpression = "sum(abs_amount)" });
            listPivot.Add(new PivotOptions { Caption = "未付", FieldName = "pay_non", ComputeFilter = "tranp_paid <= 0 and tranp_paysign = -1", ComputeExpression = "sum(abs_amount)" });
            listPivot.Add(new PivotOptions { Caption = "未收", FieldName = "receive_non", ComputeFilter = "tranp_paid <= 0 and tranp_paysign = 1", ComputeExpression = "sum(abs_amount)" });
            // dt2 has the grouping columns plus one column per PivotOptions FieldName. It replaces
            // dt1 as the grid's source.
            DataTable dt2 = Common.MakePivotColumn(dt1, groupByColumn, listPivot);

            // MainDataView is kept so the base report can work with the same view that the grid
            // displays.
            MainDataView = new DataView(dt2);
            GetGrid().DataSource = MainDataView;

            if (FindForm() != null) FindForm().Cursor = Cursors.Default;
        }




        /// <summary>
        /// Creates the grid and search panel, loads the current calendar year by default and then
        /// hands both to the base form. The year is taken from the database's clock, not the local
        /// machine's.
        /// </summary>
        public static void OnShowForm(string pCaption)
        {
            PaymentGridReport _Grid = new PaymentGridReport();
            ProfitLossSearchEdit _Search = new ProfitLossSearchEdit();
            DateTime _DateStart = Common.GetSystemStartDate().Date;
            DateTime _CurrentDate = Common.DBController.GetSystemDateTime().Date;
            // The default range runs from the first to the last day of the current year.
            // LoadData's half-open range still includes all of the last day.
            DateTime _DateFrom = new DateTime(_CurrentDate.Year, 1, 1);
            DateTime _DateTo = new DateTime(_CurrentDate.Year, 12, 31);

            _Search.DateCaption = "項目日期:";
            _Search.DateStart = _DateFrom;
            _Search.DateEnd = _DateTo;
            _Search.PanelPaymentVisible = true;


            // Re-reads every criterion from the panel on each call. _DateFrom and _DateTo are
            // captured and overwritten, so the caption always shows the dates just used.
            Action _ReloadData = () =>
            {
                _DateFrom = _Search.DateStart;
                _DateTo = _Search.DateEnd;
                CompanyType _PayCompType = _Search.CompType;
                int _PayInOut = _Search.PayInOut;
                int _PayStatus = _Search.PayStatus;
                string _DateField = _Search.DateField;

                _Grid.LoadData(string.Format("{0} : {1} - {2}", pCaption, _DateFrom.ToString("yyyy/MM/dd"), _DateTo.ToString("yyyy/MM/dd"))
                                    , _DateFrom, _DateTo, _PayStatus, _PayCompType, _PayInOut, _DateField);

                // Runs after LoadData so the summary texts match the new data source. It throws if
                // InitGrid has not created these columns.
                _Search.Message1 = string.Format("應付: {0}\r\n應收: {1}", _Grid.GetGridView().Columns["pay_all"].SummaryText
                                                                            , _Grid.GetGridView().Columns["receive_all"].SummaryText);
                _Search.Message2 = string.Format("未付: {0}\r\n未收: {1}", _Grid.GetGridView().Columns["pay_non"].SummaryText
                                                                            , _Grid.GetGridView().Columns["receive_non"].SummaryText);
            };

            // Columns must exist before the first load and before the summary lookups inside
            // _ReloadData.
            _Grid.InitGrid();
            _ReloadData();

            // Each search refresh repeats the full query and pivot.
            _Search.RefreshData += (object sender, EventArgs e) =>
            {
                _ReloadData();
            };

            _Grid.GetGridView().DoubleClick += (object sender, EventArgs e) =>
            {
                // GetDataRow returns null when the focused handle has no data row behind it, so
                // the editor is opened only for real rows.
                DataRow currentRow = _Grid.GetGridView().GetDataRow(_Grid.GetGridView().FocusedRowHandle);
                if (currentRow != null)
                {
                    _Grid.FindForm().Cursor = Cursors.WaitCursor;
                    // _auto_id is a grouping column, so it survives the pivot and identifies the
                    // shipping transaction to edit.
                    Int64 _auto_id = Convert.ToInt64(currentRow["_auto_id"]);
                    rental.Master.ShippingTranEdit.ShowEditForm(_auto_id, false);
                    _Grid.FindForm().Cursor = Cursors.Default;
                }
            };

            // Passes an empty key handler, so no extra keyboard shortcuts are added.
            GridReport.OnShowForm(pCaption, _Grid, _Search, false, false, false, (KeyEventArgs pEvent) =>
            {
            }, null);
        }

        /// <summary>
        /// Empty override, so print preview does nothing for this report.
        /// </summary>
        public override void PrintPreview(bool pPreview)
        {
        }

        /// <summary>
        /// Always exports as DataAware, whatever pType the caller passes. The sheet name is passed
        /// through unchanged.
        /// </summary>
        public override void ExportExcel(string pSheetName = "", DevExpress.Export.ExportType pType = DevExpress.Export.ExportType.Default)
        {
            base.ExportExcel(pSheetName, DevExpress.Export.ExportType.DataAware);
        }

        /// <summary>
        /// Disposes the designer container only on explicit disposal, then lets the base class
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style setup: creates the container and scales the control with the font.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

    }
}
