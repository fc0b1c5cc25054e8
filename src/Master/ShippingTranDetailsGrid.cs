/*
 * Shows and edits the goods lines of one shipment in a grid bound to a DataView over a DataTable
 * read from ShippingTranDetails. The constructor builds the columns and cell editors, InitData
 * fills the product and unit lookups, and LoadData binds the lines of one shipment. Cell edits
 * fill in product names, prices and net weights, then raise ValueChanged so the owner can call
 * GetTotal and GetValueList. The delete button only queues database ids in _DeletedList; SaveData
 * first runs those deletes, then inserts or updates every stored line, renumbering trand_index.
 * InitCopy resets every id to -1, so the next SaveData writes all lines as new rows.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraEditors.Repository;
using rental.General;
using SeasonWorkshopCore.General;
using Message = SeasonWorkshopCore.General.Message;


// FOR SHIPPING TRAN DETAILS (GOODS) LISTING

namespace rental.Master
{
    /// <summary>
    /// Goods lines of one shipment (table ShippingTranDetails), edited in the cells. Deletions
    /// are only queued here and reach the database in SaveData. Rows with an _auto_id of -1 are
    /// inserted on save, so the same lines can be saved into a copy of the shipment.
    /// </summary>
    public class ShippingTranDetailsGrid : UserControl, ShippingTranEdit.IShippingGrid
    {
        /// <summary>
        /// Its DataSource is the DataView set by LoadData; every other method reads it back with
        /// "as DataView" and returns false, 0 or an empty list when it is not set yet.
        /// </summary>
        private DevExpress.XtraGrid.GridControl aMainGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView aMainGridView;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit aQtyEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit aPriceEdit;
        /// <summary>
        /// Shared by the weight-per-piece and net-weight columns, so both use the same n3 mask.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit aWeightEdit;
        /// <summary>
        /// Stores the product _auto_id in the cell but shows pro_code; CellValueChanged also uses
        /// it to find the picked product's row.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit aProductEdit;
        private DevExpress.XtraGrid.Views.Grid.GridView aProductLookupEditView;
        /// <summary>
        /// Unit and weight lookups both read Listings and differ only in the lst_type filter used
        /// in InitData.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit aUnitLookupEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit aWeightLookupEdit;
        /// <summary>
        /// Button editor of the "delete" column; its ButtonClick runs aDeleteEdit_ButtonClick.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit aDeleteEdit;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Raised after a cell value changes (e is the grid's CellValueChangedEventArgs) and after
        /// a line is deleted, so the owner can refresh its totals and sub-number list.
        /// </summary>
        public event EventHandler ValueChanged = delegate { };

        /// <summary>
        /// InitializeComponent must run first because it creates the view and editors that
        /// SetApperance and InitGrid configure. Lookup data is not loaded here, so InitData has to
        /// be called before products or units can be picked.
        /// </summary>
        public ShippingTranDetailsGrid()
        {
            InitializeComponent();
            Common.SetApperance(aMainGridView, this.Font);
            InitGrid();
        }

        private void InitGrid()
        {
            // InitializeComponent sets Editable to false; this turns cell editing back on once the
            // columns are set up.
            aMainGridView.OptionsBehavior.Editable = true;
            // With sorting off, the lines stay in the order LoadData reads them, by trand_index
            // and then _auto_id.
            aMainGridView.OptionsCustomization.AllowSort = false;

            // Each field name here must match a column of the table built in LoadData, or the grid
            // column shows no data.
            Common.AddNewColumn(aMainGridView, "子單號", "trand_subno", 100, FormatType.None, "", HorzAlignment.Near, false, false);
            Common.AddNewColumn(aMainGridView, "貨品編號", "trand_pro_auto_id", 100, FormatType.None, "", HorzAlignment.Near, false, false);
            Common.AddNewColumn(aMainGridView, "貨品(中文)", "trand_pro_name", 180, FormatType.None, "", HorzAlignment.Near, false, false);
            Common.AddNewColumn(aMainGridView, "貨品(英文)", "trand_pro_name2", 180, FormatType.None, "", HorzAlignment.Near, false, false);
            Common.AddNewColumn(aMainGridView, "件數", "trand_qty", 80, FormatType.Numeric, "n0", HorzAlignment.Far, false, false);
            Common.AddNewColumn(aMainGridView, "單位", "trand_unit_auto_id", 80, FormatType.None, "", HorzAlignment.Near, false, false);
            Common.AddNewColumn(aMainGridView, "件重", "trand_weight", 90, FormatType.Numeric, "n3", HorzAlignment.Far, true, false);
            Common.AddNewColumn(aMainGridView, "規格", "trand_weight_text", 100, FormatType.None, "", HorzAlignment.Near, false, false);
            Common.AddNewColumn(aMainGridView, "總凈重", "trand_total_weight", 100, FormatType.Numeric, "n3", HorzAlignment.Far, false, false);
            Common.AddNewColumn(aMainGridView, "重量單位", "trand_weight_auto_id", 80, FormatType.None, "", HorzAlignment.Near, false, false);
            Common.AddNewColumn(aMainGridView, "廠號", "trand_factory", 100, FormatType.None, "", HorzAlignment.Near, false, false);
            Common.AddNewColumn(aMainGridView, "貨值", "trand_amount", 100, FormatType.Numeric, "n3", HorzAlignment.Far, true, false);
            Common.AddNewColumn(aMainGridView, "貨值總額", "total_amount", 120, FormatType.Numeric, "n2", HorzAlignment.Far, false, false);

            // Holds only the delete button; the header is a single space so the column shows no
            // caption.
            Common.AddNewColumn(aMainGridView, " ", "delete", 60, FormatType.None, "", HorzAlignment.Near, false, false);

            // Editors are attached by field name after all columns exist; a misspelt name would
            // make the indexer return no column.
            aMainGridView.Columns["trand_pro_auto_id"].ColumnEdit = aProductEdit;
            aMainGridView.Columns["trand_qty"].ColumnEdit = aQtyEdit;
            aMainGridView.Columns["trand_unit_auto_id"].ColumnEdit = aUnitLookupEdit;
            aMainGridView.Columns["trand_weight"].ColumnEdit = aWeightEdit;
            // Net weight uses the weight editor too, so it can be typed over after
            // CellValueChanged computes it.
            aMainGridView.Columns["trand_total_weight"].ColumnEdit = aWeightEdit;
            aMainGridView.Columns["trand_weight_auto_id"].ColumnEdit = aWeightLookupEdit;
            aMainGridView.Columns["trand_amount"].ColumnEdit = aPriceEdit;
            aMainGridView.Columns["delete"].ColumnEdit = aDeleteEdit;

            // The total is an expression over qty and value, so it cannot be typed.
            aMainGridView.Columns["total_amount"].OptionsColumn.AllowEdit = false;

            // Columns shown in the product drop-down; the popup filters on typed text by
            // StartsWith.
            Common.AddNewColumn(aProductLookupEditView, "編號", "pro_code", 100, FormatType.None, "", HorzAlignment.Near, true, false);
            Common.AddNewColumn(aProductLookupEditView, "中文名稱", "pro_name", 200, FormatType.None, "", HorzAlignment.Near, true, false);
            Common.AddNewColumn(aProductLookupEditView, "英文名稱", "pro_name2", 200, FormatType.None, "", HorzAlignment.Near, true, false);
        }

        /// <summary>
        /// (Re)loads the lookups: products, count units and weight units. Also run when a product
        /// is saved elsewhere, so new products can be picked at once.
        /// </summary>
        public void InitData()
        {
            // Each call replaces the data sources with fresh DataViews, so reloading picks up rows
            // added since the last call.
            aProductEdit.DataSource = new DataView(Common.DBController.Fill("select * from Product order by pro_code"));
            // The ListingType value chooses which Listings rows serve as count units; the weight
            // lookup below uses UnitWeight instead.
            aUnitLookupEdit.DataSource = new DataView(Common.DBController.Fill(string.Format("select * from Listings where lst_type = {0} order by lst_index, lst_name", (int)ListingType.UnitCount)));
            aWeightLookupEdit.DataSource = new DataView(Common.DBController.Fill(string.Format("select * from Listings where lst_type = {0} order by lst_index, lst_name", (int)ListingType.UnitWeight)));
        }

        // 讀取資料
        public System.Collections.Generic.List<long> _DeletedList = new System.Collections.Generic.List<long>();

        /// <summary>
        /// Any unsaved edits and queued deletes of the previously loaded shipment are discarded.
        /// </summary>
        public void LoadData(long pShippingAutoID)
        {
            // Queued deletes belong to the previously loaded shipment, so they are dropped before
            // another one is bound.
            _DeletedList = new System.Collections.Generic.List<long>();

            // The sort order matches the one SaveData writes back, so reloading shows the lines as
            // they were saved.
            string lSql = string.Format(@"select ShippingTranDetails.* 
                                            from ShippingTranDetails
                                            where ShippingTranDetails.trand_tran_auto_id = {0}
                                            order by ShippingTranDetails.trand_index, ShippingTranDetails._auto_id
                                            ", pShippingAutoID);

            DataTable lTable = Common.DBController.Fill(lSql);
            // New lines all carry the id -1, so the id is not kept unique in memory.
            lTable.PrimaryKey = null;
            // Clearing all constraints also removes any unique constraint left on _auto_id, which
            // would otherwise reject a second -1 row.
            lTable.Constraints.Clear();

            // Lines added in the grid start as new rows (-1) with no product and zero amounts.
            SetDefaultValue(lTable, "_auto_id", -1);
            // A line typed in the grid takes this default and so belongs to the loaded shipment
            // without further code.
            SetDefaultValue(lTable, "trand_tran_auto_id", pShippingAutoID);
            SetDefaultValue(lTable, "trand_pro_auto_id", -1);
            SetDefaultValue(lTable, "trand_pro_name", "");
            SetDefaultValue(lTable, "trand_pro_name2", "");
            SetDefaultValue(lTable, "trand_qty", 0);
            SetDefaultValue(lTable, "trand_weight", 0);
            SetDefaultValue(lTable, "trand_total_weight", 0);
            SetDefaultValue(lTable, "trand_amount", 0);
            SetDefaultValue(lTable, "trand_unit_auto_id", -1);
            SetDefaultValue(lTable, "trand_weight_auto_id", -1);
            SetDefaultValue(lTable, "trand_new", 0);
            SetDefaultValue(lTable, "trand_factory_auto_id", -1);
            SetDefaultValue(lTable, "trand_subno", "");
            SetDefaultValue(lTable, "trand_weight_text", "");
            SetDefaultValue(lTable, "trand_factory", "");

            // Value of the line: qty x value. For example 10 x 2.5 gives 25.
            lTable.Columns.Add("total_amount", typeof(decimal), " isnull(trand_qty,0) * isnull(trand_amount,0) ");

            // A new DataView each time, so the grid rebinds and any previous rows are gone.
            aMainGrid.DataSource = new DataView(lTable);
        }

        /// <summary>
        /// Sets a column's default, converted to the column's type. A missing column is added as
        /// text, so a grid column bound to it still has data.
        /// </summary>
        public static void SetDefaultValue(DataTable pTable, string pColumn, object pValue)
        {
            // When the column is missing, a string value adds a text column and any other value
            // adds a column of its runtime type; -1 or 0 give Int32, for example. pValue must not
            // be null in that case.
            if (!pTable.Columns.Contains(pColumn))
            {
                pTable.Columns.Add(pColumn, pValue is string ? typeof(string) : pValue.GetType());
            }
            DataColumn lColumn = pTable.Columns[pColumn];
            // ChangeType fits the value to an existing column, e.g. int -1 becomes Int64 for a
            // bigint id; it throws when the value cannot be converted.
            lColumn.DefaultValue = Convert.ChangeType(pValue, lColumn.DataType);
        }

        // 儲存, 回傳 true 時表示成功
        public bool SaveData(long pShippingAutoID)
        {
            // Closing the editor and updating the current row push a value still being typed into
            // the DataTable, so the last cell edit is saved too.
            aMainGridView.CloseEditor();
            aMainGridView.UpdateCurrentRow();

            bool _Result = true;
            DataView lDataView = aMainGrid.DataSource as DataView;
            // With nothing loaded, no delete or write is run and the save reports failure.
            if (lDataView == null) return false;

            // 刪除
            foreach (long lDel in _DeletedList)
            {
                // Only positive ids are real database rows; new lines removed before saving never
                // reach the queue.
                if (lDel > 0)
                {
                    // The query is evaluated before the && so every queued delete runs even after
                    // one has failed; any failure makes the result false.
                    _Result = Common.DBController.ExecuteQuery(string.Format(@"delete from ShippingTranDetails where _auto_id = {0}", lDel)) && _Result;
                }
            }
            // The queue is emptied whatever the results, so a later save does not issue these
            // deletes again.
            _DeletedList = new System.Collections.Generic.List<long>();

            // Parameters @1 to @16 follow the same column order as the SET list of lUpdate, so one
            // set of parameters serves both commands.
            string lInsert = @"INSERT INTO [ShippingTranDetails]
                                       ([trand_tran_auto_id]
                                       ,[trand_index]
                                       ,[trand_pro_auto_id]
                                       ,[trand_pro_name]
                                       ,[trand_pro_name2]
                                       ,[trand_qty]
                                       ,[trand_weight]
                                       ,[trand_total_weight]
                                       ,[trand_amount]
                                       ,[trand_unit_auto_id]
                                       ,[trand_weight_auto_id]
                                       ,[trand_new]
                                       ,[trand_factory_auto_id]
                                       ,[trand_subno]
                                       ,[trand_weight_text]
                                       ,[trand_factory])
                                 VALUES
                                       (@1
                                       ,@2
                                       ,@3
                                       ,@4
                                       ,@5
                                       ,@6
                                       ,@7
                                       ,@8
                                       ,@9
                                       ,@10
                                       ,@11
                                       ,@12
                                       ,@13
                                       ,@14
                                       ,@15
                                       ,@16)";

            // Only the update uses @0, the row's own _auto_id.
            string lUpdate = @"UPDATE [ShippingTranDetails]
                                       SET [trand_tran_auto_id] = @1
                                           ,[trand_index] = @2
                                           ,[trand_pro_auto_id] = @3
                                           ,[trand_pro_name] = @4
                                           ,[trand_pro_name2] = @5
                                           ,[trand_qty] = @6
                                           ,[trand_weight] = @7
                                           ,[trand_total_weight] = @8
                                           ,[trand_amount] = @9
                                           ,[trand_unit_auto_id] = @10
                                           ,[trand_weight_auto_id] = @11
                                           ,[trand_new] = @12
                                           ,[trand_factory_auto_id] = @13
                                           ,[trand_subno] = @14
                                           ,[trand_weight_text] = @15
                                           ,[trand_factory] = @16
                                         WHERE _auto_id = @0";

            // trand_index follows the view's order, so the lines are renumbered 1, 2, 3... on
            // each save.
            int lIndex = 1;
            // Rows run in the DataView's order; rows removed with the delete button are no longer
            // in the table and are skipped.
            foreach (DataRowView lRow in lDataView)
            {
                // -1 is the fallback for the id, so a line without one counts as new.
                long lAutoID = Convert.ToInt64(lRow.Row.GetValue("_auto_id", -1));
                long lProductAutoID = Convert.ToInt64(lRow.Row.GetValue("trand_pro_auto_id", -1));
                string lProductName = lRow.Row.GetValue("trand_pro_name", "").ToString();
                string lProductName2 = lRow.Row.GetValue("trand_pro_name2", "").ToString();

                // A new line left without product or name is an empty entry and is not stored.
                if (lAutoID <= 0 && lProductAutoID <= 0 && string.IsNullOrEmpty(lProductName.Trim()) && string.IsNullOrEmpty(lProductName2.Trim()))
                {
                    continue;
                }

                bool isInsert = lAutoID <= 0;
                SeasonWorkshopCore.Database.CommandInfo lInfo = new SeasonWorkshopCore.Database.CommandInfo(isInsert ? lInsert : lUpdate, SeasonWorkshopCore.Database.CommandType.Text, isInsert);
                // @0 is added for inserts too; the insert text simply does not use it.
                lInfo.AddParameter("@0", DbType.Int64, lAutoID);
                lInfo.AddParameter("@1", DbType.Int64, pShippingAutoID);
                // lIndex grows only for stored lines, so skipped empty lines leave no gap: lines
                // A, empty, B get 1 and 2.
                lInfo.AddParameter("@2", DbType.Int32, lIndex++);
                lInfo.AddParameter("@3", DbType.Int64, lProductAutoID);
                lInfo.AddParameter("@4", DbType.String, lProductName);
                lInfo.AddParameter("@5", DbType.String, lProductName2);
                lInfo.AddParameter("@6", DbType.Decimal, Convert.ToDecimal(lRow.Row.GetValue("trand_qty", 0)));
                lInfo.AddParameter("@7", DbType.Decimal, Convert.ToDecimal(lRow.Row.GetValue("trand_weight", 0)));
                lInfo.AddParameter("@8", DbType.Decimal, Convert.ToDecimal(lRow.Row.GetValue("trand_total_weight", 0)));
                lInfo.AddParameter("@9", DbType.Decimal, Convert.ToDecimal(lRow.Row.GetValue("trand_amount", 0)));
                lInfo.AddParameter("@10", DbType.Int64, Convert.ToInt64(lRow.Row.GetValue("trand_unit_auto_id", -1)));
                lInfo.AddParameter("@11", DbType.Int64, Convert.ToInt64(lRow.Row.GetValue("trand_weight_auto_id", -1)));
                lInfo.AddParameter("@12", DbType.Int32, Convert.ToInt32(lRow.Row.GetValue("trand_new", 0)));
                lInfo.AddParameter("@13", DbType.Int64, Convert.ToInt64(lRow.Row.GetValue("trand_factory_auto_id", -1)));
                // The sub-number is trimmed, as GetValueList trims it, so the stored value matches
                // the one listed to the owner.
                lInfo.AddParameter("@14", DbType.String, lRow.Row.GetValue("trand_subno", "").ToString().Trim());
                lInfo.AddParameter("@15", DbType.String, lRow.Row.GetValue("trand_weight_text", "").ToString());
                lInfo.AddParameter("@16", DbType.String, lRow.Row.GetValue("trand_factory", "").ToString());

                // A failed row does not stop the loop; the remaining lines are still written and
                // the result becomes false.
                if (!Common.DBController.Execute(lInfo))
                {
                    _Result = false;
                }
            }

            return _Result;
        }

        /// <summary>
        /// Gives the owner the grid view itself, e.g. to read its focus or layout.
        /// </summary>
        public GridView GetMainView()
        {
            return aMainGridView;
        }

        /// <summary>
        /// Sum of a numeric column over the lines shown, e.g. "trand_qty", "trand_total_weight" or
        /// "total_amount". Empty cells count as 0.
        /// </summary>
        public decimal GetTotal(string pColumn)
        {
            // Each value goes through ToString and decimal.TryParse, so text that does not parse
            // adds nothing. Quantities 10 and 5 give 15.
            decimal lTotal = 0;
            DataView lDataView = aMainGrid.DataSource as DataView;
            if (lDataView != null && lDataView.Table.Columns.Contains(pColumn))
            {
                foreach (DataRowView lRow in lDataView)
                {
                    decimal lValue = 0;
                    if (decimal.TryParse(lRow.Row.GetValue(pColumn, 0).ToString(), out lValue))
                    {
                        lTotal += lValue;
                    }
                }
            }
            return lTotal;
        }

        /// <summary>
        /// The distinct non-empty values of a column in line order, e.g. the sub-numbers
        /// ("trand_subno") the payment and transport lines may refer to.
        /// </summary>
        public List<string> GetValueList(string pColumn)
        {
            // Values are trimmed and compared case-sensitively: "A1", " A1", "a1" and "" give
            // ["A1", "a1"].
            List<string> lList = new List<string>();
            DataView lDataView = aMainGrid.DataSource as DataView;
            if (lDataView != null && lDataView.Table.Columns.Contains(pColumn))
            {
                foreach (DataRowView lRow in lDataView)
                {
                    string lValue = lRow.Row.GetValue(pColumn, "").ToString().Trim();
                    if (!string.IsNullOrEmpty(lValue) && !lList.Contains(lValue))
                    {
                        lList.Add(lValue);
                    }
                }
            }
            return lList;
        }

        /// <summary>
        /// After this, SaveData treats every non-empty line as new and inserts it under the
        /// shipment id it is given, leaving the source shipment's rows untouched.
        /// </summary>
        public void InitCopy()
        {
            DataView lDataView = aMainGrid.DataSource as DataView;
            if (lDataView != null)
            {
                foreach (DataRowView lRow in lDataView)
                {
                    lRow["_auto_id"] = -1;
                }
            }
            // Deletes queued for the source shipment must not run against it when the copy is
            // saved.
            _DeletedList = new System.Collections.Generic.List<long>();
        }

        #region IShippingGrid 成員
        /// <summary>
        /// Fields of the row edit panel: field, caption, number format ("" for text).
        /// </summary>
        private static readonly string[][] _PanelFieldList = new string[][] {
            new string[] { "trand_subno", "子單號", "" },
            new string[] { "trand_pro_name", "貨品(中文)", "" },
            new string[] { "trand_pro_name2", "貨品(英文)", "" },
            new string[] { "trand_qty", "件數", "n0" },
            new string[] { "trand_weight", "件重", "n3" },
            new string[] { "trand_weight_text", "規格", "" },
            new string[] { "trand_total_weight", "總凈重", "n3" },
            new string[] { "trand_factory", "廠號", "" },
            new string[] { "trand_amount", "貨值", "n3" } };

        /// <summary>
        /// Returns the DataRow behind the focused grid row, as the grid's GetDataRow gives it.
        /// </summary>
        public DataRow GetCurrentDataRow()
        {
            DataRow lRow = aMainGridView.GetDataRow(aMainGridView.FocusedRowHandle);
            return lRow;
        }
        /// <summary>
        /// Returns the live list, not a copy; a reference kept by the caller goes stale once
        /// LoadData, SaveData or InitCopy replaces the field.
        /// </summary>
        public System.Collections.Generic.List<long> GetDeletedAutoIDList()
        {
            return _DeletedList;
        }
        public DataView GetDataView()
        {
            return aMainGrid.DataSource as DataView;
        }
        /// <summary>
        /// A panel with the line's text and number fields, for editing one line in a dialog.
        /// </summary>
        public MappingGroupPanel GetGroupPanel()
        {
            MappingGroupPanel lPanel = new MappingGroupPanel();
            lPanel.BackColor = this.BackColor;
            lPanel.MappingTable = "";
            lPanel.MappingGroup = "";
            // Two columns, with LeftToDown set so fields are laid out in the order of
            // _PanelFieldList.
            lPanel.ColumnCount = 2;
            lPanel.LeftToDown = true;
            foreach (string[] lField in _PanelFieldList)
            {
                if (string.IsNullOrEmpty(lField[2]))
                    lPanel.AddMappingEdit<string>(lField[0], lField[1], MappingType.Text, "", "", 1, false, "");
                else
                    lPanel.AddMappingEdit<decimal>(lField[0], lField[1], MappingType.Number, 0m, lField[2], 1, false, "");
            }
            // Lets the owner adjust the panel before it is returned; the default handler does
            // nothing.
            InitFormEdit(this, new ShippingTranEdit.InitFormEditArgs() { Panel = lPanel });
            return lPanel;
        }
        /// <summary>
        /// Copies the panel's values into pOldRow, or into a new line (-1) when pOldRow is null.
        /// </summary>
        public void SaveRow(MappingGroupPanel pPanel, DataRow pOldRow = null)
        {
            // NewRow takes the column defaults set in LoadData, e.g. -1 for the product and unit
            // ids and 0 for the quantities.
            DataRow lRow = pOldRow == null ? GetDataView().Table.NewRow() : pOldRow;
            foreach (string[] lField in _PanelFieldList)
            {
                // A field missing from the panel falls back to the column default, such as 0 for
                // trand_qty or "" for trand_subno.
                lRow[lField[0]] = pPanel.GetValue(lField[0], lRow.Table.Columns[lField[0]].DefaultValue);
            }
            if (pOldRow == null)
            {
                // The new line is marked -1 and added to the table, so it shows in the grid and is
                // inserted by the next SaveData.
                lRow["_auto_id"] = -1;
                GetDataView().Table.Rows.Add(lRow);
            }
            // Plain EventArgs here, unlike the cell-change path, which passes the grid's
            // arguments.
            ValueChanged(this, new EventArgs());
        }
        // Lines are added and edited in the cells, so these are not raised.
        public event EventHandler AddNewRow = (sender, e) => { };
        public event EventHandler RowDoubleClicked = (sender, e) => { };
        /// <summary>
        /// InitFormEdit, unlike the two above, is raised by GetGroupPanel; the empty handlers let
        /// the events be raised without a null check.
        /// </summary>
        public event EventHandler<ShippingTranEdit.InitFormEditArgs> InitFormEdit = (sender, e) => { };
        public void SaveColumnWidth()
        {
            // Widths are kept under the key "shipping_details"; LoadColumnWidth reads the same
            // key.
            Common.SaveColumnWidth(aMainGridView, "shipping_details", false);
        }
        public void LoadColumnWidth(DataView pDataView)
        {
            Common.LoadColumnWidth(aMainGridView, "shipping_details", pDataView, false);
        }
        #endregion

        /// <summary>
        /// Only the product, quantity and weight-per-piece columns update other cells; ValueChanged
        /// is raised for every change, even when no data row is found.
        /// </summary>
        private void aMainGridView_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            DataRow lRow = aMainGridView.GetDataRow(e.RowHandle);
            if (lRow != null)
            {
                if (string.Compare(e.Column.FieldName, "trand_pro_auto_id", true) == 0)
                {
                    // Picking a product fills its names, and its price when no value was typed.
                    DataRowView lProduct = aProductEdit.GetDataSourceRowByKeyValue(e.Value) as DataRowView;
                    // No product row is found when the id is not in the lookup, for example before
                    // InitData has run; the names then stay as they were.
                    if (lProduct != null)
                    {
                        lRow["trand_pro_name"] = lProduct["pro_name"].ToString();
                        lRow["trand_pro_name2"] = lProduct["pro_name2"].ToString();
                        // A typed value survives a product change: with 12 in the cell and a
                        // product price of 8, the cell stays 12.
                        if (Convert.ToDecimal(lRow.GetValue("trand_amount", 0)) == 0)
                        {
                            lRow["trand_amount"] = Convert.ToDecimal(lProduct.Row.GetValue("pro_price", 0));
                        }
                    }
                }
                else if (string.Compare(e.Column.FieldName, "trand_qty", true) == 0 || string.Compare(e.Column.FieldName, "trand_weight", true) == 0)
                {
                    // Net weight follows qty x weight per piece, when a weight per piece is given.
                    // 10 pieces of 2.5 give 25; it can still be typed over afterwards.
                    decimal lWeight = Convert.ToDecimal(lRow.GetValue("trand_weight", 0));
                    if (lWeight != 0)
                    {
                        lRow["trand_total_weight"] = Convert.ToDecimal(lRow.GetValue("trand_qty", 0)) * lWeight;
                    }
                }
            }

            // Raised after the derived cells are set, so the owner's totals already include the
            // new net weight and value.
            ValueChanged(this, e);
        }

        /// <summary>
        /// Clicks on the new-item row are ignored, because it has no line to remove yet.
        /// </summary>
        private void aDeleteEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (aMainGridView.IsNewItemRow(aMainGridView.FocusedRowHandle) == false)
            {
                DataRow lRow = aMainGridView.GetDataRow(aMainGridView.FocusedRowHandle);
                if (lRow != null)
                {
                    string lMessage = lRow["trand_pro_name"].ToString();
                    // The prompt names the line by its Chinese product name; the line is removed
                    // only when the dialog returns DialogResult.OK.
                    if (Common.ShowMessage(string.Format("是否確定刪除 [{0}]？", lMessage), Message.MessageType.YesNo) == DialogResult.OK)
                    {
                        long lAutoID = Convert.ToInt64(lRow.GetValue("_auto_id", -1));
                        // Lines not yet saved (-1) are only removed from the table; only database
                        // rows are queued.
                        if (lAutoID > 0)
                        {
                            _DeletedList.Add(lAutoID);
                        }

                        // Rows.Remove takes the row out of the table at once, so SaveData never
                        // sees it and relies on the queued id for the database delete.
                        lRow.Table.Rows.Remove(lRow);
                        ValueChanged(this, new EventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Disposes the container holding the components when disposing is true, then the base
        /// control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the grid, its view and the repository editors, and wires CellValueChanged and
        /// the delete button's ButtonClick. Editing is left off here; InitGrid turns it on. The
        /// new-item row sits at the bottom and the footer is shown.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.aMainGrid = new DevExpress.XtraGrid.GridControl();
            this.aMainGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.aQtyEdit = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.aPriceEdit = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.aWeightEdit = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.aProductEdit = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
            this.aProductLookupEditView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.aUnitLookupEdit = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.aWeightLookupEdit = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.aDeleteEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            ((System.ComponentModel.ISupportInitialize)(this.aMainGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aMainGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aQtyEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aPriceEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aWeightEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aProductEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aProductLookupEditView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aUnitLookupEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aWeightLookupEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aDeleteEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // aMainGrid
            // 
            this.aMainGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aMainGrid.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.aMainGrid.Location = new System.Drawing.Point(0, 0);
            this.aMainGrid.MainView = this.aMainGridView;
            this.aMainGrid.Name = "aMainGrid";
            this.aMainGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.aQtyEdit,
            this.aPriceEdit,
            this.aWeightEdit,
            this.aProductEdit,
            this.aUnitLookupEdit,
            this.aWeightLookupEdit,
            this.aDeleteEdit});
            this.aMainGrid.Size = new System.Drawing.Size(692, 346);
            this.aMainGrid.TabIndex = 3;
            this.aMainGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.aMainGridView});
            // 
            // aMainGridView
            // 
            this.aMainGridView.GridControl = this.aMainGrid;
            this.aMainGridView.Name = "aMainGridView";
            this.aMainGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.aMainGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.aMainGridView.OptionsBehavior.Editable = false;
            this.aMainGridView.OptionsCustomization.AllowColumnMoving = false;
            this.aMainGridView.OptionsCustomization.AllowFilter = false;
            this.aMainGridView.OptionsCustomization.AllowGroup = false;
            this.aMainGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.aMainGridView.OptionsMenu.EnableColumnMenu = false;
            this.aMainGridView.OptionsMenu.EnableFooterMenu = false;
            this.aMainGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.aMainGridView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.aMainGridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.aMainGridView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.aMainGridView.OptionsMenu.ShowSplitItem = false;
            this.aMainGridView.OptionsNavigation.EnterMoveNextColumn = true;
            this.aMainGridView.OptionsView.ColumnAutoWidth = false;
            this.aMainGridView.OptionsView.HeaderFilterButtonShowMode = DevExpress.XtraEditors.Controls.FilterButtonShowMode.SmartTag;
            this.aMainGridView.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.aMainGridView.OptionsView.ShowFooter = true;
            this.aMainGridView.OptionsView.ShowGroupPanel = false;
            this.aMainGridView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.aMainGridView_CellValueChanged);
            // 
            // aQtyEdit
            // 
            this.aQtyEdit.AutoHeight = false;
            this.aQtyEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.aQtyEdit.DisplayFormat.FormatString = "n0";
            this.aQtyEdit.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.aQtyEdit.EditFormat.FormatString = "n0";
            this.aQtyEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.aQtyEdit.Mask.EditMask = "n0";
            this.aQtyEdit.Name = "aQtyEdit";
            // 
            // aPriceEdit
            // 
            this.aPriceEdit.AutoHeight = false;
            this.aPriceEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.aPriceEdit.DisplayFormat.FormatString = "n3";
            this.aPriceEdit.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.aPriceEdit.EditFormat.FormatString = "n3";
            this.aPriceEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.aPriceEdit.Mask.EditMask = "n3";
            this.aPriceEdit.Name = "aPriceEdit";
            // 
            // aWeightEdit
            // 
            this.aWeightEdit.AutoHeight = false;
            this.aWeightEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.aWeightEdit.DisplayFormat.FormatString = "n3";
            this.aWeightEdit.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.aWeightEdit.EditFormat.FormatString = "n3";
            this.aWeightEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.aWeightEdit.Mask.EditMask = "n3";
            this.aWeightEdit.Name = "aWeightEdit";
            // 
            // aProductEdit
            // 
            this.aProductEdit.AutoHeight = false;
            this.aProductEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.aProductEdit.DisplayMember = "pro_code";
            this.aProductEdit.Name = "aProductEdit";
            this.aProductEdit.NullText = " ";
            this.aProductEdit.PopupFilterMode = DevExpress.XtraEditors.PopupFilterMode.StartsWith;
            this.aProductEdit.PopupFormSize = new System.Drawing.Size(600, 300);
            this.aProductEdit.ValueMember = "_auto_id";
            this.aProductEdit.View = this.aProductLookupEditView;
            // 
            // aProductLookupEditView
            // 
            this.aProductLookupEditView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.aProductLookupEditView.Name = "aProductLookupEditView";
            this.aProductLookupEditView.OptionsBehavior.Editable = false;
            this.aProductLookupEditView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.aProductLookupEditView.OptionsView.HeaderFilterButtonShowMode = DevExpress.XtraEditors.Controls.FilterButtonShowMode.SmartTag;
            this.aProductLookupEditView.OptionsView.ShowAutoFilterRow = true;
            this.aProductLookupEditView.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.aProductLookupEditView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.ShowAlways;
            this.aProductLookupEditView.OptionsView.ShowGroupPanel = false;
            // 
            // aUnitLookupEdit
            // 
            this.aUnitLookupEdit.AutoHeight = false;
            this.aUnitLookupEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.aUnitLookupEdit.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("lst_name", "名稱")});
            this.aUnitLookupEdit.DisplayMember = "lst_name";
            this.aUnitLookupEdit.Name = "aUnitLookupEdit";
            this.aUnitLookupEdit.NullText = " ";
            this.aUnitLookupEdit.ShowHeader = false;
            this.aUnitLookupEdit.ValueMember = "_auto_id";
            // 
            // aWeightLookupEdit
            // 
            this.aWeightLookupEdit.AutoHeight = false;
            this.aWeightLookupEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.aWeightLookupEdit.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("lst_name", "名稱")});
            this.aWeightLookupEdit.DisplayMember = "lst_name";
            this.aWeightLookupEdit.Name = "aWeightLookupEdit";
            this.aWeightLookupEdit.NullText = " ";
            this.aWeightLookupEdit.ShowHeader = false;
            this.aWeightLookupEdit.ValueMember = "_auto_id";
            // 
            // aDeleteEdit
            // 
            this.aDeleteEdit.AutoHeight = false;
            this.aDeleteEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "刪除", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, true)});
            this.aDeleteEdit.Name = "aDeleteEdit";
            this.aDeleteEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.aDeleteEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.aDeleteEdit_ButtonClick);
            // 
            // ShippingTranDetailsGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.aMainGrid);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9.75F);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ShippingTranDetailsGrid";
            this.Size = new System.Drawing.Size(692, 346);
            ((System.ComponentModel.ISupportInitialize)(this.aMainGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aMainGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aQtyEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aPriceEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aWeightEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aProductEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aProductLookupEditView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aUnitLookupEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aWeightLookupEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aDeleteEdit)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
