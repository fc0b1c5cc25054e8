/*
 * Collects the invoice date range for printing a group invoice and shows the company it is for.
 * The constructor defaults the range to the whole month of the database's current date. The caller
 * sets CompanyAutoID and GroupAutoID before showing the form, because OnShown appends the group
 * caption to the company text only once. OK checks the range before it closes the dialog.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace rental.General
{
    /// <summary>
    /// Dialog for the group invoice: shows the company and asks for the invoice date range
    /// (default: the current month of the database date). OK closes it with DialogResult.OK.
    /// </summary>
    public class InvoiceDateRangeForm : Form
    {
        private Label aCompanyCaption;
        private Label aCompany;
        private Label aDateCaption;
        private DateRangeEdit aDateRange;
        private Button aOK;
        private Button aCancel;
        /// <summary>
        /// Stays -1 until a caller sets CompanyAutoID, and the company label stays empty until
        /// then.
        /// </summary>
        private long _CompanyAutoID = -1;

        public InvoiceDateRangeForm()
        {
            InitializeComponent();
            // The date comes from the database controller, not the local clock.
            DateTime _Today = Common.DBController.GetSystemDateTime().Date;
            DateFrom = new DateTime(_Today.Year, _Today.Month, 1);
            // The last day of the month is the first of next month minus one day: a 30-day month
            // gives day 1 to day 30, and February gives day 28 or 29.
            DateTo = DateFrom.AddMonths(1).AddDays(-1);
        }

        /// <summary>
        /// The company type of the company (CompanyType value); shown after its name.
        /// </summary>
        public long GroupAutoID { get; set; }

        public long CompanyAutoID
        {
            get { return _CompanyAutoID; }
            set
            {
                _CompanyAutoID = value;
                // Looks up one company's code and name. With no matching row the label stays
                // empty, which also stops OnShown from appending the caption.
                DataTable _Table = Common.DBController.Fill(string.Format("select comp_code, comp_name from Company where _auto_id = {0}", value));
                aCompany.Text = _Table.Rows.Count > 0 ? string.Format("{0} {1}", _Table.Rows[0]["comp_code"], _Table.Rows[0]["comp_name"]) : "";
            }
        }

        public DateTime DateFrom
        {
            // Only the date part is returned, so a time held in the editor never affects the check
            // in aOK_Click.
            get { return aDateRange.DateStart.Date; }
            set { aDateRange.DateStart = value; }
        }

        public DateTime DateTo
        {
            get { return aDateRange.DateEnd.Date; }
            set { aDateRange.DateEnd = value; }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The default GroupAutoID of 0 passes this test; only a negative value or an unknown
            // company skips the caption.
            if (GroupAutoID >= 0 && aCompany.Text != "")
                aCompany.Text = string.Format("{0} ({1})", aCompany.Text, Common.GetCompanyCaption((CompanyType)GroupAutoID));
        }

        private void aOK_Click(object sender, EventArgs e)
        {
            // Equal dates are allowed as a one-day range. Only a start after the end is refused,
            // and the dialog stays open.
            if (DateFrom > DateTo)
            {
                Common.ShowMessage("日期範圍不正確！", SeasonWorkshopCore.General.Message.MessageType.Error);
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void InitializeComponent()
        {
            this.aCompanyCaption = new Label();
            this.aCompany = new Label();
            this.aDateCaption = new Label();
            this.aDateRange = new DateRangeEdit();
            this.aOK = new Button();
            this.aCancel = new Button();
            this.SuspendLayout();

            this.aCompanyCaption.Location = new Point(12, 15);
            this.aCompanyCaption.Size = new Size(90, 25);
            this.aCompanyCaption.Text = "公司:";

            this.aCompany.Location = new Point(105, 15);
            this.aCompany.Size = new Size(330, 25);

            this.aDateCaption.Location = new Point(12, 50);
            this.aDateCaption.Size = new Size(90, 25);
            this.aDateCaption.Text = "發票日期:";

            this.aDateRange.Location = new Point(105, 47);
            this.aDateRange.Size = new Size(253, 59);

            this.aOK.Location = new Point(240, 120);
            this.aOK.Size = new Size(95, 32);
            this.aOK.Text = "確定";
            this.aOK.Click += new EventHandler(this.aOK_Click);

            this.aCancel.DialogResult = DialogResult.Cancel;
            this.aCancel.Location = new Point(340, 120);
            this.aCancel.Size = new Size(95, 32);
            this.aCancel.Text = "取消";

            this.AcceptButton = this.aOK;
            this.CancelButton = this.aCancel;
            this.ClientSize = new Size(450, 165);
            this.Controls.AddRange(new Control[] { this.aCompanyCaption, this.aCompany, this.aDateCaption, this.aDateRange, this.aOK, this.aCancel });
            this.Font = Common.GetFont(10.5F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "列印群組發票";
            this.ResumeLayout(false);
        }
    }
}
