/*
 * Shows the extra fields defined for a company type as a two-column caption and value grid, and
 * loads and saves their values for one company. InitExtra reads the field definitions into a
 * DataTable. It binds the grid to one view of that table and keeps a second view sorted by key, so
 * both views edit the same rows. LoadData fills values through the sorted view, and SaveData walks
 * the grid's view, updating or inserting one CompanyExtra row per field. The needed order is
 * constructor, InitExtra, LoadData, then SaveData.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using memdb;
using SeasonWorkshopCore;
using DevExpress.Data.Filtering;

namespace rental.Master
{
    public partial class CompanyExtraGrid : UserControl
    {
        /// <summary>
        /// Set by InitExtra; its int value filters CompanyExtraList by cel_comp_type.
        /// </summary>
        public CompanyType Type = CompanyType.Customer;
        /// <summary>
        /// Stays -1 until LoadData sets it; SaveData sends it as cex_comp_auto_id on inserts.
        /// </summary>
        public long CompanyAutoID = -1;

        /// <summary>
        /// Sorted on cel_key so Find can locate a field row by key; null until InitExtra.
        /// </summary>
        System.Data.DataView _MainDataView = null;

        public CompanyExtraGrid()
        {
            InitializeComponent();

            Common.SetApperance(aMainGridView, this.Font);

            // Columns are created here, before any data is bound; InitExtra relies on the
            // cel_caption column existing when it sets that column's width.
            this.InitGrid();
        }

        #region Init
        public void InitGrid()
        {
            Common.AddNewColumn(aMainGridView, "名稱", "cel_caption", 150, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
            Common.AddNewColumn(aMainGridView, "內容", "value", 200, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);

            // The rows are fixed to the field definitions: no adding and no new-item row. Editable
            // is turned on here even though the designer sets it off.
            aMainGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            aMainGridView.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.None;
            aMainGridView.OptionsBehavior.Editable = true;
            // The caption column cannot take focus, so only the value cell is edited.
            aMainGridView.Columns["cel_caption"].OptionsColumn.AllowFocus = false;
            aMainGridView.Columns["cel_caption"].OptionsColumn.AllowMove = false;
            aMainGridView.Columns["cel_caption"].OptionsColumn.AllowShowHide = false;
            aMainGridView.Columns["cel_caption"].OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;

            aMainGridView.Columns["value"].OptionsColumn.AllowMove = false;
            aMainGridView.Columns["value"].OptionsColumn.AllowShowHide = false;
            aMainGridView.Columns["value"].OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
        }

        public void InitExtra(CompanyType pType)
        {
            this.Type = pType;

            // Fields are listed in cel_index order, which is the order the grid shows.
            System.Data.DataTable tDataTable = Common.DBController.Fill(string.Format(@"select CompanyExtraList.* from CompanyExtraList where cel_comp_type = {0} order by cel_index", (int)pType));
            // These two columns are not in CompanyExtraList. A default of -1 marks a field that
            // has no stored row, which SaveData inserts.
            tDataTable.Columns.Add("value", typeof(string));
            tDataTable.Columns.Add("cex_auto_id", typeof(long));
            tDataTable.Columns["value"].DefaultValue = "";
            tDataTable.Columns["cex_auto_id"].DefaultValue = -1;
            this._MainDataView = new DataView(tDataTable);
            this._MainDataView.Sort = "cel_key";

            // The grid gets its own unsorted view, so it keeps the cel_index order while
            // _MainDataView stays sorted for key lookups.
            this.aMainGrid.DataSource = new System.Data.DataView(tDataTable);

            this.aMainGridView.BestFitColumns();
            this.aMainGridView.Columns["cel_caption"].Width = 200;
            this.aMainGridView.Columns["cel_caption"].OptionsColumn.FixedWidth = true;
        }

        public int GetRowCount()
        {
            // Returns 0 before InitExtra binds a data source.
            int rValue = 0;
            System.Data.DataView tDataView = this.aMainGrid.DataSource as System.Data.DataView;
            if (tDataView != null)
            {
                rValue = tDataView.Count;
            }
            return rValue;
        }


        public void ClearData()
        {
            // Wrapping the loop in Begin/EndDataUpdate lets the grid refresh once instead of once
            // per row.
            this.aMainGridView.BeginDataUpdate();

            System.Data.DataView tDataView = this.aMainGrid.DataSource as System.Data.DataView;
            if (tDataView != null)
            {
                // Ids are kept, so a later SaveData overwrites the stored values with empty
                // strings rather than inserting.
                foreach (DataRowView tRow in tDataView)
                {
                    tRow["value"] = "";
                }
            }

            this.aMainGridView.EndDataUpdate();
        }


        /// <summary>
        /// Needs InitExtra first, since _MainDataView is null until then. Fields with no stored row
        /// start empty with a cex_auto_id of -1, whatever company was loaded before.
        /// </summary>
        public void LoadData(long pCompanyAutoID)
        {
            this.aMainGridView.BeginDataUpdate();

            this.CompanyAutoID = pCompanyAutoID;
            // As in ClearData, with the ids reset too.
            System.Data.DataView tDataView = this.aMainGrid.DataSource as System.Data.DataView;
            if (tDataView != null)
            {
                foreach (DataRowView tRow in tDataView)
                {
                    tRow["cex_auto_id"] = -1;
                    tRow["value"] = "";
                }
            }



            // Stored rows whose key is not among this type's fields give a Find result of -1 and
            // are skipped.
            DataTable tDataTable = Common.DBController.Fill(string.Format(@"select CompanyExtra.* from CompanyExtra where cex_comp_auto_id = {0}", pCompanyAutoID));
            foreach (DataRow tDataRow in tDataTable.Rows)
            {
                long tAutoID = Convert.ToInt64(main.GetValue(tDataRow, "_auto_id", -1));

                string tCELKey = tDataRow["cex_cel_key"].ToString();
                string tCELValue = tDataRow["cex_cel_value"].ToString();

                // For example, a stored cex_cel_key matching one field's cel_key gives that row's
                // index in the sorted view, and the write shows in the grid through the shared
                // table.
                int tFindIndex = this._MainDataView.Find(tCELKey);
                if (tFindIndex >= 0)
                {
                    this._MainDataView[tFindIndex]["cex_auto_id"] = tAutoID;
                    this._MainDataView[tFindIndex]["value"] = tCELValue;
                }
            }

            this.aMainGridView.EndDataUpdate();
        }

        public bool SaveData()
        {
            bool rValue = false;

            // Commits any cell still being edited, so the loop reads the typed value.
            this.aMainGridView.CloseEditor();
            this.aMainGridView.UpdateCurrentRow();

            System.Data.DataView tDataView = this.aMainGrid.DataSource as System.Data.DataView;
            if (tDataView != null)
            {
                foreach (DataRowView tRow in tDataView)
                {
                    long tAutoID = Convert.ToInt64(main.GetValue(tRow.Row, "cex_auto_id", -1));
                    string tCELKey = tRow["cel_key"].ToString();
                    string tValue = tRow["value"].ToString();

                    string tSQLCommand = "";
                    // For example, an id of 12 gives the UPDATE, which uses only @0 and @3. An id
                    // of -1 gives the INSERT, which uses @1 to @3. All four parameters are added
                    // in both cases.
                    if(tAutoID > 0)
                    {
                        tSQLCommand = @"UPDATE [CompanyExtra]
                                   SET [cex_cel_value] = @3
                                 WHERE _auto_id = @0";
                    }
                    else
                    {
                        tSQLCommand = @"INSERT INTO [CompanyExtra]
                                       ([cex_comp_auto_id]
                                       ,[cex_cel_key]
                                       ,[cex_cel_value])
                                 VALUES
                                       (@1
                                       ,@2
                                       ,@3)";
                    }

                    var tCommandInfo = new SeasonWorkshopCore.Database.CommandInfo(tSQLCommand, SeasonWorkshopCore.Database.CommandType.Text, tAutoID == -1);
                    tCommandInfo.AddParameter("@0", DbType.Int64, tAutoID);
                    tCommandInfo.AddParameter("@1", DbType.Int64, CompanyAutoID);
                    tCommandInfo.AddParameter("@2", DbType.String, tCELKey);
                    tCommandInfo.AddParameter("@3", DbType.String, tValue);

                    // Only the last statement's result is kept, so the return value reflects the
                    // last field. It is false when there is no data source or no rows. An inserted
                    // row keeps its new id, so the next save updates it.
                    rValue = Common.DBController.Execute(tCommandInfo);
                    // Only a row that started at -1 gets the new id.
                    if (rValue && tAutoID == -1) tRow["cex_auto_id"] = tCommandInfo.ResultAutoID;
                }

            }

            return rValue;
        }


        #endregion
    }
}
