/*
 * Pairs a date editor with a check box: while the box is unchecked the date is read-only, and
 * checking it makes the date editable. Both a check change and a date change raise DataChanged.
 * Value reads and writes only the date part, dropping any time of day.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CorpWSControl;
using memdb;
using EvlaVia.Common;

namespace rental.General
{
	public partial class DateEdit : UserControl
	{
		public DateEdit()
		{
			InitializeComponent();
		}
		private void DateEdit_FontChanged(object sender, EventArgs e) 
		{
		}
		private void aChecked_CheckedChanged(object sender, EventArgs e)
		{
			RefreshDate();
            DataChanged(this, new EventArgs());
		}
		public event EventHandler DataChanged = delegate { };
		public DateTime Value
		{
            get{return aDate.DateTime.Date;}
			set
			{
				aDate.DateTime = value.Date;
			}
		}
		public bool ShowCheckBox
		{
			get{return _CheckVisible;}
			set
			{
				aChecked.Visible = value;
				_CheckVisible = value;
			}
		}
		private bool _CheckVisible = true;
		public void RefreshDate( )
		{
            // The editable state always follows the check box. Once the control sits on a form,
            // that form and the child controls are passed to main.AddHighlight.
            aDate.ReadOnly = !aChecked.Checked;
			if (this.FindForm() != null)main.AddHighlight( this.FindForm() , this.Controls);
		}

		public bool Checked { get { return aChecked.Checked; } set { aChecked.Checked = value; } }

        private void aDate_Click(object sender, EventArgs e)
        {

        }

        private void aDate_Properties_Popup(object sender, EventArgs e)
        {
            // Opening the popup on a read-only date first sets Checked, which through
            // aChecked_CheckedChanged makes the editor writable, and then calls ShowPopup.
            if (aDate.ReadOnly)
            {
                Checked = true;
                aDate.ShowPopup();
            }
        }
        private void aDate_EditValueChanged(object sender, EventArgs e)
        {
            DataChanged(this, new EventArgs());
        }

    }

}
