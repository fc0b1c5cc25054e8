// Stand-in for memdb.main (the maker's forms library, static helpers): GetValue, AddHighlight and the INI settings (INIFile).
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace memdb
{
    public static class main
    {
        // Settings from "<exe name>.ini" beside the entry executable (key=value; [section] and ; lines skipped).
        public static readonly Dictionary<string, string> INIFile = LoadINIFile();

        public static Color HighlightColor = Color.LightYellow;

        static readonly ConditionalWeakTable<Control, object> _Hooked = new ConditionalWeakTable<Control, object>();

        static Dictionary<string, string> LoadINIFile()
        {
            Dictionary<string, string> _Result = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            try
            {
                Assembly _Entry = Assembly.GetEntryAssembly();
                if (_Entry == null || string.IsNullOrEmpty(_Entry.Location))
                    return _Result;
                string _Path = Path.ChangeExtension(_Entry.Location, ".ini");
                if (!File.Exists(_Path))
                    return _Result;
                foreach (string _Line in File.ReadAllLines(_Path))
                {
                    string _Text = _Line.Trim();
                    if (_Text.Length == 0 || _Text.StartsWith(";") || _Text.StartsWith("["))
                        continue;
                    int _Index = _Text.IndexOf('=');
                    if (_Index <= 0)
                        continue;
                    _Result[_Text.Substring(0, _Index).Trim()] = _Text.Substring(_Index + 1).Trim();
                }
            }
            catch (IOException) { }
            catch (UnauthorizedAccessException) { }
            return _Result;
        }

        // The row's value, or pDefault when the row or column is missing, the row is deleted or the value is DBNull.
        public static object GetValue(DataRow pRow, string pField, object pDefault)
        {
            if (pRow == null || pRow.RowState == DataRowState.Deleted || pRow.Table == null || !pRow.Table.Columns.Contains(pField))
                return pDefault;
            object _Value = pRow[pField];
            return (_Value == null || _Value == DBNull.Value) ? pDefault : _Value;
        }

        // Editable input controls under pControls get a highlight colour while they have the focus.
        public static void AddHighlight(Form pForm, Control.ControlCollection pControls)
        {
            if (pControls == null)
                return;
            foreach (Control _Control in pControls)
            {
                if (_Control is TextBoxBase || _Control is ComboBox || _Control is NumericUpDown || _Control is DateTimePicker)
                    Hook(_Control);
                if (_Control.Controls.Count > 0)
                    AddHighlight(pForm, _Control.Controls);
            }
        }

        static void Hook(Control pControl)
        {
            object _Mark;
            if (_Hooked.TryGetValue(pControl, out _Mark))
                return;
            _Hooked.Add(pControl, new object());
            Color _Saved = Color.Empty;
            pControl.Enter += (sender, e) =>
            {
                TextBoxBase _TextBox = pControl as TextBoxBase;
                if (!pControl.Enabled || (_TextBox != null && _TextBox.ReadOnly))
                    return;
                _Saved = pControl.BackColor;
                pControl.BackColor = HighlightColor;
            };
            pControl.Leave += (sender, e) =>
            {
                if (_Saved.IsEmpty)
                    return;
                pControl.BackColor = _Saved;
                _Saved = Color.Empty;
            };
        }
    }
}
