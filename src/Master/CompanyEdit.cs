/*
 * Provides a WinForms editor for one company record of a given CompanyType, along with static
 * helpers that open a company listing window, a modal selection listing and the edit window
 * itself. A DataRow picked in a listing goes to LoadData, which fills the text boxes. IsValid
 * checks the code, the name and code duplication. SaveData then writes an INSERT or UPDATE and
 * saves the extra grid under the resulting auto id. After a successful save the static GridRefresh
 * event is raised with the editor as sender, and every open listing of the same type reloads
 * itself. Type must be set before InitExtra and ClearData, because both read it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EvlaViaCore.Database;
using EvlaViaCore.Extensions;
using EvlaViaCore.Extensions.Date;
using EvlaViaCore.General;
using memdb.controls;
using DevExpress.XtraGrid;
using rental.General;
using DevExpress.XtraGrid.Views.Grid;
using memdb;
using EvlaViaCore;

namespace rental.Master
{
    /// <summary>
    /// Editor control hosted inside an editform. Panel1 of aMainSplit holds the fixed fields, and
    /// Panel2 holds aCompanyExtraGrid, which is shown only when that grid has rows.
    /// </summary>
    public class CompanyEdit : UserControl
    {
        private System.Windows.Forms.TextBox aCode;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox aRegister;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox aTel2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label aRemarkCaption;
        private System.Windows.Forms.TextBox aRemark;
        private System.Windows.Forms.TextBox aEmail;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.TextBox aCustomerName;
        private System.Windows.Forms.TextBox aFax;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label65;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox aTel1;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox aCustomeOtherName;
        private System.Windows.Forms.TextBox aAddress;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox aCustomeMainContact;
        /// <summary>
        /// Caption label for the current Type, written by the Type setter and by ClearData.
        /// </summary>
        private System.Windows.Forms.Label aType;
        private DevExpress.XtraEditors.SplitContainerControl aMainSplit;
        /// <summary>
        /// Grid of extra fields for the company type; it is loaded and saved by the company auto
        /// id.
        /// </summary>
        private CompanyExtraGrid aCompanyExtraGrid;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Panel aCustomerPanel;
        /// <summary>
        /// Credit limit drop-down bound to Listings rows; its SelectedValue is the listing's
        /// _auto_id.
        /// </summary>
        private System.Windows.Forms.ComboBox aCreditLimit;
        private System.Windows.Forms.TextBox aAddress2;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Holds designer components; it is disposed in Dispose when not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Setting the type also refreshes the type caption and the remark caption, so all three
        /// stay in step.
        /// </summary>
        public CompanyType Type 
        {
            get { return _Type; }
            set 
            {
                _Type = value;
                aType.Text = Common.GetCompanyCaption(_Type);
                // Shipping companies reuse the remark field for the shipping company website, so
                // only the caption changes; the stored column is still comp_remark.
                if (_Type == CompanyType.Shipping)
                {
                    aRemarkCaption.Text = "船公司網址:";
                }
                else
                {
                    aRemarkCaption.Text = "備註:";
                }
            }
        }

        /// <summary>
        /// Backing field; the constructor also assigns Shipping through the property so the labels
        /// get filled.
        /// </summary>
        private CompanyType _Type = CompanyType.Shipping;
        /// <summary>
        /// Row being edited; null means a new record. IsValid and SaveData read its _auto_id to
        /// choose between insert and update.
        /// </summary>
        public DataRow CurrentDataRow = null;

        /// <summary>
        /// Starts narrow, showing only Panel1. The credit limit listings are queried for every new
        /// instance.
        /// </summary>
        public CompanyEdit()
        {
            InitializeComponent();
            // Must come after InitializeComponent, because the setter writes to labels created
            // there.
            Type = CompanyType.Shipping;
            // Panel2 stays hidden until InitExtra finds extra rows.
            aMainSplit.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Panel1;
            this.Width = 500;
            LoadListingData();
        }

        /// <summary>
        /// Builds the extra grid for the current Type. It widens the control only when at least one
        /// extra row exists, so types without extra fields keep the 500-pixel layout.
        /// </summary>
        public void InitExtra()
        {
            aCompanyExtraGrid.InitExtra(Type);
            if (aCompanyExtraGrid.GetRowCount() > 0)
            {
                ShowExtraPanel();
            }
        }

        /// <summary>
        /// Doubles the width from 500 to 1000. Panel1 keeps its 500-pixel splitter position and
        /// minimum size, and the grid gets the other half.
        /// </summary>
        private void ShowExtraPanel()
        {
            aMainSplit.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Both;
            this.Width = 1000;
        }

        public void LoadListingData()
        {
            // CreditLimit listings fill the credit limit combo. Rows are sorted by lst_index, and
            // _auto_id breaks ties so equal indexes keep a fixed order.
            DataTable table = Common.DBController.Fill(string.Format("select * from Listings where lst_type = {0} order by lst_index, _auto_id",
                (int)ListingType.CreditLimit));
            // Wrapping the table in a DataView binds the combo to the sorted rows as queried.
            aCreditLimit.DataSource = new DataView(table);
            // Makes SelectedValue the listing's auto id, which LoadData matches against
            // comp_creditlimit_auto_id and SaveData reads back through GetComboID.
            aCreditLimit.ValueMember = "_auto_id";
            aCreditLimit.DisplayMember = "lst_name";
        }

        /// <summary>
        /// Fills every field from the row. A null row falls through to ClearData, which also resets
        /// CurrentDataRow to null.
        /// </summary>
        public void LoadData(DataRow pDataRow)
        {
            CurrentDataRow = pDataRow;
            if (pDataRow != null)
            {
                // Kept for loading the extra grid, which is keyed by company id rather than by
                // row.
                long _AutoID = Convert.ToInt64(pDataRow["_auto_id"]);
                aCode.Text = pDataRow["comp_code"].ToString();
                aCustomerName.Text = pDataRow["comp_name"].ToString();
                aCustomeOtherName.Text = pDataRow["comp_othername"].ToString();
                aCustomeMainContact.Text = pDataRow["comp_main_contact"].ToString();
                aEmail.Text = pDataRow["comp_email"].ToString();
                aFax.Text = pDataRow["comp_fax"].ToString();
                aTel1.Text = pDataRow["comp_tel"].ToString();
                aTel2.Text = pDataRow["comp_tel2"].ToString();
                aRegister.Text = pDataRow["comp_register"].ToString();
                aAddress.Text = pDataRow["comp_address"].ToString();
                aAddress2.Text = pDataRow["comp_address2"].ToString();
                aRemark.Text = pDataRow["comp_remark"].ToString();
                // The cast unboxes the column value, so it must be stored as the enum's underlying
                // type. Going through the setter also updates both captions.
                Type = (CompanyType)pDataRow["comp_type"];
                // Passes -1 as the fallback when no credit limit is stored for the company.
                aCreditLimit.SelectedValue = Convert.ToInt64(memdb.main.GetValue(pDataRow, "comp_creditlimit_auto_id", -1));
                // Runs last, after the fixed fields are filled.
                aCompanyExtraGrid.LoadData(_AutoID);
            }
            else
            {
                ClearData();
            }
        }

        /// <summary>
        /// Toggles every fixed input. aCode is already disabled in the designer, and the ComboBox
        /// uses Enabled because it has no ReadOnly property. The extra grid is not touched.
        /// </summary>
        public void SetReadOnly(bool pReadOnly)
        {
            aCode.ReadOnly = pReadOnly;
            aCustomerName.ReadOnly = pReadOnly;
            aCustomeOtherName.ReadOnly = pReadOnly;
            aCustomeMainContact.ReadOnly = pReadOnly;
            aEmail.ReadOnly = pReadOnly;
            aFax.ReadOnly = pReadOnly;
            aTel1.ReadOnly = pReadOnly;
            aTel2.ReadOnly = pReadOnly;
            aRegister.ReadOnly = pReadOnly;
            aAddress.ReadOnly = pReadOnly;
            aAddress2.ReadOnly = pReadOnly;
            aRemark.ReadOnly = pReadOnly;
            aCreditLimit.Enabled = !pReadOnly;
        }

        /// <summary>
        /// Resets the form for a new record. Clearing CurrentDataRow makes the next SaveData insert
        /// rather than update.
        /// </summary>
        public void ClearData()
        {
            CurrentDataRow = null;
            // Shows a code generated for the current Type. SaveData replaces it with a fresh
            // GetCompanyCode call just before the insert.
            aCode.Text = Common.GetCompanyCode(Type, true, false);
            aCustomerName.Text = "";
            aCustomeOtherName.Text = "";
            aCustomeMainContact.Text = "";
            aEmail.Text = "";
            aFax.Text = "";
            aTel1.Text = "";
            aTel2.Text = "";
            aRegister.Text = "";
            aAddress.Text = "";
            aAddress2.Text = "";
            aRemark.Text = "";
            // Same text the Type setter writes; repeated here so the caption matches even if Type
            // was set before the labels were reset.
            aType.Text = Common.GetCompanyCaption(Type);
            aCompanyExtraGrid.ClearData();
        }

        /// <summary>
        /// Checks run in order and stop at the first failure, so the user sees at most one of the
        /// two prompts here. The duplicate-code check runs only when both the code and the name are
        /// filled.
        /// </summary>
        public bool IsValid()
        {
            bool _Result = true;
            // aCode is disabled, so an empty code here means none was generated or loaded.
            if (string.IsNullOrEmpty(aCode.Text))
            {
                Common.ShowMessage("請輸入編號！", EvlaViaCore.General.Message.MessageType.Exclamation);
                _Result = false;
            }
            else if (string.IsNullOrEmpty(aCustomerName.Text))
            {
                Common.ShowMessage("請輸入名稱！", EvlaViaCore.General.Message.MessageType.Exclamation);
                _Result = false;
            }
            else
            {
                // -1 stands for a new record. An existing record passes its own id, so its
                // unchanged code is not reported as a duplicate of itself.
                long _CurrentAutoID = -1;
                if (CurrentDataRow != null)
                {
                    _CurrentAutoID = Convert.ToInt64(CurrentDataRow["_auto_id"]);
                }
                // A true result means the code is already in use, so the save must not go ahead.
                if (Common.CheckCompanyCodeDuplicate(aCode.Text, _CurrentAutoID, true))
                {
                    _Result = false;
                }
            }
            return _Result;
        }

        /// <summary>
        /// Writes the form to the Company table and returns whether the command succeeded.
        /// pNewAutoID is set only on success: to the new id after an insert, or to the existing id
        /// after an update.
        /// </summary>
        public bool SaveData(ref long pNewAutoID)
        {
            long _AutoID = -1;
            bool _Ret = false;
            string _Sql = "";
            if (CurrentDataRow != null) _AutoID = Convert.ToInt64(CurrentDataRow["_auto_id"]);
            // -1 comes from a null CurrentDataRow, that is, a record built by ClearData.
            if (_AutoID == -1)
            {
                // Parameters @1 to @18 map to the same columns in the same order in both
                // statements, so one AddParameter list serves both. @0 is used only by the
                // UPDATE's WHERE clause.
                _Sql = @"INSERT INTO [Company]
                           ([comp_code]
                           ,[comp_name]
                           ,[comp_othername]
                           ,[comp_main_contact]
                           ,[comp_tel]
                           ,[comp_email]
                           ,[comp_address]
                           ,[comp_remark]
                           ,[comp_register]
                           ,[comp_fax]
                           ,[comp_tel2]
                           ,[comp_others]
                           ,[comp_contact_name]
                           ,[comp_contact_tel]
                           ,[comp_datetime]
                           ,[comp_type]
                            ,[comp_creditlimit_auto_id]
                            ,[comp_address2]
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
                            )";
            }
            else
            {
                _Sql = @"UPDATE [Company]
                        SET [comp_code] = @1
                           ,[comp_name] = @2
                           ,[comp_othername] = @3
                           ,[comp_main_contact] = @4
                           ,[comp_tel] = @5
                           ,[comp_email] = @6
                           ,[comp_address] = @7
                           ,[comp_remark] = @8
                           ,[comp_register] = @9
                           ,[comp_fax] = @10
                           ,[comp_tel2] = @11
                           ,[comp_others] = @12
                           ,[comp_contact_name] = @13
                           ,[comp_contact_tel] = @14
                           ,[comp_datetime] = @15
                           ,[comp_type] = @16
                            ,[comp_creditlimit_auto_id] = @17
                            ,[comp_address2] = @18
                        WHERE _auto_id = @0";
            }
            // New records get their final code only now. Updates keep the code loaded by LoadData.
            if (_AutoID == -1) aCode.Text = Common.GetCompanyCode(Type, false, false);
            // The third argument is true only for inserts, and ResultAutoID is read back only in
            // that case.
            CommandInfo _Cmd = new CommandInfo(_Sql, EvlaViaCore.Database.CommandType.Text, _AutoID == -1);
            // @0 is always added; the INSERT text simply does not refer to it.
            _Cmd.AddParameter("@0", DbType.Int64, _AutoID);
            _Cmd.AddParameter("@1", DbType.String, aCode.Text);
            _Cmd.AddParameter("@2", DbType.String, aCustomerName.Text);
            _Cmd.AddParameter("@3", DbType.String, aCustomeOtherName.Text);
            _Cmd.AddParameter("@4", DbType.String, aCustomeMainContact.Text);
            _Cmd.AddParameter("@5", DbType.String, aTel1.Text);
            _Cmd.AddParameter("@6", DbType.String, aEmail.Text);
            _Cmd.AddParameter("@7", DbType.String, aAddress.Text);
            _Cmd.AddParameter("@8", DbType.String, aRemark.Text);
            _Cmd.AddParameter("@9", DbType.String, aRegister.Text);
            _Cmd.AddParameter("@10", DbType.String, aFax.Text);
            _Cmd.AddParameter("@11", DbType.String, aTel2.Text);
            // comp_others, comp_contact_name and comp_contact_tel are always written as empty
            // strings, so an update overwrites whatever those columns held.
            _Cmd.AddParameter("@12", DbType.String, "");
            _Cmd.AddParameter("@13", DbType.String, "");
            _Cmd.AddParameter("@14", DbType.String, "");
            // The date comes from the database controller and .Date drops the time part. It is
            // written on every save, updates included.
            _Cmd.AddParameter("@15", DbType.DateTime, Common.DBController.GetSystemDateTime().Date);
            _Cmd.AddParameter("@16", DbType.Int32, (int)Type);
            // Falls back to -1 when the combo gives no id.
            _Cmd.AddParameter("@17", DbType.Int64, Common.GetComboID(aCreditLimit, -1));
            _Cmd.AddParameter("@18", DbType.String, aAddress2.Text);
            _Ret = Common.DBController.Execute(_Cmd);
            // The extra grid is saved only after the company row exists, because it needs the
            // company id. Its outcome does not change _Ret.
            if (_Ret)
            {
                if (_AutoID == -1) pNewAutoID = _Cmd.ResultAutoID;
                else pNewAutoID = _AutoID;
                aCompanyExtraGrid.CompanyAutoID = pNewAutoID;
                aCompanyExtraGrid.SaveData();
            }
            return _Ret;
        }

        /// <summary>
        /// Static event shared by every editor and listing. It starts with an empty handler so
        /// raising it never meets a null delegate, even when no listing is open. Handlers added by
        /// listings must be removed when the listing closes, or the static event keeps the closed
        /// grid alive.
        /// </summary>
        public static event EventHandler GridRefresh = new EventHandler((sender, e) =>
        {
        });

        /// <summary>
        /// Opens a non-modal listing of all companies of pType, with a window key of "company_"
        /// plus the type name. When ShowForm returns null, nothing is built. Add, edit and delete
        /// act on the focused row, and saves made anywhere reload the listing through GridRefresh.
        /// </summary>
        public static void OnShowListing(string pCaption, CompanyType pType)
        {
            editform _ListForm = Common.ShowForm("company_" + pType.ToString(),
                new editform()) as editform;
            if (_ListForm != null)
            {
                GridControl _Grid = Common.GetNewGridControl(Common.GetFont(12f), true);
                GridView _GridView = _Grid.MainView as GridView;
                // Reload remembers the focused row's data-source index, requeries every company of
                // the type, rebinds, and refocuses the same index. Focus is kept by position, not
                // by id, so after an insert or delete it can land on a neighbouring row.
                Action _ReloadData = new Action(() =>
                {
                    int _Index = _GridView.GetDataSourceRowIndex(_GridView.FocusedRowHandle);
                    DataTable _Table = Common.DBController.Fill(string.Format("select Company.* from [Company] where comp_type = {0}",
                        (int)pType));
                    _Grid.DataSource = new DataView(_Table);
                    // GetRowHandle or the focus change may throw for an index that no longer fits.
                    // Any exception is swallowed so a failed refocus never stops the reload.
                    try
                    {
                        _GridView.FocusedRowHandle = _GridView.GetRowHandle(_Index);
                    }
                    catch (Exception)
                    {
                    }
                });
                // Data is bound first; BeginUpdate and EndUpdate then batch the column additions
                // into a single redraw.
                _ReloadData.Invoke();
                _Grid.BeginUpdate();
                Common.AddNewColumn(_GridView, "編號", "comp_code", 120, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
                Common.AddNewColumn(_GridView, "中文名稱", "comp_name", 200, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
                Common.AddNewColumn(_GridView, "英文名稱", "comp_othername", 200, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
                Common.AddNewColumn(_GridView, "地址 1", "comp_address", 200, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
                Common.AddNewColumn(_GridView, "地址 2", "comp_address2", 200, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
                Common.AddNewColumn(_GridView, "電話 1", "comp_tel", 100, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
                Common.AddNewColumn(_GridView, "電話 2", "comp_tel2", 100, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
                Common.AddNewColumn(_GridView, "傳真", "comp_fax", 100, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
                Common.AddNewColumn(_GridView, "聯絡人", "comp_main_contact", 100, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
                Common.AddNewColumn(_GridView, "電郵", "comp_email", 150, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
                Common.AddNewColumn(_GridView, "商業登記", "comp_register", 150, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
                // The remark column caption follows the same Shipping rule as the Type setter.
                if (pType == CompanyType.Shipping) Common.AddNewColumn(_GridView, "船公司網址", "comp_remark", 200, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
                else Common.AddNewColumn(_GridView, "備註", "comp_remark", 200, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
                _Grid.EndUpdate();
                // Column widths are restored under the "complist" key, which the selection listing
                // also uses. This call passes true there, and the selection listing passes false.
                Common.LoadColumnWidth(_GridView, "complist", null, true);

                // Opens a blank editor for this type. The reload after a save arrives through the
                // GridRefresh handler below.
                Action _AddAction = new Action(() =>
                {
                    DataRow _SelectedDataRow = _GridView.GetDataRow(_GridView.FocusedRowHandle);
                    bool _IsSaved = ShowEditForm(null, pType);
                    if (_IsSaved) _ReloadData.Invoke();
                });
                Action _EditAction = new Action(() =>
                {
                    DataRow _SelectedDataRow = _GridView.GetDataRow(_GridView.FocusedRowHandle);
                    if (_SelectedDataRow != null)
                    {
                        bool _IsSaved = ShowEditForm(_SelectedDataRow, pType);
                        if (_IsSaved) _ReloadData.Invoke();
                    }
                });
                // DeleteRecord receives the table, the id and the reference-count queries from
                // GetExistCheckSql. The grid reloads only when it reports success.
                Action _DeleteAction = new Action(() =>
                {
                    DataRow _SelectedDataRow = _GridView.GetDataRow(_GridView.FocusedRowHandle);
                    if (_SelectedDataRow != null)
                    {
                        long _AutoID = Convert.ToInt64(_SelectedDataRow["_auto_id"]);
                        if (Common.DeleteRecord("Company", _AutoID, GetExistCheckSql(_AutoID)))
                        {
                            _ReloadData.Invoke();
                        }
                    }
                });
                // Double-click checks the general "company-edit" key, while the edit button checks
                // the per-type key.
                _GridView.DoubleClick += new EventHandler((sender2, e2) =>
                {
                    if (!Common.CheckUserKey("company-edit")) return;
                    _EditAction.Invoke();
                });
                // Each open listing reloads only when the sender is a CompanyEdit of its own
                // company type. Saves of other types leave it alone. Closing the listing removes
                // the handler.
                EventHandler _GridRefreshHandler = new EventHandler((sender, e) =>
                {
                    CompanyEdit _SendEdit = sender as CompanyEdit;
                    if (_SendEdit != null)
                    {
                        if (_SendEdit.Type == pType)
                        {
                            _ReloadData.Invoke();
                        }
                    }
                });
                // The subscription lives as long as the window, and FormClosed removes it.
                GridRefresh += _GridRefreshHandler;

                _ListForm.ButtonPanelDockStyle = DockStyle.Top;
                _ListForm.Width = 960;
                _ListForm.Height = 600;
                _ListForm.Text = pCaption;
                _ListForm.AddLabel(Common.GetCompanyCaption(pType), false);
                // Each button's final argument is the per-type permission check. For Shipping,
                // pType.ToString().ToLower() gives "shipping", so the add key is
                // "company-shipping-add".
                _ListForm.AddButton("加入", "add", Keys.F2, true, (sender2, e2) =>
                {
                    _AddAction.Invoke();
                }, null, Common.CheckUserKey("company-" + pType.ToString().ToLower() + "-add"));
                _ListForm.AddButton("更改", "edit", Keys.F3, true, (sender2, e2) =>
                {
                    _EditAction.Invoke();
                }, null, Common.CheckUserKey("company-" + pType.ToString().ToLower() + "-edit"));
                _ListForm.AddButton("刪除", "delete", Keys.F5, true, (sender2, e2) =>
                {
                    _DeleteAction.Invoke();
                }, null, Common.CheckUserKey("company-" + pType.ToString().ToLower() + "-delete"));
                // The group invoice button is added only for users holding "shipping-payment". Its
                // final argument passes the "report-statement" check.
                if (Common.CheckUserKey("shipping-payment"))
                {
                    _ListForm.AddButton("列印群組發票", "print", Keys.None, true, (sender2, e2) =>
                    {
                        DataRow _SelectedDataRow = _GridView.GetDataRow(_GridView.FocusedRowHandle);
                        if (_SelectedDataRow != null)
                        {
                            long _AutoID = Convert.ToInt64(_SelectedDataRow["_auto_id"]);
                            // The company's comp_type value is passed to the date-range form as
                            // the group id.
                            long _GroupAutoID = Convert.ToInt64(_SelectedDataRow["comp_type"]);
                            using (InvoiceDateRangeForm _Form = new InvoiceDateRangeForm())
                            {
                                _Form.Text = "列印群組發票";
                                _Form.GroupAutoID = _GroupAutoID;
                                _Form.CompanyAutoID = _AutoID;
                                if (_Form.ShowDialog() == DialogResult.OK)
                                {
                                    // The wait cursor covers the report call only.
                                    _ListForm.Cursor = Cursors.WaitCursor;
                                    Report.Shipping.InvoiceStatementReport.ShowReport(new List<long>(), 1, _Form.CompanyAutoID, _Form.DateFrom, _Form.DateTo, true, true);
                                    _ListForm.Cursor = Cursors.Default;
                                }
                            }
                        }
                    }, null, Common.CheckUserKey("report-statement"));
                }
                // The design button exists only for system users. It opens the extra-field
                // designer for this type modally and disposes it afterwards.
                if (Common.LoginUser.IsSystem)
                {
                    _ListForm.AddButton("設計", "design", Keys.None, true, (sender2, e2) =>
                    {
                        CompanyExtraDesignForm _Form = new CompanyExtraDesignForm();
                        _Form.LoadData(pType);
                        _Form.Text = "設計 - " + Common.GetCompanyCaption(pType);
                        if (_Form.ShowDialog() == DialogResult.OK)
                        {
                        }
                        _Form.Dispose();
                    }, null, Common.CheckUserKey("company-design"));
                }
                _ListForm.AddButton("說明", "help", Keys.F1, true);
                _ListForm.AddButton("關閉", "cancel", Keys.F12, true, (sender2, e2) =>
                {
                    _ListForm.Close();
                });
                _ListForm.RefreshButton();
                // Unsubscribing here keeps the static event from reloading a grid whose window is
                // closed. Column widths are saved under the same key they were loaded from.
                _ListForm.FormClosed += new FormClosedEventHandler((sender, e) =>
                {
                    GridRefresh -= _GridRefreshHandler;
                    Common.SaveColumnWidth(_GridView, "complist", true);
                });
                _ListForm.AddContent(_Grid, false);
                _ListForm.FormBorderStyle = FormBorderStyle.Sizable;
                _ListForm.Show();
            }
        }

        /// <summary>
        /// Shows a modal listing and returns the row chosen by double-click or by the select
        /// button, or null if the window is closed without a choice. The add, edit and delete
        /// actions work as in OnShowListing.
        /// </summary>
        public static DataRow OnShowSelectionListing(string pCaption, CompanyType pType)
        {
            DataRow _Result = null;
            GridControl _Grid = Common.GetNewGridControl(Common.GetFont(12f), true);
            GridView _GridView = _Grid.MainView as GridView;
            // Unlike the non-modal listing, this reload does not restore the focused row.
            Action _ReloadData = new Action(() =>
            {
                DataTable _Table = Common.DBController.Fill(string.Format("select Company.* from [Company] where comp_type = {0}",
                    (int)pType));
                _Grid.DataSource = new DataView(_Table);
            });
            _ReloadData.Invoke();
            _Grid.BeginUpdate();
            Common.AddNewColumn(_GridView, "編號", "comp_code", 120, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
            Common.AddNewColumn(_GridView, "中文名稱", "comp_name", 200, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
            Common.AddNewColumn(_GridView, "英文名稱", "comp_othername", 200, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
            Common.AddNewColumn(_GridView, "地址 1", "comp_address", 200, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
            Common.AddNewColumn(_GridView, "地址 2", "comp_address2", 200, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
            Common.AddNewColumn(_GridView, "電話 1", "comp_tel", 100, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
            Common.AddNewColumn(_GridView, "電話 2", "comp_tel2", 100, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
            Common.AddNewColumn(_GridView, "傳真", "comp_fax", 100, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
            Common.AddNewColumn(_GridView, "聯絡人", "comp_main_contact", 100, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
            Common.AddNewColumn(_GridView, "電郵", "comp_email", 150, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
            Common.AddNewColumn(_GridView, "商業登記", "comp_register", 150, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
            if (pType == CompanyType.Shipping) Common.AddNewColumn(_GridView, "船公司網址", "comp_remark", 200, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
            else Common.AddNewColumn(_GridView, "備註", "comp_remark", 200, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
            _Grid.EndUpdate();
            Common.LoadColumnWidth(_GridView, "complist", null, false);
            _GridView.DoubleClick += new EventHandler((sender2, e2) =>
            {
                DataRow _SelectedDataRow = _GridView.GetDataRow(_GridView.FocusedRowHandle);
                if (_SelectedDataRow != null)
                {
                    _Result = _SelectedDataRow;
                    // Setting DialogResult on the modal host form found by FindForm ends
                    // ShowDialog. _Result is already set by then.
                    _Grid.FindForm().DialogResult = DialogResult.OK;
                }
            });

            Action _AddAction = new Action(() =>
            {
                DataRow _SelectedDataRow = _GridView.GetDataRow(_GridView.FocusedRowHandle);
                bool _IsSaved = ShowEditForm(null, pType);
                if (_IsSaved) _ReloadData.Invoke();
            });
            Action _EditAction = new Action(() =>
            {
                DataRow _SelectedDataRow = _GridView.GetDataRow(_GridView.FocusedRowHandle);
                if (_SelectedDataRow != null)
                {
                    bool _IsSaved = ShowEditForm(_SelectedDataRow, pType);
                    if (_IsSaved) _ReloadData.Invoke();
                }
            });
            Action _DeleteAction = new Action(() =>
            {
                DataRow _SelectedDataRow = _GridView.GetDataRow(_GridView.FocusedRowHandle);
                if (_SelectedDataRow != null)
                {
                    long _AutoID = Convert.ToInt64(_SelectedDataRow["_auto_id"]);
                    if (Common.DeleteRecord("Company", _AutoID, GetExistCheckSql(_AutoID)))
                    {
                        _ReloadData.Invoke();
                    }
                }
            });
            // Same type filter as the listing handler: only saves from an editor of pType trigger
            // a reload.
            EventHandler _GridRefreshHandler = new EventHandler((sender, e) =>
            {
                CompanyEdit _SendEdit = sender as CompanyEdit;
                if (_SendEdit != null)
                {
                    if (_SendEdit.Type == pType)
                    {
                        _ReloadData.Invoke();
                    }
                }
            });
            // Subscribed before ShowDialog and removed after it returns, so this handler is live
            // only while the dialog is open.
            GridRefresh += _GridRefreshHandler;
            using (editform _ListForm = new editform())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Top;
                _ListForm.Width = 960;
                _ListForm.Height = 600;
                _ListForm.Text = pCaption;
                _ListForm.AddLabel(Common.GetCompanyCaption(pType), false);
                // Select is always passed true, unlike the permission-checked buttons. Here F2
                // selects and add moves to F3.
                _ListForm.AddButton("選擇", "edit", Keys.F2, true, (sender2, e2) =>
                {
                    DataRow _SelectedDataRow = _GridView.GetDataRow(_GridView.FocusedRowHandle);
                    if (_SelectedDataRow != null)
                    {
                        _Result = _SelectedDataRow;
                        _Grid.FindForm().DialogResult = DialogResult.OK;
                    }
                }, null, true);
                _ListForm.AddButton("新增", "add", Keys.F3, true, (sender2, e2) =>
                {
                    _AddAction.Invoke();
                }, null, Common.CheckUserKey("company-" + pType.ToString().ToLower() + "-add"));
                _ListForm.AddButton("更改", "edit", Keys.F4, true, (sender2, e2) =>
                {
                    _EditAction.Invoke();
                }, null, Common.CheckUserKey("company-" + pType.ToString().ToLower() + "-edit"));
                _ListForm.AddButton("刪除", "delete", Keys.F5, true, (sender2, e2) =>
                {
                    _DeleteAction.Invoke();
                }, null, Common.CheckUserKey("company-" + pType.ToString().ToLower() + "-delete"));
                _ListForm.AddButton("關閉", "cancel", Keys.F12, true, (sender2, e2) =>
                {
                    _ListForm.Close();
                });
                _ListForm.RefreshButton();
                _ListForm.FormClosed += new FormClosedEventHandler((sender, e) =>
                {
                    Common.SaveColumnWidth(_GridView, "complist", false);
                });
                _ListForm.AddContent(_Grid, false);
                _ListForm.FormBorderStyle = FormBorderStyle.Sizable;
                _ListForm.ShowDialog();
            }
            GridRefresh -= _GridRefreshHandler;
            return _Result;
        }

        /// <summary>
        /// Opens a non-modal editor window keyed by type and auto id, for example
        /// "company_Shipping_42" for row 42 or "company_Shipping_-1" for a new shipping company.
        /// When ShowForm returns null, nothing is opened.
        /// </summary>
        public static bool ShowEditForm(DataRow pDataRow, CompanyType pType)
        {
            bool _Result = false;
            long _AutoID = -1;
            if (pDataRow != null)
            {
                _AutoID = Convert.ToInt64(pDataRow["_auto_id"]);
            }
            editform _EditForm = Common.ShowForm("company_" + pType.ToString() + "_" + _AutoID.ToString(),
                new editform()) as editform;
            if (_EditForm != null)
            {
                // Order matters: Type first, because InitExtra and ClearData read it; then
                // InitExtra, so the extra grid is built before LoadData fills it.
                CompanyEdit _Edit = new CompanyEdit();
                _Edit.Type = pType;
                _Edit.InitExtra();
                if (pDataRow != null) _Edit.LoadData(pDataRow);
                else _Edit.ClearData();
                // Validates and then saves. Only on success does it close the window and raise
                // GridRefresh with the editor as sender, so listings of the same type reload.
                Action _SaveAction = new Action(() =>
                {
                    if (_Edit.IsValid())
                    {
                        long _AutoID2 = -1;
                        if (_Edit.SaveData(ref _AutoID2))
                        {
                            _EditForm.DialogResult = DialogResult.OK;
                            _EditForm.Close();
                            GridRefresh(_Edit, new EventArgs());
                        }
                    }
                });
                // Ctrl+S saves, Escape asks for confirmation before closing, and Ctrl+P prints the
                // screen.
                _EditForm.KeyDown += new KeyEventHandler((sender, e) =>
                {
                    if (e.Control && e.KeyCode == Keys.S)
                    {
                        _SaveAction.Invoke();
                        e.Handled = true;
                    }
                    else if (e.KeyCode == Keys.Escape)
                    {
                        // The window closes only when the question returns OK. Otherwise the key
                        // is left unhandled and the editor stays open.
                        DialogResult _Result2 = Common.ShowMessage("是否確定關閉？", EvlaViaCore.General.Message.MessageType.Question);
                        if (_Result2 == DialogResult.OK)
                        {
                            _EditForm.Close();
                            e.Handled = true;
                        }
                    }
                    else if (e.Control && e.KeyCode == Keys.P)
                    {
                        Common.PrintScreen();
                    }
                });
                _EditForm.ButtonPanelDockStyle = DockStyle.Bottom;
                _EditForm.Text = string.Format("{0}資料", Common.GetCompanyCaption(pType));
                _EditForm.AddButton("說明", "help", Keys.F1, true);
                // F4 and the Save button go through the same save action as Ctrl+S.
                _EditForm.AddButton("儲存", "save", Keys.F4, false, (sender, e) =>
                {
                    _SaveAction.Invoke();
                });
                _EditForm.AddButton("關閉", "cancel", Keys.F12, false, (sender, e) =>
                {
                    _EditForm.Close();
                });
                _EditForm.RefreshButton();
                // The editor control becomes the window's content; its width set by the
                // constructor and InitExtra is 500 or 1000.
                _EditForm.AddContent(_Edit, true);
                _EditForm.FormBorderStyle = FormBorderStyle.Sizable;
                _EditForm.Show();
            }
            return _Result;
        }

        /// <summary>
        /// Button handler that finds the editor through e.ContentControl and runs the same
        /// validate, save, close and GridRefresh sequence as the save action in ShowEditForm.
        /// Nothing happens when the content is not a CompanyEdit.
        /// </summary>
        public static void OnSaveData(object sender, ButtonClickArgs e)
        {
            CompanyEdit _Edit = e.ContentControl as CompanyEdit;
            if (_Edit != null)
            {
                if (_Edit.IsValid())
                {
                    long _AutoID = -1;
                    if (_Edit.SaveData(ref _AutoID))
                    {
                        e.MainForm.DialogResult = DialogResult.OK;
                        e.MainForm.Close();
                        GridRefresh(_Edit, new EventArgs());
                    }
                }
            }
        }

        /// <summary>
        /// Builds one count query for each column that can refer to a company: six in ShippingTran,
        /// one in ShippingTranCargo and one in ShippingTranPayment. For id 42 the first query is
        /// "select count(*) from ShippingTran where tran_cus_auto_id = 42". pAutoID is a long, so
        /// only a number is formatted into the text.
        /// </summary>
        public static string[] GetExistCheckSql(long pAutoID)
        {
            List<string> _Result = new List<string>();
            _Result.Add(string.Format("select count(*) from ShippingTran where tran_cus_auto_id = {0}", pAutoID));
            _Result.Add(string.Format("select count(*) from ShippingTran where tran_com_auto_id = {0}", pAutoID));
            _Result.Add(string.Format("select count(*) from ShippingTran where tran_car_auto_id = {0}", pAutoID));
            _Result.Add(string.Format("select count(*) from ShippingTran where tran_img_auto_id = {0}", pAutoID));
            _Result.Add(string.Format("select count(*) from ShippingTran where tran_exc_auto_id = {0}", pAutoID));
            _Result.Add(string.Format("select count(*) from ShippingTran where tran_exg_auto_id = {0}", pAutoID));
            _Result.Add(string.Format("select count(*) from ShippingTranCargo where tranc_comp_auto_id = {0}", pAutoID));
            _Result.Add(string.Format("select count(*) from ShippingTranPayment where tranp_comp_auto_id = {0}", pAutoID));
            return _Result.ToArray();
        }

        /// <summary>
        /// Disposes designer components before the base control.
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
        /// Designer layout. aCode is disabled so the code cannot be typed in. Panel1's minimum size
        /// and the splitter position are both 500, matching the narrow width set in the
        /// constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.aCode = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.aRegister = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.aTel2 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.aRemarkCaption = new System.Windows.Forms.Label();
            this.aRemark = new System.Windows.Forms.TextBox();
            this.aEmail = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.aCustomerName = new System.Windows.Forms.TextBox();
            this.aFax = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label65 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.aTel1 = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.aCustomeOtherName = new System.Windows.Forms.TextBox();
            this.aAddress = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.aCustomeMainContact = new System.Windows.Forms.TextBox();
            this.aType = new System.Windows.Forms.Label();
            this.aMainSplit = new DevExpress.XtraEditors.SplitContainerControl();
            this.aCustomerPanel = new System.Windows.Forms.Panel();
            this.aCreditLimit = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.aCompanyExtraGrid = new CompanyExtraGrid();
            this.aAddress2 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.aMainSplit)).BeginInit();
            this.aMainSplit.SuspendLayout();
            this.aCustomerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // aCode
            // 
            this.aCode.Enabled = false;
            this.aCode.Location = new System.Drawing.Point(138, 11);
            this.aCode.MaxLength = 50;
            this.aCode.Name = "aCode";
            this.aCode.Size = new System.Drawing.Size(139, 28);
            this.aCode.TabIndex = 0;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(23, 15);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(45, 20);
            this.label8.TabIndex = 110;
            this.label8.Text = "編號:";
            // 
            // aRegister
            // 
            this.aRegister.Location = new System.Drawing.Point(138, 215);
            this.aRegister.MaxLength = 50;
            this.aRegister.Name = "aRegister";
            this.aRegister.Size = new System.Drawing.Size(342, 28);
            this.aRegister.TabIndex = 8;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(23, 219);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(109, 20);
            this.label4.TabIndex = 107;
            this.label4.Text = "商業登記號碼:";
            // 
            // aTel2
            // 
            this.aTel2.Location = new System.Drawing.Point(342, 147);
            this.aTel2.MaxLength = 50;
            this.aTel2.Name = "aTel2";
            this.aTel2.Size = new System.Drawing.Size(138, 28);
            this.aTel2.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(283, 151);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(54, 20);
            this.label3.TabIndex = 106;
            this.label3.Text = "電話2:";
            // 
            // aRemarkCaption
            // 
            this.aRemarkCaption.AutoSize = true;
            this.aRemarkCaption.Location = new System.Drawing.Point(22, 428);
            this.aRemarkCaption.Name = "aRemarkCaption";
            this.aRemarkCaption.Size = new System.Drawing.Size(45, 20);
            this.aRemarkCaption.TabIndex = 103;
            this.aRemarkCaption.Text = "備註:";
            // 
            // aRemark
            // 
            this.aRemark.Location = new System.Drawing.Point(137, 428);
            this.aRemark.Multiline = true;
            this.aRemark.Name = "aRemark";
            this.aRemark.Size = new System.Drawing.Size(342, 96);
            this.aRemark.TabIndex = 11;
            // 
            // aEmail
            // 
            this.aEmail.Location = new System.Drawing.Point(342, 181);
            this.aEmail.MaxLength = 50;
            this.aEmail.Name = "aEmail";
            this.aEmail.Size = new System.Drawing.Size(137, 28);
            this.aEmail.TabIndex = 7;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(23, 48);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(77, 20);
            this.label18.TabIndex = 97;
            this.label18.Text = "中文名稱:";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(287, 185);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(45, 20);
            this.label29.TabIndex = 102;
            this.label29.Text = "電郵:";
            // 
            // aCustomerName
            // 
            this.aCustomerName.Location = new System.Drawing.Point(138, 45);
            this.aCustomerName.MaxLength = 50;
            this.aCustomerName.Name = "aCustomerName";
            this.aCustomerName.Size = new System.Drawing.Size(341, 28);
            this.aCustomerName.TabIndex = 1;
            // 
            // aFax
            // 
            this.aFax.Location = new System.Drawing.Point(138, 181);
            this.aFax.MaxLength = 50;
            this.aFax.Name = "aFax";
            this.aFax.Size = new System.Drawing.Size(139, 28);
            this.aFax.TabIndex = 6;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(23, 82);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(77, 20);
            this.label9.TabIndex = 100;
            this.label9.Text = "英文名稱:";
            // 
            // label65
            // 
            this.label65.AutoSize = true;
            this.label65.Location = new System.Drawing.Point(23, 185);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(45, 20);
            this.label65.TabIndex = 101;
            this.label65.Text = "傳真:";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(23, 115);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(93, 20);
            this.label19.TabIndex = 99;
            this.label19.Text = "聯絡人姓名:";
            // 
            // aTel1
            // 
            this.aTel1.Location = new System.Drawing.Point(138, 147);
            this.aTel1.MaxLength = 50;
            this.aTel1.Name = "aTel1";
            this.aTel1.Size = new System.Drawing.Size(138, 28);
            this.aTel1.TabIndex = 4;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(23, 252);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(90, 20);
            this.label20.TabIndex = 98;
            this.label20.Text = "通訊地址 1:";
            // 
            // aCustomeOtherName
            // 
            this.aCustomeOtherName.Location = new System.Drawing.Point(138, 79);
            this.aCustomeOtherName.MaxLength = 50;
            this.aCustomeOtherName.Name = "aCustomeOtherName";
            this.aCustomeOtherName.Size = new System.Drawing.Size(341, 28);
            this.aCustomeOtherName.TabIndex = 2;
            // 
            // aAddress
            // 
            this.aAddress.Location = new System.Drawing.Point(138, 250);
            this.aAddress.Multiline = true;
            this.aAddress.Name = "aAddress";
            this.aAddress.Size = new System.Drawing.Size(342, 82);
            this.aAddress.TabIndex = 9;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(23, 151);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(54, 20);
            this.label22.TabIndex = 96;
            this.label22.Text = "電話1:";
            // 
            // aCustomeMainContact
            // 
            this.aCustomeMainContact.Location = new System.Drawing.Point(138, 112);
            this.aCustomeMainContact.MaxLength = 50;
            this.aCustomeMainContact.Name = "aCustomeMainContact";
            this.aCustomeMainContact.Size = new System.Drawing.Size(341, 28);
            this.aCustomeMainContact.TabIndex = 3;
            // 
            // aType
            // 
            this.aType.Font = new System.Drawing.Font("Microsoft JhengHei UI", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.aType.Location = new System.Drawing.Point(287, 11);
            this.aType.Name = "aType";
            this.aType.Size = new System.Drawing.Size(193, 28);
            this.aType.TabIndex = 111;
            this.aType.Text = "-";
            this.aType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // aMainSplit
            // 
            this.aMainSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aMainSplit.IsSplitterFixed = true;
            this.aMainSplit.Location = new System.Drawing.Point(3, 3);
            this.aMainSplit.Name = "aMainSplit";
            this.aMainSplit.Panel1.Appearance.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aMainSplit.Panel1.Appearance.Options.UseFont = true;
            this.aMainSplit.Panel1.Controls.Add(this.aAddress2);
            this.aMainSplit.Panel1.Controls.Add(this.label1);
            this.aMainSplit.Panel1.Controls.Add(this.aCustomerPanel);
            this.aMainSplit.Panel1.Controls.Add(this.label8);
            this.aMainSplit.Panel1.Controls.Add(this.aType);
            this.aMainSplit.Panel1.Controls.Add(this.aCustomeMainContact);
            this.aMainSplit.Panel1.Controls.Add(this.aCode);
            this.aMainSplit.Panel1.Controls.Add(this.label22);
            this.aMainSplit.Panel1.Controls.Add(this.aAddress);
            this.aMainSplit.Panel1.Controls.Add(this.aRegister);
            this.aMainSplit.Panel1.Controls.Add(this.aCustomeOtherName);
            this.aMainSplit.Panel1.Controls.Add(this.label4);
            this.aMainSplit.Panel1.Controls.Add(this.label20);
            this.aMainSplit.Panel1.Controls.Add(this.aTel2);
            this.aMainSplit.Panel1.Controls.Add(this.aTel1);
            this.aMainSplit.Panel1.Controls.Add(this.label3);
            this.aMainSplit.Panel1.Controls.Add(this.label19);
            this.aMainSplit.Panel1.Controls.Add(this.aRemarkCaption);
            this.aMainSplit.Panel1.Controls.Add(this.label65);
            this.aMainSplit.Panel1.Controls.Add(this.aRemark);
            this.aMainSplit.Panel1.Controls.Add(this.label9);
            this.aMainSplit.Panel1.Controls.Add(this.aEmail);
            this.aMainSplit.Panel1.Controls.Add(this.aFax);
            this.aMainSplit.Panel1.Controls.Add(this.label18);
            this.aMainSplit.Panel1.Controls.Add(this.aCustomerName);
            this.aMainSplit.Panel1.Controls.Add(this.label29);
            this.aMainSplit.Panel1.MinSize = 500;
            this.aMainSplit.Panel1.Text = "Panel1";
            this.aMainSplit.Panel2.Appearance.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aMainSplit.Panel2.Appearance.Options.UseFont = true;
            this.aMainSplit.Panel2.AppearanceCaption.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aMainSplit.Panel2.AppearanceCaption.Options.UseFont = true;
            this.aMainSplit.Panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.aMainSplit.Panel2.Controls.Add(this.aCompanyExtraGrid);
            this.aMainSplit.Panel2.ShowCaption = true;
            this.aMainSplit.Panel2.Text = "詳細資料";
            this.aMainSplit.Size = new System.Drawing.Size(894, 567);
            this.aMainSplit.SplitterPosition = 500;
            this.aMainSplit.TabIndex = 0;
            // 
            // aCustomerPanel
            // 
            this.aCustomerPanel.Controls.Add(this.aCreditLimit);
            this.aCustomerPanel.Controls.Add(this.label17);
            this.aCustomerPanel.Location = new System.Drawing.Point(11, 530);
            this.aCustomerPanel.Name = "aCustomerPanel";
            this.aCustomerPanel.Size = new System.Drawing.Size(487, 37);
            this.aCustomerPanel.TabIndex = 12;
            // 
            // aCreditLimit
            // 
            this.aCreditLimit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aCreditLimit.FormattingEnabled = true;
            this.aCreditLimit.Location = new System.Drawing.Point(126, 3);
            this.aCreditLimit.Name = "aCreditLimit";
            this.aCreditLimit.Size = new System.Drawing.Size(158, 28);
            this.aCreditLimit.TabIndex = 114;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(10, 7);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(77, 20);
            this.label17.TabIndex = 113;
            this.label17.Text = "信用額度:";
            // 
            // aCompanyExtraGrid
            // 
            this.aCompanyExtraGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aCompanyExtraGrid.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aCompanyExtraGrid.Location = new System.Drawing.Point(0, 0);
            this.aCompanyExtraGrid.Margin = new System.Windows.Forms.Padding(5);
            this.aCompanyExtraGrid.Name = "aCompanyExtraGrid";
            this.aCompanyExtraGrid.Size = new System.Drawing.Size(385, 537);
            this.aCompanyExtraGrid.TabIndex = 0;
            // 
            // aAddress2
            // 
            this.aAddress2.Location = new System.Drawing.Point(138, 338);
            this.aAddress2.Multiline = true;
            this.aAddress2.Name = "aAddress2";
            this.aAddress2.Size = new System.Drawing.Size(342, 82);
            this.aAddress2.TabIndex = 10;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(23, 340);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 20);
            this.label1.TabIndex = 113;
            this.label1.Text = "通訊地址 2:";
            // 
            // CompanyEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.aMainSplit);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "CompanyEdit";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(900, 573);
            ((System.ComponentModel.ISupportInitialize)(this.aMainSplit)).EndInit();
            this.aMainSplit.ResumeLayout(false);
            this.aCustomerPanel.ResumeLayout(false);
            this.aCustomerPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
