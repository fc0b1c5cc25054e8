/*
 * Shows one shipment's payment lines in an editable grid and writes them back to
 * ShippingTranPayment. The constructor builds the pay-sign lookup. InitGrid creates the columns
 * and binds their editors. InitData fills the company and charge-item lookups, and LoadData binds
 * a DataView over the loaded table. Cell edits change that table directly: the change handler
 * fills the company name and the payment date and raises ValueChanged, and the delete button
 * removes a row and queues its id in _DeletedList. SaveData first runs the queued deletes, then
 * inserts or updates every remaining line. InitCopy turns all lines into new ones for the next
 * save.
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


// FOR SHIPPING TRAN PAYMENT LISTING

namespace rental.Master
{
    /// <summary>
    /// Receivables (tranp_paysign 1, 應收) and payables (-1, 應付) of one shipment (table
    /// ShippingTranPayment), edited in the cells. Deletions are only queued here and reach the
    /// database in SaveData. Rows with an _auto_id of -1 are inserted on every save, so the batch
    /// form can save the same lines into many shipments.
    /// </summary>
    public class ShippingTranPaymentGrid : UserControl, ShippingTranEdit.IShippingGrid
    {
        private DevExpress.XtraGrid.GridControl aMainGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView aMainGridView;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit aQtyEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit aPriceEdit;
        /// <summary>
        /// Stores the company's _auto_id in the cell while showing comp_code; its data source comes
        /// from InitData.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit aCompanyEdit;
        private DevExpress.XtraGrid.Views.Grid.GridView aCompanyLookupEditView;
        private DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit aAccountEdit;
        private DevExpress.XtraGrid.Views.Grid.GridView aAccountLookupEditView;
        /// <summary>
        /// Cell value is the int in the "value" column (1 or -1); the text shown comes from "name".
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit aPaySignEdit;
        /// <summary>
        /// Writes 1 when ticked and 0 when not, which is why SaveData and the change handler test
        /// for == 1.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit aPaidEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit aDateEdit;
        /// <summary>
        /// Button editor of the "delete" column; its click removes the focused line and queues its
        /// id.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit aDeleteEdit;
        /// <summary>
        /// Drop-down list for 子單號; SetSubNo replaces its items.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox aSubNoEdit;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Raised after a cell value changes and after a line is deleted, so the owner can
        /// refresh the payment total.
        /// </summary>
        public event EventHandler ValueChanged = delegate { };

        public ShippingTranPaymentGrid()
        {
            InitializeComponent();
            // Applies the shared grid appearance using the control's font.
            Common.SetApperance(aMainGridView, this.Font);

            // 應收 = receivable (1), 應付 = payable (-1), as the reports' search and sign_name read them.
            DataTable lPaySignTable = new DataTable();
            lPaySignTable.Columns.Add("value", typeof(int));
            lPaySignTable.Columns.Add("name", typeof(string));
            lPaySignTable.Rows.Add(1, "應收");
            lPaySignTable.Rows.Add(-1, "應付");
            // The column names must match ValueMember "value" and DisplayMember "name" set on
            // aPaySignEdit in InitializeComponent.
            aPaySignEdit.DataSource = new DataView(lPaySignTable);
        }

        public void InitGrid()
        {
            // The designer leaves the view read-only; editing is switched on only here.
            aMainGridView.OptionsBehavior.Editable = true;
            // With sorting off, the view keeps the table order: loaded lines by _auto_id, with
            // added lines after them.
            aMainGridView.OptionsCustomization.AllowSort = false;

            Common.AddNewColumn(aMainGridView, "應付/應收", "tranp_paysign", 80, FormatType.None, "", HorzAlignment.Center, false, false);
            Common.AddNewColumn(aMainGridView, "子單號", "tranp_subno", 100, FormatType.None, "", HorzAlignment.Near, false, false);
            Common.AddNewColumn(aMainGridView, "公司編號", "tranp_comp_auto_id", 100, FormatType.None, "", HorzAlignment.Near, false, false);
            Common.AddNewColumn(aMainGridView, "公司名稱", "comp_name", 180, FormatType.None, "", HorzAlignment.Near, false, false);
            Common.AddNewColumn(aMainGridView, "費用項目", "tranp_acc_auto_id", 150, FormatType.None, "", HorzAlignment.Near, false, false);
            Common.AddNewColumn(aMainGridView, "數量", "tranp_qty", 80, FormatType.Numeric, "n0", HorzAlignment.Far, true, false);
            Common.AddNewColumn(aMainGridView, "金額", "tranp_amount", 100, FormatType.Numeric, "n2", HorzAlignment.Far, true, false);
            Common.AddNewColumn(aMainGridView, "總額", "tranp_total", 120, FormatType.Numeric, "n2", HorzAlignment.Far, false, false);
            Common.AddNewColumn(aMainGridView, "已付", "tranp_paid", 60, FormatType.None, "", HorzAlignment.Center, false, false);
            Common.AddNewColumn(aMainGridView, "付款日期", "tranp_pay_date", 110, FormatType.DateTime, "yyyy/MM/dd", HorzAlignment.Center, false, false);
            Common.AddNewColumn(aMainGridView, "發票編號", "inv_code", 130, FormatType.None, "", HorzAlignment.Near, false, false);

            // "delete" is not a column of the loaded table; it only hosts the delete button.
            Common.AddNewColumn(aMainGridView, " ", "delete", 60, FormatType.None, "", HorzAlignment.Near, false, false);

            // The lookups below find columns by field name, so they need the AddNewColumn calls
            // above to have run.
            aMainGridView.Columns["tranp_paysign"].ColumnEdit = aPaySignEdit;
            aMainGridView.Columns["tranp_subno"].ColumnEdit = aSubNoEdit;
            aMainGridView.Columns["tranp_comp_auto_id"].ColumnEdit = aCompanyEdit;
            aMainGridView.Columns["tranp_acc_auto_id"].ColumnEdit = aAccountEdit;
            aMainGridView.Columns["tranp_qty"].ColumnEdit = aQtyEdit;
            aMainGridView.Columns["tranp_amount"].ColumnEdit = aPriceEdit;
            aMainGridView.Columns["tranp_paid"].ColumnEdit = aPaidEdit;
            aMainGridView.Columns["tranp_pay_date"].ColumnEdit = aDateEdit;
            aMainGridView.Columns["delete"].ColumnEdit = aDeleteEdit;

            // Filled from the company, the qty x amount expression and the invoice run.
            aMainGridView.Columns["comp_name"].OptionsColumn.AllowEdit = false;
            aMainGridView.Columns["tranp_total"].OptionsColumn.AllowEdit = false;
            aMainGridView.Columns["inv_code"].OptionsColumn.AllowEdit = false;

            // These popup columns use the field names that InitData selects for each lookup.
            Common.AddNewColumn(aCompanyLookupEditView, "編號", "comp_code", 100, FormatType.None, "", HorzAlignment.Near, true, false);
            Common.AddNewColumn(aCompanyLookupEditView, "中文名稱", "comp_name", 250, FormatType.None, "", HorzAlignment.Near, true, false);
            Common.AddNewColumn(aCompanyLookupEditView, "英文名稱", "comp_othername", 250, FormatType.None, "", HorzAlignment.Near, true, false);
            Common.AddNewColumn(aAccountLookupEditView, "名稱", "acc_name", 200, FormatType.None, "", HorzAlignment.Near, true, false);
            Common.AddNewColumn(aAccountLookupEditView, "英文名稱", "acc_othername", 200, FormatType.None, "", HorzAlignment.Near, true, false);
        }

        /// <summary>
        /// (Re)loads the lookups: companies and charge items.
        /// </summary>
        public void InitData()
        {
            // The cell change handler reads comp_name from this view when a company is picked.
            aCompanyEdit.DataSource = new DataView(Common.DBController.Fill("select _auto_id, comp_code, comp_name, comp_othername from Company order by comp_code"));
            aAccountEdit.DataSource = new DataView(Common.DBController.Fill("select * from Account order by acc_name"));
        }

        /// <summary>
        /// The sub-numbers of the shipment's goods lines, offered in the 子單號 cells.
        /// </summary>
        public void SetSubNo(List<string> pSubNoList)
        {
            // Clearing first makes each call replace the list; a null list leaves it empty.
            aSubNoEdit.Items.Clear();
            if (pSubNoList != null)
            {
                aSubNoEdit.Items.AddRange(pSubNoList.ToArray());
            }
        }

        // 讀取資料
        public System.Collections.Generic.List<long> _DeletedList = new System.Collections.Generic.List<long>();

        /// <summary>
        /// Reads the shipment's lines into a new table. The left joins keep lines that have no
        /// company or invoice, so their comp_name or inv_code is null. Deletions queued for the
        /// previous load are dropped first.
        /// </summary>
        public void LoadData(long pShippingAutoID)
        {
            _DeletedList = new System.Collections.Generic.List<long>();

            string lSql = string.Format(@"select ShippingTranPayment.* 
                                            , Company.comp_name
                                            , Invoice.inv_code
                                            from ShippingTranPayment
                                            left join Company on Company._auto_id = ShippingTranPayment.tranp_comp_auto_id 
                                            left join Invoice on Invoice._auto_id = ShippingTranPayment.tranp_inv_auto_id 
                                            where ShippingTranPayment.tranp_tran_auto_id = {0}
                                            order by ShippingTranPayment._auto_id
                                            ", pShippingAutoID);

            DataTable lTable = Common.DBController.Fill(lSql);
            // New lines all carry the id -1, so the id is not kept unique in memory.
            lTable.PrimaryKey = null;
            // Removing the primary key can leave its unique constraint behind; clearing all
            // constraints lets several -1 rows exist together.
            lTable.Constraints.Clear();

            // Lines added in the grid start as new receivables (-1 id, no invoice) of qty 1.
            ShippingTranDetailsGrid.SetDefaultValue(lTable, "_auto_id", -1);
            // SaveData writes its own pShippingAutoID argument and not this column, so this
            // default matters only in memory.
            ShippingTranDetailsGrid.SetDefaultValue(lTable, "tranp_tran_auto_id", pShippingAutoID);
            ShippingTranDetailsGrid.SetDefaultValue(lTable, "tranp_comp_auto_id", -1);
            ShippingTranDetailsGrid.SetDefaultValue(lTable, "tranp_acc_auto_id", -1);
            ShippingTranDetailsGrid.SetDefaultValue(lTable, "tranp_inv_auto_id", -1);
            ShippingTranDetailsGrid.SetDefaultValue(lTable, "tranp_paysign", 1);
            ShippingTranDetailsGrid.SetDefaultValue(lTable, "tranp_amount", 0);
            ShippingTranDetailsGrid.SetDefaultValue(lTable, "tranp_qty", 1);
            ShippingTranDetailsGrid.SetDefaultValue(lTable, "tranp_paid", 0);
            ShippingTranDetailsGrid.SetDefaultValue(lTable, "tranp_subno", "");
            ShippingTranDetailsGrid.SetDefaultValue(lTable, "comp_name", "");
            ShippingTranDetailsGrid.SetDefaultValue(lTable, "inv_code", "");

            // Line total: qty x amount. For example 2 x 150 gives 300.
            lTable.Columns.Add("tranp_total", typeof(decimal), " isnull(tranp_qty,0) * isnull(tranp_amount,0) ");

            // tranp_total is computed and is not written by SaveData. The view wraps the whole
            // table, so rows added in the new-item row or by SaveRow land in this same table.
            aMainGrid.DataSource = new DataView(lTable);
        }

        // 儲存, 回傳 true 時表示成功
        public bool SaveData(long pShippingAutoID)
        {
            // These calls push a pending cell edit into its DataRow, so a value still being typed
            // in a cell is included in the loop below.
            aMainGridView.CloseEditor();
            aMainGridView.UpdateCurrentRow();

            // Starts true and only ever becomes false. A failure does not stop later statements;
            // it only makes the method return false.
            bool _Result = true;
            DataView lDataView = aMainGrid.DataSource as DataView;
            // No DataView means LoadData never bound one, so there is nothing to save.
            if (lDataView == null) return false;

            // 刪除
            foreach (long lDel in _DeletedList)
            {
                // A new line never got an id in the database, so there is nothing to delete for
                // it.
                if (lDel > 0)
                {
                    // The call comes before && _Result so that it still runs after an earlier
                    // failure. Written the other way round, short-circuiting would skip the
                    // remaining deletes.
                    _Result = Common.DBController.ExecuteQuery(string.Format(@"delete from ShippingTranPayment where _auto_id = {0}", lDel)) && _Result;
                }
            }
            // The queue is emptied even when some deletes failed, so those ids are not tried again
            // on the next save.
            _DeletedList = new System.Collections.Generic.List<long>();

            // A new line has no invoice yet; GeneratePaymentInvoiceNo numbers it after the save.
            string lInsert = @"INSERT INTO [ShippingTranPayment]
                                       ([tranp_tran_auto_id]
                                       ,[tranp_comp_auto_id]
                                       ,[tranp_acc_auto_id]
                                       ,[tranp_paysign]
                                       ,[tranp_amount]
                                       ,[tranp_qty]
                                       ,[tranp_paid]
                                       ,[tranp_pay_date]
                                       ,[tranp_subno]
                                       ,[tranp_inv_auto_id])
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
                                       ,-1)";

            // The invoice link is left as it is, so an invoiced line keeps its invoice.
            string lUpdate = @"UPDATE [ShippingTranPayment]
                                       SET [tranp_tran_auto_id] = @1
                                           ,[tranp_comp_auto_id] = @2
                                           ,[tranp_acc_auto_id] = @3
                                           ,[tranp_paysign] = @4
                                           ,[tranp_amount] = @5
                                           ,[tranp_qty] = @6
                                           ,[tranp_paid] = @7
                                           ,[tranp_pay_date] = @8
                                           ,[tranp_subno] = @9
                                         WHERE _auto_id = @0";

            // Rows removed from the table are no longer in the view, so only the surviving lines
            // are written, in view order.
            foreach (DataRowView lRow in lDataView)
            {
                long lAutoID = Convert.ToInt64(lRow.Row.GetValue("_auto_id", -1));
                long lCompAutoID = Convert.ToInt64(lRow.Row.GetValue("tranp_comp_auto_id", -1));
                long lAccAutoID = Convert.ToInt64(lRow.Row.GetValue("tranp_acc_auto_id", -1));
                decimal lAmount = Convert.ToDecimal(lRow.Row.GetValue("tranp_amount", 0));

                // A new line left without company, charge item and amount is an empty entry and
                // is not stored.
                if (lAutoID <= 0 && lCompAutoID <= 0 && lAccAutoID <= 0 && lAmount == 0)
                {
                    // Only new lines are skipped. For example, a new line with only a company is
                    // inserted, while a stored line (id 12) whose company, item and amount were
                    // cleared is still updated.
                    continue;
                }

                // Anything but -1 (應付) counts as 1 (應收).
                int lPaySign = Convert.ToInt32(lRow.Row.GetValue("tranp_paysign", 1)) == -1 ? -1 : 1;

                // An id of zero or less selects the INSERT text and anything above zero selects
                // the UPDATE text.
                bool isInsert = lAutoID <= 0;
                SeasonWorkshopCore.Database.CommandInfo lInfo = new SeasonWorkshopCore.Database.CommandInfo(isInsert ? lInsert : lUpdate, SeasonWorkshopCore.Database.CommandType.Text, isInsert);
                lInfo.AddParameter("@0", DbType.Int64, lAutoID);
                lInfo.AddParameter("@1", DbType.Int64, pShippingAutoID);
                lInfo.AddParameter("@2", DbType.Int64, lCompAutoID);
                lInfo.AddParameter("@3", DbType.Int64, lAccAutoID);
                lInfo.AddParameter("@4", DbType.Int32, lPaySign);
                lInfo.AddParameter("@5", DbType.Decimal, lAmount);
                // Quantity is stored as a decimal even though the grid shows it with n0.
                lInfo.AddParameter("@6", DbType.Decimal, Convert.ToDecimal(lRow.Row.GetValue("tranp_qty", 0)));
                // Any value other than 1, including an empty cell, is stored as 0.
                lInfo.AddParameter("@7", DbType.Int32, Convert.ToInt32(lRow.Row.GetValue("tranp_paid", 0)) == 1 ? 1 : 0);
                // An empty date goes to the database as NULL instead of being passed to
                // Convert.ToDateTime.
                if (lRow.Row.IsNull("tranp_pay_date"))
                    lInfo.AddParameter("@8", DbType.DateTime, DBNull.Value);
                else
                    lInfo.AddParameter("@8", DbType.DateTime, Convert.ToDateTime(lRow["tranp_pay_date"]));
                // The sub-number is trimmed, so " A1 " is stored as "A1".
                lInfo.AddParameter("@9", DbType.String, lRow.Row.GetValue("tranp_subno", "").ToString().Trim());

                // The loop keeps going after a failed statement, so the other lines are still
                // written.
                if (!Common.DBController.Execute(lInfo))
                {
                    _Result = false;
                }
            }

            return _Result;
        }

        /// <summary>
        /// Gives the owner the view itself, with its columns, focus and events.
        /// </summary>
        public GridView GetMainView()
        {
            return aMainGridView;
        }

        /// <summary>
        /// Sum of a numeric column over the lines shown, e.g. "tranp_total". Empty cells count
        /// as 0.
        /// </summary>
        public decimal GetTotal(string pColumn)
        {
            // Returns 0 when nothing is bound or the table has no such column. The computed
            // tranp_total can be summed like any stored column.
            decimal lTotal = 0;
            DataView lDataView = aMainGrid.DataSource as DataView;
            if (lDataView != null && lDataView.Table.Columns.Contains(pColumn))
            {
                foreach (DataRowView lRow in lDataView)
                {
                    decimal lValue = 0;
                    // Values are turned into text and parsed back; cells that do not parse are
                    // skipped. For example, totals of 300 and 150.5 give 450.5.
                    if (decimal.TryParse(lRow.Row.GetValue(pColumn, 0).ToString(), out lValue))
                    {
                        lTotal += lValue;
                    }
                }
            }
            return lTotal;
        }

        /// <summary>
        /// Prepares the loaded lines to be saved under another shipment. SaveData(newId) then
        /// inserts them all under newId, because the shipment id comes from its argument.
        /// </summary>
        public void InitCopy()
        {
            DataView lDataView = aMainGrid.DataSource as DataView;
            if (lDataView != null)
            {
                foreach (DataRowView lRow in lDataView)
                {
                    // Setting -1 on every row makes the next save insert copies instead of
                    // updating the source shipment's rows. The copies are not invoiced yet.
                    lRow["_auto_id"] = -1;
                    lRow["tranp_inv_auto_id"] = -1;
                    lRow["inv_code"] = "";
                }
            }
            // Queued deletions refer to the source shipment's rows, so they are dropped.
            _DeletedList = new System.Collections.Generic.List<long>();
        }

        #region IShippingGrid 成員
        /// <summary>
        /// Fields of the row edit panel: field, caption, number format ("" for text).
        /// </summary>
        private static readonly string[][] _PanelFieldList = new string[][] {
            new string[] { "tranp_subno", "子單號", "" },
            new string[] { "tranp_qty", "數量", "n0" },
            new string[] { "tranp_amount", "金額", "n2" } };

        /// <summary>
        /// Returns the DataRow behind the focused row handle of the main view.
        /// </summary>
        public DataRow GetCurrentDataRow()
        {
            DataRow lRow = aMainGridView.GetDataRow(aMainGridView.FocusedRowHandle);
            return lRow;
        }
        /// <summary>
        /// Returns the field itself, so the caller shares the same list instance until it is next
        /// replaced.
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
            // Builds the panel from _PanelFieldList in two columns. Each panel field is bound by
            // the same name as the table column.
            MappingGroupPanel lPanel = new MappingGroupPanel();
            lPanel.BackColor = this.BackColor;
            lPanel.MappingTable = "";
            lPanel.MappingGroup = "";
            lPanel.ColumnCount = 2;
            lPanel.LeftToDown = true;
            foreach (string[] lField in _PanelFieldList)
            {
                // An empty format marks a text field; otherwise the field is a number edit that
                // starts at 0 and uses that format.
                if (string.IsNullOrEmpty(lField[2]))
                    lPanel.AddMappingEdit<string>(lField[0], lField[1], MappingType.Text, "", "", 1, false, "");
                else
                    lPanel.AddMappingEdit<decimal>(lField[0], lField[1], MappingType.Number, 0m, lField[2], 1, false, "");
            }
            // GetGroupPanel raises InitFormEdit so handlers can adjust the panel before it is
            // returned; the default handler does nothing.
            InitFormEdit(this, new ShippingTranEdit.InitFormEditArgs() { Panel = lPanel });
            return lPanel;
        }
        /// <summary>
        /// Copies the panel's values into pOldRow, or into a new line (-1) when pOldRow is null.
        /// </summary>
        public void SaveRow(MappingGroupPanel pPanel, DataRow pOldRow = null)
        {
            // NewRow starts with the column defaults set in LoadData, so a new line is a
            // receivable of qty 1 before the panel values are copied in.
            DataRow lRow = pOldRow == null ? GetDataView().Table.NewRow() : pOldRow;
            foreach (string[] lField in _PanelFieldList)
            {
                // A field the panel gives no value for falls back to that column's DefaultValue.
                lRow[lField[0]] = pPanel.GetValue(lField[0], lRow.Table.Columns[lField[0]].DefaultValue);
            }
            if (pOldRow == null)
            {
                // The -1 id makes the next SaveData insert this line.
                lRow["_auto_id"] = -1;
                GetDataView().Table.Rows.Add(lRow);
            }
            // Raised both for an edited line and for an added one.
            ValueChanged(this, new EventArgs());
        }
        // Lines are added and edited in the cells, so these are not raised.
        public event EventHandler AddNewRow = (sender, e) => { };
        public event EventHandler RowDoubleClicked = (sender, e) => { };
        /// <summary>
        /// GetGroupPanel raises this with the newly built panel.
        /// </summary>
        public event EventHandler<ShippingTranEdit.InitFormEditArgs> InitFormEdit = (sender, e) => { };
        /// <summary>
        /// The key "shipping_payment" must match the one LoadColumnWidth reads.
        /// </summary>
        public void SaveColumnWidth()
        {
            Common.SaveColumnWidth(aMainGridView, "shipping_payment", false);
        }
        public void LoadColumnWidth(DataView pDataView)
        {
            // Reads the widths saved under the same key.
            Common.LoadColumnWidth(aMainGridView, "shipping_payment", pDataView, false);
        }
        #endregion

        /// <summary>
        /// Runs after a cell value is committed. Picking a company copies its name, and ticking 已付
        /// may set the date. ValueChanged is raised for every column, even when no row is found.
        /// </summary>
        private void aMainGridView_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            DataRow lRow = aMainGridView.GetDataRow(e.RowHandle);
            if (lRow != null)
            {
                if (string.Compare(e.Column.FieldName, "tranp_comp_auto_id", true) == 0)
                {
                    // An id that is not in the company lookup leaves the name empty.
                    DataRowView lCompany = aCompanyEdit.GetDataSourceRowByKeyValue(e.Value) as DataRowView;
                    lRow["comp_name"] = lCompany == null ? "" : lCompany["comp_name"].ToString();
                }
                else if (string.Compare(e.Column.FieldName, "tranp_paid", true) == 0)
                {
                    // Ticking 已付 dates the payment today unless a date was given.
                    if (Convert.ToInt32(lRow.GetValue("tranp_paid", 0)) == 1 && lRow.IsNull("tranp_pay_date"))
                    {
                        // The time of day is dropped. A date that is already set stays, and
                        // unticking never clears it.
                        lRow["tranp_pay_date"] = Common.DBController.GetSystemDateTime().Date;
                    }
                }
            }

            ValueChanged(this, e);
        }

        /// <summary>
        /// Removes the focused line after a yes/no prompt. The new-item row has no stored line, so
        /// a click there does nothing.
        /// </summary>
        private void aDeleteEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (aMainGridView.IsNewItemRow(aMainGridView.FocusedRowHandle) == false)
            {
                DataRow lRow = aMainGridView.GetDataRow(aMainGridView.FocusedRowHandle);
                if (lRow != null)
                {
                    // The company name is the only text shown in the prompt and may be empty.
                    string lMessage = lRow["comp_name"].ToString();
                    if (Common.ShowMessage(string.Format("是否確定刪除 [{0}]？", lMessage), Message.MessageType.YesNo) == DialogResult.OK)
                    {
                        long lAutoID = Convert.ToInt64(lRow.GetValue("_auto_id", -1));
                        // A line that was never saved (-1) only leaves the table and is not
                        // queued.
                        if (lAutoID > 0)
                        {
                            _DeletedList.Add(lAutoID);
                        }

                        // Remove takes the row out of the table entirely, so _DeletedList is the
                        // only record SaveData has of the deletion.
                        lRow.Table.Rows.Remove(lRow);
                        ValueChanged(this, new EventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Disposes the designer components container before the base control.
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
        /// Designer setup: creates the grid, its view and the editors, and wires CellValueChanged
        /// and the delete button's ButtonClick. It leaves the view read-only until InitGrid runs.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.aMainGrid = new DevExpress.XtraGrid.GridControl();
            this.aMainGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.aQtyEdit = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.aPriceEdit = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.aCompanyEdit = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
            this.aCompanyLookupEditView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.aAccountEdit = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
            this.aAccountLookupEditView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.aPaySignEdit = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.aPaidEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.aDateEdit = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.aDeleteEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.aSubNoEdit = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.aMainGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aMainGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aQtyEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aPriceEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aCompanyEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aCompanyLookupEditView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aAccountEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aAccountLookupEditView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aPaySignEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aPaidEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aDateEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aDeleteEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aSubNoEdit)).BeginInit();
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
            this.aCompanyEdit,
            this.aAccountEdit,
            this.aPaySignEdit,
            this.aPaidEdit,
            this.aDateEdit,
            this.aDeleteEdit,
            this.aSubNoEdit});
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
            this.aPriceEdit.DisplayFormat.FormatString = "n2";
            this.aPriceEdit.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.aPriceEdit.EditFormat.FormatString = "n2";
            this.aPriceEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.aPriceEdit.Mask.EditMask = "n2";
            this.aPriceEdit.Name = "aPriceEdit";
            // 
            // aCompanyEdit
            // 
            this.aCompanyEdit.AutoHeight = false;
            this.aCompanyEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.aCompanyEdit.DisplayMember = "comp_code";
            this.aCompanyEdit.Name = "aCompanyEdit";
            this.aCompanyEdit.NullText = " ";
            this.aCompanyEdit.PopupFilterMode = DevExpress.XtraEditors.PopupFilterMode.Contains;
            this.aCompanyEdit.PopupFormSize = new System.Drawing.Size(800, 400);
            this.aCompanyEdit.ValueMember = "_auto_id";
            this.aCompanyEdit.View = this.aCompanyLookupEditView;
            // 
            // aCompanyLookupEditView
            // 
            this.aCompanyLookupEditView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.aCompanyLookupEditView.Name = "aCompanyLookupEditView";
            this.aCompanyLookupEditView.OptionsBehavior.Editable = false;
            this.aCompanyLookupEditView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.aCompanyLookupEditView.OptionsView.HeaderFilterButtonShowMode = DevExpress.XtraEditors.Controls.FilterButtonShowMode.Button;
            this.aCompanyLookupEditView.OptionsView.ShowAutoFilterRow = true;
            this.aCompanyLookupEditView.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.aCompanyLookupEditView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.ShowAlways;
            this.aCompanyLookupEditView.OptionsView.ShowGroupPanel = false;
            // 
            // aAccountEdit
            // 
            this.aAccountEdit.AutoHeight = false;
            this.aAccountEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.aAccountEdit.DisplayMember = "acc_name";
            this.aAccountEdit.Name = "aAccountEdit";
            this.aAccountEdit.NullText = " ";
            this.aAccountEdit.PopupFilterMode = DevExpress.XtraEditors.PopupFilterMode.Contains;
            this.aAccountEdit.PopupFormSize = new System.Drawing.Size(600, 300);
            this.aAccountEdit.ValueMember = "_auto_id";
            this.aAccountEdit.View = this.aAccountLookupEditView;
            // 
            // aAccountLookupEditView
            // 
            this.aAccountLookupEditView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.aAccountLookupEditView.Name = "aAccountLookupEditView";
            this.aAccountLookupEditView.OptionsBehavior.Editable = false;
            this.aAccountLookupEditView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.aAccountLookupEditView.OptionsView.HeaderFilterButtonShowMode = DevExpress.XtraEditors.Controls.FilterButtonShowMode.Button;
            this.aAccountLookupEditView.OptionsView.ShowAutoFilterRow = true;
            this.aAccountLookupEditView.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.aAccountLookupEditView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.ShowAlways;
            this.aAccountLookupEditView.OptionsView.ShowGroupPanel = false;
            // 
            // aPaySignEdit
            // 
            this.aPaySignEdit.AutoHeight = false;
            this.aPaySignEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.aPaySignEdit.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("name", "名稱")});
            this.aPaySignEdit.DisplayMember = "name";
            this.aPaySignEdit.Name = "aPaySignEdit";
            this.aPaySignEdit.NullText = " ";
            this.aPaySignEdit.ShowHeader = false;
            this.aPaySignEdit.ValueMember = "value";
            // 
            // aPaidEdit
            // 
            this.aPaidEdit.AutoHeight = false;
            this.aPaidEdit.Name = "aPaidEdit";
            this.aPaidEdit.ValueChecked = 1;
            this.aPaidEdit.ValueUnchecked = 0;
            // 
            // aDateEdit
            // 
            this.aDateEdit.AutoHeight = false;
            this.aDateEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.aDateEdit.Mask.EditMask = "yyyy/MM/dd";
            this.aDateEdit.Name = "aDateEdit";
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
            // aSubNoEdit
            // 
            this.aSubNoEdit.AutoHeight = false;
            this.aSubNoEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.aSubNoEdit.Name = "aSubNoEdit";
            this.aSubNoEdit.NullText = " ";
            // 
            // ShippingTranPaymentGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.aMainGrid);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9.75F);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ShippingTranPaymentGrid";
            this.Size = new System.Drawing.Size(692, 346);
            ((System.ComponentModel.ISupportInitialize)(this.aMainGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aMainGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aQtyEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aPriceEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aCompanyEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aCompanyLookupEditView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aAccountEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aAccountLookupEditView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aPaySignEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aPaidEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aDateEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aDeleteEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aSubNoEdit)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
