/*
 * Window that shows the configured database and runs a Converter on request, turning its four
 * events into a status line and a timestamped log. The import runs synchronously on the UI thread,
 * so the handlers call Refresh to repaint while it works.
 */
using rental.Master.Import;
using SeasonWorkshopCore.Database;
using SeasonWorkshopCore.General;
using System;
using System.Linq;
using System.Windows.Forms;

namespace rental.Master.DB {
    public partial class ConverterForm : Form {

        public ConverterForm() {
            InitializeComponent();
            LoadInfo();
        }

        public void LoadInfo() {
            DatabaseInfo _Info = Common.GetDatabaseInfo();
            // Start is enabled only when the configured type string equals the SingleDatabase enum
            // name exactly.
            aStart.Enabled = string.Compare(_Info.Type, DatabaseType.SingleDatabase.ToString(), StringComparison.CurrentCulture) == 0;
            aMessage.Text = string.Format("Server: {0}\r\nDatabase: {1}\r\nType: {2}", _Info.Server, _Info.Database, _Info.Type);
        }

        private void aStart_Click(object sender, EventArgs e) {
            // Only an OK answer goes ahead; any other result leaves the data untouched.
            if (Common.ShowMessage("All data in MSSQL will be removed. Are you sure to import data from single database to MSSQL?", SeasonWorkshopCore.General.Message.MessageType.Question) == DialogResult.OK) {
                StartConvert();
            }
        }

        public void StartConvert() {
            Converter _Converter = new Converter();
            AddLog("Started");
            // The handlers are attached before ImportDataTable is called because every event is
            // raised during that call.
            _Converter.TableUpdate += new EventHandler<Converter.TableUpdateArgs>((sender, e) => {
                aMessage.Text = string.Format("Converting...{0} ({1}/{2})", e.TableName, e.CurrentIndex, e.TotalCount);
                aMessage.Refresh();
            });
            _Converter.TableFinished += new EventHandler<Converter.TableUpdateArgs>((sender, e) => {
                AddLog(string.Format("Finished - {0} ({1})", e.TableName, e.TotalCount));    
            });
            _Converter.UpdateFinished += new EventHandler((sender, e) => {
                AddLog("Finished");
            });
            _Converter.UpdateError += new EventHandler<Converter.ErrorArgs>((sender, e) => {
                AddLog(string.Format("Error - {0} ({1}) - {2}", e.TableName, e.CurrentIndex, e.ErrorMessage));
            });
            _Converter.ImportDataTable();
        }

        private void aClose_Click(object sender, EventArgs e) {
            this.Close();
        }

        public void AddLog(string pMessage) {
            // Each entry gets an HH:mm:ss prefix and a trailing CRLF, for example [14:05:09] -
            // Started.
            aLog.AppendText(string.Format("[{0}] - {1}", DateTime.Now.ToString("HH:mm:ss"), pMessage + "\r\n"));
            aLog.Refresh();
        }
    }
}
