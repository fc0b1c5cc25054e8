/*
 * Builds a menu of payment and receivable actions for one group, identified by GroupAutoID and the
 * Type field. Callers set both, then call LoadButtion with a caption. Each button opens an invoice
 * or expense form from rental.Master, passing the group id and Type through, and each button's
 * permission key is built from the same two values.
 */
using System;
using System.Windows.Forms;

using SeasonWorkshopCore.Database;

using memdb.controls;


namespace rental.Menu
{
    public partial class GroupItemMenuForm : menuform
    {

        public EventType Type = EventType.Flat;


        public GroupItemMenuForm()
        {
            InitializeComponent();
        }


        public void LoadButtion(string pCaption)
        {
            string typestr = Type.ToString().ToLower();

            // Computed once when LoadButtion runs, so GroupAutoID and Type must be set before the
            // call. For example, Type Flat with GroupAutoID 12 gives flat-group-12, and the pay
            // button checks flat-group-12-pay-add-only.
            string code_base = typestr + "-group-" + GroupAutoID.ToString();

            this.AddButton("繳款", "money", Keys.F2, 1, (sender, e) =>
            {

                bool _Save = rental.Master.InvoiceEdit.ShowEditForm(null, GroupAutoID, -1, Type);

                if (_Save)
                {
                }

            }, null, Common.CheckUserKey(code_base + "-pay-add-only"));

            this.AddButton("繳款記錄", "card", Keys.F3, 1, (sender, e) =>
            {
                // Listing titles are built from the form's Text with 項目 removed, while the F6
                // button caption is built from pCaption.
                e.Args = new rental.Master.InvoiceEdit.InvoiceArgs(this.Text.Replace("項目", "") + "繳款記錄", GroupAutoID, -1, true, ExpenseType.Normal);
                rental.Master.InvoiceEdit.OnShowListing(sender, e, Type);
            }, null, Common.CheckUserKey(code_base + "-pay"));

            this.AddButtonSpace(1);

            this.AddButton("加入應收費用", "money", Keys.F5, 1, (sender, e) =>
            {
                rental.Master.ExpenseEdit.ShowAddNewRecord(rental.Master.ExpenseGridControl.GetNewRowByEmpty(), GroupAutoID, Type, true, ExpenseType.Normal);
            }, null, Common.CheckUserKey(code_base + "-exp-add-only"));

            this.AddButton(pCaption.Replace("項目", "") + "應收", "card", Keys.F6, 1, (sender, e) =>
            {
                e.Args = new rental.Master.InvoiceEdit.InvoiceArgs(this.Text.Replace("項目", "") + "應收", GroupAutoID, -1, true, ExpenseType.Normal);
                rental.Master.ExpenseEdit.OnShowListing(sender, e, Type);
            }, null, Common.CheckUserKey(code_base + "-exp"));

            this.AddButtonSpace(1);

            this.AddButton("退出", "cancel", Keys.F12, 1, (sender, e) =>
            {
                this.Close();
            }, null, true);

            this.RefreshButton();
        }

        public long GroupAutoID { get; set; }
    }

}
