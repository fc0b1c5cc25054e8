/*
 * Builds a fixed report menu of four report buttons on F1 to F4, each checked against its own
 * report- permission key, plus an exit button on F12 that passes true in place of a permission
 * check.
 */
using System.Windows.Forms;

using SeasonWorkshopCore.Database;

using memdb.controls;


namespace rental.Menu
{
    public partial class ReportMenuForm : menuform
    {

        public ReportMenuForm()
        {
            InitializeComponent();

            #region Mini Store

            this.AddButton("迷你倉合約報表", "design", Keys.F1, 1, (sender2, e2) =>
            {
                // Each handler passes the clicked button's Caption to the report, so changing a
                // button's caption changes the title the report receives.
                rental.Report.FlatSummaryReport.OnShowForm(((button)sender2).Caption);
            }, null, Common.CheckUserKey("report-flatsum"));

            this.AddButton("迷你倉繳款報表", "design", Keys.F2, 1, (sender2, e2) =>
            {
                rental.Report.FlatPaymentGridReport.OnShowForm(((button)sender2).Caption);
            }, null, Common.CheckUserKey("report-payment"));

            this.AddButton("迷你倉欠租報表", "design", Keys.F3, 1, (sender2, e2) =>
            {
                rental.Report.FlatOutstandingGridReport.OnShowForm(((button)sender2).Caption);
            }, null, Common.CheckUserKey("report-outstanding"));

            this.AddButton("迷你倉應收賬款報表", "design", Keys.F4, 1, (sender2, e2) =>
            {
                rental.Report.FlatAgingGridReport.OnShowForm(((button)sender2).Caption);
            }, null, Common.CheckUserKey("report-aging"));

            #endregion

            this.AddButtonSpace(5);

            this.AddButton("退出", "cancel", Keys.F12, 1, (sender, e) =>
            {
                this.Close();
            }, null, true);

            // Runs after every button has been added.
            this.RefreshButton();
        }



        void OnExit(object sender, ButtonClickArgs e)
        {
            this.Close();
        }
    }
}
