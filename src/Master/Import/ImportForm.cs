/*
 * Imports Excel workbooks from one folder into the system, in the groups picked by three check
 * boxes. Start runs the groups in a fixed order: the company workbooks (one per company type),
 * then products, then transactions followed by their detail rows. For each workbook, an importer
 * object is created, its row and error events are wired to AddLog and AddError, and LoadExcel is
 * called on the file name joined to the folder path. AddLog and AddError append timestamped lines
 * to two text boxes, and Browse fills the folder path.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using EvraTro;
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace rental.Master.Import
{
    public partial class ImportForm : Form
    {
        public ImportForm()
        {
            InitializeComponent();
        }

        private void aClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void ImportForm_Load(object sender, EventArgs e)
        {

        }

        private void aStart_Click(object sender, EventArgs e)
        {
            // Each company import catches its own exceptions, so a missing or bad workbook is
            // logged and the next type still runs.
            if (aMaster.Checked)
            {
                ImportCompany(CompanyType.Customer, "客戶資料.xlsx");
                ImportCompany(CompanyType.Export, "海外發貨公司.xlsx");
                ImportCompany(CompanyType.Shipping, "船公司.xlsx");
                ImportCompany(CompanyType.Agent, "發貨公司香港代理.xlsx");
                ImportCompany(CompanyType.Import, "進口公司.xlsx");
                ImportCompany(CompanyType.Cargo, "運輸.xlsx");
            }

            if (aProduct.Checked)
            {
                // The product and transaction imports have no try/catch here, so an exception from
                // LoadExcel leaves this handler and skips every later group.
                ImportProduct iProduct = new ImportProduct();

                // Row events carry progress as row index and total rows; for example, row 5 of 120
                // logs the caption followed by "5/120".
                iProduct.ImportRowEvent += (sender2, e2) =>
                {
                    AddLog(string.Format("{0} {1}/{2}", "貨品", e2.RowIndex, e2.TotalRows));
                };

                iProduct.ImportErrorEvent += (sender2, e2) =>
                {
                    // Format arguments are reordered so the row position comes before the error
                    // text, e.g. caption, "5/120 - ", then the message.
                    AddError(string.Format("{0} {2}/{3} - {1}", "貨品", e2.Error, e2.Args.RowIndex, e2.Args.TotalRows));
                };

                AddLog(string.Format("{0} started", "貨品"));
                iProduct.LoadExcel(Path.Combine(aPath.Text, "2_基本貨品資料.xlsx"), true);
                AddLog(string.Format("{0} finished", "貨品"));
            }

            if (aTransaction.Checked)
            {
                ImportTransaction iTransaction = new ImportTransaction();

                iTransaction.ImportRowEvent += (sender2, e2) =>
                {
                    AddLog(string.Format("{0} {1}/{2}", "物流", e2.RowIndex, e2.TotalRows));
                };

                iTransaction.ImportErrorEvent += (sender2, e2) =>
                {
                    AddError(string.Format("{0} {2}/{3} - {1}", "物流", e2.Error, e2.Args.RowIndex, e2.Args.TotalRows));
                };

                AddLog(string.Format("{0} started", "物流"));
                iTransaction.LoadExcel(Path.Combine(aPath.Text, "1_物流.xlsx"), true);
                AddLog(string.Format("{0} finished", "物流"));

                // Detail rows are imported only after the transaction workbook returns, inside the
                // same check box, so the two always run together and in this order.
                ImportTransactionDetails iTransactionDetails = new ImportTransactionDetails();

                iTransactionDetails.ImportRowEvent += (sender2, e2) =>
                {
                    AddLog(string.Format("{0} {1}/{2}", "物流貨品", e2.RowIndex, e2.TotalRows));
                };

                iTransactionDetails.ImportErrorEvent += (sender2, e2) =>
                {
                    AddError(string.Format("{0} {2}/{3} - {1}", "物流貨品", e2.Error, e2.Args.RowIndex, e2.Args.TotalRows));
                };

                AddLog(string.Format("{0} started", "物流貨品"));
                iTransactionDetails.LoadExcel(Path.Combine(aPath.Text, "入口貨品資料.xlsx"), true);
                AddLog(string.Format("{0} finished", "物流貨品"));
            }
        }

        public void ImportCompany(CompanyType pType, string pFile)
        {
            try
            {
                ImportCompany iCompany = new ImportCompany();

                iCompany.Type = pType;

                // The caption is computed once and captured by both handlers, so log and error
                // lines for a type share the same prefix.
                string _Caption = Common.GetCompanyCaption(iCompany.Type);

                iCompany.ImportRowEvent += (sender2, e2) =>
                {
                    AddLog(string.Format("{0} {1}/{2}", _Caption, e2.RowIndex, e2.TotalRows));
                };

                iCompany.ImportErrorEvent += (sender2, e2) =>
                {
                    AddError(string.Format("{0} {2}/{3} - {1}", _Caption, e2.Error, e2.Args.RowIndex, e2.Args.TotalRows));
                };

                AddLog(string.Format("{0} started", _Caption));
                iCompany.LoadExcel(Path.Combine(aPath.Text, pFile), true);
                AddLog(string.Format("{0} finished", _Caption));
            }
            catch (Exception ex)
            {
                // Exceptions go to the log box rather than the error box, which only receives
                // per-row error events.
                AddLog(string.Format("Erorr! {0}", ex.Message));
            }
        }

        public void AddError(string pMessage)
        {
            // Text is rebuilt by concatenation on each call, and Refresh forces a repaint, because
            // imports run synchronously on the UI thread and the box would otherwise stay
            // unchanged until the click handler returns.
            aError.Text += string.Format("[{0}] {1}", DateTime.Now.ToString("HH:mm:ss"), pMessage) + "\r\n";
            // Putting the caret after the last character lets ScrollToCaret bring the newest line
            // into view.
            aError.SelectionStart = aError.Text.Length;
            aError.Refresh();
            aError.ScrollToCaret();
        }

        public void AddLog(string pMessage)
        {
            aLog.Text += string.Format("[{0}] {1}", DateTime.Now.ToString("HH:mm:ss"), pMessage) + "\r\n";
            aLog.SelectionStart = aLog.Text.Length;
            aLog.Refresh();
            aLog.ScrollToCaret();
        }

        private void aBrowse_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog iDialog = new FolderBrowserDialog();
            // The dialog opens at the folder already typed, and the box changes only when the user
            // confirms with OK.
            iDialog.SelectedPath = aPath.Text;
            iDialog.ShowNewFolderButton = false;
            if (iDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                aPath.Text = iDialog.SelectedPath;
            }
            iDialog.Dispose();
        }
    }
}
