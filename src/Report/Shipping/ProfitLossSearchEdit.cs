/*
 * Search bar for the profit and loss grid. It exposes the chosen date range, date column, paid
 * status, payment direction and company category as properties, and raises RefreshData when the
 * search button is clicked. The constructor fills the company and date-column lists right after
 * the designer layout is built, so a selection exists before any property is read.
 */
using System;
using System.Data;
using System.Windows.Forms;

using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using rental.AutoCode;

using memdb;
using memdb.data;
using memdb.internals;

namespace rental.Report.Shipping
{
    public partial class ProfitLossSearchEdit : UserControl
    {
        /// <summary>
        /// Because RefreshData starts with an empty handler, it can be raised even when nothing has
        /// subscribed.
        /// </summary>
        public event EventHandler RefreshData = delegate(object sender, EventArgs e) { };

        public ProfitLossSearchEdit()
        {
            InitializeComponent();
            LoadCompany();
        }

        /// <summary>
        /// CompType casts the row ids -1 to 7 straight to CompanyType, so these ids must stay in
        /// step with that enum's values. The -1 row is the first entry, ahead of the company types.
        /// </summary>
        public void LoadCompany()
        {
            DataTable _DataTable = new DataTable();
            _DataTable.Columns.Add("_auto_id", typeof(long));
            _DataTable.Columns.Add("name", typeof(string));

            _DataTable.Rows.Add(-1L, "所有");
            _DataTable.Rows.Add(0L, Common.GetCompanyCaption(CompanyType.Shipping));
            _DataTable.Rows.Add(1L, Common.GetCompanyCaption(CompanyType.Cargo));
            _DataTable.Rows.Add(2L, Common.GetCompanyCaption(CompanyType.Import));
            _DataTable.Rows.Add(3L, Common.GetCompanyCaption(CompanyType.Export));
            _DataTable.Rows.Add(4L, Common.GetCompanyCaption(CompanyType.Agent));
            _DataTable.Rows.Add(5L, Common.GetCompanyCaption(CompanyType.Customer));
            _DataTable.Rows.Add(6L, Common.GetCompanyCaption(CompanyType.Supplier));
            _DataTable.Rows.Add(7L, Common.GetCompanyCaption(CompanyType.Others));

            aCompany.DataSource = new DataView(_DataTable);
            aCompany.ValueMember = "_auto_id";
            aCompany.DisplayMember = "name";

            // Each Key is a qualified SQL column. DateField returns it and ProfitLossGridReport
            // puts it into its where clause, so each Key must name a table that the query joins.
            aDateSelection.Items.Add(new KeyPair() { Key = "ShippingTranPayment.tranp_pay_date", Caption = "付款日期" });
            aDateSelection.Items.Add(new KeyPair() { Key = "ShippingTran.tran_date", Caption = "開單日期" });
            aDateSelection.Items.Add(new KeyPair() { Key = "Invoice.inv_date", Caption = "發票日期" });
            aDateSelection.Items.Add(new KeyPair() { Key = "ShippingTran.tran_lading_date", Caption = "船到日期" });
            aDateSelection.Items.Add(new KeyPair() { Key = "ShippingTran.tran_car_date", Caption = "交單日期" });

            // Selecting the first entry ensures DateField never reads Key from a null selection.
            aDateSelection.SelectedIndex = 0;
        }

        #region ----- Properties -----
        public string Message1
        {
            get { return aMessage1.Text; }
            set { aMessage1.Text = value; }
        }

        public string Message2
        {
            get { return aMessage2.Text; }
            set { aMessage2.Text = value; }
        }

        public string DateField
        {
            get { return ((KeyPair)aDateSelection.SelectedItem).Key; }
        }

        public bool PanelPaymentVisible
        {
            get { return aPanelPayment.Visible; }
            set { aPanelPayment.Visible = value; }
        }

        public string DateCaption
        {
            get { return aDateCaption.Text; }
            set { aDateCaption.Text = value; }
        }

        public DateTime DateStart
        {
            get { return aDateRange.DateStart; }
            set { aDateRange.DateStart = value; }
        }

        public DateTime DateEnd
        {
            get { return aDateRange.DateEnd; }
            set { aDateRange.DateEnd = value; }
        }

        public int PayStatus
        {
            // EditValue is unboxed straight to int, so it must hold a boxed int. The designer
            // items are -1, 1 and 0, and ProfitLossGridReport treats -1 as no filter.
            get { return (int)aStatus.EditValue; }
            set { aStatus.EditValue = value; }
        }

        public int PayInOut
        {
            get { return (int)aPayInOut.EditValue; }
            set { aPayInOut.EditValue = value; }
        }

        public CompanyType CompType
        {
            // Common.GetComboID is passed -1 as its second argument, which matches the id of the
            // first company row.
            get { return (CompanyType)Common.GetComboID(aCompany, -1); }
        }


        #endregion
        #region ----- Events -----
        private void aSearch3_Click(object sender, EventArgs e)
        {
            RefreshData(this, new EventArgs());
        }
        #endregion
    }
}
