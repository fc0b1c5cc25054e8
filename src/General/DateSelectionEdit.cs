/*
 * A date picker with previous, today and next buttons. Each button writes aDate, whose
 * EditValueChanged then raises DateChanged, so button clicks and typed edits notify the same way.
 */
using System;
using System.Windows.Forms;

namespace rental.General
{
    //共用控件:日期控件
    public partial class DateSelectionEdit : UserControl
    {
        public DateSelectionEdit()
        {
            InitializeComponent();
        }
        //控件事件=====大類==================================================================
        private void aPrevious_Click(object sender, EventArgs e)
        {
            // Moves back one day from the current value; the same applies to aNext, which moves
            // forward one day. Focus returns to the date box afterwards.
            aDate.DateTime = aDate.DateTime.AddDays(-1);
            aDate.Focus();
        }
        private void aToday_Click(object sender, EventArgs e)
        {
            // Today comes from Common.DBController.GetSystemDateTime rather than the local clock,
            // with the time part dropped.
            aDate.DateTime = Common.DBController.GetSystemDateTime().Date;
            aDate.Focus();
        }
        private void aNext_Click(object sender, EventArgs e)
        {
            aDate.DateTime = aDate.DateTime.AddDays(1);
            aDate.Focus();
        }
        public event EventHandler DateChanged = delegate { };
        public DateTime Date
        {
            get { return aDate.DateTime.Date; }
            set
            {
                aDate.DateTime = value.Date;
            }
        }

        private void aDate_EditValueChanged(object sender, EventArgs e)
        {
            DateChanged(this, new EventArgs());
        }
    }
}
