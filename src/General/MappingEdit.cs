/*
 * A labelled editor for one data field: a caption on the left and, on the right, one visible input
 * chosen by Type (text box, line grid, number, date, time, check box, combo box, multi-line text,
 * file or a read-only id with a picker button). Setting Type calls RefreshType, which shows the
 * matching input and sizes it. LoadData and SetData move a DataRow column named by FieldName into
 * that input, while GetData returns a typed value and GetChangedValue a display string. Input
 * change events go through OnDataChanged, which sets IsChanged and raises DataChanged. While
 * Loading is true, change events neither mark the field changed nor raise DataChanged or
 * ComboBoxChanged.
 */
using DevExpress.XtraEditors.Repository;
using memdb;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace rental.General
{
    public partial class MappingEdit : UserControl
    {
        /// <summary>
        /// Backing field for Type; assign through the Type property so that RefreshType runs and
        /// the visible input matches the value.
        /// </summary>
        MappingType _Type = MappingType.Text;
        public string NumberFormat = "n0";
        public string Mask = "";
        public string FieldName = "";
        /// <summary>
        /// Only values above 10 take effect; RefreshType then gives this width to every input
        /// except the file editor, overriding the computed width.
        /// </summary>
        public int MaxControlWidth = -1;
        public long SelectedAutoID = -1;
        /// <summary>
        /// Called by the picker button with this control; only a positive return value is stored in
        /// SelectedAutoID.
        /// </summary>
        public Func<MappingEdit, long> SelectAutoIDFunction = null;
        public string SelectAutoIDDisplayField = "";
        public string ComboSql = "";
        public bool Required = false;
        public int ColumnCount = 1;
        public bool NewRow = false;
        /// <summary>
        /// Set to true by SetData only when a real (non-default) date value is loaded.
        /// </summary>
        public bool DefaultDateHasValue = false;
        public bool UseChangeColor = false;
        /// <summary>
        /// Backing field for IsChanged; write it through the property so the caption colour
        /// follows.
        /// </summary>
        bool _IsChanged = false;
        /// <summary>
        /// When true, OnDataChanged and the combo box selection handler return at once, so values
        /// set in code are not reported as user edits.
        /// </summary>
        public bool Loading = false;
        public Object OriginalData = null;
        public Object DefaultValue = null;
        /// <summary>
        /// Besides storing the flag, the setter colours the caption red when UseChangeColor is on
        /// and the field is changed, and black in every other case.
        /// </summary>
        public bool IsChanged
        {
            get { return _IsChanged; }
            set
            {
                _IsChanged = value;
                if (UseChangeColor)
                {
                    if (_IsChanged) aCaption.ForeColor = System.Drawing.Color.Red;
                    else aCaption.ForeColor = System.Drawing.Color.Black;
                }
                else
                {
                    aCaption.ForeColor = System.Drawing.Color.Black;
                }
            }
        }
        /// <summary>
        /// Each event starts with an empty handler, so the control raises them without a null check
        /// even when nobody subscribes.
        /// </summary>
        public event EventHandler ButtonClicked = delegate { };
        public event EventHandler ComboBoxChanged = delegate { };
        public event EventHandler DesignClicked = delegate { };
        public event EventHandler FieldLeave = delegate { };
        public event EventHandler DataChanged = delegate { };
        /// <summary>
        /// Created with the control and added to the input panel in the constructor; it is shown
        /// only for the File type.
        /// </summary>
        FileEdit _FileEdit = new FileEdit();
        public bool CheckDuplicate { get; set; }
        public string AutoPrefix { get; set; }
        public string AutoFormat { get; set; }
        public bool Readonly { get; private set; }
        public bool AttachNextEdit { get; set; }
        public int FixedWidth { get; set; }
        public bool ShowEnglishName { get; set; }
        public string ButtonText { get; set; }
        public bool IsGrid { get; set; }
        /// <summary>
        /// Caption text and width map straight onto the caption label; RefreshType uses the caption
        /// width and visibility to compute the room left for the input.
        /// </summary>
        public string Caption
        {
            get { return aCaption.Text; }
            set { aCaption.Text = value; }
        }
        public int CaptionWidth
        {
            get { return aCaption.Width; }
            set { aCaption.Width = value; }
        }
        public bool CaptionVisible
        {
            get { return aCaption.Visible; }
            set { aCaption.Visible = value; }
        }
        public string ButtonCaption
        {
            get { return aButton.Text; }
            set { aButton.Text = value; }
        }
        public bool ButtonPanelVisible
        {
            get { return aPanelCommand.Visible; }
            set { aPanelCommand.Visible = value; }
        }
        public CharacterCasing InputCasing
        {
            get { return aTextBox.CharacterCasing; }
            set { aTextBox.CharacterCasing = value; }
        }
        /// <summary>
        /// Returns Text when no grid exists. With a grid, EndEdit first commits a cell still being
        /// edited, then the non-empty "value" cells are joined with CRLF; rows "a", "" and "b" give
        /// "a\r\nb".
        /// </summary>
        public String GetLines()
        {
            string result = Text;
            if (_DataGridView != null)
            {
                _DataGridView.GetDataGridView().EndEdit();
                List<string> lines = new List<string>();
                DataView dataView = _DataGridView.GetDataView();
                if (dataView != null)
                {
                    foreach (DataRowView rv in dataView)
                    {
                        string w = rv["value"].ToString();
                        if (!String.IsNullOrEmpty(w))
                        {
                            lines.Add(w);
                        }
                    }
                }
                result = String.Join("\r\n", lines.ToArray());
            }
            return result;
        }
        /// <summary>
        /// Does nothing until InitGrid has created the grid. The table is cleared, then the text is
        /// split on CR and LF characters with empty parts dropped, so "a\r\n\r\nb" becomes rows (1,
        /// "a") and (2, "b") with fresh numbers.
        /// </summary>
        public void SetLines(String pValue)
        {
            if (_DataGridView != null)
            {
                DataView dataView = _DataGridView.GetDataView();
                if (dataView != null)
                {
                    dataView.Table.Clear();
                    string[] lines = pValue.Split("\r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    int no = 1;
                    foreach (string w in lines)
                    {
                        dataView.Table.Rows.Add(no++, w);
                    }
                }
            }
        }
        /// <summary>
        /// Setting the type immediately relayouts the control through RefreshType with its default
        /// (not full) width.
        /// </summary>
        public MappingType Type
        {
            get { return _Type; }
            set
            {
                _Type = value;
                RefreshType();
            }
        }

        /// <summary>
        /// Exposes the inner file editor so callers can work with it directly.
        /// </summary>
        public FileEdit GetFileEdit()
        {
            return _FileEdit;
        }
        /// <summary>
        /// When the date check box is hidden, the Date getter can never return null.
        /// </summary>
        public bool DateCheckVisible
        {
            get { return aDate2.ShowCheckBox; }
            set { aDate2.ShowCheckBox = value; }
        }

        /// <summary>
        /// The file editor is added after InitializeComponent because it is not part of the
        /// designer layout. The date input starts on today but unchecked, so Date reads null until
        /// a value is loaded or the box is ticked.
        /// </summary>
        public MappingEdit()
        {
            InitializeComponent();
            aControlPanel.Controls.Add(_FileEdit);
            FieldName = "";
            aTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            aTrueFalse.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            aAreaText.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            _FileEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            aDate2.Value = DateTime.Now.Date;
            aDate2.Checked = false;
            aTime.Time = DateTime.Now.Date;
            CheckDuplicate = false;
            AutoPrefix = "";
            AutoFormat = "";
            Readonly = false;
            AttachNextEdit = false;
            IsGrid = false;
            // Assigning through the property also sets the caption colour to black.
            IsChanged = false;
            ShowEnglishName = false;
            ButtonText = "";
            FixedWidth = 0;
        }
        /// <summary>
        /// Text-like inputs use ReadOnly while the date, check box, combo box, file editor and
        /// button use Enabled. The AutoID text box is skipped because RefreshType already keeps it
        /// read-only, and clearing the flag here would make it editable.
        /// </summary>
        public void SetReadonly(bool pReadonly)
        {
            Readonly = pReadonly;
            if (Type != MappingType.AutoID)
            {
                aTextBox.ReadOnly = pReadonly;
            }
            aNumber.ReadOnly = pReadonly;
            aDate2.Enabled = !pReadonly;
            aTime.ReadOnly = pReadonly;
            aTrueFalse.Enabled = !pReadonly;
            aComboBox.Enabled = !pReadonly;
            aAreaText.ReadOnly = pReadonly;
            _FileEdit.Enabled = !pReadonly;
            aButton.Enabled = !pReadonly;
            if (_DataGridView != null)
            {
                _DataGridView.GetDataGridView().ReadOnly = pReadonly;
            }
            // FindForm returns null until the control sits on a form, so the highlight call only
            // happens once it is hosted.
            if (FindForm() != null)
            {
                memdb.main.AddHighlight(FindForm(), Controls);
            }
        }
        /// <summary>
        /// Line grid used for the Text type when IsGrid is true; it stays null until InitGrid runs.
        /// </summary>
        memdb.controls.grid _DataGridView = null;
        /// <summary>
        /// Builds the grid only on the first call, so RefreshType can call it repeatedly. The table
        /// has an int "no" column and a string "value" column; only "value" is editable and the
        /// grid is docked to fill the input panel.
        /// </summary>
        public void InitGrid()
        {
            if (_DataGridView == null)
            {
                _DataGridView = new memdb.controls.grid();
                _DataGridView.Visible = true;
                _DataGridView.Font = Common.GetFont(10, System.Drawing.FontStyle.Regular);
                DataTable _DataTable = new DataTable();
                _DataTable.Columns.Add("no", typeof(int));
                _DataTable.Columns["no"].DefaultValue = 1;
                _DataTable.Columns.Add("value", typeof(string));
                _DataTable.Columns["value"].DefaultValue = "";
                _DataGridView.SetDataTable(new DataView(_DataTable));
                _DataGridView.AddColumn(" ", "no", 30, typeof(Int16), DataGridViewContentAlignment.MiddleCenter, "f0");
                // The value column takes the current Caption as its header, so Caption should be
                // set before the grid is first built.
                _DataGridView.AddColumn(Caption, "value", 180, null, DataGridViewContentAlignment.MiddleLeft, "");
                _DataGridView.GetDataGridView().AllowUserToOrderColumns = false;
                _DataGridView.GetDataGridView().AllowUserToAddRows = true;
                _DataGridView.GetDataGridView().AllowUserToDeleteRows = false;
                _DataGridView.GetDataGridView().ReadOnly = false;
                _DataGridView.GetDataGridView().ColumnHeadersVisible = false;
                _DataGridView.GetDataGridView().RowHeadersVisible = false;
                _DataGridView.GetDataGridView().RowHeadersWidth = 30;
                _DataGridView.GetDataGridView().Columns["no"].ReadOnly = true;
                _DataGridView.GetDataGridView().Columns["no"].Resizable = DataGridViewTriState.False;
                _DataGridView.GetDataGridView().Columns["no"].SortMode = DataGridViewColumnSortMode.NotSortable;
                _DataGridView.GetDataGridView().Columns["value"].SortMode = DataGridViewColumnSortMode.NotSortable;
                _DataGridView.GetDataGridView().Columns["no"].HeaderCell.Style.Font = Common.GetFont(10, System.Drawing.FontStyle.Regular);
                _DataGridView.GetDataGridView().Columns["no"].DefaultCellStyle.Font = Common.GetFont(10, System.Drawing.FontStyle.Regular);
                _DataGridView.GetDataGridView().Columns["value"].HeaderCell.Style.Font = Common.GetFont(10, System.Drawing.FontStyle.Regular);
                _DataGridView.GetDataGridView().Columns["value"].DefaultCellStyle.Font = Common.GetFont(10, System.Drawing.FontStyle.Regular);
                // Cell edits mark the field changed but, unlike the other inputs, do not raise
                // DataChanged.
                _DataGridView.GetDataGridView().CellValueChanged += (sender, e) =>
                {
                    IsChanged = true;
                };
                _DataGridView.GetDataGridView().VirtualMode = true;
                // Numbers a new row as the current maximum plus one: rows numbered 1 to 3 give a
                // new row 4. On an empty table Compute returns DBNull, so the cells are left
                // unset.
                _DataGridView.GetDataGridView().NewRowNeeded += (sender, e) =>
                {
                    object mx = _DataTable.Compute("max(no)", "");
                    if (mx != System.DBNull.Value && mx != null)
                    {
                        int x = 1;
                        if (Int32.TryParse(mx.ToString(), out x))
                        {
                            e.Row.Cells[0].Value = x + 1;
                            e.Row.Cells[1].Value = "";
                        }
                    }
                };
                aControlPanel.Controls.Add(_DataGridView);
                _DataGridView.Dock = DockStyle.Fill;
            }
        }
        /// <summary>
        /// Passes the code and id to the inner file editor.
        /// </summary>
        public void InitFile(string pCode, long pAutoID)
        {
            _FileEdit.Init(pCode, pAutoID);
        }

        /// <summary>
        /// Extra button built by RefreshType when ButtonText is set; its click raises
        /// ButtonClicked.
        /// </summary>
        public Button _TextButton = null;

        /// <summary>
        /// Reloads the list from ComboSql while keeping the user's choice: the current
        /// SelectedValue is parsed into an id (-1 if missing or not numeric), the list is refilled
        /// and that id reselected. If the id is not positive the previously typed text is put back
        /// instead, which matters for the editable combo styles.
        /// </summary>
        public void ReloadComboxBoxData()
        {
            if (!String.IsNullOrEmpty(ComboSql))
            {
                long aid = -1;
                string aText = aComboBox.Text;
                if (aComboBox.SelectedValue != null)
                {
                    if (!Int64.TryParse(aComboBox.SelectedValue.ToString(), out aid))
                    {
                        aid = -1;
                    }
                }
                DataTable dt = Common.DBController.Fill(ComboSql);
                aComboBox.DataSource = new DataView(dt);
                aComboBox.SelectedValue = aid;
                if (aid <= 0)
                {
                    aComboBox.Text = aText;
                }
            }
        }
        public void SetComboBoxColor(System.Drawing.Color pForeColor, System.Drawing.Color pBackColor)
        {
            aComboBox.ForeColor = pForeColor;
            aComboBox.BackColor = pBackColor;
        }
        /// <summary>
        /// Appends plain items without a data source; the existing items are not cleared.
        /// </summary>
        public void SetComboBox(object[] pList)
        {
            aComboBox.Items.AddRange(pList);
        }
        /// <summary>
        /// Display and value members are set before the data source so the list binds with the
        /// right columns. Autocomplete is only switched on for the editable DropDown style, which
        /// RefreshType sets for ComboBoxText and List, so Type must be set before this call for it
        /// to apply.
        /// </summary>
        public void SetComboBox(DataView pDataView, string pDisplayField, string pValueField, bool pAutoComplete = false)
        {
            aComboBox.DisplayMember = pDisplayField;
            aComboBox.ValueMember = pValueField;
            aComboBox.DataSource = pDataView;
            if (pAutoComplete)
            {
                if (aComboBox.DropDownStyle == ComboBoxStyle.DropDown)
                {
                    aComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
                    aComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
                }
            }
        }
        /// <summary>
        /// A null row, or a column value that GetValue returns as null, loads the default with
        /// pIsDefault true, which keeps a date field unchecked.
        /// </summary>
        public void LoadData(DataRow pRow, object pDefaultValue)
        {
            //--某個欄位沒有值要寫入預設值。
            if (pRow == null)
            {
                SetData(pDefaultValue, true);
            }
            else
            {
                object d = memdb.main.GetValue(pRow, FieldName, null);
                if (d == null)
                    SetData(pDefaultValue, true);
                else
                    SetData(d, false);
                // For the AutoID type the id goes into SelectedAutoID, and the visible text comes
                // from a separate display column when that column exists in the row.
                if (Type == MappingType.AutoID)
                {
                    if (!String.IsNullOrEmpty(SelectAutoIDDisplayField))
                    {
                        if (pRow.Table.Columns.Contains(SelectAutoIDDisplayField))
                        {
                            Text = memdb.main.GetValue(pRow, SelectAutoIDDisplayField, "").ToString();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Null and DBNull are ignored, leaving whatever the input already shows. Each type parses
        /// the string form of the value; a value that fails to parse is also ignored.
        /// </summary>
        public void SetData(object pValue, bool pIsDefault)
        {
            if (pValue != null)
            {
                if (pValue != System.DBNull.Value)
                {
                    switch (Type)
                    {
                        case MappingType.AutoID:
                            Int64 aid;
                            if (Int64.TryParse(pValue.ToString(), out aid))
                            {
                                SelectedAutoID = aid;
                            }
                            break;
                        case MappingType.Text:
                            if (IsGrid)
                            {
                                SetLines(pValue.ToString());
                            }
                            else
                            {
                                Text = pValue.ToString();
                            }
                            break;
                        case MappingType.Number:
                            aNumber.SetValue(pValue.ToString(), NumberFormat);
                            break;
                        // The date is always written and the check box shown, but it is ticked
                        // only for a real value; a default date thus stays visible while Date
                        // still reads null.
                        case MappingType.Date:
                            DateTime d;
                            if (DateTime.TryParse(pValue.ToString(), out d))
                            {
                                Date = d;
                                DateCheckVisible = true;
                                if (!pIsDefault)
                                {
                                    aDate2.Checked = true;
                                    DefaultDateHasValue = true;
                                }
                            }
                            break;
                        case MappingType.Time:
                            DateTime t;
                            if (DateTime.TryParse(pValue.ToString(), out t))
                            {
                                Time = t;
                            }
                            break;
                        case MappingType.DateTime:
                            break;
                        // Int16 and Int32 values count as true only when equal to 1, so 1 gives
                        // true and 2 gives false; any other type is parsed as text, where "True"
                        // or "false" work and other text is ignored.
                        case MappingType.TrueFalse:
                            Boolean b;
                            if (pValue is Int16 || pValue is Int32)
                            {
                                TrueFalse = Convert.ToInt32(pValue) == 1;
                            }
                            else
                            {
                                if (Boolean.TryParse(pValue.ToString(), out b))
                                {
                                    TrueFalse = b;
                                }
                            }
                            break;
                        // The selection is reset to -1 before the parsed id is assigned, and the
                        // combo colour is then refreshed.
                        case MappingType.ComboBox:
                            Int64 c = -1;
                            if (Int64.TryParse(pValue.ToString(), out c))
                            {
                                ComboBoxAutoID = -1;
                                ComboBoxAutoID = c;
                                Common.SetupComboxBoxColor(this);
                            }
                            break;
                        case MappingType.ComboBoxText:
                            ComboBoxText = pValue.ToString();
                            break;
                        case MappingType.Selection:
                            break;
                        case MappingType.TextArea:
                            TextArea = pValue.ToString();
                            break;
                        case MappingType.File:
                            FileName = pValue.ToString();
                            break;
                        case MappingType.List:
                            ComboBoxText = pValue.ToString();
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the value in its working type: an Int64 id for AutoID and ComboBox, a decimal
        /// for Number, a nullable date (null when unchecked) for Date, and a string for the
        /// text-based types. DateTime and Selection return pDefault unchanged.
        /// </summary>
        public Object GetData(object pDefault)
        {
            Object v = pDefault;
            switch (Type)
            {
                case MappingType.AutoID:
                    v = SelectedAutoID;
                    break;
                case MappingType.Text:
                    if (IsGrid)
                    {
                        v = GetLines();
                    }
                    else
                    {
                        v = Text;
                    }
                    break;
                case MappingType.Number:
                    v = Number;
                    break;
                case MappingType.Date:
                    v = Date;
                    break;
                case MappingType.Time:
                    v = Time;
                    break;
                case MappingType.DateTime:
                    break;
                case MappingType.TrueFalse:
                    v = TrueFalse;
                    break;
                case MappingType.ComboBox:
                    v = ComboBoxAutoID;
                    break;
                case MappingType.ComboBoxText:
                    v = ComboBoxText;
                    break;
                case MappingType.Selection:
                    break;
                case MappingType.TextArea:
                    v = TextArea;
                    break;
                case MappingType.File:
                    v = FileName;
                    break;
                case MappingType.List:
                    v = ComboBoxText;
                    break;
            }
            return v;
        }


        /// <summary>
        /// Hides the caption and every input so the control only takes up space; the button panel
        /// and a built grid are not touched.
        /// </summary>
        public void MakePlaceHolder()
        {
            aCaption.Visible = false;
            aTextBox.Visible = false;
            aNumber.Visible = false;
            aDate2.Visible = false;
            aTime.Visible = false;
            aTrueFalse.Visible = false;
            aAreaText.Visible = false;
            aComboBox.Visible = false;
            _FileEdit.Visible = false;
        }

        /// <summary>
        /// Available width w2 is the control width minus the panel's side padding and the caption
        /// width, with the caption width added back when it is hidden. With a width of 602, padding
        /// 2 and 2 and a caption of 100, w2 is 498, or 598 without a caption.
        /// </summary>
        public void RefreshType(bool pFullWidth = false)
        {
            int w2 = this.Width - aControlPanel.Padding.Left - aControlPanel.Padding.Right - aCaption.Width;
            if (!CaptionVisible)
                w2 += aCaption.Width;

            System.Drawing.Point p = new System.Drawing.Point(aControlPanel.Padding.Left, aControlPanel.Padding.Top);
            // A check box sits lower than the other inputs, so its caption gets 4 pixels of top
            // padding instead of 2 to line up.
            if (Type == MappingType.TrueFalse)
                aCaption.Padding = new Padding(aCaption.Padding.Left, aControlPanel.Padding.Top + 4, aCaption.Padding.Right, aCaption.Padding.Bottom);
            else
                aCaption.Padding = new Padding(aCaption.Padding.Left, aControlPanel.Padding.Top + 2, aCaption.Padding.Right, aCaption.Padding.Bottom);
            // Exactly one input is shown per type; ComboBox, ComboBoxText and List share the combo
            // box.
            aTextBox.Visible = (Type == MappingType.Text);
            aNumber.Visible = (Type == MappingType.Number);
            aDate2.Visible = (Type == MappingType.Date);
            aTime.Visible = (Type == MappingType.Time);
            aTrueFalse.Visible = (Type == MappingType.TrueFalse);
            aAreaText.Visible = (Type == MappingType.TextArea);
            aComboBox.Visible = (Type == MappingType.ComboBox || Type == MappingType.ComboBoxText || Type == MappingType.List);
            _FileEdit.Visible = Type == MappingType.File;
            if (Type == MappingType.Text && IsGrid)
            {
                aTextBox.Visible = false;
                InitGrid();
            }
            // ComboBox allows picking from the list only, while ComboBoxText and List allow typed
            // text.
            if (Type == MappingType.ComboBox)
                aComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            else if (Type == MappingType.ComboBoxText)
            {
                aComboBox.DropDownStyle = ComboBoxStyle.DropDown;
            }
            else if (Type == MappingType.List)
            {
                aComboBox.DropDownStyle = ComboBoxStyle.DropDown;
            }
            aTextBox.Location = p;
            aTextBox.Size = new System.Drawing.Size(w2, aTextBox.Height);
            aAreaText.Location = p;
            aAreaText.Size = new System.Drawing.Size(w2, aAreaText.Height * 3);
            _FileEdit.Location = p;
            _FileEdit.Size = new System.Drawing.Size(w2, _FileEdit.Height);
            // AutoID reuses the text box as a read-only display next to the picker button panel,
            // so its width loses the panel width: 498 - 94 leaves 404.
            if (Type == MappingType.AutoID)
            {
                aTextBox.Visible = true;
                aTextBox.ReadOnly = true;
                ButtonPanelVisible = true;
                aTextBox.Width = w2 - aPanelCommand.Width;
            }
            aNumber.Location = p;
            // The number input takes the full width when FixedWidth is positive or pFullWidth is
            // true, and a fixed 140 pixels otherwise.
            if (FixedWidth > 0)
            {
                aNumber.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                aNumber.Size = new System.Drawing.Size(w2, aNumber.Height);
            }
            else
            {
                if (pFullWidth) aNumber.Size = new System.Drawing.Size(w2, aNumber.Height);
                else aNumber.Size = new System.Drawing.Size(140, aNumber.Height);
            }
            aDate2.Location = p;
            aTime.Location = p;
            aTrueFalse.Location = p;
            // Pushes the check box 5 pixels down to centre it against the caption.
            aTrueFalse.Top += 5;
            aTrueFalse.Size = new System.Drawing.Size(w2, aTrueFalse.Height);
            aComboBox.Location = p;
            if (pFullWidth) aComboBox.Size = new System.Drawing.Size(w2, aComboBox.Height);
            else aComboBox.Size = new System.Drawing.Size(140, aComboBox.Height);

            if (MaxControlWidth > 10)
            {
                aTextBox.Width = MaxControlWidth;
                aNumber.Width = MaxControlWidth;
                aDate2.Width = MaxControlWidth;
                aTime.Width = MaxControlWidth;
                aTrueFalse.Width = MaxControlWidth;
                aComboBox.Width = MaxControlWidth;
                aAreaText.Width = MaxControlWidth;
            }
            // The extra button is created only once; its width is 60 pixels or the measured width
            // of its text, whichever is larger. It is placed 5 pixels right of the combo box only
            // for the combo types.
            if (!String.IsNullOrEmpty(ButtonText))
            {
                if (_TextButton == null)
                {
                    _TextButton = new Button();
                    _TextButton.Font = this.Font;
                    _TextButton.Text = ButtonText;
                    _TextButton.Width = 60;
                    _TextButton.UseVisualStyleBackColor = true;
                    _TextButton.Visible = true;
                    System.Drawing.Size s = System.Windows.Forms.TextRenderer.MeasureText(_TextButton.Text, _TextButton.Font);
                    if (s.Width > _TextButton.Width) _TextButton.Width = s.Width;
                    aControlPanel.Controls.Add(_TextButton);

                    _TextButton.Click += (sender, e) =>
                    {
                        ButtonClicked(this, new EventArgs());
                    };
                }
                if (Type == MappingType.ComboBoxText || Type == MappingType.ComboBox)
                {
                    _TextButton.Height = aComboBox.Height;
                    _TextButton.Location = new System.Drawing.Point(aComboBox.Right + 5, aComboBox.Top);
                }
            }
        }

        /// <summary>
        /// Resets every input, not only the one in use. These writes fire the inputs' change
        /// events, so IsChanged is cleared last to undo the flag they set.
        /// </summary>
        public void ClearData()
        {
            Text = "";
            TextArea = "";
            FileName = "";
            Number = 0;
            SetDateChecked(false);
            TrueFalse = false;
            SelectedAutoID = -1;
            ComboBoxAutoID = -1;
            IsChanged = false;
        }
        #region "getter & setter"
        /// <summary>
        /// Refers to the inner text box rather than the user control's own Text.
        /// </summary>
        public string Text
        {
            get { return aTextBox.Text; }
            set { aTextBox.Text = value; }
        }
        public string TextArea
        {
            get { return aAreaText.Text; }
            set { aAreaText.Text = value; }
        }
        public string FileName
        {
            get { return _FileEdit.FileName; }
            set { _FileEdit.FileName = value; }
        }
        /// <summary>
        /// The getter reads the number input's value; the setter formats the value with
        /// NumberFormat, which is "n0" unless changed.
        /// </summary>
        public decimal Number
        {
            get { return aNumber.GetValue(); }
            set { aNumber.SetValue(value.ToString(), NumberFormat); }
        }
        public void SetDateChecked(bool pChecked)
        {
            aDate2.Checked = pChecked;
        }
        public bool IsDateChecked
        {
            get { return aDate2.Checked; }
        }
        /// <summary>
        /// Null only when the check box is shown and unticked; otherwise the date part of the
        /// picker value. Setting null unticks the box but keeps the old date, and setting a value
        /// does not tick it, so SetDateChecked(true) is needed to make it read back.
        /// </summary>
        public DateTime? Date
        {
            get
            {
                if (aDate2.ShowCheckBox && !aDate2.Checked)
                {
                    return null;
                }
                else
                {
                    return aDate2.Value.Date;
                }
            }
            set
            {
                if (!value.HasValue)
                {
                    aDate2.Checked = false;
                }
                else
                {
                    aDate2.Value = value.Value.Date;
                }
            }
        }
        /// <summary>
        /// Both directions pass the date part and the full value through Common.RoundTime.
        /// </summary>
        public DateTime Time
        {
            get { return Common.RoundTime(aTime.Time.Date, aTime.Time); }
            set { aTime.Time = Common.RoundTime(value.Date, value); }
        }
        public Boolean TrueFalse
        {
            get { return aTrueFalse.Checked; }
            set { aTrueFalse.Checked = value; }
        }
        /// <summary>
        /// Only a TrueFalse field can read as disabled, and then only when unticked.
        /// </summary>
        public Boolean IsEnabled
        {
            get
            {
                if (this.Type == MappingType.TrueFalse)
                {
                    return this.TrueFalse;
                }
                else
                {
                    return true;
                }
            }
        }
        /// <summary>
        /// Reads the selected id through Common.GetComboID with -1 as fallback; setting it selects
        /// by value and refreshes the combo colour.
        /// </summary>
        public Int64 ComboBoxAutoID
        {
            get
            {
                return Common.GetComboID(aComboBox, -1);
            }
            set
            {
                aComboBox.SelectedValue = value;
                Common.SetupComboxBoxColor(this);
            }
        }
        public String ComboBoxText
        {
            get { return aComboBox.Text; }
            set
            {
                aComboBox.Text = value;
                Common.SetupComboxBoxColor(this);
            }
        }

        /// <summary>
        /// Matches the typed text against the display column without regard to case and selects the
        /// first matching row by its "_auto_id" column. It only runs when the data source is a
        /// DataView; with no match the selection is left as it was.
        /// </summary>
        public void CheckComboBoxText()
        {
            if (aComboBox.DataSource is DataView)
            {
                DataView dataView = (DataView)aComboBox.DataSource;
                foreach (DataRowView rv in dataView)
                {
                    if (String.Compare(aComboBox.Text, rv[aComboBox.DisplayMember].ToString(), true) == 0)
                    {
                        aComboBox.SelectedValue = rv["_auto_id"];
                        break;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Raises ComboBoxChanged and refreshes the combo colour, except while Loading is set.
        /// </summary>
        private void aComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Loading) return;
            ComboBoxChanged(this, new EventArgs());
            Common.SetupComboxBoxColor(this);
        }

        /// <summary>
        /// Stores the id returned by the picker function only when it is positive; without a
        /// function a message is shown instead.
        /// </summary>
        private void aButton_Click(object sender, EventArgs e)
        {
            if (SelectAutoIDFunction != null)
            {
                long x = SelectAutoIDFunction(this);
                if (x > 0)
                {
                    SelectedAutoID = x;
                }
            }
            else
            {
                Common.ShowMessage("資料尚未設定！", SeasonWorkshopCore.General.Message.MessageType.Exclamation);
            }
        }

        /// <summary>
        /// With the "/debug" system parameter and Ctrl as the only modifier held, the caption shows
        /// the field name, which is also copied to the clipboard, and DesignClicked is raised. For
        /// TrueFalse fields a caption click toggles the check box when it is enabled.
        /// </summary>
        private void aCaption_Click(object sender, EventArgs e)
        {
            if (Common.CheckSystemParameter("/debug"))
            {
                if (ModifierKeys == Keys.Control)
                {
                    aCaption.Text = FieldName;
                    System.Windows.Forms.Clipboard.SetText(FieldName);
                    DesignClicked(this, new EventArgs());
                }
            }
            if (Type == MappingType.TrueFalse)
            {
                if (aTrueFalse.Enabled)
                {
                    aTrueFalse.Checked = !aTrueFalse.Checked;
                }
            }
        }

        /// <summary>
        /// Shared Leave handler for the inputs; it re-raises the event as FieldLeave with this
        /// control as sender.
        /// </summary>
        private void OnLeave(object sender, EventArgs e)
        {
            FieldLeave(this, new EventArgs());
        }

        /// <summary>
        /// Returns a display form of the value rather than a typed one: AutoID and ComboBox give
        /// their visible text, Date gives "yyyy/MM/dd" or "" when unchecked, and Time gives
        /// "HH:mm". DateTime uses the date-only Date value, so its time part is always 00:00;
        /// Selection returns null.
        /// </summary>
        public Object GetChangedValue()
        {
            Object v = null;
            switch (Type)
            {
                case MappingType.AutoID:
                    v = Text;
                    break;
                case MappingType.Text:
                    if (IsGrid) v = GetLines();
                    else v = Text;
                    break;
                case MappingType.Number:
                    v = Number;
                    break;
                case MappingType.Date:
                    if (Date.HasValue)
                        v = Date.Value.ToString("yyyy/MM/dd");
                    else
                        v = "";
                    break;
                case MappingType.Time:
                    v = Time.ToString("HH:mm");
                    break;
                case MappingType.DateTime:
                    if (Date.HasValue)
                        v = Date.Value.ToString("yyyy/MM/dd HH:mm");
                    else
                        v = "";
                    break;
                case MappingType.TrueFalse:
                    v = TrueFalse;
                    break;
                case MappingType.ComboBox:
                    v = ComboBoxText;
                    break;
                case MappingType.Selection:
                    break;
                case MappingType.TextArea:
                    v = TextArea;
                    break;
                case MappingType.ComboBoxText:
                    v = ComboBoxText;
                    break;
                case MappingType.File:
                    v = FileName;
                    break;
                case MappingType.List:
                    v = ComboBoxText;
                    break;
            }
            return v;
        }

        /// <summary>
        /// Shared change handler for all inputs: outside of Loading it marks the field changed and
        /// raises DataChanged.
        /// </summary>
        private void OnDataChanged(object sender, EventArgs e)
        {
            if (Loading) return;
            IsChanged = true;
            DataChanged(this, new EventArgs());
        }

        /// <summary>
        /// ClearData ends by clearing IsChanged, so the flag is set again afterwards to record the
        /// deletion as an edit.
        /// </summary>
        private void aButtonDelete_Click(object sender, EventArgs e)
        {
            ClearData();
            IsChanged = true;
        }
    }
}
