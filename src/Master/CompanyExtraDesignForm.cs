/*
 * Edits the extra-field list stored in CompanyExtraList for one company type through an editable
 * grid. The constructor styles the grid and adds four bound columns. LoadData then records the
 * type and binds that type's rows, ordered by cel_index, as a DataView. Save calls SaveData, which
 * rewrites the type's rows in one transaction, and closes with OK only on success, while Close
 * returns Cancel. LoadData must run before saving, because SaveData reads both Type and the grid's
 * DataView.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SeasonWorkshopCore;
using SeasonWorkshopCore.Database;
using SeasonWorkshopCore.General;
using DevExpress.Data;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Controls;

namespace rental.Master
{
    public partial class CompanyExtraDesignForm : Form
    {
        public CompanyExtraDesignForm()
        {
            InitializeComponent();
            Common.SetApperance(aMainGridView, this.Font);
            InitGrid();
        }
        public void InitGrid() {
            // The field names given here must match the CompanyExtraList columns that LoadData
            // selects, or the cells stay empty and SaveData's row lookups fail.
            Common.AddNewColumn(aMainGridView, "Key", "cel_key", 120, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
            Common.AddNewColumn(aMainGridView, "Index", "cel_index", 60, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
            Common.AddNewColumn(aMainGridView, "Caption", "cel_caption", 200, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
            Common.AddNewColumn(aMainGridView, "Type", "cel_type", 60, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);

            // The designer leaves the view non-editable, so editing and the bottom new-item row
            // are switched on here, after the columns exist.
            aMainGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            aMainGridView.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
            aMainGridView.OptionsBehavior.Editable = true;
        }
        public void LoadData(CompanyType pCompanyType)
        {
            // Kept for SaveData, which deletes and inserts rows under this same type value.
            Type = pCompanyType;

            DataTable aDataTable = Common.DBController.Fill(string.Format("select * from CompanyExtraList where cel_comp_type = {0} order by cel_index", (int)pCompanyType));
            // These defaults mean rows added through the new-item row bring empty strings and
            // zeros into the insert parameters instead of DBNull.
            aDataTable.Columns["cel_key"].DefaultValue = "";
            aDataTable.Columns["cel_index"].DefaultValue = 0;
            aDataTable.Columns["cel_caption"].DefaultValue = "";
            aDataTable.Columns["cel_type"].DefaultValue = 0;
            // Binding a DataView lets SaveData read rows back through the same cast, including
            // rows the user has added.
            aMainGrid.DataSource = new DataView(aDataTable);
        }
        public bool SaveData()
        { 
            bool Result = false;
            // The old list for this type is deleted before any insert, so saving replaces the
            // whole list rather than merging. If the delete fails, nothing is inserted and false
            // is returned without a message. Delete and inserts share one connection and one
            // transaction, so a failed insert brings the old list back.
            IDisposable aConnection = Common.DBController.Open();
            Common.DBController.ExecuteQuery("begin transaction");
            Result = Common.DBController.ExecuteQuery(string.Format("delete from CompanyExtraList where cel_comp_type = {0}", (int)Type));
            if (Result)
            {
                string aString = @"INSERT INTO [CompanyExtraList]
                                       ([cel_comp_type]
                                       ,[cel_key]
                                       ,[cel_index]
                                       ,[cel_caption]
                                       ,[cel_type])
                                 VALUES
                                       (@1
                                       ,@2
                                       ,@3
                                       ,@4
                                       ,@5)";
                DataView aTable = aMainGrid.DataSource as DataView;
                foreach (DataRowView aRow in aTable)
                {
                    // A row is skipped only when both key and caption are empty. For example, key
                    // "" with caption "" is dropped, while key "A" with caption "" is inserted.
                    if (string.IsNullOrEmpty(aRow["cel_key"].ToString()) && string.IsNullOrEmpty(aRow["cel_caption"].ToString()))
                    {
                    }
                    else
                    {
                        CommandInfo aInfo = new CommandInfo(aString, SeasonWorkshopCore.Database.CommandType.Text, true);
                        aInfo.AddParameter("@1", DbType.Int32, (int)Type);
                        aInfo.AddParameter("@2", DbType.String, aRow["cel_key"]);
                        aInfo.AddParameter("@3", DbType.Int32, aRow["cel_index"]);
                        aInfo.AddParameter("@4", DbType.String, aRow["cel_caption"]);
                        aInfo.AddParameter("@5", DbType.Int32, aRow["cel_type"]);
                        Result = Common.DBController.Execute(aInfo);
                        // The first failing insert shows its error and stops the loop, leaving
                        // Result false so that the transaction is rolled back.
                        if (!Result)
                        {
                            Common.ShowMessage("Error: " + aInfo.ErrorMessage, SeasonWorkshopCore.General.Message.MessageType.Confirm);
                            break;
                        }
                    }
                }
            }
            // If every row is skipped, Result still holds the delete's outcome, so the commit
            // leaves this type with an empty list.
            Common.DBController.ExecuteQuery(Result ? "commit transaction" : "rollback transaction");
            aConnection.Dispose();
            return Result;
        }
        /// <summary>
        /// Defaults to Customer until LoadData replaces it.
        /// </summary>
        public CompanyType Type = CompanyType.Customer;
        private void aClose_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes a form shown with ShowDialog and returns this value to
            // the caller.
            DialogResult = DialogResult.Cancel;
        }

        private void aSave_Click(object sender, EventArgs e)
        {
            // On failure the form stays open with the user's edits intact, so the save can be
            // retried.
            if (SaveData())
            {
                DialogResult = DialogResult.OK;
            }
        }
    }
}
