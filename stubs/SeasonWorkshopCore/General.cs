// Stand-in for SeasonWorkshopCore.General, .Language and .Security (the maker's core library, not to be had):
// the message box, the busy window, the DataRow value reader, the Language table texts and the signed-in user, from their callers.
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using SeasonWorkshopCore.Database;

namespace SeasonWorkshopCore.General
{
    public class Message
    {
        public enum MessageType { OK, OKCancel, YesNo, Question, Confirm, Information, Exclamation, Error, Critical }

        /// <summary>Answers in place of the user when set (the tests' own calls set it); null shows the box.</summary>
        public static Func<string, MessageType, DialogResult> Answer;

        /// <summary>Returns OK for a positive answer to a question.</summary>
        public static DialogResult ShowMessage(string pMessage, MessageType pType, string pCaption)
        {
            if (Answer != null) return Answer(pMessage, pType);
            MessageBoxButtons _Buttons = MessageBoxButtons.OK;
            MessageBoxIcon _Icon = MessageBoxIcon.Information;
            switch (pType)
            {
                case MessageType.OKCancel: case MessageType.Confirm: _Buttons = MessageBoxButtons.OKCancel; _Icon = MessageBoxIcon.Question; break;
                case MessageType.YesNo: case MessageType.Question: _Buttons = MessageBoxButtons.YesNo; _Icon = MessageBoxIcon.Question; break;
                case MessageType.Exclamation: _Icon = MessageBoxIcon.Exclamation; break;
                case MessageType.Error: case MessageType.Critical: _Icon = MessageBoxIcon.Error; break;
            }
            DialogResult _Result = MessageBox.Show(pMessage, pCaption ?? "", _Buttons, _Icon);
            return _Result == DialogResult.Yes ? DialogResult.OK : _Result == DialogResult.No ? DialogResult.Cancel : _Result;
        }
    }

    /// <summary>A small busy window shown while a long task runs; disposing it closes it.</summary>
    public class WaitForm : Form
    {
        public static WaitForm ShowMessage(string pMessage, string pCaption)
        {
            WaitForm _Form = new WaitForm { Text = pCaption, Width = 360, Height = 110, StartPosition = FormStartPosition.CenterScreen, FormBorderStyle = FormBorderStyle.FixedDialog, ControlBox = false };
            _Form.Controls.Add(new Label { Text = pMessage, Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter });
            _Form.Show();
            _Form.Refresh();
            return _Form;
        }
    }

    public static class DataRowExtensions
    {
        public static object GetValue(this DataRow pRow, string pField, object pDefault)
        {
            if (pRow == null || !pRow.Table.Columns.Contains(pField)) return pDefault;
            object _Value = pRow.RowState == DataRowState.Deleted ? pRow[pField, DataRowVersion.Original] : pRow[pField];
            return _Value == null || _Value is DBNull ? pDefault : _Value;
        }
    }
}

namespace SeasonWorkshopCore.Language
{
    public static class MultiLanguage
    {
        public static IDictionary<string, string> LanguageCollection = new Dictionary<string, string>();
        public static event Action<KeyValuePair<string, string>> OnMissingLanguage;
        private static string _Code = "zh";

        public static string GetCurrentCode() { return _Code; }

        public static void LoadLanguage(DBController pController)
        {
            LanguageCollection.Clear();
            foreach (DataRow _Row in pController.Fill(string.Format("select LNG_Key, LNG_String1 from Language where LNG_Code = '{0}'", _Code)).Rows)
                LanguageCollection[_Row["LNG_Key"].ToString()] = _Row["LNG_String1"].ToString();
        }
    }
}

namespace SeasonWorkshopCore.Security
{
    public class User
    {
        public long ID = -1;
        public bool IsSystem;
        public string Login = "";
        public string Name = "";
    }
}

namespace SeasonWorkshopCore.Data { public class Placeholder { } }
namespace SeasonWorkshopCore.Vista { public class Placeholder { } }
namespace SeasonWorkshopCore { public class Placeholder { } }
