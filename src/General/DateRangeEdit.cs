/*
 * Combines two DateSelectionEdit controls into a start date and an end date, exposing each as its
 * own property. A change in either control is raised again as one DateChanged event, with this
 * control as sender.
 */
using System;
using System.Windows.Forms;

namespace rental.General
{
    public partial class DateRangeEdit : UserControl
    {
        public DateRangeEdit()
        {
            InitializeComponent();
        }
        public DateTime DateStart
        {
            get { return aDateStart.Date;}
            set { aDateStart.Date = value;}
        }
        public DateTime DateEnd
        {
            get { return aDateEnd.Date; }
            set { aDateEnd.Date = value; }
        }
        /// <summary>
        /// Starts with an empty delegate, so raising it needs no null check even when nothing has
        /// subscribed.
        /// </summary>
        public event EventHandler DateChanged = delegate { };
        private void aDateStart_DateChanged(object sender, EventArgs e)
        {
            DateChanged(this, new EventArgs());
        }

        private void aDateEnd_DateChanged(object sender, EventArgs e)
        {
            DateChanged(this, new EventArgs());
        }

    }
}
