/*
 * Shows a pivot of payment balances by customer and month. OnShowForm creates the report and its
 * search control, defines the pivot fields through InitGrid, and sets up a reload action. That
 * action reads the search control's dates, date column and paid status, passes them to LoadData,
 * and then converts the pivot to the grid. LoadData runs an aggregate SQL query, adds a formatted
 * year/month text column and binds the result to the pivot. The reload runs once at startup and
 * again each time the search control raises RefreshData.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using rental.AutoCode;

using memdb;
using memdb.data;
using memdb.internals;

using SeasonWorkshop.Component.Core;
using rental;

namespace rental.Report.Shipping
{
    public class ProfitLossGridReport : GridReport
    {
        private System.ComponentModel.IContainer components = null;

        #region ----- Constructor -----

        public ProfitLossGridReport()
        {
            InitializeComponent();
        }

        #endregion

        #region ----- InitGrid -----
        /// <summary>
        /// Customers become pivot rows, yearmonth values become columns, and balance is the summed
        /// cell value. These field names must match the columns that LoadData produces.
        /// </summary>
        public void InitGrid()
        {
            GetPivodFooterGrid().AddRow("customer", "客戶", 200, "", null);
            GetPivodFooterGrid().AddColumn("yearmonth", "年/月", 130, "-", null);
            GetPivodFooterGrid().AddCalculate("balance", "金額", 100);

            Common.SetApperance(GetPivodFooterGrid().GetPivotGrid(), Common.GetFont(10, FontStyle.Regular));
            GetPivodFooterGrid().GetPivotGrid().OptionsView.ShowColumnGrandTotals = true;
            UsePivotGrid();
        }
        #endregion

        #region ----- Load Data -----

        /// <summary>
        /// pDateTo is inclusive because the query compares against the day after it, so rows timed
        /// anywhere on the last day stay in range. pDateField goes into the where clause as a
        /// column expression, so it must be one the query's joins can resolve, such as the keys the
        /// search control offers.
        /// </summary>
        public void LoadData(string pCaption, DateTime pDateFrom, DateTime pDateTo, int pPayStatus, string pDateGroupFormat = "yyyy/MM", string pDateField = "")
        {
            // The wait cursor is set only when the control sits on a form, since FindForm returns
            // null otherwise.
            if (this.FindForm() != null) this.FindForm().Cursor = Cursors.WaitCursor;

            // Line breaks already in the caption become spaces, and only literal {r} markers turn
            // into line breaks.
            this.GridViewCaption = string.Format("{0}", pCaption.Replace("\r\n", " ").Replace("{r}", "\r\n"));

            List<string> _ConditionArr = new List<string>();

            // A value of -1 means every paid status. Any other value, such as 1 or 0 from the
            // search control, filters on tranp_paid.
            if (pPayStatus != -1)
            {
                _ConditionArr.Add(string.Format(" tranp_paid = {0} ", pPayStatus));
            }

            string _Condition = "";
            if (_ConditionArr.Count > 0)
            {
                _Condition = " and " + string.Join(" and ", _ConditionArr.ToArray());
            }

            // Each payment adds amount times sign times quantity, so amount 100, sign -1 and
            // quantity 3 add -300 to the balance. Year and month always come from
            // ShippingTran.tran_date (argument {4}), even when the range is filtered on another
            // date column through {2}.
            string _Command = string.Format(@"select
                                            a.comp_code
                                            , a.customer
                                            , a.date_year
                                            , a.date_month
                                            , sum(tranp_amount * tranp_paysign * tranp_qty) as balance

                                            from (select Company.comp_code, Company.comp_name as customer
                                            , DATEPART(year, {4}) as date_year, DATEPART(month, {4}) as date_month
                                            , ShippingTranPayment.tranp_amount , ShippingTranPayment.tranp_paysign , ShippingTranPayment.tranp_qty
                                            from ShippingTranPayment
                                            inner join ShippingTran on ShippingTran._auto_id = ShippingTranPayment.tranp_tran_auto_id
                                            left join Company on Company._auto_id = ShippingTran.tran_cus_auto_id
                                            left join Invoice on Invoice._auto_id = ShippingTranPayment.tranp_inv_auto_id
                                            
                                            where {2} >= '{0}' and {2} < '{1}'
                                            {3}
                                            ) a
                                            group by a.comp_code
                                            , a.customer
                                            , a.date_year
                                            , a.date_month
                                            order by a.comp_code
                                            , a.customer
                                            , a.date_year
                                            , a.date_month

                                            ", pDateFrom.ToString("yyyy/MM/dd"), pDateTo.AddDays(1).ToString("yyyy/MM/dd"), pDateField, _Condition, "ShippingTran.tran_date");

            DataTable _DataTable = Common.DBController.Fill(_Command);
            // The year/month key is built in code rather than in SQL. Month 4 is padded to 04 and
            // the year to four digits, so the keys sort in time order as text.
            _DataTable.Columns.Add("yearmonth", typeof(string), "");

            foreach(DataRow _Row in _DataTable.Rows)
            {
                _Row["yearmonth"] = string.Format("{0}/{1}", Convert.ToInt32(_Row["date_year"]).ToString("0000"),  Convert.ToInt32(_Row["date_month"]).ToString("00"));
            }

            this.MainDataView = new DataView(_DataTable);
            this.MainDataView.Sort = "customer";

            this.GetPivodFooterGrid().SetDataTable(this.MainDataView);

            if (this.FindForm() != null) this.FindForm().Cursor = Cursors.Default;
        }
        #endregion

        #region ----- OnShowForm -----

        /// <summary>
        /// The default range covers the whole current year, with the year taken from
        /// Common.DBController.GetSystemDateTime.
        /// </summary>
        public static void OnShowForm(string pCaption)
        {
            ProfitLossGridReport _Grid = new ProfitLossGridReport();
            ProfitLossSearchEdit _Search = new ProfitLossSearchEdit();

            DateTime _MinDate = Common.GetSystemStartDate().Date;
            DateTime _MaxDate = Common.DBController.GetSystemDateTime().Date;

            DateTime _DateFrom = new DateTime(_MaxDate.Year, 1, 1);
            DateTime _DateTo = new DateTime(_MaxDate.Year, 12, 31);

            _Search.DateStart = _DateFrom;
            _Search.DateEnd = _DateTo;

            // The closure shares _Grid and _Search, so every reload reads the search control's
            // current values. After LoadData the pivot is converted again so that the grid shows
            // the new data.
            Action _ReloadData = new Action(() =>
            {
                _DateFrom = _Search.DateStart;
                _DateTo = _Search.DateEnd;

                string _DateField = _Search.DateField;
                
                _Grid.LoadData(string.Format("{0} : {1} - {2}", pCaption, _DateFrom.ToString("yyyy/MM/dd"), _DateTo.ToString("yyyy/MM/dd")), _DateFrom, _DateTo, _Search.PayStatus, "yyyy/MM", _DateField);
                _Grid.ConvertPivotToGrid();
            });

            // InitGrid runs before the first load so the pivot fields already exist when data is
            // bound to them.
            _Grid.InitGrid();
            _ReloadData.Invoke();
            _Search.RefreshData += delegate(object sender, EventArgs e)
            {
                _ReloadData.Invoke();
            };

            // A click in a column named checked, in any letter case, flips that row's boolean and
            // commits it with UpdateCurrentRow. Setting Handled marks the click as processed by
            // this handler.
            _Grid.GetGridView().RowCellClick += delegate(object sender, RowCellClickEventArgs e)
            {
                DataRow _Row = _Grid.GetGridView().GetDataRow(e.RowHandle);
                if (_Row != null)
                {
                    if (string.Compare(e.Column.FieldName, "checked", true) == 0)
                    {
                        _Row["checked"] = !Convert.ToBoolean(_Row["checked"]);
                        _Grid.GetGridView().UpdateCurrentRow();

                        e.Handled = true;
                    }
                }
            };

            _Grid.GetGridView().DoubleClick += delegate(object sender, EventArgs e) 
            {
                DataRow _Row = _Grid.GetGridView().GetDataRow(_Grid.GetGridView().FocusedRowHandle);
                if (_Row != null)
                {
                    string _TranCode = _Row[0].ToString();
                    if (!string.IsNullOrEmpty(_TranCode))
                    {
                    }
                }
            };

            // The key handler does nothing. The last callback converts the pivot to the grid again
            // whenever GridReport.OnShowForm invokes it.
            GridReport.OnShowForm(pCaption, _Grid, _Search, false, false, false, delegate(KeyEventArgs pEvent)
            {
            }, delegate()
            {
                _Grid.ConvertPivotToGrid();
            });
        }
        #endregion
        
        #region ----- Overrides -----
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        public override void PrintPreview(bool pPreview)
        {
        }

        /// <summary>
        /// Export always uses the data-aware type, whatever pType is passed.
        /// </summary>
        public override void ExportExcel(string pSheetName = "", DevExpress.Export.ExportType pType = DevExpress.Export.ExportType.Default)
        {
            base.ExportExcel(pSheetName, DevExpress.Export.ExportType.DataAware);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }

}
