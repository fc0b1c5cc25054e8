/*
 * Edits one Product record and hosts the static windows that list and edit products. A listing
 * window fills a grid from a Product query joined to the group names in Listings, and subscribes a
 * reload action to the static GridRefresh event. Each edit window wraps a new ProductEdit, and a
 * successful save or a delete raises GridRefresh so every subscribed listing reloads. Within the
 * control, the constructor fills the group combo before LoadData or ClearData sets its value.
 * IsValid has to pass before SaveData, which picks INSERT or UPDATE from the _auto_id of
 * CurrentDataRow; no row means a new product.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using memdb.controls;
using SeasonWorkshopCore.Database;

namespace rental.Master
{
    /// <summary>
    /// Edit control for one Product row, with the static listing and edit windows built around it
    /// (same pattern as CompanyEdit).
    /// </summary>
    public class ProductEdit : UserControl
    {
        /// <summary>
        /// The code box is disabled in InitializeComponent, so its text comes only from LoadData,
        /// ClearData or SaveData, never from typing.
        /// </summary>
        private TextBox aCode;
        private TextBox aName;
        private TextBox aName2;
        private ComboBox aGroup;
        /// <summary>
        /// Both number fields are written through SetValue with the format "0.####", and their
        /// GetValue results become the decimal parameters of SaveData.
        /// </summary>
        private memdb.controls.numberinput aPrice;
        private memdb.controls.numberinput aPercent;
        private TextBox aRemark;
        private CheckBox aEnabled;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The row being edited, or null for a new product. SaveData reads its _auto_id to choose
        /// between UPDATE and INSERT, and IsValid passes that id to the duplicate code check.
        /// </summary>
        public DataRow CurrentDataRow = null;

        public ProductEdit()
        {
            InitializeComponent();
            // The group list is loaded here, before any LoadData or ClearData call, so that
            // setting aGroup.SelectedValue there can find a matching entry.
            LoadListingData();
        }

        public void LoadListingData()
        {
            // The product group combo lists the ProductGroup entries; -1 (no group) is the blank
            // first item.
            DataTable _Table = Common.DBController.Fill(string.Format("select _auto_id, lst_name from Listings where lst_type = {0} order by lst_index, _auto_id",
                (int)ListingType.ProductGroup));
            // The blank row carries -1 as a long. That is the value LoadData falls back to and
            // ClearData sets, so a product without a group selects this blank entry.
            DataRow _Empty = _Table.NewRow();
            _Empty["_auto_id"] = -1L;
            _Empty["lst_name"] = "";
            _Table.Rows.InsertAt(_Empty, 0);
            // The list is bound through a DataView. ValueMember names the id column as the
            // selected value and DisplayMember names lst_name as the shown text.
            aGroup.DataSource = new DataView(_Table);
            aGroup.ValueMember = "_auto_id";
            aGroup.DisplayMember = "lst_name";
        }

        /// <summary>
        /// A null row clears the form for a new record.
        /// </summary>
        public void LoadData(DataRow pDataRow)
        {
            CurrentDataRow = pDataRow;
            if (pDataRow != null)
            {
                // Code and name are read straight from the row; the other columns go through
                // GetValue with the fallback given as its third argument.
                aCode.Text = pDataRow["pro_code"].ToString();
                aName.Text = pDataRow["pro_name"].ToString();
                aName2.Text = memdb.main.GetValue(pDataRow, "pro_name2", "").ToString();
                aRemark.Text = memdb.main.GetValue(pDataRow, "pro_remark", "").ToString();
                aPrice.SetValue(memdb.main.GetValue(pDataRow, "pro_price", 0).ToString(), "0.####");
                aPercent.SetValue(memdb.main.GetValue(pDataRow, "pro_percent", 0).ToString(), "0.####");
                // The box is checked only when the stored value converts to exactly 1; 0 or any
                // other number leaves it unchecked.
                aEnabled.Checked = Convert.ToInt32(memdb.main.GetValue(pDataRow, "pro_enabled", 1)) == 1;
                // The value is converted to long so it has the same type as the blank entry's -1L
                // when matched against the combo values.
                aGroup.SelectedValue = Convert.ToInt64(memdb.main.GetValue(pDataRow, "pro_group_auto_id", -1));
            }
            else
            {
                ClearData();
            }
        }

        public void ClearData()
        {
            // Clearing CurrentDataRow is what makes a later SaveData insert rather than update.
            CurrentDataRow = null;
            // A preview of the next code; SaveData takes the real one.
            aCode.Text = Common.GetProductCode(true, false);
            aName.Text = "";
            aName2.Text = "";
            aRemark.Text = "";
            aPrice.SetValue("0", "0.####");
            aPercent.SetValue("0", "0.####");
            aEnabled.Checked = true;
            // -1L selects the blank entry added in LoadListingData.
            aGroup.SelectedValue = -1L;
        }

        public bool IsValid()
        {
            // The checks run in order and stop at the first failure (code, then name, then
            // duplicate), so at most one of the two messages below is shown per attempt.
            bool _Result = true;
            if (string.IsNullOrEmpty(aCode.Text))
            {
                Common.ShowMessage("請輸入編號！", SeasonWorkshopCore.General.Message.MessageType.Exclamation);
                _Result = false;
            }
            else if (string.IsNullOrEmpty(aName.Text))
            {
                Common.ShowMessage("請輸入名稱！", SeasonWorkshopCore.General.Message.MessageType.Exclamation);
                _Result = false;
            }
            else
            {
                // -1 is the same marker SaveData uses for a new record; an existing product passes
                // its own _auto_id instead.
                long _CurrentAutoID = -1;
                if (CurrentDataRow != null)
                {
                    _CurrentAutoID = Convert.ToInt64(CurrentDataRow["_auto_id"]);
                }
                // A true result fails validation; unlike the two checks above, no message is shown
                // here.
                if (Common.CheckProductCodeDuplicate(aCode.Text, _CurrentAutoID, true))
                {
                    _Result = false;
                }
            }
            return _Result;
        }

        public bool SaveData(ref long pNewAutoID)
        {
            // -1 marks a new record throughout this method. It is still passed as @0 on insert,
            // where the statement does not use it.
            long _AutoID = -1;
            bool _Ret = false;
            string _Sql = "";
            if (CurrentDataRow != null) _AutoID = Convert.ToInt64(CurrentDataRow["_auto_id"]);
            if (_AutoID == -1)
            {
                // A new product gets -1 as the percent type and zero for the percent minimum,
                // maximum, auto refresh and percent times, since this form has no fields for them.
                _Sql = @"INSERT INTO [Product]
                           ([pro_code]
                           ,[pro_name]
                           ,[pro_name2]
                           ,[pro_remark]
                           ,[pro_price]
                           ,[pro_percent]
                           ,[pro_enabled]
                           ,[pro_group_auto_id]
                           ,[pro_percent_type]
                           ,[pro_percent_min]
                           ,[pro_percent_max]
                           ,[pro_autorefresh]
                           ,[pro_percent_times])
                     VALUES
                           (@1
                           ,@2
                           ,@3
                           ,@4
                           ,@5
                           ,@6
                           ,@7
                           ,@8
                           ,-1
                           ,0
                           ,0
                           ,0
                           ,0)";
            }
            else
            {
                // The percent type, limits, times and auto refresh have no field here and keep
                // their stored values.
                _Sql = @"UPDATE [Product]
                        SET [pro_code] = @1
                           ,[pro_name] = @2
                           ,[pro_name2] = @3
                           ,[pro_remark] = @4
                           ,[pro_price] = @5
                           ,[pro_percent] = @6
                           ,[pro_enabled] = @7
                           ,[pro_group_auto_id] = @8
                        WHERE _auto_id = @0";
            }
            // A new record takes the next code from the NextProduct counter just before the insert.
            if (_AutoID == -1) aCode.Text = Common.GetProductCode(false, false);
            // The third argument is true only for the INSERT, which is also the only case whose
            // ResultAutoID is read below.
            CommandInfo _Cmd = new CommandInfo(_Sql, SeasonWorkshopCore.Database.CommandType.Text, _AutoID == -1);
            _Cmd.AddParameter("@0", DbType.Int64, _AutoID);
            _Cmd.AddParameter("@1", DbType.String, aCode.Text);
            _Cmd.AddParameter("@2", DbType.String, aName.Text);
            _Cmd.AddParameter("@3", DbType.String, aName2.Text);
            _Cmd.AddParameter("@4", DbType.String, aRemark.Text);
            _Cmd.AddParameter("@5", DbType.Decimal, aPrice.GetValue());
            _Cmd.AddParameter("@6", DbType.Decimal, aPercent.GetValue());
            _Cmd.AddParameter("@7", DbType.Int32, aEnabled.Checked ? 1 : 0);
            // The selected group id goes here, with -1 given to GetComboID as the fallback.
            _Cmd.AddParameter("@8", DbType.Int64, Common.GetComboID(aGroup, -1));
            _Ret = Common.DBController.Execute(_Cmd);
            // pNewAutoID is written only on success: the generated id after an insert, the
            // existing id after an update. On failure the caller's value is left as it was.
            if (_Ret)
            {
                if (_AutoID == -1) pNewAutoID = _Cmd.ResultAutoID;
                else pNewAutoID = _AutoID;
            }
            return _Ret;
        }

        /// <summary>
        /// Raised after a product is saved or deleted; open listings and the shipment editors'
        /// product lookups reload on it.
        /// </summary>
        public static event EventHandler GridRefresh = new EventHandler((sender, e) =>
        {
        });

        /// <summary>
        /// Non-modal listing of all products, one window at a time.
        /// </summary>
        public static void OnShowListing(string pCaption)
        {
            // If ShowForm yields no editform, the method ends without building anything.
            editform _ListForm = Common.ShowForm("product_list", new editform()) as editform;
            if (_ListForm != null)
            {
                GridControl _Grid = Common.GetNewGridControl(Common.GetFont(12f), true);
                GridView _GridView = _Grid.MainView as GridView;
                Action _ReloadData = new Action(() =>
                {
                    // The focused row's position in the data source is taken before refilling and
                    // turned back into a row handle afterwards. If source row 5 was focused,
                    // source row 5 of the new table gets focus. Any exception while restoring
                    // focus is ignored, so a reload never fails on focus alone.
                    int _Index = _GridView.GetDataSourceRowIndex(_GridView.FocusedRowHandle);
                    DataTable _Table = Common.DBController.Fill(@"select Product.*, ProductGroup.lst_name as group_name
                                                                    from [Product]
                                                                    left join Listings ProductGroup on ProductGroup._auto_id = Product.pro_group_auto_id
                                                                    order by pro_code");
                    _Grid.DataSource = new DataView(_Table);
                    try
                    {
                        _GridView.FocusedRowHandle = _GridView.GetRowHandle(_Index);
                    }
                    catch (Exception)
                    {
                    }
                });
                // Data is loaded once here; every later load comes through the GridRefresh
                // subscription below.
                _ReloadData.Invoke();
                _Grid.BeginUpdate();
                Common.AddNewColumn(_GridView, "編號", "pro_code", 100, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
                Common.AddNewColumn(_GridView, "中文名稱", "pro_name", 220, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
                Common.AddNewColumn(_GridView, "英文名稱", "pro_name2", 220, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
                Common.AddNewColumn(_GridView, "貨品種類", "group_name", 120, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
                Common.AddNewColumn(_GridView, "單價", "pro_price", 100, DevExpress.Utils.FormatType.Numeric, "n2", DevExpress.Utils.HorzAlignment.Far, true, false);
                Common.AddNewColumn(_GridView, "件重", "pro_percent", 100, DevExpress.Utils.FormatType.Numeric, "n2", DevExpress.Utils.HorzAlignment.Far, true, false);
                Common.AddNewColumn(_GridView, "備註", "pro_remark", 200, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
                _Grid.EndUpdate();
                // The widths saved under the key "prolist" when the window closes are restored
                // here, after all seven columns exist.
                Common.LoadColumnWidth(_GridView, "prolist", null, true);

                Action _EditAction = new Action(() =>
                {
                    // Nothing happens when no row is focused.
                    DataRow _SelectedDataRow = _GridView.GetDataRow(_GridView.FocusedRowHandle);
                    if (_SelectedDataRow != null)
                    {
                        ShowEditForm(_SelectedDataRow);
                    }
                });
                _GridView.DoubleClick += new EventHandler((sender2, e2) =>
                {
                    // A double-click checks the product-edit permission on every click, while the
                    // edit button's state comes from the check made when the window is built.
                    if (!Common.CheckUserKey("product-edit")) return;
                    _EditAction.Invoke();
                });
                EventHandler _RefreshHandler = new EventHandler((sender, e) =>
                {
                    _ReloadData.Invoke();
                });
                // Every open listing window adds its own handler, so one save or delete reloads
                // all of them.
                GridRefresh += _RefreshHandler;

                _ListForm.ButtonPanelDockStyle = DockStyle.Top;
                _ListForm.Width = 960;
                _ListForm.Height = 600;
                _ListForm.Text = pCaption;
                _ListForm.AddLabel(pCaption, false);
                // The last argument of each button is the permission check result taken once, when
                // the window is built.
                _ListForm.AddButton("加入", "add", Keys.F2, true, (sender2, e2) =>
                {
                    ShowEditForm(null);
                }, null, Common.CheckUserKey("product-add"));
                _ListForm.AddButton("更改", "edit", Keys.F3, true, (sender2, e2) =>
                {
                    _EditAction.Invoke();
                }, null, Common.CheckUserKey("product-edit"));
                _ListForm.AddButton("刪除", "delete", Keys.F5, true, (sender2, e2) =>
                {
                    DataRow _SelectedDataRow = _GridView.GetDataRow(_GridView.FocusedRowHandle);
                    if (_SelectedDataRow != null)
                    {
                        long _AutoID = Convert.ToInt64(_SelectedDataRow["_auto_id"]);
                        // GetExistCheckSql supplies the usage queries. GridRefresh is raised only
                        // when DeleteRecord returns true, reloading this grid and every other
                        // listener.
                        if (Common.DeleteRecord("Product", _AutoID, GetExistCheckSql(_AutoID)))
                        {
                            GridRefresh(null, new EventArgs());
                        }
                    }
                }, null, Common.CheckUserKey("product-delete"));
                _ListForm.AddButton("說明", "help", Keys.F1, true);
                _ListForm.AddButton("關閉", "cancel", Keys.F12, true, (sender2, e2) =>
                {
                    _ListForm.Close();
                });
                _ListForm.RefreshButton();
                _ListForm.FormClosed += new FormClosedEventHandler((sender, e) =>
                {
                    // The closed window stops listening, so a later save does not reload its grid.
                    GridRefresh -= _RefreshHandler;
                    // The widths are saved under the same "prolist" key that LoadColumnWidth
                    // reads.
                    Common.SaveColumnWidth(_GridView, "prolist", true);
                });
                _ListForm.AddContent(_Grid, false);
                _ListForm.FormBorderStyle = FormBorderStyle.Sizable;
                _ListForm.Show();
            }
        }

        /// <summary>
        /// Opens a non-modal edit window keyed by _auto_id (-1 for a new product). Saving validates,
        /// saves, closes the window and raises GridRefresh.
        /// </summary>
        public static void ShowEditForm(DataRow pDataRow)
        {
            // -1 stands for a new product. The window key is "product_" plus the id, so every
            // new-product request uses "product_-1", while a product with id 42 uses "product_42".
            long _AutoID = -1;
            if (pDataRow != null)
            {
                _AutoID = Convert.ToInt64(pDataRow["_auto_id"]);
            }
            editform _EditForm = Common.ShowForm("product_" + _AutoID.ToString(), new editform()) as editform;
            if (_EditForm != null)
            {
                // The constructor has already filled the group list, so LoadData can select the
                // stored group.
                ProductEdit _Edit = new ProductEdit();
                _Edit.LoadData(pDataRow);
                Action _SaveAction = new Action(() =>
                {
                    if (_Edit.IsValid())
                    {
                        long _AutoID2 = -1;
                        if (_Edit.SaveData(ref _AutoID2))
                        {
                            // The window is closed before GridRefresh is raised, with the editor
                            // as sender, so every open listing reloads after the edit window is
                            // gone.
                            _EditForm.DialogResult = DialogResult.OK;
                            _EditForm.Close();
                            GridRefresh(_Edit, new EventArgs());
                        }
                    }
                });
                // Ctrl+S runs the same save as the save button and marks the key as handled.
                _EditForm.KeyDown += new KeyEventHandler((sender, e) =>
                {
                    if (e.Control && e.KeyCode == Keys.S)
                    {
                        _SaveAction.Invoke();
                        e.Handled = true;
                    }
                });
                _EditForm.ButtonPanelDockStyle = DockStyle.Bottom;
                _EditForm.Text = pDataRow == null ? "新增貨品資料" : "修改貨品資料";
                _EditForm.AddButton("說明", "help", Keys.F1, true);
                _EditForm.AddButton("儲存", "save", Keys.F4, false, (sender, e) =>
                {
                    _SaveAction.Invoke();
                });
                _EditForm.AddButton("關閉", "cancel", Keys.F12, false, (sender, e) =>
                {
                    _EditForm.Close();
                });
                _EditForm.RefreshButton();
                _EditForm.AddContent(_Edit, true);
                _EditForm.Show();
            }
        }

        /// <summary>
        /// Deleting is blocked while a shipment's goods line uses the product.
        /// </summary>
        public static string[] GetExistCheckSql(long pAutoID)
        {
            List<string> _Result = new List<string>();
            // The returned array holds one count query per referencing table; for pAutoID 12 it is
            // select count(*) from ShippingTranDetails where trand_pro_auto_id = 12.
            _Result.Add(string.Format("select count(*) from ShippingTranDetails where trand_pro_auto_id = {0}", pAutoID));
            return _Result.ToArray();
        }

        /// <summary>
        /// Disposes the designer container only when called with disposing true, then always
        /// disposes the base control.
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
        /// The fields sit in one column at x 130, in rows 34 pixels apart from y 11 to 181, with
        /// the enabled box beside the code and the second number field beside the price. Tab order
        /// runs code, the two names, group, price, the second number field, remark, then the
        /// enabled box.
        /// </summary>
        private void InitializeComponent()
        {
            this.aCode = new System.Windows.Forms.TextBox();
            this.aName = new System.Windows.Forms.TextBox();
            this.aName2 = new System.Windows.Forms.TextBox();
            this.aGroup = new System.Windows.Forms.ComboBox();
            this.aPrice = new memdb.controls.numberinput();
            this.aPercent = new memdb.controls.numberinput();
            this.aRemark = new System.Windows.Forms.TextBox();
            this.aEnabled = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(23, 15);
            this.label1.Name = "label1";
            this.label1.Text = "編號:";
            // 
            // aCode
            // 
            this.aCode.Enabled = false;
            this.aCode.Location = new System.Drawing.Point(130, 11);
            this.aCode.MaxLength = 50;
            this.aCode.Name = "aCode";
            this.aCode.Size = new System.Drawing.Size(139, 28);
            this.aCode.TabIndex = 0;
            // 
            // aEnabled
            // 
            this.aEnabled.AutoSize = true;
            this.aEnabled.Location = new System.Drawing.Point(300, 13);
            this.aEnabled.Name = "aEnabled";
            this.aEnabled.TabIndex = 7;
            this.aEnabled.Text = "使用中";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(23, 49);
            this.label2.Name = "label2";
            this.label2.Text = "中文名稱:";
            // 
            // aName
            // 
            this.aName.Location = new System.Drawing.Point(130, 45);
            this.aName.MaxLength = 100;
            this.aName.Name = "aName";
            this.aName.Size = new System.Drawing.Size(341, 28);
            this.aName.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(23, 83);
            this.label3.Name = "label3";
            this.label3.Text = "英文名稱:";
            // 
            // aName2
            // 
            this.aName2.Location = new System.Drawing.Point(130, 79);
            this.aName2.MaxLength = 100;
            this.aName2.Name = "aName2";
            this.aName2.Size = new System.Drawing.Size(341, 28);
            this.aName2.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(23, 117);
            this.label4.Name = "label4";
            this.label4.Text = "貨品種類:";
            // 
            // aGroup
            // 
            this.aGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aGroup.Location = new System.Drawing.Point(130, 113);
            this.aGroup.Name = "aGroup";
            this.aGroup.Size = new System.Drawing.Size(200, 28);
            this.aGroup.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(23, 151);
            this.label5.Name = "label5";
            this.label5.Text = "單價:";
            // 
            // aPrice
            // 
            this.aPrice.AllowDecimal = true;
            this.aPrice.Location = new System.Drawing.Point(130, 147);
            this.aPrice.Name = "aPrice";
            this.aPrice.Size = new System.Drawing.Size(120, 28);
            this.aPrice.TabIndex = 4;
            this.aPrice.Text = "0";
            this.aPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(270, 151);
            this.label6.Name = "label6";
            this.label6.Text = "件重:";
            // 
            // aPercent
            // 
            this.aPercent.AllowDecimal = true;
            this.aPercent.Location = new System.Drawing.Point(351, 147);
            this.aPercent.Name = "aPercent";
            this.aPercent.Size = new System.Drawing.Size(120, 28);
            this.aPercent.TabIndex = 5;
            this.aPercent.Text = "0";
            this.aPercent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(23, 185);
            this.label7.Name = "label7";
            this.label7.Text = "備註:";
            // 
            // aRemark
            // 
            this.aRemark.Location = new System.Drawing.Point(130, 181);
            this.aRemark.Multiline = true;
            this.aRemark.Name = "aRemark";
            this.aRemark.Size = new System.Drawing.Size(341, 90);
            this.aRemark.TabIndex = 6;
            // 
            // ProductEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.aRemark);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.aPercent);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.aPrice);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.aGroup);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.aName2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.aName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.aEnabled);
            this.Controls.Add(this.aCode);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "ProductEdit";
            this.Size = new System.Drawing.Size(500, 290);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
