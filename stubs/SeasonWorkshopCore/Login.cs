// Stand-in for the maker's sign-in (SeasonWorkshopCore.Security), a service that is not rebuilt: a plain dialog
// that checks the login and password against the [User] table (usr_login, usr_password) and gives back the user.
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SeasonWorkshopCore.Database;

namespace SeasonWorkshopCore.Security
{
    public class LoginForm : Form
    {
        private readonly TextBox aLogin = new TextBox { Left = 90, Top = 15, Width = 180 };
        private readonly TextBox aPassword = new TextBox { Left = 90, Top = 45, Width = 180, UseSystemPasswordChar = true };
        private readonly DBController _Controller;
        public User User;

        public LoginForm(DBController pController)
        {
            _Controller = pController;
            Text = "登入";
            ClientSize = new Size(290, 115);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;
            Button _OK = new Button { Text = "登入", Left = 90, Top = 78, DialogResult = DialogResult.None };
            Button _Cancel = new Button { Text = "取消", Left = 180, Top = 78, DialogResult = DialogResult.Cancel };
            _OK.Click += (s, e) =>
            {
                User = Check(_Controller, aLogin.Text, aPassword.Text);
                if (User != null) DialogResult = DialogResult.OK;
                else General.Message.ShowMessage("登入名稱或密碼錯誤！", General.Message.MessageType.Error, Text);
            };
            Controls.AddRange(new Control[] { new Label { Text = "登入名稱", Left = 10, Top = 18, Width = 75 }, aLogin,
                new Label { Text = "密碼", Left = 10, Top = 48, Width = 75 }, aPassword, _OK, _Cancel });
            AcceptButton = _OK;
            CancelButton = _Cancel;
        }

        /// <summary>The user whose login (case ignored) and password match, else null. The seeded admin is the system user.</summary>
        public static User Check(DBController pController, string pLogin, string pPassword)
        {
            CommandInfo _Info = new CommandInfo("select * from [User] where lower(usr_login) = lower(@1)", Database.CommandType.Query, false);
            _Info.AddParameter("@1", DbType.String, pLogin ?? "");
            DataTable _Table = pController.Fill(_Info);
            foreach (DataRow _Row in _Table.Rows)
                if (string.Equals(_Row["usr_password"].ToString(), pPassword ?? ""))
                    return new User { ID = Convert.ToInt64(_Row["_auto_id"]), Login = _Row["usr_login"].ToString(), Name = _Row["usr_name"].ToString(), IsSystem = string.Equals(_Row["usr_login"].ToString(), "admin", StringComparison.OrdinalIgnoreCase) };
            return null;
        }
    }
}
