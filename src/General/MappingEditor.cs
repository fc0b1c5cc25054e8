/*
 * Loads the mapping rows of one table into a grid, lets the user edit them, and writes them back
 * to the ShippingMapping table. LoadMapping must run first: it binds a DataView to the grid, and
 * every other method reads the data back by casting aMainGrid.DataSource, doing nothing while it
 * is null. Text and number cells are edited in place. The checkbox columns are read-only
 * expressions, so RowCellClick flips the map_* value behind them, and the group and order buttons
 * rewrite map_group and map_index. SaveData stores every row and then the layout options, Export
 * and Import move the bound table through an XML file, and ShowEditForm hosts the control in a
 * modal dialog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using SeasonWorkshopCore;
using SeasonWorkshopCore.Database;
using SeasonWorkshopCore.General;
using SeasonWorkshopDrawing;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.Data;
using DevExpress.XtraEditors;
using memdb.controls;
using memdb.scripting;
using rental.Master.DB;
using MessageType = SeasonWorkshopCore.General.Message.MessageType;

namespace rental.General
{
    public partial class MappingEditor : UserControl
    {
        /// <summary>
        /// Builds the controls and the grid columns only; no data is bound until LoadMapping is
        /// called with a table name.
        /// </summary>
        public MappingEditor()
        {
            InitializeComponent();

            // Both calls take the control's own Font, which the designer sets, so the tabs and the
            // grid share one typeface.
            Common.SetApperance(aMainTab, Font);
            Common.SetApperance(aMainGridView, Font);

            // Columns are defined here, once per instance, before any data exists; LoadMapping
            // later turns off AutoPopulateColumns so that only these columns appear.
            InitMapping();
        }

        /// <summary>
        /// Defines every grid column by field name. These names must match the columns that
        /// LoadMapping adds or reads from Helper.GetMappingColumn, or the cells stay empty.
        /// </summary>
        public void InitMapping()
        {
            //初始化 Grid Head 
            Common.AddNewColumn(aMainGridView, " ", "checked", 40, HorzAlignment.Center);
            // The trailing arguments differ between text columns and numeric columns ("f0" with
            // true); what they control lives in Common.AddNewColumn.
            Common.AddNewColumn(aMainGridView, "名稱", "map_caption", 120, FormatType.None, "", HorzAlignment.Near, false, false);
            Common.AddNewColumn(aMainGridView, "欄位", "map_field", 160, FormatType.None, "", HorzAlignment.Near, false, false);
            Common.AddNewColumn(aMainGridView, "類別", "type_name", 100, FormatType.None, "", HorzAlignment.Near, false, false);
            Common.AddNewColumn(aMainGridView, "分類", "map_group", 100, FormatType.None, "", HorzAlignment.Near, false, false);
            // Together with map_group, map_index is the pair that LoadMapping and ExchangeIndex
            // sort by, and that aSetGroup_Click and the move buttons rewrite.
            Common.AddNewColumn(aMainGridView, "次序", "map_index", 60, FormatType.Numeric, "f0", HorzAlignment.Center, true, false);
            Common.AddNewColumn(aMainGridView, "列表名稱", "map_gridcaption", 120, FormatType.None, "", HorzAlignment.Near, false, false);
            Common.AddNewColumn(aMainGridView, "標題", "map_caption2", 120, FormatType.None, "", HorzAlignment.Near, false, false);
            Common.AddNewColumn(aMainGridView, "格式", "map_format", 100, FormatType.None, "", HorzAlignment.Near, false, false);
            Common.AddNewColumn(aMainGridView, "按鈕文字", "map_buttontext", 100, FormatType.None, "", HorzAlignment.Near, false, false);
            Common.AddNewColumn(aMainGridView, "瀏覽次序", "map_browse", 60, FormatType.Numeric, "f0", HorzAlignment.Center, true, false);
            Common.AddNewColumn(aMainGridView, "欄位數", "map_column", 80, FormatType.Numeric, "f0", HorzAlignment.Center, true, false);
            Common.AddNewColumn(aMainGridView, "輸入闊度", "map_fixedwidth", 60, FormatType.Numeric, "f0", HorzAlignment.Center, true, false);
            // Every is_* column is bound to a boolean expression column built in LoadMapping, and
            // it is toggled only through aMainGridView_RowCellClick.
            Common.AddNewColumn(aMainGridView, "全部大階", "is_uppercase", 60, HorzAlignment.Center);
            Common.AddNewColumn(aMainGridView, "必要", "is_required", 60, HorzAlignment.Center);
            Common.AddNewColumn(aMainGridView, "新行", "is_newrow", 60, HorzAlignment.Center);
            Common.AddNewColumn(aMainGridView, "多行輸入", "is_multiline", 60, HorzAlignment.Center);
            Common.AddNewColumn(aMainGridView, "格行輸入", "is_grid", 60, HorzAlignment.Center);
            Common.AddNewColumn(aMainGridView, "下個同行", "is_attachnext", 60, HorzAlignment.Center);
            Common.AddNewColumn(aMainGridView, "檢查重複", "is_duplicate", 60, HorzAlignment.Center);
            Common.AddNewColumn(aMainGridView, "唯讀", "is_readonly", 60, HorzAlignment.Center);
            Common.AddNewColumn(aMainGridView, "可搜尋", "is_search", 60, HorzAlignment.Center);
            Common.AddNewColumn(aMainGridView, "搜尋次序", "map_searchorder", 60, FormatType.Numeric, "f0", HorzAlignment.Center, true, false);
            Common.AddNewColumn(aMainGridView, "進階次序", "map_searchadvance", 60, FormatType.Numeric, "f0", HorzAlignment.Center, true, false);

            Common.AddNewColumn(aMainGridView, "顯示英文名稱", "is_showeng", 80, HorzAlignment.Center);
            Common.AddNewColumn(aMainGridView, "批量更新", "is_batchupdate", 60, HorzAlignment.Center);
            Common.AddNewColumn(aMainGridView, "自動編號前置", "map_auto_prefix", 150, FormatType.None, "", HorzAlignment.Near, false, false);
            Common.AddNewColumn(aMainGridView, "自動編號格式", "map_auto_format", 100, FormatType.None, "", HorzAlignment.Near, false, false);
            Common.AddNewColumn(aMainGridView, "預設資料", "map_defaultvalue", 100, FormatType.None, "", HorzAlignment.Near, false, false);
            Common.AddNewColumn(aMainGridView, "需要欄位", "map_requirefield", 100, FormatType.None, "", HorzAlignment.Near, false, false);

            // The four identifying columns get a grey background; they are also pinned to the left
            // below and stay read-only.
            aMainGridView.Columns["checked"].AppearanceCell.BackColor = Color.FromArgb(224, 224, 224);
            aMainGridView.Columns["checked"].AppearanceCell.Options.UseBackColor = true;

            aMainGridView.Columns["map_caption"].AppearanceCell.BackColor = Color.FromArgb(224, 224, 224);
            aMainGridView.Columns["map_caption"].AppearanceCell.Options.UseBackColor = true;

            aMainGridView.Columns["map_field"].AppearanceCell.BackColor = Color.FromArgb(224, 224, 224);
            aMainGridView.Columns["map_field"].AppearanceCell.Options.UseBackColor = true;

            aMainGridView.Columns["type_name"].AppearanceCell.BackColor = Color.FromArgb(224, 224, 224);
            aMainGridView.Columns["type_name"].AppearanceCell.Options.UseBackColor = true;

            // Locks every column first and then unlocks an explicit list. Checked and all is_*
            // columns stay locked because their values change only through cell clicks. The filter
            // row matches by substring.
            aMainGridView.Columns.ToList().ForEach(_Column =>
            {
                _Column.OptionsColumn.AllowEdit = false;
                _Column.OptionsFilter.AutoFilterCondition = AutoFilterCondition.Contains;
            });

            // Only these free-text and numeric columns can be typed into. A new editable column
            // must be added here and also to the UPDATE in SaveData, or edits to it are lost.
            aMainGridView.Columns["map_group"].OptionsColumn.AllowEdit = true;
            aMainGridView.Columns["map_index"].OptionsColumn.AllowEdit = true;
            aMainGridView.Columns["map_caption2"].OptionsColumn.AllowEdit = true;
            aMainGridView.Columns["map_format"].OptionsColumn.AllowEdit = true;
            aMainGridView.Columns["map_column"].OptionsColumn.AllowEdit = true;
            aMainGridView.Columns["map_auto_prefix"].OptionsColumn.AllowEdit = true;
            aMainGridView.Columns["map_auto_format"].OptionsColumn.AllowEdit = true;
            aMainGridView.Columns["map_browse"].OptionsColumn.AllowEdit = true;
            aMainGridView.Columns["map_defaultvalue"].OptionsColumn.AllowEdit = true;
            aMainGridView.Columns["map_requirefield"].OptionsColumn.AllowEdit = true;
            aMainGridView.Columns["map_searchorder"].OptionsColumn.AllowEdit = true;
            aMainGridView.Columns["map_searchadvance"].OptionsColumn.AllowEdit = true;
            aMainGridView.Columns["map_gridcaption"].OptionsColumn.AllowEdit = true;
            aMainGridView.Columns["map_fixedwidth"].OptionsColumn.AllowEdit = true;
            aMainGridView.Columns["map_buttontext"].OptionsColumn.AllowEdit = true;

            // Pinning keeps the checkbox, caption, field and type visible while the many option
            // columns scroll horizontally.
            aMainGridView.Columns["checked"].Fixed = FixedStyle.Left;
            aMainGridView.Columns["map_caption"].Fixed = FixedStyle.Left;
            aMainGridView.Columns["map_field"].Fixed = FixedStyle.Left;
            aMainGridView.Columns["type_name"].Fixed = FixedStyle.Left;
        }



        /// <summary>
        /// 載入 Mapping 資料
        /// </summary>
        public void LoadMapping(string pTable)
        {
            // Clears the field list so that loading again does not keep items from an earlier
            // table.
            aFieldList.Items.Clear();

            // The returned table must already hold _auto_id, map_type and every map_* column that
            // the expressions and SaveData refer to.
            DataTable _MappingData = Helper.GetMappingColumn(pTable, "", true);
            // Checked and type_name exist only in memory for display and selection; SaveData does
            // not write them.
            _MappingData.Columns.Add("checked", typeof(bool));
            _MappingData.Columns.Add("type_name", typeof(string));
            // Each expression column is true only when its source equals 1, so it recalculates as
            // soon as RowCellClick changes the underlying map_* value. For example, map_required 0
            // gives is_required false.
            _MappingData.Columns.Add("is_required", typeof(bool), " iif(map_required=1,true,false) ");
            _MappingData.Columns.Add("is_newrow", typeof(bool), " iif(map_newrow=1,true,false) ");
            _MappingData.Columns.Add("is_multiline", typeof(bool), " iif(map_multiline=1,true,false) ");
            _MappingData.Columns.Add("is_duplicate", typeof(bool), " iif(map_check_duplicate=1,true,false) ");
            _MappingData.Columns.Add("is_readonly", typeof(bool), " iif(map_readonly=1,true,false) ");
            _MappingData.Columns.Add("is_attachnext", typeof(bool), " iif(map_attach_next=1,true,false) ");
            _MappingData.Columns.Add("is_search", typeof(bool), " iif(map_search=1,true,false) ");
            _MappingData.Columns.Add("is_grid", typeof(bool), " iif(map_grid=1,true,false) ");
            _MappingData.Columns.Add("is_batchupdate", typeof(bool), " iif(map_batchupdate=1,true,false) ");
            _MappingData.Columns.Add("is_uppercase", typeof(bool), " iif(map_lettercase=1,true,false) ");
            _MappingData.Columns.Add("is_showeng", typeof(bool), " iif(map_showeng=1,true,false) ");



            // One pass fills the two memory-only columns and builds the field list that feeds the
            // list-setting editor.
            foreach (DataRow _Row in _MappingData.Rows)
            {
                // Map_type is unboxed straight to MappingType, so the column's stored value must
                // be of the enum's underlying type for this cast to succeed.
                string _TypeName = Common.GetMappingTypeCaptiom((MappingType)_Row["map_type"]);
                _Row["type_name"] = _TypeName;

                _Row["checked"] = false;


                // Caption carries the field name and Content the display caption;
                // aFieldList_DoubleClick later passes Caption on to aMappingListSetting.
                MappingListSetting.ListSetting _Content = new MappingListSetting.ListSetting
                {
                    Caption = _Row["map_field"].ToString(),
                    Content = _Row["map_caption"].ToString(),
                    ShowContent = true
                };
                aFieldList.Items.Add(_Content);
            }

            // Without this, binding a DataTable would add a grid column for every raw map_* field
            // next to the ones defined in InitMapping.
            aMainGridView.OptionsBehavior.AutoPopulateColumns = false;
            // The DataView is the shared state. Other methods cast DataSource back to DataView,
            // and it has no sort or filter of its own, so its row order is the table's order, not
            // the grid's.
            aMainGrid.DataSource = new DataView(_MappingData);

            // Clears any sort or filter left from an earlier load, then orders the rows by group
            // and then by index within each group.
            aMainGridView.ClearSorting();
            aMainGridView.ClearColumnsFilter();
            aMainGridView.Columns["map_group"].SortOrder = ColumnSortOrder.Ascending;
            aMainGridView.Columns["map_index"].SortOrder = ColumnSortOrder.Ascending;


            // The layout options are loaded after the data; they do not depend on the table name.
            LoadSetting();

        }

        /// <summary>
        /// Returns true only when there is at least one row, every row's UPDATE succeeds and the
        /// options are saved.
        /// </summary>
        public bool SaveData()
        {
            bool _Result = false;

            // Commits an open cell editor and the focused row into the DataRow; without this the
            // last typed value would not be read below.
            aMainGridView.CloseEditor();
            aMainGridView.UpdateCurrentRow();

            // Reads from the underlying DataView rather than the grid, so rows hidden by the
            // grid's filter row are saved too.
            DataView _MainData = aMainGrid.DataSource as DataView;
            if (_MainData != null)
            {
                string _Command = @"UPDATE [ShippingMapping]
                                   SET [map_index] = @1
                                      ,[map_group] = @2
                                      ,[map_caption2] = @3
                                      ,[map_format] = @4
                                      ,[map_required] = @5
                                      ,[map_column] = @6
                                      ,[map_newrow] = @7
                                      ,[map_multiline] = @8
                                      ,[map_auto_prefix] = @9
                                      ,[map_check_duplicate] = @10
                                      ,[map_auto_format] = @11
                                      ,[map_readonly] = @12
                                      ,[map_attach_next] = @13
                                      ,[map_search] = @14
                                      ,[map_browse] = @15
                                      ,[map_defaultvalue] = @16
                                      ,[map_requirefield] = @17
                                      ,[map_grid] = @18
                                      ,[map_batchupdate] = @19
                                      ,[map_searchorder] = @20
                                      ,[map_searchadvance] = @21

                                      ,[map_gridcaption] = @22
                                      ,[map_lettercase] = @23
                                      ,[map_fixedwidth] = @24
                                      ,[map_buttontext] = @25
                                      ,[map_showeng] = @26
                                 WHERE _auto_id = @0";

                // Each row gets its own UPDATE, matched by _auto_id, and every row is written
                // whether it changed or not. Any failed row makes _Result false. An empty view
                // leaves it false, so the options are not saved.
                _Result = _MainData.Count > 0;
                foreach (DataRowView _Row in _MainData)
                {
                    long _AutoID = Convert.ToInt64(_Row["_auto_id"]);

                    // A new CommandInfo is built for each row; parameters are bound by name, so
                    // their order of addition does not matter.
                    CommandInfo _Info = new CommandInfo(_Command, SeasonWorkshopCore.Database.CommandType.Text, false);
                    // Boolean flags go out as Int32 from the raw map_* columns, not from the is_*
                    // expression columns, which are for display only.
                    _Info.AddParameter("@0", DbType.Int64, _AutoID);
                    _Info.AddParameter("@1", DbType.Int32, _Row["map_index"]);
                    _Info.AddParameter("@2", DbType.String, _Row["map_group"]);
                    _Info.AddParameter("@3", DbType.String, _Row["map_caption2"]);
                    _Info.AddParameter("@4", DbType.String, _Row["map_format"]);
                    _Info.AddParameter("@5", DbType.Int32, _Row["map_required"]);
                    _Info.AddParameter("@6", DbType.Int32, _Row["map_column"]);
                    _Info.AddParameter("@7", DbType.Int32, _Row["map_newrow"]);
                    _Info.AddParameter("@8", DbType.Int32, _Row["map_multiline"]);
                    _Info.AddParameter("@9", DbType.String, _Row["map_auto_prefix"]);
                    _Info.AddParameter("@10", DbType.Int32, _Row["map_check_duplicate"]);
                    _Info.AddParameter("@11", DbType.String, _Row["map_auto_format"]);
                    _Info.AddParameter("@12", DbType.Int32, _Row["map_readonly"]);
                    _Info.AddParameter("@13", DbType.Int32, _Row["map_attach_next"]);
                    _Info.AddParameter("@14", DbType.Int32, _Row["map_search"]);
                    _Info.AddParameter("@15", DbType.Int32, _Row["map_browse"]);
                    _Info.AddParameter("@16", DbType.String, _Row["map_defaultvalue"]);
                    _Info.AddParameter("@17", DbType.String, _Row["map_requirefield"]);
                    _Info.AddParameter("@18", DbType.Int32, _Row["map_grid"]);
                    _Info.AddParameter("@19", DbType.Int32, _Row["map_batchupdate"]);
                    _Info.AddParameter("@20", DbType.Int32, _Row["map_searchorder"]);
                    _Info.AddParameter("@21", DbType.Int32, _Row["map_searchadvance"]);
                    _Info.AddParameter("@22", DbType.String, _Row["map_gridcaption"]);
                    _Info.AddParameter("@23", DbType.Int32, _Row["map_lettercase"]);
                    _Info.AddParameter("@24", DbType.Int32, _Row["map_fixedwidth"]);
                    _Info.AddParameter("@25", DbType.String, _Row["map_buttontext"]);
                    _Info.AddParameter("@26", DbType.Int32, _Row["map_showeng"]);
                    // The loop keeps going after a failure, so the remaining rows are still
                    // written even once the result is already false.
                    if (!Common.DBController.Execute(_Info)) _Result = false;
                }
            }

            // The options depend on the row saves: if any row failed, the settings are not
            // written.
            if (_Result)
            {
                SaveSetting();
            }
            return _Result;
        }

        /// <summary>
        /// Writes the whole bound DataTable, including the memory-only and expression columns, to a
        /// .map XML file chosen by the user.
        /// </summary>
        public void Export()
        {
            DataView _MainData = aMainGrid.DataSource as DataView;
            if (_MainData != null)
            {
                // OverwritePrompt asks before an existing file is replaced.
                SaveFileDialog _SaveDialog = new SaveFileDialog();
                _SaveDialog.OverwritePrompt = true;
                _SaveDialog.CheckPathExists = true;
                _SaveDialog.Filter = "Mapping Files (*.map)|*.map";
                if (_SaveDialog.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        // A DataTable can belong to only one DataSet at a time, so the table is
                        // attached just for the write and detached in the finally block, even when
                        // the write throws. Without that, a second export would fail.
                        DataSet _Export = new DataSet();
                        _Export.Tables.Add(_MainData.Table);
                        try
                        {
                            // WriteSchema stores the column definitions alongside the rows, so
                            // Import can rebuild the types when reading them back.
                            _Export.WriteXml(_SaveDialog.FileName, XmlWriteMode.WriteSchema);
                        }
                        finally
                        {
                            _Export.Tables.Remove(_MainData.Table);
                        }

                        Common.ShowMessage("已匯出檔案。", MessageType.Information);
                    }
                    catch (Exception _ex)
                    {
                        Common.ShowMessage("發生錯誤！\r\n" + _ex.Message, MessageType.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the grid rows with those from a .map file. Nothing reaches the database until
        /// SaveData is run, which then updates rows by the _auto_id values from the file.
        /// </summary>
        public void Import()
        {
            DataView _MainData = aMainGrid.DataSource as DataView;
            if (_MainData != null)
            {
                OpenFileDialog _OpenDialog = new OpenFileDialog();
                _OpenDialog.CheckFileExists = true;
                _OpenDialog.CheckPathExists = true;
                _OpenDialog.Filter = "Mapping Files (*.map)|*.map";
                if (_OpenDialog.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        DataSet _Import = new DataSet();
                        // DTDs are refused and no external resources are resolved while the file
                        // is read.
                        XmlReaderSettings _ReaderSettings = new XmlReaderSettings
                        {
                            DtdProcessing = DtdProcessing.Prohibit,
                            XmlResolver = null
                        };
                        using (XmlReader _Reader = XmlReader.Create(_OpenDialog.FileName, _ReaderSettings))
                        {
                            _Import.ReadXml(_Reader);
                        }
                        // Only the first table in the file is used; a file with no table leaves
                        // the grid unchanged and shows an error.
                        if (_Import.Tables.Count > 0)
                        {
                            // Clearing first means the result is exactly the file's rows rather
                            // than a mix of old and imported rows.
                            _MainData.Table.Rows.Clear();
                            // Merging into the existing table keeps the same DataTable bound to
                            // the grid, so the DataView and its column setup stay valid.
                            _MainData.Table.Merge(_Import.Tables[0]);

                            Common.ShowMessage("已匯入檔案。", MessageType.Information);
                        }
                        else
                        {
                            Common.ShowMessage("發生錯誤！檔案沒有相關的資料。", MessageType.Error);
                        }
                    }
                    catch (Exception _ex)
                    {
                        Common.ShowMessage("發生錯誤！\r\n" + _ex.Message, MessageType.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Shows the editor for pTable in a modal, maximised dialog and returns true only when the
        /// user saved successfully.
        /// </summary>
        public static bool ShowEditForm(string pCaption, string pTable)
        {
            bool _Result = false;

            MappingEditor _Edit = new MappingEditor();
            // Loads before the form is built, so the grid already holds data when the dialog
            // appears.
            _Edit.LoadMapping(pTable);

            using (editform _ListForm = new editform())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Bottom;
                _ListForm.Text = pCaption;
                _ListForm.AddButton("匯出", "setup", Keys.None, true, (sender2, e2) =>
                {
                    _Edit.Export();
                });

                _ListForm.AddButton("匯入", "setup", Keys.None, true, (sender2, e2) =>
                {
                    _Edit.Import();
                });

                // F4 saves. Setting DialogResult to OK on a modal form closes it, so the dialog
                // closes only when SaveData succeeds, and a failed save leaves it open.
                _ListForm.AddButton("儲存", "save", Keys.F4, false, (sender2, e2) =>
                {
                    bool _Save = _Edit.SaveData();
                    if (_Save)
                    {
                        _ListForm.DialogResult = DialogResult.OK;
                    }
                });
                // F12 closes through Close, which still goes through the FormClosing check below.
                _ListForm.AddButton("關閉", "cancel", Keys.F12, false, (sender2, e2) =>
                {
                    _ListForm.Close();
                });
                _ListForm.RefreshButton();
                _ListForm.AddContent(_Edit);

                // Maximising in Shown rather than before ShowDialog applies once the form is
                // actually on screen.
                _ListForm.Shown += (sender, e) =>
                {
                    _ListForm.WindowState = FormWindowState.Maximized;
                };

                // Any close that is not a successful save, including the window's close box, asks
                // for confirmation first.
                _ListForm.FormClosing += (sender, e) =>
                {
                    if (_ListForm.DialogResult != DialogResult.OK)
                    {
                        // Only an OK answer lets the form close; any other answer cancels the
                        // close and keeps unsaved edits.
                        DialogResult _DResult = Common.ShowMessage("是否確定關閉？", MessageType.Question);
                        if (_DResult != DialogResult.OK)
                        {
                            e.Cancel = true;
                        }
                    }
                };

                // A cancelled or failed session returns false, so callers can reload only after a
                // real save.
                if (_ListForm.ShowDialog() == DialogResult.OK)
                {
                    _Result = true;
                }
            }
            return _Result;
        }

        private void aSetOrder_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Handles the checkbox columns that InitMapping locked. A click flips the raw value, and
        /// the is_* expression column recalculates from it.
        /// </summary>
        private void aMainGridView_RowCellClick(object sender, RowCellClickEventArgs e)
        {
            DataRow _Row = aMainGridView.GetDataRow(e.RowHandle);
            if (_Row != null)
            {
                // Checked is a plain in-memory column, so it is flipped directly; it marks rows
                // for aSetGroup_Click.
                if (e.Column.FieldName == "checked")
                {
                    _Row["checked"] = !(Convert.ToBoolean(_Row["checked"]));
                }
                else if (e.Column.FieldName == "is_required")
                {
                    // Writing a bool into the map_* field still satisfies the expression's =1 test
                    // when true, and SaveData sends the stored value as Int32.
                    _Row["map_required"] = !(Convert.ToBoolean(_Row["map_required"]));
                }
                else if (e.Column.FieldName == "is_newrow")
                {
                    _Row["map_newrow"] = !(Convert.ToBoolean(_Row["map_newrow"]));
                }
                else if (e.Column.FieldName == "is_duplicate")
                {
                    // The duplicate check can be toggled only for Text fields; clicks on rows of
                    // other types do nothing.
                    MappingType _MappingType = (MappingType)_Row["map_type"];
                    if (_MappingType == MappingType.Text)
                    {
                        _Row["map_check_duplicate"] = !(Convert.ToBoolean(_Row["map_check_duplicate"]));
                    }
                }
                else if (e.Column.FieldName == "is_readonly")
                {
                    _Row["map_readonly"] = !(Convert.ToBoolean(_Row["map_readonly"]));
                }
                else if (e.Column.FieldName == "is_attachnext")
                {
                    _Row["map_attach_next"] = !(Convert.ToBoolean(_Row["map_attach_next"]));
                }
                else if (e.Column.FieldName == "is_search")
                {
                    _Row["map_search"] = !(Convert.ToBoolean(_Row["map_search"]));
                }
                else if (e.Column.FieldName == "is_batchupdate")
                {
                    _Row["map_batchupdate"] = !(Convert.ToBoolean(_Row["map_batchupdate"]));
                }
                else if (e.Column.FieldName == "is_uppercase")
                {
                    _Row["map_lettercase"] = !(Convert.ToBoolean(_Row["map_lettercase"]));
                }
                else if (e.Column.FieldName == "is_showeng")
                {
                    _Row["map_showeng"] = !(Convert.ToBoolean(_Row["map_showeng"]));
                }
                else if(e.Column.FieldName == "is_multiline")
                {
                    // This multiline flag, and the grid flag below, change only when map_type is Text
                    // or TextArea.
                    MappingType _MappingType = (MappingType)_Row["map_type"];
                    if (_MappingType == MappingType.Text || _MappingType == MappingType.TextArea)
                    {
                        _Row["map_multiline"] = !(Convert.ToBoolean(_Row["map_multiline"]));
                    }
                }
                else if (e.Column.FieldName == "is_grid")
                {
                    MappingType _MappingType = (MappingType)_Row["map_type"];
                    if (_MappingType == MappingType.Text || _MappingType == MappingType.TextArea)
                    {
                        _Row["map_grid"] = !(Convert.ToBoolean(_Row["map_grid"]));
                    }
                }
            }
        }

        /// <summary>
        /// Assigns the group typed in aGroup to every checked row, or to the focused row when none
        /// is checked, and gives them the next free indexes in that group.
        /// </summary>
        private void aSetGroup_Click(object sender, EventArgs e)
        {
            // Apostrophes are removed so the group name can be put inside a quoted RowFilter
            // literal.
            string _Group = aGroup.Text.Replace("'", "");
            bool _IsChange = false;

            // Batching the changes keeps the grid from re-sorting after each value is written.
            aMainGridView.BeginDataUpdate();

            // Iterates the unsorted DataView, so checked rows are numbered in table order, not in
            // the order the grid shows them.
            DataView _MainData = aMainGrid.DataSource as DataView;
            int _Index = 0;
            if (_MainData != null)
            {
                int _SelectCount = 0;
                // _Index starts at 0 and is looked up only while it is still 0, so all checked
                // rows get consecutive numbers. For example, if group A holds indexes 0 to 4,
                // three checked rows get 5, 6 and 7.
                foreach (DataRowView _Row in _MainData)
                {
                    if (Convert.ToBoolean(_Row["checked"]))
                    {
                        // When the group is empty, the lookup returns 0 and the first row gets 0;
                        // the ++ then makes _Index 1, so no second lookup happens.
                        if (_Index == 0)
                        {
                            _Index = GetGroupNextIndex(_Group);
                        }

                        _Row["map_group"] = _Group;
                        // Each assigned row is also unchecked, so pressing the button again does
                        // not move the same rows.
                        _Row["map_index"] = _Index++;
                        _Row["checked"] = false;
                        _SelectCount++;
                    }
                }

                // Falls back to the focused row when nothing is checked. Only this path sets
                // _IsChange, so only single-row assignment moves the focus on afterwards.
                if (_SelectCount <= 0)
                {
                    DataRow _CurrentRow = aMainGridView.GetDataRow(aMainGridView.FocusedRowHandle);
                    if (_CurrentRow != null)
                    {
                        if (_Index == 0)
                        {
                            // _Index is always still 0 in this path because no checked row was
                            // found, so this lookup always runs here.
                            _Index = GetGroupNextIndex(_Group);
                        }

                        _CurrentRow["map_group"] = _Group;
                        _CurrentRow["map_index"] = _Index++;
                        _CurrentRow["checked"] = false;
                        _IsChange = true;
                    }
                }
            }

            // The grid re-sorts once here by group and index, so the changed rows move to their
            // new places.
            aMainGridView.EndDataUpdate();

            // Moving to the next row lets the user assign a series of rows one at a time by
            // pressing the button repeatedly.
            if (_IsChange)
            {
                aMainGridView.MoveNext();
            }
        }

        /// <summary>
        /// Returns one more than the highest map_index in pGroup, or 0 when the group has no rows
        /// or no data is bound.
        /// </summary>
        public int GetGroupNextIndex(string pGroup)
        {
            int _Result = 0;
            DataView _MainData = aMainGrid.DataSource as DataView;
            if (_MainData != null)
            {
                // A separate view on the table ignores the grid's own sort and filter, so every
                // row of the group counts.
                DataView _View = new DataView(_MainData.Table);
                // Quotes are doubled so that a group name containing an apostrophe still forms a
                // valid filter literal.
                _View.RowFilter = string.Format("map_group = '{0}'", (pGroup ?? "").Replace("'", "''"));
                // Sorting descending puts the largest index first. For example, indexes 0, 1 and 2
                // give 2 + 1 = 3.
                _View.Sort = "map_index desc";
                if (_View.Count > 0)
                {
                    _Result = Convert.ToInt32(_View[0]["map_index"]) + 1;
                }
            }
            return _Result;
        }

        /// <summary>
        /// Moves pDataRow by pAddValue within its group and gives its old index to any row that
        /// already held the target index. For example, moving index 3 with +1 sets rows at 4 to 3
        /// and the row to 4.
        /// </summary>
        public void ExchangeIndex(DataRow pDataRow, int pAddValue)
        {
            // Takes the data-source index before the sort is reset, because row handles change
            // when sorting changes, while the data-source index does not.
            int _RowIndex = aMainGridView.GetDataSourceRowIndex(aMainGridView.FocusedRowHandle);

            if (pDataRow != null)
            {
                string _Group = pDataRow["map_group"].ToString();
                int _CurrentIndex = Convert.ToInt32(pDataRow["map_index"]);
                int _NextIndex = _CurrentIndex + pAddValue;

                // Resets the view to group then index order and clears any filter, so the swapped
                // rows appear next to each other.
                aMainGridView.ClearSorting();
                aMainGridView.ClearColumnsFilter();
                aMainGridView.Columns["map_group"].SortOrder = ColumnSortOrder.Ascending;
                aMainGridView.Columns["map_index"].SortOrder = ColumnSortOrder.Ascending;
                // Focuses the same data row again under the new sort, using the index taken above.
                aMainGridView.FocusedRowHandle = aMainGridView.GetRowHandle(_RowIndex);
                aMainGridView.MakeRowVisible(aMainGridView.FocusedRowHandle);

                // Defers the re-sort until both index values are written.
                aMainGridView.BeginDataUpdate();
                DataView _View = new DataView(pDataRow.Table);

                // Matches rows of the same group holding the target index. With no match, the row
                // moves anyway, and there is no lower bound, so moving a row at 0 with -1 gives
                // -1.
                _View.RowFilter = string.Format("map_group = '{0}' and map_index = {1}", _Group.Replace("'", "''"), _NextIndex);
                // Rows are copied out first because the filtered view is live: once a row's
                // map_index changes it leaves the view, which would disturb the loop.
                List<DataRow> _NextRow = new List<DataRow>();
                foreach (DataRowView _Row in _View)
                {
                    _NextRow.Add(_Row.Row);
                }

                // Every matching row takes the current index, so when duplicates exist they all
                // swap places together.
                foreach (DataRow _Row in _NextRow)
                {
                    _Row["map_index"] = _CurrentIndex;
                }

                // The row is written last, after the neighbours are collected, so it never matches
                // the filter itself.
                pDataRow["map_index"] = _NextIndex;
                aMainGridView.EndDataUpdate();
                aMainGridView.MakeRowVisible(aMainGridView.FocusedRowHandle);
            }
        }

        /// <summary>
        /// Moving up lowers map_index by one, which places the row earlier in the grid's ascending
        /// sort.
        /// </summary>
        private void aMoveUp_Click(object sender, EventArgs e)
        {
            DataRow _Row = aMainGridView.GetDataRow(aMainGridView.FocusedRowHandle);
            if (_Row != null)
            {
                ExchangeIndex(_Row, -1);
            }
        }

        /// <summary>
        /// Moving down raises map_index by one; a row with no later neighbour in its group still
        /// gets the higher number.
        /// </summary>
        private void aMoveDown_Click(object sender, EventArgs e)
        {
            DataRow _Row = aMainGridView.GetDataRow(aMainGridView.FocusedRowHandle);
            if (_Row != null)
            {
                ExchangeIndex(_Row, 1);
            }
        }

        /// <summary>
        /// The keys do not include the table name passed to LoadMapping. Defaults are main group
        /// group1, 3 columns, no frozen columns, font size 10, and down-to-left off, as the
        /// shipping form lays out without a stored value.
        /// </summary>
        public void LoadSetting()
        {
            // ColumnCount, FreezeColumnCount and FontSize are set through Text, so a stored value
            // outside their item lists is shown as it stands where the box allows it.
            aMainGroup.Text = Common.GetSetting("mapping_maingroup", "group1");
            aGroupSetting.Text = Common.GetSetting("mapping_groupsetting", "");
            aColumnCount.Text = Common.GetSetting("mapping_columncount", "3");
            aFreezeColumnCount.Text = Common.GetSetting("mapping_freezecolumn", "0");
            aFontSize.Text = Common.GetSetting("mapping_fontsize", "10");
            // Down-to-left is stored as an integer and counts as checked only when it equals 1,
            // which matches how SaveSetting writes it.
            aDownToLeft.Checked = Common.GetSetting<int>("mapping_downtoleft", 0) == 1;
            // The list-setting control reads its own data under the key "mapping_group", the same
            // key that SaveSetting writes.
            aMappingListSetting.LoadData("mapping_group");
        }

        /// <summary>
        /// Writes the same keys that LoadSetting reads. It is called from SaveData only after every
        /// row UPDATE has succeeded.
        /// </summary>
        public void SaveSetting()
        {
            Common.SetSetting("mapping_maingroup", aMainGroup.Text);
            Common.SetSetting("mapping_groupsetting", aGroupSetting.Text);
            Common.SetSetting("mapping_columncount", aColumnCount.Text);
            // Written as "1" or "0" so that LoadSetting's integer read and its test for 1
            // round-trip the checkbox.
            Common.SetSetting("mapping_downtoleft", aDownToLeft.Checked ? "1" : "0");
            Common.SetSetting("mapping_freezecolumn", aFreezeColumnCount.Text);
            Common.SetSetting("mapping_fontsize", aFontSize.Text);
            // Saved under the same key that LoadSetting passes to LoadData.
            aMappingListSetting.SaveData("mapping_group");
        }

        /// <summary>
        /// Double-clicking an item passes its field name, taken from map_field in LoadMapping, to
        /// the list-setting editor.
        /// </summary>
        private void aFieldList_DoubleClick(object sender, EventArgs e)
        {
            MappingListSetting.ListSetting _ListSetting = aFieldList.SelectedItem as MappingListSetting.ListSetting;
            if (_ListSetting != null)
            {
                // Items that are not ListSetting objects, and double-clicks with nothing selected,
                // are ignored by the null check above.
                aMappingListSetting.AddToContent(_ListSetting.Caption);
            }
        }

    }
}
