/*
 * Shows a read-only list of field-change log entries for one shipping transaction, newest first.
 * The constructor builds the designer layout, applies the shared appearance and then lets InitGrid
 * add the five columns. LoadData must be called afterwards to query the log and bind it, and it
 * can be called again to reload.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Data;
using DevExpress.XtraEditors.Repository;
using System.Linq;
using DevExpress.XtraEditors.Controls;

namespace rental.Master
{
    public partial class ShippingTranEditLogGrid : UserControl
    {
        public ShippingTranEditLogGrid()
        {
            InitializeComponent();
            Common.SetApperance(aMainGridView, this.Font);
            InitGrid();
        }

        public void InitGrid()
        {
            // These settings override the designer's, so the grid cannot be edited and has no
            // footer or new-item row.
            aMainGridView.OptionsBehavior.Editable = false;
            aMainGridView.OptionsCustomization.AllowSort = true;
            aMainGridView.OptionsView.ShowFooter = false;
            aMainGridView.OptionsView.NewItemRowPosition = NewItemRowPosition.None;
            // 設定資料欄位
            Common.AddNewColumn(aMainGridView, "名稱", "slog_field_caption", 150, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
            Common.AddNewColumn(aMainGridView, "舊資料", "slog_old_value", 200, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
            Common.AddNewColumn(aMainGridView, "新資料", "slog_new_value", 200, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
            Common.AddNewColumn(aMainGridView, "日期", "slog_datetime", 160, DevExpress.Utils.FormatType.DateTime, "yyyy/MM/dd HH:mm", DevExpress.Utils.HorzAlignment.Center, false, false);
            // The usr_name column is filled by the User join in LoadData, so its field name must
            // match that query.
            Common.AddNewColumn(aMainGridView, "用戶", "usr_name", 150, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
        }

        public void LoadData(long pTranAutoID)
        {
            // The left joins keep log rows whose user is missing, which leaves usr_name null. Rows
            // with the same timestamp are ordered by _auto_id ascending.
            string vSql = string.Format(@"select ShippingFieldLog.* 
                                            , [User].usr_name
                                            , ShippingTran.tran_code
                                            from ShippingFieldLog
                                            left join [User] on [User]._auto_id = ShippingFieldLog.slog_usr_auto_id
                                            left join [ShippingTran] on [ShippingTran]._auto_id = ShippingFieldLog.slog_tran_auto_id
                                            where ShippingFieldLog.slog_tran_auto_id = {0}
                                            order by ShippingFieldLog.slog_datetime desc, ShippingFieldLog._auto_id", pTranAutoID);
            DataTable vTable = Common.DBController.Fill(vSql);
            // Each call replaces the previous data source.
            aMainGrid.DataSource = new DataView(vTable);
        }

        public GridView GetMainView()
        {
            // Lets callers adjust the view directly, for example its columns or events.
            return aMainGridView;
        }
    }
}
