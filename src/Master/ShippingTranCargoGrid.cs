/*
 * Shows the cargo (transport company) lines of one shipment in a DevExpress grid and writes them
 * back to the database. LoadData reads the lines into a DataTable, adds helper columns for
 * display, the checked state and old file paths, and binds the grid to a DataView of it. Lines are
 * added or changed through the panel from GetGroupPanel, which SaveRow copies into a row; the
 * delete button removes rows and records their stored ids in _DeletedList. SaveData then deletes,
 * inserts or updates each row, copies changed attachment files, copies the first row into the
 * ShippingTran header and rebuilds the company name summary. SaveData reads the file_sign_old and
 * file_outstanding_old columns, which only LoadData adds, so the grid must hold a table loaded by
 * LoadData.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using StocktakeWinForm;
using DevExpress.XtraEditors.Repository;
using rental.General;
using SeasonWorkshopCore.General;
using SeasonWorkshopCore.Vista;
using rental.Master;
using Message = SeasonWorkshopCore.General.Message;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Columns.Serializing;


// FOR SHIPPING TRAN CARGO LISTING

namespace rental.Master
{
    public class ShippingTranCargoGrid : UserControl, ShippingTranEdit.IShippingGrid
    {
        private DevExpress.XtraGrid.GridControl aMainGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView aMainGridView;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit aQtyEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit aPriceEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit aWeightEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit aProductEdit;
        private DevExpress.XtraGrid.Views.Grid.GridView aProductLookupEditView;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit aUnitLookupEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit aWeightLookupEdit;
        /// <summary>
        /// Button editor that InitGrid places on the "delete" column; its ButtonClick handler
        /// removes the focused row.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit aDeleteEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox aSubNoEdit;
        /// <summary>
        /// Container for components created with the control; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds the grid controls first, because SetApperance styles aMainGridView and needs it
        /// to exist.
        /// </summary>
        public ShippingTranCargoGrid()
        {
            InitializeComponent();
            Common.SetApperance(aMainGridView, this.Font);
        }
        /// <summary>
        /// Adds the columns, makes every column read-only except delete, and installs the colour
        /// rule for the release status cell. Each call adds another CustomDrawCell handler and
        /// reads Listings again.
        /// </summary>
        public void InitGrid()
        {
            // Editing is turned on for the whole view only so that the delete button can be
            // pressed; the loop below locks every other column.
            aMainGridView.OptionsBehavior.Editable = true;
            aMainGridView.OptionsCustomization.AllowSort = false;

            // The "checked" field is the bool column that LoadData adds. It is read-only here, so
            // RowCellClick does the toggling instead.
            Common.AddNewColumn(aMainGridView, " ", "checked", 50, FormatType.None, "", HorzAlignment.Center, false, false);
            Common.AddNewColumn(aMainGridView, "運輸編號", "comp_code", 100, FormatType.None, "", HorzAlignment.Near, false, false);
            Common.AddNewColumn(aMainGridView, "中文名稱", "comp_name", 150, FormatType.None, "", HorzAlignment.Near, false, false);
            Common.AddNewColumn(aMainGridView, "英文名稱", "comp_othername", 150, FormatType.None, "", HorzAlignment.Near, false, false);
            Common.AddNewColumn(aMainGridView, "電話1", "tranc_comp_tel", 120, FormatType.None, "", HorzAlignment.Near, false, false);
            Common.AddNewColumn(aMainGridView, "電話2", "tranc_comp_tel2", 120, FormatType.None, "", HorzAlignment.Near, false, false);
            Common.AddNewColumn(aMainGridView, "傳真", "tranc_comp_fax", 120, FormatType.None, "", HorzAlignment.Near, false, false);
            Common.AddNewColumn(aMainGridView, "電郵", "tranc_comp_email", 120, FormatType.None, "", HorzAlignment.Near, false, false);
            Common.AddNewColumn(aMainGridView, "聯絡人姓名", "tranc_comp_main_contact", 120, FormatType.None, "", HorzAlignment.Near, false, false);
           
            // Except for the computed handover_actual and release_actual, these fields come
            // straight from the ShippingTranCargo row; the tranc_comp_* values are the row's own
            // copy, not the Company record.
            Common.AddNewColumn(aMainGridView, "子單號", "tranc_subno", 150, FormatType.None, "", HorzAlignment.Near, false, false);
            // handover_actual and release_actual are expression columns from LoadData: the listing
            // name when an id is stored, otherwise the free text.
            Common.AddNewColumn(aMainGridView, "交單方式", "handover_actual", 80, FormatType.None, "", HorzAlignment.Near, false, false);
            Common.AddNewColumn(aMainGridView, "交單日期", "tranc_date", 120, FormatType.DateTime, "yyyy/MM/dd", HorzAlignment.Center, false, false);
            Common.AddNewColumn(aMainGridView, "放貨狀態", "release_actual", 80, FormatType.None, "", HorzAlignment.Near, false, false);
            Common.AddNewColumn(aMainGridView, "運輸信箱", "tranc_pobox", 120, FormatType.None, "", HorzAlignment.Near, false, false);
            Common.AddNewColumn(aMainGridView, "大陸收單人", "tranc_main_contact", 100, FormatType.None, "", HorzAlignment.Near, false, false);
            Common.AddNewColumn(aMainGridView, "大陸貨主", "tranc_main_owner", 100, FormatType.None, "", HorzAlignment.Near, false, false);
            // These two columns hold file paths; double-clicking one of these cells opens the file
            // through RaiseEdit.
            Common.AddNewColumn(aMainGridView, "運輸簽收", "tranc_car_sign", 150, FormatType.None, "", HorzAlignment.Near, false, false);
            Common.AddNewColumn(aMainGridView, "運輸欠數", "tranc_car_outstanding", 150, FormatType.None, "", HorzAlignment.Near, false, false);
            Common.AddNewColumn(aMainGridView, "備註", "tranc_remark", 150, FormatType.None, "", HorzAlignment.Near, false, false);

            Common.AddNewColumn(aMainGridView, " ", "delete", 60, FormatType.None, "", HorzAlignment.Near, false, false);

            // Every column added above is locked, the delete column included; the next statement
            // unlocks only delete, so its button editor can be activated and clicked.
            foreach (GridColumn lColumn in aMainGridView.Columns)
            {
                lColumn.OptionsColumn.AllowEdit = false;
            }

            // Special Settings
            aMainGridView.Columns["delete"].OptionsColumn.AllowEdit = true;
            aMainGridView.Columns["delete"].ColumnEdit = aDeleteEdit;

           
           
            // Reads every Listings row, whatever its type, so one lookup serves any listing id the
            // release column can hold.
            DataTable lTable = Common.DBController.Fill(string.Format("select * from Listings"));

            Dictionary<long, ShippingTranEdit.ColorInfo> _ListInfo = new Dictionary<long, ShippingTranEdit.ColorInfo>();

            foreach (DataRow lRow in lTable.Rows)
            {
                // A null lst_forecolor or lst_backcolor falls back to black or white, which the
                // draw handler below reads as "no colour set".
                long _AutoID = Convert.ToInt64(lRow["_auto_id"]);
                Color _ForeColor = Color.FromArgb(Convert.ToInt32(lRow.GetValue("lst_forecolor", System.Drawing.Color.Black.ToArgb())));
                Color _BackColor = Color.FromArgb(Convert.ToInt32(lRow.GetValue("lst_backcolor", System.Drawing.Color.White.ToArgb())));

                // Keyed by listing _auto_id; the indexer assignment lets a later row with the same
                // id replace an earlier one.
                _ListInfo[_AutoID] = new ShippingTranEdit.ColorInfo() { ForeColor = _ForeColor, BackColor = _BackColor };
            }

            // Paints only the release_actual cell. The colour comes from the listing named by the
            // row's stored release id, so free-text release entries get the default look.
            aMainGridView.CustomDrawCell += (sender, e) =>
            {
                DataRow lRow = aMainGridView.GetDataRow(e.RowHandle);
                if (lRow != null)
                {
                    if (string.Compare(e.Column.FieldName, "release_actual", true) == 0)
                    {
                        // A row with no release id reads -1 and is drawn with the default look
                        // unless a listing with that id is in the dictionary.
                        long listing_auto_id = Convert.ToInt64(lRow.GetValue("tranc_release_auto_id", -1));
                        if (_ListInfo.ContainsKey(listing_auto_id))
                        {
                            // The black-on-white pair counts as unset and leaves the grid's own
                            // look. Any other pair applies both colours, so a listing with red
                            // text on white still gets painted.
                            if (_ListInfo[listing_auto_id].ForeColor.ToArgb() == Color.Black.ToArgb() && _ListInfo[listing_auto_id].BackColor.ToArgb() == Color.White.ToArgb())
                            {
                                // 不設置
                            }
                            else
                            {
                                e.Appearance.ForeColor = _ListInfo[listing_auto_id].ForeColor;
                                e.Appearance.BackColor = _ListInfo[listing_auto_id].BackColor;

                                // The Use flags make the view take these colours instead of its
                                // defaults.
                                e.Appearance.Options.UseForeColor = true;
                                e.Appearance.Options.UseBackColor = true;
                            }
                        }
                    }
                }
            };
        }
        /// <summary>
        /// 取得勾選狀態相符之欄位值
        /// </summary>
        /// <param name="pFieldName"></param>
        /// <returns></returns>
        public List<T> GetCheckedField<T>(string pFieldName, bool pChecked)
        {
            // Returns the pFieldName values of all rows whose checked value equals pChecked, in
            // table order.
            List<T> lList = new List<T>();

            if (aMainGrid.DataSource != null)
            {
                // A fresh DataView over the underlying table, so the grid view's own filter and
                // sort do not affect the result. DataSource is expected to be the DataView that
                // LoadData sets.
                DataView lDataView = new DataView((aMainGrid.DataSource as DataView).Table);
                // bool.ToString gives "True" or "False", which the RowFilter expression accepts;
                // rows whose checked is null match neither value.
                lDataView.RowFilter = "checked=" + pChecked.ToString();
                foreach (DataRowView lRow in lDataView)
                {
                    // The cast unboxes, so T must be the exact stored type (for example long for
                    // an Int64 column); a DBNull value cannot be cast to a value type.
                    lList.Add((T)lRow[pFieldName]);
                }
            }

            return lList;
        }

        // 讀取資料
        public System.Collections.Generic.List<long> _DeletedList = new System.Collections.Generic.List<long>();

        /// <summary>
        /// When true, SaveData numbers the saved rows after the highest stored tranc_index and
        /// returns false for an empty view instead of saving.
        /// </summary>
        public bool PartialData = false;
       
        /// <summary>
        /// Loads every cargo line of one shipment in tranc_index order, with company fields and
        /// both listing names joined in, then binds the grid to a new DataView.
        /// </summary>
        public void LoadData(long pShippingAutoID)
        {
            _DeletedList = new System.Collections.Generic.List<long>();

            string lSql = string.Format(@"select ShippingTranCargo.* 
                                            , Company.comp_code, Company.comp_name, Company.comp_othername
                                            , Company.comp_tel, Company.comp_tel2, Company.comp_fax
                                            , Company.comp_email, Company.comp_main_contact
                                            , Handover._auto_id as handover_auto_id, Handover.lst_name as handover_name
                                            , Release._auto_id as release_auto_id, Release.lst_name as release_name
                                            from ShippingTranCargo
                                            left join Company on Company._auto_id = ShippingTranCargo.tranc_comp_auto_id 
                                            left join Listings Handover on Handover._auto_id = ShippingTranCargo.tranc_handover_auto_id 
                                            left join Listings Release on Release._auto_id = ShippingTranCargo.tranc_release_auto_id 
                                            where ShippingTranCargo.tranc_tran_auto_id = {0}
                                            order by ShippingTranCargo.tranc_index
                                            ", pShippingAutoID);

            DataTable lTable = Common.DBController.Fill(lSql);

            // Added after Fill, so loaded rows start with null; the loop below sets them. The true
            // default applies only to rows created later with NewRow.
            lTable.Columns.Add("checked", typeof(bool));
            lTable.Columns["checked"].DefaultValue = true;
            // Shows the listing name when the stored id is above zero and the typed text
            // otherwise; for example id 7 shows handover_name, id -1 shows
            // tranc_handover_auto_id_text. The value recomputes when SaveRow writes either column.
            lTable.Columns.Add("handover_actual", typeof(string), " iif(tranc_handover_auto_id > 0, handover_name, tranc_handover_auto_id_text) ");
            lTable.Columns.Add("release_actual", typeof(string), " iif(tranc_release_auto_id > 0, release_name, tranc_release_auto_id_text) ");

            // Snapshots of the stored file paths. SaveData compares against them to find changed
            // attachments and to know which old file to delete. Rows added later default to "", so
            // any path set on a new row counts as changed.
            lTable.Columns.Add("file_sign_old", typeof(string));
            lTable.Columns.Add("file_outstanding_old", typeof(string));
            lTable.Columns["file_sign_old"].DefaultValue = "";
            lTable.Columns["file_outstanding_old"].DefaultValue = "";

            foreach (DataRow lRow in lTable.Rows)
            {
                lRow["file_sign_old"] = lRow["tranc_car_sign"];
                lRow["file_outstanding_old"] = lRow["tranc_car_outstanding"];

                // A stored 1 gives true; 0 or null gives false.
                lRow["checked"] = Convert.ToInt32(lRow.GetValue("tranc_is_checked", 0)) == 1;
            }

            // GetDataView, SaveData, GetCheckedField and InitCopy all read the rows back through
            // this DataView.
            aMainGrid.DataSource = new DataView(lTable);
        }
        // 儲存, 回傳 true 時表示成功
        public bool SaveData(long pShippingAutoID)
        {
            // Ends any cell edit in progress and commits the focused row, so values being typed
            // reach the DataRow before the view is read.
            aMainGridView.CloseEditor();
            aMainGridView.UpdateCurrentRow();

            DataView lDataView = aMainGrid.DataSource as DataView;

            // A full save renumbers all rows 1, 2, 3... With PartialData the stored rows are kept,
            // so numbering continues after them; for example a stored maximum of 3 gives the rows
            // 4, 5 and so on.
            int _StartIndex = 1;
            if (PartialData)
            {
                DataTable lTable = Common.DBController.Fill(string.Format(@"select isnull(max(tranc_index),0) as max_value from ShippingTranCargo where tranc_tran_auto_id = {0}", pShippingAutoID));
                if (lTable.Rows.Count > 0)
                {
                    _StartIndex = Convert.ToInt32(lTable.Rows[0]["max_value"]) + 1;
                }
            }

            // Batch entry with no lines adds nothing, and must not take the "no rows" path below,
            // which would clear the transport fields of a shipment whose stored rows remain.
            if (PartialData && (lDataView == null || lDataView.Count <= 0))
            {
                return false;
            }

            // Passes the live _DeletedList and an explicit start index; the static overload's
            // default of 0 is used only by callers that omit it.
            return SaveData(pShippingAutoID, lDataView, _DeletedList, _StartIndex);
        }
        /// <summary>
        /// Applies deletions, writes each row of pDataView with an insert or update, copies the
        /// first written row into the ShippingTran header and rewrites the header's company name
        /// lists. The returned flag is the outcome of the last command run, which is the name list
        /// update whenever pDataView is not null; a null view returns false and writes nothing.
        /// </summary>
        public static bool SaveData(long pShippingAutoID, DataView pDataView, System.Collections.Generic.List<long> pDeleteList, int pStartIndex = 0)
        {
            bool _Result = false;

            List<string> lCompanyNameList = new List<string>();
            List<string> lCompanyOtherNameList = new List<string>();
            // Only cargo companies are searchable here. The sort on _auto_id is required for
            // Find to look up by that key.
            DataTable lCompanyCargoTable = Common.DBController.Fill(string.Format(@"select _auto_id, comp_code, comp_name, comp_othername from Company where comp_type = {0}", (int)CompanyType.Cargo));
            DataView lDataViewCar = new DataView(lCompanyCargoTable);
            lDataViewCar.Sort = "_auto_id";


            DataView lDataView = pDataView;
            if (lDataView != null)
            {
                // 刪除
                foreach (long lDel in pDeleteList)
                {
                    // Ids of zero or below were never stored, so they are skipped; each delete
                    // result overwrites _Result.
                    if (lDel > 0)
                    {
                        _Result = Common.DBController.ExecuteQuery(string.Format(@"delete from ShippingTranCargo where _auto_id = {0}", lDel));
                    }
                }

                // 更新
                if (lDataView.Count <= 0)   // 沒明細時整欄清空
                {
                    // With no rows, the header's transport fields are reset: ids to -1, the date
                    // to null and the text fields to empty. The loop below then runs zero times.
                    string lUpdateHeader = @"update ShippingTran 
                                                    set tran_car_auto_id = @1
                                                        ,tran_car_date = @2
                                                        ,tran_car_type_auto_id = @3
                                                        ,tran_car_pobox = @4
                                                        ,tran_out_stock_status_auto_id = @5
                                                        ,tran_china_owner = @6
                                                        ,tran_china_rec = @7
                                                        ,tran_car_sign = @8
                                                        ,tran_car_outstanding = @9
                                                        ,tran_car_remark = @10
                                                        ,tran_car_details = @11
                                                        ,tran_car_details2 = @12
                                                    where _auto_id = @0
                                                ";

                    SeasonWorkshopCore.Database.CommandInfo lUpdateInfo = new SeasonWorkshopCore.Database.CommandInfo(lUpdateHeader, SeasonWorkshopCore.Database.CommandType.Text, false);
                    lUpdateInfo.AddParameter("@0", DbType.Int64, pShippingAutoID);
                    lUpdateInfo.AddParameter("@1", DbType.Int64, -1);
                    lUpdateInfo.AddParameter("@2", DbType.DateTime, DBNull.Value);
                    lUpdateInfo.AddParameter("@3", DbType.Int64, -1);
                    lUpdateInfo.AddParameter("@4", DbType.String, "");
                    lUpdateInfo.AddParameter("@5", DbType.Int64, -1);
                    lUpdateInfo.AddParameter("@6", DbType.String, "");
                    lUpdateInfo.AddParameter("@7", DbType.String, "");
                    lUpdateInfo.AddParameter("@8", DbType.String, "");
                    lUpdateInfo.AddParameter("@9", DbType.String, "");
                    lUpdateInfo.AddParameter("@10", DbType.String, "");
                    lUpdateInfo.AddParameter("@11", DbType.String, "");
                    lUpdateInfo.AddParameter("@12", DbType.String, "");

                    Common.DBController.Execute(lUpdateInfo);
                }

                // The insert and update below share the parameter numbers @1 to @21, so one set of
                // AddParameter calls serves both; @0 is used only by the update's WHERE.
                string lInsert = @"INSERT INTO [ShippingTranCargo]
                                           ([tranc_tran_auto_id]
                                           ,[tranc_comp_auto_id]
                                           ,[tranc_index]
                                           ,[tranc_comp_tel]
                                           ,[tranc_comp_tel2]
                                           ,[tranc_comp_fax]
                                           ,[tranc_comp_email]
                                           ,[tranc_comp_main_contact]
                                           ,[tranc_remark]
		                                ,[tranc_date]
		                                ,[tranc_handover_auto_id]
		                                ,[tranc_release_auto_id]
		                                ,[tranc_pobox]
		                                ,[tranc_main_contact]
		                                ,[tranc_main_owner]
                                            ,[tranc_handover_auto_id_text]
                                            ,[tranc_release_auto_id_text]
                                            ,[tranc_car_sign]
                                            ,[tranc_car_outstanding]
                                            ,[tranc_subno]
                                            ,[tranc_is_checked]
                                            )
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
                                            ,@16
                                            ,@17
                                            ,@18
                                            ,@19
                                            ,@20
                                            ,@21
                                            )";


                string lUpdate = @"UPDATE [ShippingTranCargo]
                                           SET [tranc_tran_auto_id] = @1
                                               ,[tranc_comp_auto_id] = @2
                                               ,[tranc_index] = @3
                                               ,[tranc_comp_tel] = @4
                                               ,[tranc_comp_tel2] = @5
                                               ,[tranc_comp_fax] = @6
                                               ,[tranc_comp_email] = @7
                                               ,[tranc_comp_main_contact] = @8
                                               ,[tranc_remark] = @9
		                                    ,[tranc_date] = @10
		                                    ,[tranc_handover_auto_id] = @11
		                                    ,[tranc_release_auto_id] = @12
		                                    ,[tranc_pobox] = @13
		                                    ,[tranc_main_contact] = @14
		                                    ,[tranc_main_owner] = @15
                                                ,[tranc_handover_auto_id_text] = @16
                                                ,[tranc_release_auto_id_text] = @17
                                                ,[tranc_car_sign] = @18
                                                ,[tranc_car_outstanding] = @19
                                                ,[tranc_subno] = @20
                                                ,[tranc_is_checked] = @21
                                             WHERE _auto_id = @0";

                // Running tranc_index for the rows in view order; the post-increment below stores
                // the current value and then advances it. For example, a start of 1 with three
                // rows stores 1, 2 and 3 and leaves the counter at 4.
                int lIndex2 = pStartIndex;
                foreach (DataRowView lRow in lDataView)
                {
                    long lAutoID = -1;
                    string lSQL = "";
                    bool isInsert = false;
                    // A null or non-positive _auto_id means the row is not stored yet: SaveRow
                    // gives new rows -1 and InitCopy sets -1 on every row, so those rows are
                    // inserted.
                    if (lRow.Row.IsNull("_auto_id") == false)
                    {
                        lAutoID = Convert.ToInt64(lRow["_auto_id"]);
                    }
                    if (lAutoID > 0)
                    {
                        lSQL = lUpdate;
                    }
                    else
                    {
                        lSQL = lInsert;
                        isInsert = true;
                    }

                    // A null company id is saved as -1.
                    long lCompAutoID = Convert.ToInt64(lRow.Row.GetValue("tranc_comp_auto_id", -1));
                    string lCompTel = lRow["tranc_comp_tel"].ToString();
                    string lCompTel2 = lRow["tranc_comp_tel2"].ToString();
                    string lCompFax = lRow["tranc_comp_fax"].ToString();
                    string lCompEmail = lRow["tranc_comp_email"].ToString();
                    string lCompMainContact = lRow["tranc_comp_main_contact"].ToString();
                    string lRemark = lRow["tranc_remark"].ToString();
                    DateTime? lDate = null;
                    if (lRow.Row.IsNull("tranc_date") == false)
                    {
                        lDate = Convert.ToDateTime(lRow["tranc_date"]);
                    }

                    long lHandoverAutoID = Convert.ToInt64(lRow.Row.GetValue("tranc_handover_auto_id", -1));
                    long lReleaseAutoID = Convert.ToInt64(lRow.Row.GetValue("tranc_release_auto_id", -1));

                    // Free text for a handover or release entry that is not a listing; SaveRow
                    // leaves it empty when a listing was picked.
                    string lHandover_Auto_ID_Text = ((lRow.Row.GetValue("tranc_handover_auto_id_text", "")).ToString());
                    string lRelease_Auto_ID_Text = ((lRow.Row.GetValue("tranc_release_auto_id_text", "")).ToString());

                    string lPobox = lRow["tranc_pobox"].ToString();
                    string lMainContact = lRow["tranc_main_contact"].ToString();
                    string lMainOwner = lRow["tranc_main_owner"].ToString();
                    string lCarSign = lRow["tranc_car_sign"].ToString();
                    string lCarOutstanding = lRow["tranc_car_outstanding"].ToString();
                    // Paths as they were when loaded, from the LoadData snapshot; "" for rows
                    // added since.
                    string _SignOld = lRow["file_sign_old"].ToString();
                    string _OutstandingOld = lRow["file_outstanding_old"].ToString();
                    string lSubNo = lRow["tranc_subno"].ToString();
                    // The stored flag comes from tranc_is_checked, which RowCellClick keeps in
                    // step with the bool checked column.
                    int lIsChecked = Convert.ToInt32(lRow.Row.GetValue("tranc_is_checked", 0));
                    // The shipment code forms the file key together with the id; for example code
                    // T001 and id 42 give the key "T001_42".
                    DataTable lCodeTable = Common.DBController.Fill(string.Format(@"select tran_code from ShippingTran where _auto_id = {0}", pShippingAutoID));
                    string _Code = "";
                    FileManager _FileManager = new FileManager();
                    if (lCodeTable.Rows.Count > 0)
                    {
                        _Code = lCodeTable.Rows[0]["tran_code"].ToString();
                    }
                    string _Key = string.Format("{0}_{1}", _Code, pShippingAutoID);

                    // Copies a newly chosen file to shared storage and returns the path to store.
                    // When the file server is used, the file goes to the folder named by _Key.
                    // Otherwise FileManager copies it and the old local file is removed.
                    Func<string, string, string> CopyFile = (_FileName, _OldFileName) =>
                    {
                        FileInfo _FileInfo = new FileInfo(_FileName);
                        if (FileUpload.UseFileServer)
                        {
                            bool lContinue = true;
                            // If the user declines the overwrite, lContinue stays false, the
                            // lambda reaches the final return of "" and the row is saved with an
                            // empty path.
                            if (FileUpload.IsFileExist(_Key, _FileInfo.Name))
                            {
                                // Only a DialogResult.OK answer goes on to overwrite.
                                if (Common.ShowMessage(string.Format("檔案 [{0}] 已存在！是否覆寫檔案？", _FileInfo.Name), Message.MessageType.YesNo) == DialogResult.OK)
                                {
                                    // 不用做事, 會覆寫
                                }
                                else
                                {
                                    lContinue = false;
                                }
                            }

                            // 上載檔案
                            if (lContinue)
                            {
                                string _Result2 = FileUpload.UploadFile(_Key, _FileInfo.FullName);
                                // The upload reports success as the string "1". Any other reply
                                // shows an error and returns "", so the row stores no path. The
                                // result also lands in the captured _Result.
                                _Result = _Result2 == "1";
                                if (!_Result)
                                {
                                    Common.ShowMessage(string.Format("上載檔案「{0}」發生錯誤！", _FileInfo.FullName), Message.MessageType.OK);
                                    return "";
                                }
                                else
                                {
                                    return Path.Combine(_Key, _FileInfo.Name);
                                }
                            }
                        }
                        else    // 逐一複製
                        {
                            // InitPath is given the same code and id as the server key, and it
                            // sets the FilePath used in the returned path.
                            _FileManager.InitPath(_Code, pShippingAutoID);
                            _FileManager.CopyFiles(new string[] { _FileName }, null);

                            // 刪除舊檔案
                            if (!string.IsNullOrEmpty(_OldFileName))
                            {
                                try
                                {
                                    // A missing or locked old file does not stop the save; the
                                    // exception is ignored.
                                    File.Delete(_OldFileName);
                                }
                                catch (Exception)
                                {
                                    // 不做任何事
                                }
                            }
                            return Path.Combine(_FileManager.FilePath, _FileInfo.Name);
                        }
                        return "";
                    };

                    // Paths are compared without regard to case, and an unchanged path skips
                    // copying. For example old "" and new "C:\a.pdf" copies, while old "" and new
                    // "" does nothing.
                    if (string.Compare(_SignOld, lCarSign, true) != 0)
                    {
                        try
                        {
                            lCarSign = CopyFile(lCarSign, _SignOld);
                        }
                        catch (Exception ex)
                        {
                            // A failure while copying is shown, and the row keeps the path it had
                            // before, not the user's original path.
                            Common.ShowMessage(string.Format("發生錯誤！{0}", ex.Message), Message.MessageType.Error);
                            lCarSign = _SignOld;
                        }
                    }
                    // Same handling for the outstanding file as for the sign file above.
                    if (string.Compare(_OutstandingOld, lCarOutstanding, true) != 0)
                    {
                        try
                        {
                            lCarOutstanding = CopyFile(lCarOutstanding, _OutstandingOld);
                        }
                        catch (Exception ex)
                        {
                            Common.ShowMessage(string.Format("發生錯誤！{0}", ex.Message), Message.MessageType.Error);
                            lCarOutstanding = _OutstandingOld;
                        }
                    }

                    SeasonWorkshopCore.Database.CommandInfo lInfo = new SeasonWorkshopCore.Database.CommandInfo(lSQL, SeasonWorkshopCore.Database.CommandType.Text, isInsert);
                    lInfo.AddParameter("@0", DbType.Int64, lAutoID);
                    lInfo.AddParameter("@1", DbType.Int64, pShippingAutoID);
                    lInfo.AddParameter("@2", DbType.Int64, lCompAutoID);
                    // Stores the running index, then advances it for the next row.
                    lInfo.AddParameter("@3", DbType.Int32, lIndex2++);
                    lInfo.AddParameter("@4", DbType.String, lCompTel);
                    lInfo.AddParameter("@5", DbType.String, lCompTel2);
                    lInfo.AddParameter("@6", DbType.String, lCompFax);
                    lInfo.AddParameter("@7", DbType.String, lCompEmail);
                    lInfo.AddParameter("@8", DbType.String, lCompMainContact);
                    lInfo.AddParameter("@9", DbType.String, lRemark);
                    // A missing date is written as SQL NULL, not DateTime.MinValue.
                    if (lDate != null)
                        lInfo.AddParameter("@10", DbType.DateTime, lDate.Value);
                    else
                        lInfo.AddParameter("@10", DbType.DateTime, DBNull.Value);
                    lInfo.AddParameter("@11", DbType.Int64, lHandoverAutoID);
                    lInfo.AddParameter("@12", DbType.Int64, lReleaseAutoID);
                    lInfo.AddParameter("@13", DbType.String, lPobox);
                    lInfo.AddParameter("@14", DbType.String, lMainContact);
                    lInfo.AddParameter("@15", DbType.String, lMainOwner);
                    lInfo.AddParameter("@16", DbType.String, lHandover_Auto_ID_Text);
                    lInfo.AddParameter("@17", DbType.String, lRelease_Auto_ID_Text);
                    lInfo.AddParameter("@18", DbType.String, lCarSign);
                    lInfo.AddParameter("@19", DbType.String, lCarOutstanding);
                    lInfo.AddParameter("@20", DbType.String, lSubNo);
                    lInfo.AddParameter("@21", DbType.Int32, lIsChecked);

                    // A row whose write fails adds no name and is not copied to the header.
                    _Result = Common.DBController.Execute(lInfo);
                    if (_Result)
                    {
                        // 取得貨車公司名稱
                        int lIndex = lDataViewCar.Find(lCompAutoID);
                        // A company that is not a cargo company is not found. It still gets saved but adds
                        // no name here.
                        if (lIndex >= 0)
                        {
                            lCompanyNameList.Add(lDataViewCar[lIndex]["comp_name"].ToString());
                            lCompanyOtherNameList.Add(lDataViewCar[lIndex]["comp_othername"].ToString());
                        }

                        // After the increment, this is true only for the row stored with
                        // tranc_index pStartIndex, the first row of the view. The copy also runs
                        // only if the row's own write succeeded.
                        if (lIndex2 == pStartIndex + 1)
                        {
                            // Copies the first row into the ShippingTran header: the handover id
                            // goes to tran_car_type_auto_id, the release id to
                            // tran_out_stock_status_auto_id, the owner to tran_china_owner and the
                            // receiver to tran_china_rec. These are the same links that the join
                            // SQL in GetGroupPanelBase reads back.
                            string lUpdateHeader = @"update ShippingTran 
                                                    set tran_car_auto_id = @1
                                                        ,tran_car_date = @2
                                                        ,tran_car_type_auto_id = @3
                                                        ,tran_car_pobox = @4
                                                        ,tran_out_stock_status_auto_id = @5
                                                        ,tran_china_owner = @6
                                                        ,tran_china_rec = @7
                                                        ,tran_car_sign = @8
                                                        ,tran_car_outstanding = @9
                                                        ,tran_car_remark = @10
                                                    where _auto_id = @0
                                                ";

                            SeasonWorkshopCore.Database.CommandInfo lUpdateInfo = new SeasonWorkshopCore.Database.CommandInfo(lUpdateHeader, SeasonWorkshopCore.Database.CommandType.Text, false);
                            lUpdateInfo.AddParameter("@0", DbType.Int64, pShippingAutoID);
                            lUpdateInfo.AddParameter("@1", DbType.Int64, lCompAutoID);
                            if (lDate != null)
                                lUpdateInfo.AddParameter("@2", DbType.DateTime, lDate.Value);
                            else
                                lUpdateInfo.AddParameter("@2", DbType.DateTime, DBNull.Value);
                            lUpdateInfo.AddParameter("@3", DbType.Int64, lHandoverAutoID);
                            lUpdateInfo.AddParameter("@4", DbType.String, lPobox);
                            lUpdateInfo.AddParameter("@5", DbType.Int64, lReleaseAutoID);
                            lUpdateInfo.AddParameter("@6", DbType.String, lMainOwner);
                            lUpdateInfo.AddParameter("@7", DbType.String, lMainContact);
                            lUpdateInfo.AddParameter("@8", DbType.String, lCarSign);
                            lUpdateInfo.AddParameter("@9", DbType.String, lCarOutstanding);
                            lUpdateInfo.AddParameter("@10", DbType.String, lRemark);

                            _Result = Common.DBController.Execute(lUpdateInfo);
                        }

                    }
                }

                // 重新取得全部名稱
                DataTable lTable = Common.DBController.Fill(string.Format(@"select Company.comp_name, Company.comp_othername from ShippingTranCargo 
                                                                                    left join Company on Company._auto_id = ShippingTranCargo.tranc_comp_auto_id
                                                                                    where tranc_tran_auto_id = {0}", pShippingAutoID));
                // Rebuilt from every stored row of the shipment, so rows absent from the view, as
                // with PartialData, are also listed. The query has no order by, so the order is
                // whatever the database returns. A missing company gives a blank entry.
                lCompanyNameList = new List<string>();
                lCompanyOtherNameList = new List<string>();
                foreach (DataRow lRow in lTable.Rows)
                {
                    lCompanyNameList.Add(lRow["comp_name"].ToString());
                    lCompanyOtherNameList.Add(lRow["comp_othername"].ToString());
                }


                // 貨運公司
                {
                    string lUpdateHeader = @"update ShippingTran 
                                                    set tran_car_details = @1
                                                        ,tran_car_details2 = @2
                                                    where _auto_id = @0
                                                ";

                    SeasonWorkshopCore.Database.CommandInfo lUpdateInfo = new SeasonWorkshopCore.Database.CommandInfo(lUpdateHeader, SeasonWorkshopCore.Database.CommandType.Text, false);
                    lUpdateInfo.AddParameter("@0", DbType.Int64, pShippingAutoID);
                    // Names are joined with CRLF; for example two rows A and B give "A\r\nB", and
                    // no rows give "".
                    lUpdateInfo.AddParameter("@1", DbType.String, string.Join("\r\n", lCompanyNameList));
                    lUpdateInfo.AddParameter("@2", DbType.String, string.Join("\r\n", lCompanyOtherNameList));

                    _Result = Common.DBController.Execute(lUpdateInfo);
                }
            }

            return _Result;
        }

        /// <summary>
        /// Deletes the focused row after confirmation; the new-item row is ignored. Rows.Remove
        /// takes the row out of the table at once, so the database delete happens only through
        /// _DeletedList on the next SaveData.
        /// </summary>
        private void aDeleteEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (aMainGridView.IsNewItemRow(aMainGridView.FocusedRowHandle) == false)
            {
                DataRow lRow = aMainGridView.GetDataRow(aMainGridView.FocusedRowHandle);
                if (lRow != null)
                {
                    string lMessage = lRow["comp_name"].ToString();
                    if (Common.ShowMessage(string.Format("是否確定刪除 [{0}]？", lMessage), Message.MessageType.YesNo) == DialogResult.OK)
                    {
                        // Only stored rows are recorded; a row with id -1 simply disappears.
                        long lAutoID = Convert.ToInt64(lRow.GetValue("_auto_id", -1));
                        if (lAutoID > 0)
                        {
                            _DeletedList.Add(lAutoID);
                        }

                        lRow.Table.Rows.Remove(lRow);
                    }
                }
            }
        }



        // 快速加入下拉式對應欄位
        public static ShippingTranEdit.AutoIDInfo AddAutoID(Dictionary<string, ShippingTranEdit.AutoIDInfo> pList, string pField, string pDisplayField, string pSql, Func<MappingEdit, long> pFunc, string pSelectJoinSql = "", string pSelectJoinField = "", string pOriginalField = "")
        {
            // Stored under pField, replacing any earlier entry with the same key;
            // OnButtonFunctionRequest in GetGroupPanelBase reads DisplayField, Func and Sql back
            // by field name.
            ShippingTranEdit.AutoIDInfo lInfo = new ShippingTranEdit.AutoIDInfo() { KeyField = pField, DisplayField = pDisplayField, Sql = pSql, Func = pFunc, SelectJoinSql = pSelectJoinSql, SelectJoinField = pSelectJoinField, OriginalField = pOriginalField };
            pList[pField] = lInfo;
            return lInfo;
        }

        /// <summary>
        /// Copies the panel's values into pOldRow, or into a new row when pOldRow is null, using
        /// the same column names that LoadData produces. A new row gets id -1, so SaveData inserts
        /// it, and it starts checked.
        /// </summary>
        public void SaveRow(MappingGroupPanel pPanel, DataRow pOldRow = null)
        {
            DataRow lRow = null;
            if (pOldRow == null)
            {
                // The grid must already be bound, since the new row is created from the bound
                // table's schema.
                lRow = this.GetDataView().Table.NewRow();
                lRow["_auto_id"] = -1;
                lRow["tranc_is_checked"] = 1;
                lRow["checked"] = true;
            }
            else
            {
                lRow = pOldRow;
            }

            lRow["tranc_comp_auto_id"] = pPanel.GetValue("tranc_comp_auto_id", -1);
            // The edit's value is the company id; its Text holds the comp_code shown after
            // selection, which fills the grid's code column.
            lRow["comp_code"] = pPanel.GetMappingEdit("tranc_comp_auto_id").Text;
            lRow["comp_name"] = pPanel.GetValue("comp_name", "");
            lRow["comp_othername"] = pPanel.GetValue("comp_othername", "");
            lRow["tranc_comp_tel"] = pPanel.GetValue("tranc_comp_tel", "");
            lRow["tranc_comp_tel2"] = pPanel.GetValue("tranc_comp_tel2", "");
            lRow["tranc_comp_fax"] = pPanel.GetValue("tranc_comp_fax", "");
            lRow["tranc_comp_email"] = pPanel.GetValue("tranc_comp_email", "");
            lRow["tranc_comp_main_contact"] = pPanel.GetValue("tranc_comp_main_contact", "");
            lRow["tranc_remark"] = pPanel.GetValue("tranc_remark", "");
            // A null date from the panel is stored as DBNull so that SaveData writes SQL NULL.
            if (pPanel.GetValue("tranc_date", null) == null)
                lRow["tranc_date"] = DBNull.Value;
            else
                lRow["tranc_date"] = pPanel.GetValue("tranc_date", DBNull.Value);
            lRow["tranc_handover_auto_id"] = pPanel.GetMappingEdit("tranc_handover_auto_id").ComboBoxAutoID;
            lRow["tranc_release_auto_id"] = pPanel.GetMappingEdit("tranc_release_auto_id").ComboBoxAutoID;
            lRow["handover_name"] = pPanel.GetMappingEdit("tranc_handover_auto_id").ComboBoxText;
            lRow["release_name"] = pPanel.GetMappingEdit("tranc_release_auto_id").ComboBoxText;

            // A negative combo id means the entry is not a listing, so its typed text is kept in
            // the _text column. Otherwise the text is cleared, and handover_actual shows
            // handover_name through the id.
            if (pPanel.GetMappingEdit("tranc_handover_auto_id").ComboBoxAutoID < 0)
                lRow["tranc_handover_auto_id_text"] = pPanel.GetMappingEdit("tranc_handover_auto_id").ComboBoxText;
            else
                lRow["tranc_handover_auto_id_text"] = "";

            if (pPanel.GetMappingEdit("tranc_release_auto_id").ComboBoxAutoID < 0)
                lRow["tranc_release_auto_id_text"] = pPanel.GetMappingEdit("tranc_release_auto_id").ComboBoxText;
            else
                lRow["tranc_release_auto_id_text"] = "";

            lRow["tranc_pobox"] = pPanel.GetValue("tranc_pobox", "");
            lRow["tranc_main_contact"] = pPanel.GetValue("tranc_main_contact", "");
            lRow["tranc_main_owner"] = pPanel.GetValue("tranc_main_owner", "");
            lRow["tranc_car_sign"] = pPanel.GetValue("tranc_car_sign", "");
            lRow["tranc_car_outstanding"] = pPanel.GetValue("tranc_car_outstanding", "");
            lRow["tranc_subno"] = pPanel.GetValue("tranc_subno", "");
            // The new row joins the table only after all fields are set, so the grid never shows
            // it half filled.
            if (pOldRow == null)
                this.GetDataView().Table.Rows.Add(lRow);
        }


        /// <summary>
        /// Builds the two-column edit panel for one cargo line, with fields named after the row
        /// columns that SaveRow reads. The company field opens a selection list. The handover and
        /// release fields are combo lists filled from Listings of their type.
        /// </summary>
        public static MappingGroupPanel GetGroupPanelBase()
        {
            MappingGroupPanel _GroupPanel = new MappingGroupPanel();

            string _CompanyDisplayName = "comp_code";
            // Opens the company chooser for the given type and returns the chosen _auto_id, or -1
            // if nothing is chosen. On a choice it shows comp_code in the edit and copies the
            // company's names and contact details into the panel.
            Func<MappingEdit, CompanyType, long> _CompanyAction = (MappingEdit _Edit, CompanyType _Type) =>
            {
                string lDisplayField = _CompanyDisplayName;

                long lAutoID = -1;
                DataRow lRow = CompanyEdit.OnShowSelectionListing(string.Format("選擇{0}", Common.GetCompanyCaption(_Type)), _Type);
                if (lRow != null)
                {
                    lAutoID = Convert.ToInt64(lRow["_auto_id"]);
                    _Edit.Text = lRow[lDisplayField].ToString();

                    string comp_name = lRow["comp_name"].ToString();
                    string comp_othername = lRow["comp_othername"].ToString();
                    string comp_tel = lRow["comp_tel"].ToString();
                    string comp_tel2 = lRow["comp_tel2"].ToString();
                    string comp_fax = lRow["comp_fax"].ToString();
                    string comp_email = lRow["comp_email"].ToString();
                    string comp_main_contact = lRow["comp_main_contact"].ToString();
                    // The contact values go into the tranc_comp_* fields, which stay editable, so
                    // each cargo row keeps its own copy.
                    _GroupPanel.SetValue("comp_name", comp_name);
                    _GroupPanel.SetValue("comp_othername", comp_othername);
                    _GroupPanel.SetValue("tranc_comp_tel", comp_tel);
                    _GroupPanel.SetValue("tranc_comp_tel2", comp_tel2);
                    _GroupPanel.SetValue("tranc_comp_fax", comp_fax);
                    _GroupPanel.SetValue("tranc_comp_email", comp_email);
                    _GroupPanel.SetValue("tranc_comp_main_contact", comp_main_contact);
                }

                return lAutoID;
            };

            Dictionary<string, ShippingTranEdit.AutoIDInfo> _AutoIDInfoList = new Dictionary<string, ShippingTranEdit.AutoIDInfo>();
            // The handover and release lists query Listings filtered by their ListingType with no
            // selection function. The company entry has no Sql and uses _CompanyAction for the
            // Cargo type instead.
            AddAutoID(_AutoIDInfoList, "tranc_handover_auto_id", "HandOverMethod_name", string.Format(@"select *, lst_name as HandOverMethod_name from Listings where lst_type = {0}", (int)ListingType.HandOverMethod), null
                , " left join Listings HandOverMethod on HandOverMethod._auto_id = ShippingTran.tran_car_type_auto_id "
                , " HandOverMethod.lst_name as HandOverMethod_name ", "HandOverMethod.lst_name");
            AddAutoID(_AutoIDInfoList, "tranc_release_auto_id", "ReleaseStock_name", string.Format(@"select *, lst_name as ReleaseStock_name from Listings where lst_type = {0}", (int)ListingType.ReleaseStock), null
                , " left join Listings ReleaseStock on ReleaseStock._auto_id = ShippingTran.tran_out_stock_status_auto_id "
                , " ReleaseStock.lst_name as ReleaseStock_name ", "ReleaseStock.lst_name");
            AddAutoID(_AutoIDInfoList, "tranc_comp_auto_id", "comp_name", ""
                , (_Edit) => _CompanyAction(_Edit, CompanyType.Cargo), " left join Company Cargo on Cargo._auto_id = ShippingTran.tran_car_auto_id "
                , string.Format(" Cargo.{0} as comp_name ", _CompanyDisplayName), string.Format("Cargo.{0}", _CompanyDisplayName));


            // When an edit asks for its button function, it receives the display field, selection
            // function and combo SQL registered under its field name; unregistered fields get
            // nothing.
            _GroupPanel.OnButtonFunctionRequest += (sender, e) =>
            {
                if (_AutoIDInfoList.ContainsKey(e.Edit.FieldName))
                {
                    e.Edit.SelectAutoIDDisplayField = _AutoIDInfoList[e.Edit.FieldName].DisplayField;
                    e.Edit.SelectAutoIDFunction = _AutoIDInfoList[e.Edit.FieldName].Func;
                    e.Edit.ComboSql = _AutoIDInfoList[e.Edit.FieldName].Sql;
                }
            };


            _GroupPanel.MappingTable = "";
            _GroupPanel.MappingGroup = "";
            _GroupPanel.ColumnCount = 2;
            _GroupPanel.LeftToDown = true;

            // Today's date comes from DBController's system time, with the time part removed, and
            // is the date field's default.
            DateTime lToday = Common.DBController.GetSystemDateTime().Date;

            MappingEdit _CodeEdit = _GroupPanel.AddMappingEdit<long>("tranc_comp_auto_id", "運輸編號", MappingType.AutoID, -1, "", 1, false, "");
            _CodeEdit.SelectAutoIDDisplayField = _CompanyDisplayName;
            // Read-only because _CompanyAction fills them on company selection.
            _GroupPanel.AddMappingEdit<string>("comp_name", "中文名稱", MappingType.Text, "", "", 1, true, "").SetReadonly(true);
            _GroupPanel.AddMappingEdit<string>("comp_othername", "英文名稱", MappingType.Text, "", "", 1, false, "").SetReadonly(true);
            _GroupPanel.AddMappingEdit<string>("tranc_comp_tel", "電話1", MappingType.Text, "", "", 1, false, "");
            _GroupPanel.AddMappingEdit<string>("tranc_comp_tel2", "電話2", MappingType.Text, "", "", 1, false, "");
            _GroupPanel.AddMappingEdit<string>("tranc_comp_fax", "傳真", MappingType.Text, "", "", 1, false, "");
            _GroupPanel.AddMappingEdit<string>("tranc_comp_email", "電郵", MappingType.Text, "", "", 1, false, "");
            _GroupPanel.AddMappingEdit<string>("tranc_comp_main_contact", "聯絡人姓名", MappingType.Text, "", "", 1, false, "");

            _GroupPanel.AddMappingEdit<string>("tranc_subno", "子單號", MappingType.List, "", "", 1, false, "");

            _GroupPanel.AddMappingEdit<string>("tranc_handover_auto_id", "交單方式", MappingType.ComboBoxText, "", "", 1, true, "");
            _GroupPanel.AddMappingEdit<DateTime>("tranc_date", "交單日期", MappingType.Date, lToday, "yyyy/MM/dd", 1, false, "");
            // The P.O. box starts from the "default_tranc_pobox" setting, or "" if it is not set.
            _GroupPanel.AddMappingEdit<string>("tranc_pobox", "運輸信箱", MappingType.Text, Common.GetSetting("default_tranc_pobox", ""), "", 1, false, "");

            _GroupPanel.AddMappingEdit<string>("tranc_release_auto_id", "放貨狀態", MappingType.ComboBoxText, "", "", 1, false, "");
           
            _GroupPanel.AddMappingEdit<string>("tranc_main_contact", "大陸收單人", MappingType.Text, "", "", 1, false, "");
            _GroupPanel.AddMappingEdit<string>("tranc_main_owner", "大陸貨主", MappingType.Text, "", "", 1, false, "");
            // File fields whose paths SaveData copies to shared storage when they change.
            _GroupPanel.AddMappingEdit<string>("tranc_car_sign", "運輸簽收", MappingType.File, "", "", 1, true, "");
            _GroupPanel.AddMappingEdit<string>("tranc_car_outstanding", "運輸欠數", MappingType.File, "", "", 1, false, "");
            _GroupPanel.AddMappingEdit<string>("tranc_remark", "備註", MappingType.TextArea, "", "", 1, true, "");



            // Both combos start at -1, so a fresh panel counts as "no listing chosen" and SaveRow
            // keeps any typed text.
            _GroupPanel.GetMappingEdit("tranc_handover_auto_id").ComboBoxAutoID = -1;
            _GroupPanel.GetMappingEdit("tranc_release_auto_id").ComboBoxAutoID = -1;

            _GroupPanel.DataChanged += delegate (object sender, EventArgs e)
            {
                MappingEdit lEdit = sender as MappingEdit;
                if (lEdit != null)
                {
                }
            };

            return _GroupPanel;
        }
        /// <summary>
        /// Same panel as GetGroupPanelBase, given this control's back colour, and passed to the
        /// InitFormEdit subscribers so the host can adjust it before use.
        /// </summary>
        public MappingGroupPanel GetGroupPanel()
        {
            MappingGroupPanel _GroupPanel = GetGroupPanelBase();
            _GroupPanel.BackColor = this.BackColor;
            
            InitFormEdit(this, new ShippingTranEdit.InitFormEditArgs() { Panel = _GroupPanel });

            return _GroupPanel;
        }


        #region IShippingGrid 成員
        public DataRow GetCurrentDataRow()
        {
            // The focused row's DataRow; the host edits this row through SaveRow's pOldRow.
            DataRow lRow = aMainGridView.GetDataRow(aMainGridView.FocusedRowHandle);
            return lRow;
        }
        public System.Collections.Generic.List<long> GetDeletedAutoIDList()
        {
            // Returns the live list instance, which SaveData also reads; LoadData swaps in a new
            // instance, so a reference kept from before then no longer changes.
            return _DeletedList;
        }
        public DataView GetDataView()
        {
            // Reads through the view's DataSource, which is the same DataView that LoadData bound
            // to the grid.
            return aMainGridView.DataSource as DataView;
        }
        /// <summary>
        /// Each event starts with an empty handler, so raising it needs no null check.
        /// </summary>
        public event EventHandler AddNewRow = (sender, e) => { };
        public event EventHandler RowDoubleClicked = (sender, e) => { };
        public event EventHandler<ShippingTranEdit.InitFormEditArgs> InitFormEdit = (sender, e) => { };
        #endregion

        private void aMainGridView_DoubleClick(object sender, EventArgs e)
        {
            RaiseEdit();
        }
        /// <summary>
        /// The new-item row raises AddNewRow. On a stored row, a non-empty path in a focused file
        /// column opens that file. Anything else, including a file column with an empty path,
        /// raises RowDoubleClicked.
        /// </summary>
        private void RaiseEdit()
        {
            if (aMainGridView.IsNewItemRow(aMainGridView.FocusedRowHandle))
            {
                AddNewRow(this, new EventArgs());
            }
            else
            {
                string lFilePath = "";
                DataRow lRow = aMainGridView.GetDataRow(aMainGridView.FocusedRowHandle);
                if (lRow != null)
                {
                    if (string.Compare(aMainGridView.FocusedColumn.FieldName, "tranc_car_sign", true) == 0)
                    {
                        lFilePath = lRow["tranc_car_sign"].ToString();
                    }
                    else if (string.Compare(aMainGridView.FocusedColumn.FieldName, "tranc_car_outstanding", true) == 0)
                    {
                        lFilePath = lRow["tranc_car_outstanding"].ToString();
                    }
                }
                if (!string.IsNullOrEmpty(lFilePath))
                {
                    try
                    {
                        // Stored paths are "<key>\<name>" on the file server, so they are
                        // downloaded first; only local files open directly.
                        if (FileUpload.UseFileServer)
                            Common.OpenFile(lFilePath);
                        else
                            FileManager.OpenFile(lFilePath);
                    }
                    catch (Exception ex)
                    {
                        // Failure to open shows the path and the error; no event is raised.
                        Common.ShowMessage("發生錯誤！\r\n檔案: " + lFilePath + "\r\n" + ex.Message, Message.MessageType.OK);
                    }
                }
                else
                {
                    RowDoubleClicked(this, new EventArgs());
                }
            }
        }
        /// <summary>
        /// Enter acts like a double-click on the focused cell.
        /// </summary>
        private void aMainGridView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                RaiseEdit();
            }
        }
        public void SaveColumnWidth()
        {
            // Widths are saved under the key "shipping_cargo", which LoadColumnWidth reads back.
            Common.SaveColumnWidth(aMainGridView, "shipping_cargo", false);
        }
        public void LoadColumnWidth(DataView pDataView)
        {
            Common.LoadColumnWidth(aMainGridView, "shipping_cargo", pDataView, false);
        }

        /// <summary>
        /// Marks every row as unsaved so the next SaveData inserts them all, for example under a
        /// new shipment. The old-path snapshots stay, so unchanged file paths are not copied again.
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
        }

        /// <summary>
        /// The checked column is read-only, so a click on it flips the value by hand. Both checked
        /// and tranc_is_checked are set, because the grid shows the bool but SaveData writes the
        /// int; a null checked reads as false and becomes true.
        /// </summary>
        private void aMainGridView_RowCellClick(object sender, RowCellClickEventArgs e)
        {
            if (string.Compare(e.Column.FieldName, "checked", true) == 0)
            {
                DataRow lRow = aMainGridView.GetDataRow(e.RowHandle);
                if (lRow != null)
                {
                    bool _HasChecked = !Convert.ToBoolean(lRow.GetValue("checked", false));

                    if (_HasChecked)
                        lRow["tranc_is_checked"] = 1;
                    else
                        lRow["tranc_is_checked"] = 0;
                    lRow["checked"] = _HasChecked;

                    // Commits the change at once so the view shows the new state.
                    aMainGridView.UpdateCurrentRow();
                }
            }
        }

        /// <summary>
        /// Releases the components container when disposing, then the base control.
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
        /// Creates the grid, its view and the repository editors with their settings. The view
        /// starts read-only until InitGrid turns editing on, and the new-item row sits at the
        /// bottom, where RaiseEdit detects it.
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
            this.aSubNoEdit = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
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
            this.aWeightEdit,
            this.aProductEdit,
            this.aUnitLookupEdit,
            this.aWeightLookupEdit,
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
            this.aMainGridView.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.aMainGridView_RowCellClick);
            this.aMainGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.aMainGridView_KeyDown);
            this.aMainGridView.DoubleClick += new System.EventHandler(this.aMainGridView_DoubleClick);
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
            // aSubNoEdit
            // 
            this.aSubNoEdit.AutoHeight = false;
            this.aSubNoEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.aSubNoEdit.Name = "aSubNoEdit";
            this.aSubNoEdit.NullText = " ";
            // 
            // ShippingTranCargoGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.aMainGrid);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9.75F);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ShippingTranCargoGrid";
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
            ((System.ComponentModel.ISupportInitialize)(this.aSubNoEdit)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
