using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using SeasonWorkshopCore.Database;
using SeasonWorkshopCore.Security;
using Message = SeasonWorkshopCore.General.Message;

namespace rental
{
    /// <summary>
    /// The start: creates the database from the schema when its file is missing, connects, signs the user in,
    /// then opens the import (/import), the converter (/convert) or the main menu.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Program.CreateDatabase(Common.GetDatabaseInfo());
            if (!Common.InitConnection())
            {
                Common.ShowMessage("無法連接資料庫！", Message.MessageType.Error);
                return;
            }
            using (LoginForm _Login = new LoginForm(Common.DBController))
            {
                if (_Login.ShowDialog() != DialogResult.OK)
                    return;
                Common.LoginUser = _Login.User;
            }
            Common.RefreshUserSecurity();
            if (Common.CheckSystemParameter("/import"))
                Application.Run(new Master.Import.ImportForm());
            else if (Common.CheckSystemParameter("/convert"))
                Application.Run(new Master.DB.ConverterForm());
            else
                Application.Run(new MainMenu());
        }

        /// <summary>
        /// Runs the schema (the embedded Database/schema.sql) statement by statement when the database file is missing.
        /// </summary>
        public static void CreateDatabase(DatabaseInfo pInfo)
        {
            DBController _Controller = new DBController();
            _Controller.Init(pInfo);
            if (File.Exists(_Controller.FileName))
                return;
            using (StreamReader _Reader = new StreamReader(typeof(Program).Assembly.GetManifestResourceStream("rental.schema.sql")))
            using (_Controller.Open())
            {
                foreach (string _Sql in Regex.Split(_Reader.ReadToEnd(), @";[ \t]*(?:\r?\n|$)"))
                {
                    if (_Sql.Trim().Length > 0)
                        _Controller.ExecuteQuery(_Sql);
                }
            }
        }
    }
}
