/*
 * Hosts a set of MappingEdit field controls built from database mapping rows. It lays them out in
 * rows or columns, loads a DataRow into them and writes their values back as one parameterized
 * UPDATE. InitMappingEdit clears the panel, reads the column definitions, creates one edit per row
 * through AddMappingEdit (which registers it in MappingList by field name and relays its events),
 * then calls RefreshMappingLocation. LoadData fills each edit from a row and takes the loaded
 * value as the baseline for change tracking; SaveData validates required fields, builds SET
 * clauses, executes them and logs changed fields. MappingList is the state nearly every method
 * walks, in its enumeration order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.IO;

namespace rental.General
{
    public partial class MappingGroupPanel : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Passed as the group argument to the mapping column lookup in InitMappingEdit; the
        /// constructor starts it as an empty string.
        /// </summary>
        public string MappingGroup { get; set; }
        /// <summary>
        /// Table name used both for the mapping column lookup and, as plain text, in the UPDATE
        /// statement SaveData builds.
        /// </summary>
        public string MappingTable { get; set; }
        /// <summary>
        /// Names the layout file mapping_{PanelKey}.xml; while it is empty, ClearEditorLocation,
        /// LoadEditorLocation and SaveEditorLocation do nothing, and LoadEditorLocation returns
        /// false.
        /// </summary>
        public string PanelKey { get; set; }

        /// <summary>
        /// Mapping List, Key = Field Name, Value = MappingEdit
        /// 用來記錄欄位名字與Control的關聯
        /// </summary>
        public Dictionary<string, MappingEdit> MappingList = new Dictionary<string, MappingEdit>();

        /// <summary>
        /// Mapping List, Key = MappingEdit, Value = ComboBox
        /// 用來記錄欄位與搜尋選項ComboBox的關聯
        /// </summary>
        public Dictionary<MappingEdit, ComboBox> MappingSelectionList = new Dictionary<MappingEdit, ComboBox>();

        /// <summary>
        /// Copied into each edit when AddMappingEdit creates it; changing it later leaves existing
        /// edits as they are.
        /// </summary>
        public int CaptionWidth = 100;
        /// <summary>
        /// Number of slots across the panel. Layout divides Width by it, so it must be above zero;
        /// with Width 465 and 2 columns each slot is 465/2 - 4 = 228 pixels wide.
        /// </summary>
        public int ColumnCount = 2;
        /// <summary>
        /// True fills rows left to right and honors each edit's ColumnCount span; false fills
        /// columns top to bottom, one slot wide, moving to the next column when the panel height
        /// runs out.
        /// </summary>
        public bool LeftToDown = true; //由左到右(default)
        /// <summary>
        /// Set by LoadData to the row last loaded, null included, and reset to null by
        /// ClearMapping.
        /// </summary>
        public DataRow CurrentDataRow = null;
        /// <summary>
        /// When true, RefreshMappingLocation skips the AttachNextEdit pairing, so attached edits
        /// keep their own slots.
        /// </summary>
        public bool IgnoreSkipNextLine = false;

        /// <summary>
        /// Carries the edit an event concerns; used both for button function requests and for field
        /// leave.
        /// </summary>
        public class OnButtonFunctionRequestArgs : EventArgs {
            public MappingEdit Edit = null;
        }
        /// <summary>
        /// Raised from AddMappingEdit for AutoID, ComboBox and ComboBoxText edits before any combo
        /// list is filled, so a handler can set the edit up, for example its ComboSql. Every event
        /// here starts with an empty delegate, so raising it needs no null check.
        /// </summary>
        public event EventHandler<OnButtonFunctionRequestArgs> OnButtonFunctionRequest = delegate(object sender, OnButtonFunctionRequestArgs e) { };
        /// <summary>
        /// Static, so one value is shared by every panel: while false, RefreshMappingLocation
        /// returns at once, which also keeps Resize from moving edits placed by LoadEditorLocation.
        /// </summary>
        public static bool AllowRelocation = true;
        /// <summary>
        /// Relayed from any edit's DesignClicked with that edit's own sender.
        /// </summary>
        public event EventHandler DesignClicked = delegate(object sender, EventArgs e) { };
        public event EventHandler<OnButtonFunctionRequestArgs> OnFieldLeave = delegate(object sender, OnButtonFunctionRequestArgs e) { };
        /// <summary>
        /// Relayed from any edit's DataChanged with the edit itself as sender, not whatever sender
        /// the edit passed.
        /// </summary>
        public event EventHandler DataChanged = delegate(object sender, EventArgs e) { };
        public event EventHandler ButtonClicked = delegate(object sender, EventArgs e) { };
        /// <summary>
        /// Cleared by each SaveData that gets past validation; holds the database error message
        /// when the update fails.
        /// </summary>
        public List<string> ErroList = new List<string>();

        public MappingGroupPanel()
        {
            InitializeComponent();
            // Empty strings make an unconfigured panel skip layout file handling and read an empty
            // table and group.
            this.MappingGroup = "";
            this.MappingTable = "";
            this.PanelKey = "";
            this.DoubleBuffered = true;
        }

        /// <summary>
        /// 使用自動欄位
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="pFieldName">欄位名稱 ex f_terminal</param>
        /// <param name="pCaption">欄位中文名稱 ex 運輸公司</param>
        /// <param name="pType">Mapping Type ex MapingManager.MappingType.ComboBox</param>
        /// <param name="pDefaultValue">欄位預設值 ex 0 ex '' ex 0.0</param>
        /// <param name="pFormat">欄位格式 ex N3 ex N N0 d date datetime</param>
        /// <param name="pColumnCount">欄位寬度佔位數</param>
        /// <param name="pNewRow">是否將另起一行顯示</param>
        /// <param name="pButtonCaption">假如是自動編號，需要顯示的按鈕名稱</param>
        /// <returns></returns>
        public MappingEdit AddMappingEdit<T>(string pFieldName, string pCaption, MappingType pType, T pDefaultValue, string pFormat, int pColumnCount = 1, bool pNewRow = false, string pButtonCaption = "")
        {
            // The edit joins Controls before it is configured, so it already has its parent while
            // its properties are set.
            var _Edit = new MappingEdit();
            this.Controls.Add(_Edit);

            // Loading stays true through the default value and the combo fill, and is cleared
            // before the outer event relays are attached.
            _Edit.Loading = true;
            _Edit.FieldName = pFieldName;
            _Edit.CaptionWidth = this.CaptionWidth;
            _Edit.Caption = pCaption;
            _Edit.Type = pType;
            _Edit.NumberFormat = pFormat;
            _Edit.ColumnCount = pColumnCount;
            _Edit.NewRow = pNewRow;

            // Applies the default before any combo list exists; for combo types it is applied
            // again once the list is filled.
            _Edit.SetData(pDefaultValue, true);

            // AutoID edits show their button panel, labelled with pButtonCaption only when that is
            // not empty, then ask subscribers to wire the button's function.
            if (_Edit.Type == MappingType.AutoID)
            {
                if (!string.IsNullOrEmpty(pButtonCaption)) {
                    _Edit.ButtonCaption = pButtonCaption;
                }
                _Edit.ButtonPanelVisible = true;

                this.OnButtonFunctionRequest(this, new OnButtonFunctionRequestArgs() { Edit = _Edit });
            }
            else if (_Edit.Type == MappingType.ComboBox || _Edit.Type == MappingType.ComboBoxText)
            {
                // Subscribers may set ComboSql here; the fill below runs only if they did.
                this.OnButtonFunctionRequest(this, new OnButtonFunctionRequestArgs() { Edit = _Edit });

                if (!string.IsNullOrEmpty(_Edit.ComboSql))
                {
                    // Runs ComboSql through the shared database controller and binds the result
                    // with SelectAutoIDDisplayField as the shown text and the _auto_id column as
                    // the value.
                    var _Table = Common.DBController.Fill(_Edit.ComboSql);
                    _Edit.SetComboBox(new DataView(_Table), _Edit.SelectAutoIDDisplayField, "_auto_id", true);
                    // Re-applies the default now that the list holds items, so a default id can
                    // select one.
                    _Edit.SetData(pDefaultValue, true);
                }
            }
            _Edit.Loading = false;

            // DesignClicked keeps the original sender; FieldLeave wraps the edit in
            // OnButtonFunctionRequestArgs.
            _Edit.DesignClicked += delegate(object sender, EventArgs e)
            {
                this.DesignClicked(sender, e);
            };
            _Edit.FieldLeave += delegate(object sender, EventArgs e) 
            {
                this.OnFieldLeave(sender, new OnButtonFunctionRequestArgs() { Edit = _Edit });
            };

            _Edit.DataChanged += delegate(object sender, EventArgs e)
            {
                this.DataChanged(_Edit, e);
            };

            // DataChanged above and ButtonClicked here are raised with the edit as sender.
            _Edit.ButtonClicked += delegate(object sender, EventArgs e) 
            {
                this.ButtonClicked(_Edit,e );
            };

            // Registers by field name. A repeated name replaces the dictionary entry, while the
            // control added earlier stays in Controls. Layout, load and save visit edits in this
            // dictionary's order.
            this.MappingList[pFieldName] = _Edit;

            return _Edit;
        }

        /// <summary>
        /// Returns every key of MappingList, including the _empty keys of placeholder edits that
        /// InitMappingEdit adds.
        /// </summary>
        public List<string> GetFieldList()
        {
            return this.MappingList.Keys.ToList();
        }
        /// <summary>
        /// Takes the furthest right and bottom edges over all edits and adds 10 pixels to each:
        /// edits reaching at most (462, 30) give 472 x 40, and an empty panel gives 10 x 10.
        /// </summary>
        public  Size GetEditFitSize() 
        {
            var _Size = new Size(0, 0);

            this.MappingList.Values.ToList().ForEach(delegate(MappingEdit _Item) 
            {
                if (_Item.Bottom > _Size.Height)_Size.Height = _Item.Bottom;
                if (_Item.Right > _Size.Width) _Size.Width = _Item.Right; 
            });

            _Size.Width += 10;
            _Size.Height += 10;

            return _Size;
        }
        /// <summary>
        /// Calls ClearData on each edit; CurrentDataRow is left as it is.
        /// </summary>
        public void ClearItemData() {
            List<MappingEdit> _List = this.MappingList.Values.ToList();

            _List.ForEach(delegate(MappingEdit _Edit) 
            {
                _Edit.ClearData();
            });
        }
        /// <summary>
        /// Sets UseChangeColor on every edit in one pass.
        /// </summary>
        public void SetItemUseChangeColor(bool pChangeColor)
        {
            List<MappingEdit> _List = this.MappingList.Values.ToList();

            _List.ForEach(delegate(MappingEdit _Edit)
            {
                _Edit.UseChangeColor = pChangeColor;
            });
        }
        /// <summary>
        /// Drops every edit's NewRow flag, so the next RefreshMappingLocation packs edits without
        /// forced line breaks.
        /// </summary>
        public void ClearItemNewRow()
        {
            List<MappingEdit> _List = this.MappingList.Values.ToList();

            _List.ForEach(delegate(MappingEdit _Edit)
            {
                _Edit.NewRow = false;
            });
        }
        /// <summary>
        /// 重設是否修改記號
        /// </summary>
        public void ResetItemChange()
        {
            // Marks every edit unchanged without touching values or OriginalData, so SaveData with
            // pUpdateChangedOnly skips them until they are edited again.
            var _List = this.MappingList.Values.ToList();

            _List.ForEach(delegate(MappingEdit _Edit)
            {
                _Edit.IsChanged = false;
            });
        }
        /// <summary>
        /// Calls RefreshType(false) on each edit, as the layout methods do after changing an edit's
        /// size.
        /// </summary>
        public void RefreshItemType()
        {
            var _List = this.MappingList.Values.ToList();

            _List.ForEach(delegate(MappingEdit _Edit)
            {
                _Edit.RefreshType(false);
            });
        }

        /// <summary>
        /// Looks up a field's search combo by case-insensitive name, unlike the case-sensitive
        /// MappingList lookups, and turns the selected KeyPair's AutoID back into an
        /// EditorSearchOption. pDefault comes back when AddSeachComboBox has not run, the field has
        /// no combo, or nothing is selected.
        /// </summary>
        public EditorSearchOption GetEditorOption(string pFieldName, EditorSearchOption pDefault)
        {

            var _Default = pDefault;

            var _List = MappingSelectionList.Where(delegate(KeyValuePair<MappingEdit, ComboBox> _Item) 
            {
                return string.Compare(_Item.Key.FieldName, pFieldName, true) == 0;
            });

            if (_List.Count() > 0) {
                if (_List.First().Value.SelectedItem != null)
                {
                    // Items are KeyPair objects built by AddSeachComboBox, which holds for every
                    // combo in MappingSelectionList.
                    var _KeyPair = _List.First().Value.SelectedItem as KeyPair;
                    _Default = (EditorSearchOption)_KeyPair.AutoID;

                }
                

            }

            return _Default;
        }
        /// <summary>
        /// Selects the item whose AutoID equals the option's integer value; with no matching combo
        /// or item the selection stays as it was. A changed selection runs the handler that enables
        /// or disables the edit.
        /// </summary>
        public void SetSearchOption(string pFieldName, EditorSearchOption pOption)
        {
            var _List = MappingSelectionList.Where(delegate(KeyValuePair<MappingEdit, ComboBox> _Item)
            {
                return string.Compare(_Item.Key.FieldName, pFieldName, true) == 0;
            });

            if (_List.Count() > 0)
            {
                var _KeyPair = _List.First();

                foreach (var _Item in _KeyPair.Value.Items)
                {
                    var _Pair = _Item as KeyPair;
                    if (_Pair != null)
                    {
                        if (_Pair.AutoID == (int)pOption)
                        {
                            _List.First().Value.SelectedItem =_Item;
                            break;
                        }
                    }
                }
                
            }
        }

        /// <summary>
        /// 加入欄位搜尋條件選項
        /// </summary>
        public void AddSeachComboBox() {
            // Only the dictionary is emptied here; a combo is then created for every edit in
            // MappingList.
            this.MappingSelectionList.Clear();
            this.MappingList.Values.ToList().ForEach(delegate(MappingEdit _Item) 
            {
                var _ComboBox = new ComboBox();
                _ComboBox.Font = _Item.Font;
                _ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;

                // One KeyPair per EditorSearchOption name, holding the option's integer value and
                // the caption Common supplies for it.
                foreach (var _Name in Enum.GetNames(typeof(EditorSearchOption)))
                {
                    var _Option = (EditorSearchOption)Enum.Parse(typeof(EditorSearchOption), _Name);
                    _ComboBox.Items.Add(new KeyPair() 
                    { AutoID = (int)_Option, 
                      Caption = Common.GetEditorSearchOptionCaption(_Option)});
                }

                _ComboBox.SelectedIndexChanged += delegate(object sender, EventArgs e) 
                {
                    var _KeyPair = _ComboBox.SelectedItem as KeyPair;
                    if (_KeyPair != null)
                    {
                        // All and Empty disable the edit, Input enables it. Any other value
                        // leaves Enabled as it was.
                        switch (_KeyPair.AutoID)
                        { 
                            case (int)EditorSearchOption.All:
                                _Item.Enabled = false;
                                break;
                            case (int)EditorSearchOption.Input:
                                _Item.Enabled = true;
                                break;
                            case (int)EditorSearchOption.Empty:
                                _Item.Enabled = false;
                                break;
                        }
                    }
                };

                // Selecting index 0 before the combo is placed runs the handler above once, so
                // each edit starts enabled or disabled to match the first option.
                _ComboBox.SelectedIndex = 0;
                this.Controls.Add(_ComboBox);
                // The combo takes the edit's spot at 100 pixels wide, and the edit moves right and
                // shrinks by 120: an edit at Left 2, Width 228 ends at Left 122, Width 108. A
                // later RefreshMappingLocation resets edit positions and widths but does not move
                // the combos.
                _ComboBox.Location = _Item.Location;
                _ComboBox.Width = 100;

                _Item.Left = _ComboBox.Right + 20;
                _Item.Width -= _ComboBox.Width + 20;

                _Item.RefreshType(false);

                this.MappingSelectionList[_Item] = _ComboBox;
            });
        }
      

        /// <summary>
        /// Deletes the saved layout file for this PanelKey if it exists; a failure is shown as an
        /// error message, not thrown.
        /// </summary>
        public void ClearEditorLocation() {
                       
            if (!string.IsNullOrEmpty(PanelKey))
            {
                var _FileName = Common.GetAppPath(string.Format("mapping_{0}.xml", this.PanelKey));
                try
                {
                    if (System.IO.File.Exists(_FileName)) System.IO.File.Delete(_FileName);
                }
                catch (Exception ex)
                {
                    Common.ShowMessage("發生錯誤！" + ex.Message, EvlaViaCore.General.Message.MessageType.Error);
                }
            }
        }
        /// <summary>
        /// 透過檔案新增元件位置
        /// </summary>
        public bool LoadEditorLocation()
        {
            // True only when PanelKey is set, the file exists and it reads without error. Edits
            // with no row for their field name keep their current place and size.
            var _OK = false;
            if (!string.IsNullOrEmpty(PanelKey))
            {
                var _FileName = Common.GetAppPath(string.Format("mapping_{0}.xml", this.PanelKey));
                try
                {
                    var _Set = new DataSet();
                    if (System.IO.File.Exists(_FileName))
                    {
                        // ReadXml loads the schema SaveEditorLocation writes, so left, top, width
                        // and height come back as integers and captionvisible as a boolean.
                        _Set.ReadXml(_FileName);

                        var _View = new DataView(_Set.Tables[0]);
                        // Sorting by key lets Find look up each edit's field name; Find returns -1
                        // when the name is absent.
                        _View.Sort = "key";

                        foreach (var _Edit in this.MappingList.Values)
                        {
                            var _Index = _View.Find(_Edit.FieldName);
                            if (_Index >= 0)
                            {
                                var _Row = _View[_Index];
                                _Edit.Left = Convert.ToInt32(_Row["left"]);
                                _Edit.Top = Convert.ToInt32(_Row["top"]);
                                _Edit.Width = Convert.ToInt32(_Row["width"]);
                                _Edit.Height = Convert.ToInt32(_Row["height"]);
                                _Edit.CaptionVisible = Convert.ToBoolean(_Row["captionvisible"]);

                                // Lets the edit lay out its inner controls for the restored size.
                                _Edit.RefreshType(false);
                            }
                        }

                        _OK = true;
                    }
                }
                catch (Exception ex)
                {
                    Common.ShowMessage("發生錯誤！" + ex.Message, EvlaViaCore.General.Message.MessageType.Error);
                }

            }

            return _OK;
            
        }
        /// <summary>
        /// 儲存元件的位置
        /// </summary>
        public void SaveEditorLocation(bool pOverwrite = false)
        {
            // Writes one row per edit with its field name, bounds and caption visibility. An
            // existing file is kept unless pOverwrite is true, in which case it is deleted and
            // written again; errors are shown, not thrown.
            if (!string.IsNullOrEmpty(PanelKey))
            {
                var _FileName = Common.GetAppPath(string.Format("mapping_{0}.xml",this.PanelKey));

                Action _SaveFile = delegate()
                {
                    var _Set = new DataSet();

                    var _Table = new DataTable();
                    _Set.Tables.Add(_Table);

                    _Table.Columns.Add("key", typeof(string));
                    _Table.Columns.Add("left", typeof(int));
                    _Table.Columns.Add("top", typeof(int));
                    _Table.Columns.Add("width", typeof(int));
                    _Table.Columns.Add("height", typeof(int));
                    _Table.Columns.Add("captionvisible", typeof(bool));

                    foreach (var _Edit in this.MappingList.Values)
                    {
                        _Table.Rows.Add(_Edit.FieldName, _Edit.Left, _Edit.Top, _Edit.Width, _Edit.Height, _Edit.CaptionVisible);
                    }

                    // WriteSchema stores the column types along with the rows.
                    _Set.WriteXml(_FileName, XmlWriteMode.WriteSchema);
                };

                try
                {
                    if (System.IO.File.Exists(_FileName))
                    {
                        if (pOverwrite)
                        {
                            System.IO.File.Delete(_FileName);
                            _SaveFile();
                        }
                    }
                    else {
                        _SaveFile();
                    }
                }
                catch (Exception ex)
                {
                    Common.ShowMessage("發生錯誤！" + ex.Message, EvlaViaCore.General.Message.MessageType.Error);
                }

            }
        }
        /// <summary>
        /// 欄位位置重新排列
        /// </summary>
        public void RefreshMappingLocation()
        {
            // Places edits in MappingList order and sets their TabIndex in the same order, reading
            // each edit's NewRow, ColumnCount, FixedWidth, Type, IsGrid and AttachNextEdit.
            if (!AllowRelocation) return;

            var _Margin = 2;
            var _Top = _Margin;
            var _Left = _Margin;
            // Slot width: 465 wide with ColumnCount 2 gives 465/2 - 2*2 = 228, and each step from
            // slot to slot is 228 + 4 = 232 pixels.
            var _WidthInit = (this.Width / this.ColumnCount) - _Margin * 2;
            // Standard row height; _Top and _Left carry the next free slot from one edit to the
            // next.
            var _Height = 28;
            var _Count = 0;
            var _TabIndex = 0;
            var _List = this.MappingList.Values.ToList();
            var _Break = false;

            var _Attach = false;
            MappingEdit _PreviousEdit = null;

            this.SuspendLayout();
            _List.ForEach(delegate(MappingEdit _Item)
            {
                var _Index = _List.IndexOf(_Item);
                MappingEdit _Next = null;
                // The next edit is checked so a full row does not wrap when that edit will force
                // its own new row.
                if (_Index + 1 < _List.Count) _Next = _List[_Index + 1];

                var _Width = _WidthInit;
                // FixedWidth replaces the slot width for this edit only; the stepping below still
                // uses _WidthInit.
                if (_Item.FixedWidth > 0) _Width = _Item.FixedWidth;

                var _ColumnCount = 1;
                var _OriginalHeight = _Height;
                

                // Only left-to-right layout lets an edit span several slots; a ColumnCount of 0 or
                // less counts as 1.
                if (this.LeftToDown)
                {
                    if(_Item.ColumnCount > 0) 
                        _ColumnCount = _Item.ColumnCount;
                }
                // TextArea and grid Text edits are three rows tall, 28 + 56 = 84; _OriginalHeight
                // keeps 28 so the height can be restored after this edit.
                if (_Item.Type == MappingType.TextArea)
                {
                    _Height += (_Height * 2);
                }
                else if(_Item.Type == MappingType.Text && _Item.IsGrid){
                    _Height += (_Height * 2);
                }

                // The edit first goes to the current slot; the branches below may move it, then
                // advance the slot.
                _Item.Location = new Point(_Left, _Top);
                _Item.Width = _Width * _ColumnCount;
                _Item.Height = _Height;
                _Item.TabIndex = _TabIndex++;

                if (this.LeftToDown)
                {
                    // A forced new row, or a right edge past the panel width (a two-slot edit at
                    // Left 234 reaches 690 > 465), drops the edit 28 pixels below where it was
                    // placed and moves it to the margin. _Top advances by this edit's height, the
                    // next slot follows its span (2 + 232 * 2 = 466 after two slots), and _Count
                    // restarts at the edit's raw ColumnCount.
                    if (_Item.NewRow || _Item.Right > this.Width)
                    {
                        if (!_Break)
                        {
                            _Item.Top += _OriginalHeight;
                            _Item.Left = _Margin;
                            _Left = _Margin + (_WidthInit + _Margin * 2) * _ColumnCount;
                            _Top += _Height;
                            _Count = _Item.ColumnCount;
                        }
                        else
                        {
                            _Break = false;
                        }
                    }
                    else
                    {
                        // _Count tracks slots used in the row. At a multiple of ColumnCount the
                        // row is full and the slot returns to the margin one row down, unless this
                        // is the last edit or the next has NewRow, which does its own drop.
                        // Otherwise the slot moves right by the span: with 2 columns the first
                        // edit leaves _Left at 2 + 232 = 234.
                        _Count += _ColumnCount;
                        if (_Count % this.ColumnCount == 0)
                        {
                            if (_Next != null)
                            {
                                if (!_Next.NewRow)
                                {
                                    _Left = _Margin;
                                    _Top += _Height;
                                }
                            }
                        }
                        else
                        {
                            _Left += (_WidthInit + _Margin * 2) * _ColumnCount;
                        }
                    }
                }
                else
                { //由上而下
                    // Top-to-bottom mode, where each edit uses one slot.
                    var _RealCount = _Count++;

                    // A NewRow edit starts a new column: it moves to the top margin and 232 pixels
                    // right of where it was placed, and the next slot is just below it.
                    if (_Item.NewRow)
                    {
                        if (!_Break)
                        {
                            _Item.Top = _Margin;
                            _Item.Left += _WidthInit + _Margin * 2;
                            _Top = _Margin + _Height;
                            _Left += _WidthInit + _Margin * 2;
                        }
                        else
                        {
                            _Break = false;
                        }
                    }
                    else
                    {
                        // Steps down, and when another row would reach the panel height the next
                        // slot moves to the top of the next column. With Height 217 rows at 2, 30,
                        // ..., 170 fit; after 170 the check 198 + 28 >= 217 starts a new column,
                        // giving seven edits per column.
                        _Top += _Height;
                        if (_Top + _Height >= this.Height)
                        {
                            if (_Next != null)
                            {
                                if (!_Next.NewRow)
                                {
                                    _Top = _Margin;
                                    _Left += _WidthInit + (_Margin * 2);
                                }
                            }
                        }

                    }

                }

                // Restores the standard height after a tall edit so the next one starts at 28.
                _Height = _OriginalHeight;
                if (IgnoreSkipNextLine == false)
                {
                    // _Attach means the previous edit had AttachNextEdit. That edit was cut to two
                    // thirds of its width minus 4, and this one fills the rest on the same row:
                    // from 228 the previous gets 228*2/3 - 4 = 148, and this one starts 2 pixels
                    // past its right edge with 228 - 148 - 2 = 78. Its caption is hidden, except
                    // on TrueFalse, Date and DateTime edits.
                    if (_Attach)
                    {
                        var _BeforeWidth = _Item.Width;
                        _Item.Width = (_Item.Width / 3) - _Margin * 2;
                        if (_PreviousEdit != null)
                        {
                            _Item.Left = _PreviousEdit.Right + _Margin;
                            _Item.Top = _PreviousEdit.Top;
                            _Item.Width = _BeforeWidth - _PreviousEdit.Width - _Margin;
                            _Item.CaptionVisible = false;
                            _Item.RefreshType(true);//要讓TextBox吃到重新改變的位置對齊!

                            if (_Item.Type == MappingType.TrueFalse || _Item.Type == MappingType.Date || _Item.Type == MappingType.DateTime)
                            {
                                _Item.CaptionVisible = true;
                                _Item.RefreshType(true);
                            }

                            // In top-to-bottom order this cancels the 28-pixel step the attached
                            // edit added, since it shares the previous edit's row. Left to right
                            // added no step to cancel.
                            if (!this.LeftToDown) _Top -= _Height;
                        }
                    }
                    // Shortens an edit that shares its row with the next one and keeps it as the
                    // partner; any other edit clears the partner.
                    if (_Item.AttachNextEdit)
                    {
                        _Item.Width = (_Item.Width * 2 / 3) - _Margin * 2;
                        _Item.RefreshType(true);
                        _PreviousEdit = _Item;
                    }
                    else
                    {
                        _PreviousEdit = null;
                    }
                }
                
                // Set outside the IgnoreSkipNextLine check, so it always reflects the edit just
                // placed.
                _Attach = _Item.AttachNextEdit;
            });
            this.ResumeLayout();
        }

        /// <summary>
        /// 欄位位置重新排列
        /// </summary>
        public void RefreshMappingLocationV2()
        {
            // Places edits in MappingList order with the same slot stepping as
            // RefreshMappingLocation, but without the AllowRelocation check, FixedWidth, grid
            // height, AttachNextEdit pairing or suspended layout.
            var _Margin = 2;
            var _Top = _Margin;
            var _Left = _Margin;
            var _Width = (this.Width / this.ColumnCount) - _Margin * 2;
            var _Height = 28;
            var _Count = 0;
            var _TabIndex = 0;
            var _List = this.MappingList.Values.ToList();
            var _Break = false;

            _List.ForEach(delegate(MappingEdit _Item)
            {
                var _Index = _List.IndexOf(_Item);
                MappingEdit _Next = null;
                if (_Index + 1 < _List.Count) _Next = _List[_Index + 1];
                var _ColumnCount = 1;
                var _OriginalHeight = _Height;
                

                if (this.LeftToDown)
                {
                    if(_Item.ColumnCount > 0) 
                        _ColumnCount = _Item.ColumnCount;
                }
                // Only TextArea edits are three rows tall here; 28 becomes 84 and is restored
                // after the edit.
                if (_Item.Type == MappingType.TextArea)
                {
                    _Height += (_Height * 2);
                }

                _Item.Location = new Point(_Left, _Top);
                _Item.Width = _Width * _ColumnCount;
                _Item.Height = _Height;
                _Item.TabIndex = _TabIndex++;

                if (this.LeftToDown)
                {
                    if (_Item.NewRow || _Item.Right > this.Width)
                    {
                        if (!_Break)
                        {
                            // The edit and the slot drop by the current height, which is 84 for a
                            // TextArea, and the next slot follows the edit's span.
                            _Item.Top += _Height;
                            _Item.Left = _Margin;
                            _Left = _Margin + (_Width + _Margin * 2) * _ColumnCount;
                            _Top += _Height;
                            _Count = _Item.ColumnCount;
                        }
                    }
                    else
                    {
                        _Count += _ColumnCount;
                        // The row is full at a multiple of ColumnCount; the slot wraps to the
                        // margin unless this is the last edit or the next one starts its own row.
                        if (_Count % this.ColumnCount == 0)
                        {
                            if (_Next != null)
                            {
                                if (!_Next.NewRow)
                                {
                                    _Left = _Margin;
                                    _Top += _Height;
                                }
                            }
                        }
                        else
                        {
                            _Left += (_Width + _Margin * 2) * _ColumnCount;

                        }
                    }

                }
                else
                { //由上而下

                    var _RealCount = _Count++;

                    if (_Item.NewRow)
                    {
                        if (!_Break)
                        {
                            _Item.Top = _Margin;
                            _Item.Left += _Width + _Margin * 2;
                            _Top = _Margin + _Height;
                            _Left += _Width + _Margin * 2;
                        }
                    }
                    else
                    {
                        _Top += _Height;
                        // Starts a new column when another row of the current height would reach
                        // the panel height.
                        if (_Top + _Height >= this.Height)
                        {
                            if (_Next != null)
                            {
                                if (!_Next.NewRow)
                                {
                                    _Top = _Margin;
                                    _Left += _Width + (_Margin * 2);
                                }
                            }
                        }

                    }

                }

                _Height = _OriginalHeight;

            });
        }

        /// <summary>
        /// 欄位位置重新排列
        /// </summary>
        public void RefreshMappingLocationV1()
        {
            // Runs the same steps as RefreshMappingLocationV2: slots from Width / ColumnCount,
            // triple height for TextArea, and left-to-right or top-to-bottom stepping, with no
            // relocation or attach checks.
            var _Margin = 2;
            var _Top = _Margin;
            var _Left = _Margin;
            var _Width = (this.Width / this.ColumnCount) - _Margin * 2;
            var _Height = 28;
            var _Count = 0;
            var _TabIndex = 0;
            var _List = this.MappingList.Values.ToList();
            var _Break = false;

            _List.ForEach(delegate(MappingEdit _Item)
            {
                var _Index = _List.IndexOf(_Item);
                MappingEdit _Next = null;
                if (_Index + 1 < _List.Count) _Next = _List[_Index + 1];
                var _ColumnCount = 1;
                var _OriginalHeight = _Height;
                

                if (this.LeftToDown)
                {
                    if(_Item.ColumnCount > 0) 
                        _ColumnCount = _Item.ColumnCount;
                }
                if (_Item.Type == MappingType.TextArea)
                {
                    _Height += (_Height * 2);
                }

                _Item.Location = new Point(_Left, _Top);
                _Item.Width = _Width * _ColumnCount;
                _Item.Height = _Height;
                _Item.TabIndex = _TabIndex++;

                if (this.LeftToDown)
                {
                    // A forced new row or an overflowing right edge moves the edit to the margin
                    // one row down and puts the next slot after its span.
                    if (_Item.NewRow || _Item.Right > this.Width)
                    {
                        if (!_Break)
                        {
                            _Item.Top += _Height;
                            _Item.Left = _Margin;
                            _Left = _Margin + (_Width + _Margin * 2) * _ColumnCount;
                            _Top += _Height;
                            _Count = _Item.ColumnCount;
                        }
                    }
                    else
                    {
                        // Row full at a multiple of ColumnCount: back to the margin one row down,
                        // unless the next edit starts its own row.
                        _Count += _ColumnCount;
                        if (_Count % this.ColumnCount == 0)
                        {
                            if (_Next != null)
                            {
                                if (!_Next.NewRow)
                                {
                                    _Left = _Margin;
                                    _Top += _Height;
                                }
                            }
                        }
                        else
                        {
                            _Left += (_Width + _Margin * 2) * _ColumnCount;

                        }
                    }

                }
                else
                { //由上而下

                    var _RealCount = _Count++;

                    if (_Item.NewRow)
                    {
                        if (!_Break)
                        {
                            _Item.Top = _Margin;
                            _Item.Left += _Width + _Margin * 2;
                            _Top = _Margin + _Height;
                            _Left += _Width + _Margin * 2;
                        }
                    }
                    else
                    {
                        _Top += _Height;
                        // Starts a new column when another row would reach the panel height.
                        if (_Top + _Height >= this.Height)
                        {
                            if (_Next != null)
                            {
                                if (!_Next.NewRow)
                                {
                                    _Top = _Margin;
                                    _Left += _Width + (_Margin * 2);
                                }
                            }
                        }

                    }

                }

                _Height = _OriginalHeight;

            });
        }

        private void MappingGroupPanel_Resize(object sender, EventArgs e)
        {
            // Every resize re-runs the layout, since slot widths come from the current Width;
            // AllowRelocation set to false stops it.
            RefreshMappingLocation();
        }

        /// <summary>
        /// 清除Mapping
        /// </summary>
        public void ClearMapping() 
        {
            // Removes every edit from Controls and disposes it before emptying MappingList, so
            // InitMappingEdit can rebuild the fields.
            CurrentDataRow = null;
            this.MappingList.Values.ToList().ForEach(delegate(MappingEdit _Item) 
            {
                this.Controls.Remove(_Item);
                _Item.Dispose();
            });

            this.MappingList.Clear();
        }

        /// <summary>
        /// 把所有Date欄位的checkbox勾起來
        /// </summary>
        public void SetAllDateChecked() 
        {
            // Only edits whose DefaultDateHasValue is true get their date checkbox ticked.
            this.MappingList.Values.ToList().ForEach(delegate(MappingEdit _Item)
            {
                if (_Item.DefaultDateHasValue) _Item.SetDateChecked(true);
            });

        }

        public void LoadData(DataRow pRow)
        {
            this.CurrentDataRow = pRow;
            // Server time, rounded by Common.RoundUp, is passed as the default to Date and Time
            // edits.
            var _DataTime = Common.RoundUp(Common.DBController.GetSystemDateTime());

            this.MappingList.Values.ToList().ForEach(delegate(MappingEdit _Item)
            {
                // While Loading is true the value is set from the row. Afterwards OriginalData is
                // replaced by the loaded value and IsChanged is cleared, so later edits count as
                // changes against what was loaded. With a null row nothing is loaded, but the
                // current values still become the baseline.
                _Item.Loading = true;
                if(pRow != null){
                    if (pRow.Table.Columns.Contains(_Item.FieldName))
                    { 
                        // Read from the row first; GetChangedValue overwrites it once loading
                        // ends.
                        _Item.OriginalData = memdb.main.GetValue(pRow, _Item.FieldName, null);
                    }
                    else {
                        _Item.OriginalData = null;
                    }

                    // Each type gets its own default: -1 for AutoID and ComboBox ids, empty text,
                    // 0, server time or false. DateTime and Selection edits are not loaded from
                    // the row.
                    switch (_Item.Type)
                    { 
                        case MappingType.AutoID:
                            _Item.LoadData(pRow, -1);
                            break;
                        case MappingType.Text:
                            _Item.LoadData(pRow, "");
                            break;
                        case MappingType.Number:
                            _Item.LoadData(pRow, 0);
                            break;
                        case MappingType.Date:
                            _Item.LoadData(pRow, _DataTime);
                            if (pRow == null) _Item.Date = null;  //先要拿掉值，沒變不會觸發ValueChange
                            break;
                        case MappingType.Time:
                            _Item.LoadData(pRow, _DataTime);
                            break;
                        case MappingType.DateTime:
                            break;
                        case MappingType.TrueFalse:
                            _Item.LoadData(pRow, false);
                            break;
                        case MappingType.ComboBox:
                            _Item.LoadData(pRow, -1);
                            break;
                        case MappingType.ComboBoxText:
                            // A positive id selects that option; it is set to -1 first so the id
                            // assignment always differs from the edit's previous id.
                            var _AutoID = Convert.ToInt64(memdb.main.GetValue(pRow, _Item.FieldName, -1));
                            if (_AutoID > 0)
                            {
                                _Item.ComboBoxAutoID = -1;
                                _Item.ComboBoxAutoID = _AutoID;
                            }
                            else
                            { 
                                //選項中沒有選到任何爺，載入文字
                                var _TextMapping = _Item.FieldName + "_text";
                                // Without an id, the free text comes from the <field>_text column
                                // when the row has one; otherwise the edit keeps its value.
                                if (pRow.Table.Columns.Contains(_TextMapping))
                                {
                                    _Item.ComboBoxAutoID = -1;
                                    _Item.ComboBoxText = memdb.main.GetValue(pRow, _TextMapping, "").ToString();
                                }
                            }
                            break;
                        case MappingType.Selection:
                            break;
                        case MappingType.TextArea:
                            _Item.LoadData(pRow, "");
                            break;
                        case MappingType.File:
                            _Item.LoadData(pRow, "");
                            break;
                        case MappingType.List:
                            _Item.LoadData(pRow, "");
                            break;
                    }
                
                    
                }

                _Item.Loading = false;
                _Item.OriginalData = _Item.GetChangedValue();
                _Item.IsChanged = false;
            });
        }

        public bool IsValid() { 
            // True when no required edit is empty, including when none is required.
            bool _OK = true;
            // The first required field left empty stops the save: no text, no date, or no chosen
            // id (-1). A DateTime field reads its shown text, as GetData has no value for it.
            foreach (var _Edit in this.MappingList.Values.Where((_Item) => _Item.Required))
            {
                var _Value = _Edit.GetData(_Edit.GetChangedValue());
                if (_Value == null || (_Value is long && (long)_Value < 0) || _Value.ToString() == "")
                {
                    Common.ShowMessage(string.Format("請輸入{0}！", _Edit.Caption), EvlaViaCore.General.Message.MessageType.Exclamation);
                    _OK = false;
                    break;
                }
            }
            return _OK;
        }

        /// <summary>
        /// Returns false when validation fails, when no SET clause is produced, or when the update
        /// fails, and returns true at once for a panel with no edits. pAutoID goes into the WHERE
        /// clause as text; field values go in as numbered parameters.
        /// </summary>
        public bool SaveData(long pAutoID, DataRow pOldDataRow, bool pUpdateChangedOnly = false)
        {
            var _OK = false;

            if (!this.IsValid()) return _OK;
            if (this.MappingList.Count <= 0) return true;

            var _AutoID = pAutoID;
            // The format keeps {0} as a placeholder: table t_x with id 5 gives update t_x set {0}
            // where _auto_id = 5, filled later with the joined field clauses.
            var _UpdateSql = string.Format("update {1} set {2} where _auto_id = {0}", _AutoID, this.MappingTable, "{0}");

            var _List = new List<string>();
            var _Info = new EvlaViaCore.Database.CommandInfo();
            _Info.Type = EvlaViaCore.Database.CommandType.Update;
            _Info.UseAutoID = false;
            ErroList.Clear();

            var _ChangedList  = new List<MappingEdit>();

            // Parameter numbers start at @1 and advance only when a clause is added, so they stay
            // consecutive: fields a and b give a = @1 and b = @2.
            var _Count = 1;
            this.MappingList.Values.ToList().ForEach(delegate(MappingEdit _Item)
            {
                var _Add = false;

                var _Valid = true;
                // With pUpdateChangedOnly, edits whose IsChanged is false are left out of both the
                // update and the change log.
                if (pUpdateChangedOnly) {
                    _Valid = _Item.IsChanged;
                }

                if (!_Valid) return;
                
                var _Mapping = string.Format("@{0}", _Count);
                var _FieldMapping = string.Format(" {0} = {1} ", _Item.FieldName, _Mapping);

                switch (_Item.Type)
                { 
                    case MappingType.AutoID:
                        // AutoID writes SelectedAutoID as a 64-bit integer.
                        _Info.AddParameter(_Mapping, System.Data.DbType.Int64, _Item.SelectedAutoID);
                        _Add = true;
                        break;
                    case MappingType.Text:
                        if (_Item.IsGrid)
                        {
                            _Info.AddParameter(_Mapping, System.Data.DbType.String, _Item.GetLines());
                        }
                        else {
                            // For a new record (pOldDataRow null), a read-only Text edit with
                            // AutoPrefix and AutoFormat gets its code from Common.GetTranFieldCode
                            // just before saving, replacing the code shown when the panel was
                            // built.
                            if (pOldDataRow == null) {
                                //設定流水號
                                if (_Item.Readonly) {
                                    if (!string.IsNullOrEmpty(_Item.AutoPrefix) && !string.IsNullOrEmpty(_Item.AutoFormat) && _Item.Type == MappingType.Text)
                                    {
                                        _Item.Text = Common.GetTranFieldCode(_Item.FieldName, _Item.AutoPrefix, _Item.AutoFormat, false, false);
                                    }
                                }
                            }
                            _Info.AddParameter(_Mapping, System.Data.DbType.String, _Item.Text); 
                        }
                        _Add = true;
                        break;
                    case MappingType.Number:
                        _Info.AddParameter(_Mapping, System.Data.DbType.Decimal, _Item.Number);
                        _Add = true;
                        break;
                    case MappingType.Date:
                        // An empty date is written as DBNull.
                        if (_Item.Date.HasValue)
                            _Info.AddParameter(_Mapping, System.Data.DbType.DateTime, _Item.Date.Value);
                        else
                            _Info.AddParameter(_Mapping, System.Data.DbType.DateTime, System.DBNull.Value);

                        _Add = true;
                        break;
                    case MappingType.Time:
                        _Info.AddParameter(_Mapping, System.Data.DbType.DateTime, _Item.Time);
                        _Add = true;
                        break;
                    // DateTime and Selection edits add no clause.
                    case MappingType.DateTime:
                        break;
                    case MappingType.TrueFalse:
                        // TrueFalse is written as 1 or 0.
                        _Info.AddParameter(_Mapping, System.Data.DbType.Int32, _Item.TrueFalse ? 1 : 0);
                        _Add = true;
                        break;
                    case MappingType.ComboBox:
                        _Info.AddParameter(_Mapping, System.Data.DbType.Int64, _Item.ComboBoxAutoID);
                        _Add = true;
                        break;
                    // Writes two clauses with consecutive parameters: the id column, then
                    // <field>_text. The text column gets an empty string when an id above 0 is
                    // chosen and the typed text otherwise. With _Count at 3 this adds f = @3 and
                    // f_text = @4 and leaves _Count at 5.
                    case MappingType.ComboBoxText:
                        if (_Valid)
                        {
                            _Info.AddParameter(_Mapping, System.Data.DbType.Int64, _Item.ComboBoxAutoID);

                            _List.Add(_FieldMapping);
                            _Count++;

                            _Mapping = string.Format("@{0}", _Count);
                            var _FieldTextMapping = _Item.FieldName + "_text";
                            _FieldMapping = string.Format(" {0} = {1} ", _FieldTextMapping, _Mapping);

                            if (_Item.ComboBoxAutoID > 0)
                                _Info.AddParameter(_Mapping, System.Data.DbType.String, "");
                            else
                                _Info.AddParameter(_Mapping, System.Data.DbType.String, _Item.ComboBoxText);
                            _List.Add(_FieldMapping);
                            _Count++;

                            _Add = false;   //已自行加入，避免重複加入

                        }
                        break;
                    case MappingType.Selection:
                        break;
                    case MappingType.TextArea: 
                        _Info.AddParameter(_Mapping, System.Data.DbType.String, _Item.TextArea);
                            _Add = true; 
                        break;
                    case MappingType.File:
                        _Info.AddParameter(_Mapping, System.Data.DbType.String, _Item.FileName);
                            _Add = true;
                        break;
                    case MappingType.List:
                        _Info.AddParameter(_Mapping, System.Data.DbType.String, _Item.ComboBoxText);
                            _Add = true;
                        break;
                }

                if (_Valid)
                {

                    if (_Add)
                    {
                        _List.Add(_FieldMapping);
                        _Count++;
                    }

                    // Changed edits are collected for the log only when an existing row was
                    // passed; any changed edit counts, whether or not its type added a clause.
                    if (pOldDataRow != null)
                    {
                        if (_Item.IsChanged)
                        {
                            _ChangedList.Add(_Item);
                        }
                    }
                }
                

            
            });

            // With no clauses the command is not run and the method returns false.
            if (_List.Count > 0)
            {
                var _UpdateSqlResult = string.Format(_UpdateSql, string.Join(",", _List.ToArray()));
                _Info.CommandText = _UpdateSqlResult;
                _OK = Common.DBController.Execute(_Info);

                //更新成功，記錄修改欄位內容
                if (_OK)
                {
                    // Each changed field is logged against pAutoID with its caption, the text of
                    // OriginalData (empty when null) and the new value, all under one server
                    // timestamp. A failing log call is ignored so the rest are still logged.
                    var _DateTime = Common.DBController.GetSystemDateTime();
                    _ChangedList.ForEach(delegate(MappingEdit _Item) {
                        try
                        {
                            Master.DB.Helper.AddShippingFieldLog(pAutoID, _Item.FieldName, _Item.Caption, _Item.OriginalData == null ? "" : _Item.OriginalData.ToString(), _Item.GetChangedValue().ToString(), _DateTime);
                        }
                        catch (Exception) { }
                    });
                }
                else
                { 
                    // The command's error message is kept for the caller in ErroList.
                    ErroList.Add(_Info.ErrorMessage);
                }
            }

            return _OK;

        }

        public void InitMappingEdit(Action<MappingEdit> pEditEvent, List<string> pFieldList = null)
        {
            // Rebuilds the panel: clears all edits, reads the definitions for MappingTable and
            // MappingGroup, optionally limits and orders them by pFieldList, creates and
            // configures one edit per row, calls pEditEvent for each, then runs the layout.
            TimeLog.CheckPoint("Started");
            this.ClearMapping();
            // One rounded server time is the default for every Date, Time and DateTime edit
            // created here.
            var _Now = Common.RoundUp(Common.DBController.GetSystemDateTime());

           
            var _MappingColumn = Master.DB.Helper.GetMappingColumn(this.MappingTable, this.MappingGroup, pFieldList != null);
            // sortid is added locally to order rows by their place in pFieldList; rows not named
            // in the list keep a null sortid.
            _MappingColumn.Columns.Add("sortid", typeof(int));
            var _NewRowList = new List<string>();

            if (pFieldList != null)
            {
                var _View = new DataView(_MappingColumn);
                _View.Sort = "map_field";

                // _Counter advances only for names found in the mapping rows. A === entry, trimmed
                // and in any case, marks the entry after it for _NewRowList: for [a, ===, b], a
                // gets sortid 1 and, if === matches no row, b gets 2 and is marked.
                var _Counter = 1;
                var _IsNextNewRow = false;

                pFieldList.ForEach(delegate(string _Item) 
                {
                    if (_IsNextNewRow)
                    {
                        _NewRowList.Add(_Item);
                        _IsNextNewRow = false;
                    }

                    var _Index = _View.Find(_Item);
                    if (_Index >= 0)
                    {
                        var _Row = _View[_Index];
                        _Row["sortid"] = _Counter ++;
                    }

                    if (string.Compare(_Item.Trim(), "===" , true) == 0)
                    {
                        _IsNextNewRow = true;
                    }
                });

            }

           


            TimeLog.CheckPoint("After Database");


            this.SuspendLayout();
            if (_MappingColumn.Rows.Count > 0)
            {
                var rview = new DataView(_MappingColumn);
                // With a field list, only rows given a sortid pass the filter, and they come in
                // list order; otherwise rows keep the order the lookup returned.
                if (pFieldList != null)
                {
                    rview.Sort = "sortid";
                    rview.RowFilter = " sortid > 0 ";
                }

                foreach (DataRowView row in rview)
                {


                    var _R = row.Row;
                    // Each mapping row supplies type, field, captions, format, flags and defaults;
                    // integer flags are compared with 1, and fixed width, letter case and the
                    // numeric default fall back to 0 when they do not parse.
                    var _Type = (MappingType)_R["map_type"];
                    var _Field = _R["map_field"].ToString();
                    var _Caption = _R["map_caption"].ToString();
                    var _Caption2 = _R["map_caption2"].ToString();
                    var _Format = _R["map_format"].ToString();
                    var _Required = Convert.ToInt32(_R["map_required"]);
                    var _Column = Convert.ToInt32(_R["map_column"]);
                    var _NewRow = Convert.ToInt32(_R["map_newrow"]) == 1;
                    var _MultiLine = Convert.ToInt32(_R["map_multiline"]) == 1;
                    var _Grid = Convert.ToInt32(_R["map_grid"]) == 1;
                    var _CheckDupliate = Convert.ToInt32(_R["map_check_duplicate"]) == 1;
                    var _AutoPrefix = _R["map_auto_prefix"].ToString();
                    var _AutoFormat = _R["map_auto_format"].ToString();
                    var _Readonly = Convert.ToInt32(_R["map_readonly"]) == 1;
                    var _AttachNext = Convert.ToInt32(_R["map_attach_next"]) == 1;
                    var _ShowEnglish = Convert.ToInt32(_R["map_showeng"]) == 1;
                    var _ButtonText = _R["map_buttontext"].ToString();
                    var _DefaultValue = _R["map_defaultvalue"].ToString();
                    var _DefaultDecimal = 0m;
                    var _FixedWidth = 0;
                    var _LetterCase = 0;
                    if (!int.TryParse(_R["map_fixedwidth"].ToString(), out _FixedWidth)) _FixedWidth = 0;
                    if (!int.TryParse(_R["map_lettercase"].ToString(), out _LetterCase)) _LetterCase = 0;
                    if (!decimal.TryParse(_DefaultValue, out _DefaultDecimal)) _DefaultDecimal = 0m;
                    if (pFieldList != null)
                    {
                        // A case-sensitive check on top of the sortid filter.
                        if (!pFieldList.Contains(_Field)) continue;
                    }



                    if (pFieldList != null) {
                        // A field that followed === gets an empty placeholder edit keyed
                        // <field>_empty, added just before it with the field's own caption, span
                        // and NewRow flag.
                        if (_NewRowList.Contains(_Field))
                        {
                            var _PlaceHolder = this.AddMappingEdit<long>(_Field + "_empty", _Caption, MappingType.PlaceHolder, -1, _Format, _Column, _NewRow, "");
                            _PlaceHolder.MakePlaceHolder();
                        }
                    }
                    // A non-empty map_caption2 replaces map_caption.
                    if (!string.IsNullOrEmpty(_Caption2))
                    {
                        _Caption = _Caption2;
                    }

                    // A multi-line Text field is built as a TextArea.
                    if (_MultiLine && _Type == MappingType.Text)
                    {
                        _Type = MappingType.TextArea;
                    }
                    MappingEdit _Edit = null;
                    // The default passed depends on the type: -1 for AutoID and ComboBox, the
                    // parsed decimal for Number, server time for date types, false for TrueFalse
                    // and the map_defaultvalue text for the rest. Selection rows create no edit,
                    // so the settings below are skipped for them.
                    switch (_Type)
                    {
                        case MappingType.AutoID:
                            _Edit = this.AddMappingEdit<long>(_Field, _Caption, _Type, -1, _Format, _Column, _NewRow, "");
                            break;
                        case MappingType.Text:
                            _Edit = this.AddMappingEdit<string>(_Field, _Caption, _Type, _DefaultValue, _Format, _Column, _NewRow, "");
                            break;
                        case MappingType.Number:
                            _Edit = this.AddMappingEdit<decimal>(_Field, _Caption, _Type, _DefaultDecimal, _Format, _Column, _NewRow, "");
                            break;
                        case MappingType.Date:
                            _Edit = this.AddMappingEdit<DateTime>(_Field, _Caption, _Type, _Now, _Format, _Column, _NewRow, "");
                            break;
                        case MappingType.Time:
                            _Edit = this.AddMappingEdit<DateTime>(_Field, _Caption, _Type, _Now, _Format, _Column, _NewRow, "");
                            break;
                        case MappingType.DateTime:
                            _Edit = this.AddMappingEdit<DateTime>(_Field, _Caption, _Type, _Now, _Format, _Column, _NewRow, "");
                            break;
                        case MappingType.TrueFalse:
                            _Edit = this.AddMappingEdit<bool>(_Field, _Caption, _Type, false, _Format, _Column, _NewRow, "");
                            break;
                        case MappingType.ComboBox:
                            _Edit = this.AddMappingEdit<long>(_Field, _Caption, _Type, -1, _Format, _Column, _NewRow, "");
                            break;
                        case MappingType.ComboBoxText:
                            _Edit = this.AddMappingEdit<string>(_Field, _Caption, _Type, _DefaultValue, _Format, _Column, _NewRow, "");
                            // Starts with no option chosen.
                            _Edit.ComboBoxAutoID = -1;
                            break;
                        case MappingType.Selection:
                            break;
                        case MappingType.TextArea:
                            _Edit = this.AddMappingEdit<string>(_Field, _Caption, _Type, _DefaultValue, _Format, _Column, _NewRow, "");
                            break;
                        case MappingType.File:
                            _Edit = this.AddMappingEdit<string>(_Field, _Caption, _Type, _DefaultValue, _Format, _Column, _NewRow, "");
                            break;
                        case MappingType.List:
                            _Edit = this.AddMappingEdit<string>(_Field, _Caption, _Type, _DefaultValue, _Format, _Column, _NewRow, "");
                            break;
                    }

                    if (_Edit != null)
                    {
                        // These settings come after AddMappingEdit has raised
                        // OnButtonFunctionRequest, so handlers of that event do not see them yet;
                        // pEditEvent, called last, does.
                        _Edit.CheckDuplicate = _CheckDupliate;
                        _Edit.Required = _Required == 1;
                        _Edit.AutoPrefix = _AutoPrefix;
                        _Edit.AutoFormat = _AutoFormat;
                        _Edit.AttachNextEdit = _AttachNext;
                        _Edit.IsGrid = _Grid;
                        _Edit.DefaultValue = _DefaultValue;
                        _Edit.ShowEnglishName = _ShowEnglish;
                        _Edit.ButtonText = _ButtonText;
                        
                        // RefreshType(false) runs after a button text, a fixed width or the grid
                        // flag is set, so the edit redraws with them.
                        if (!string.IsNullOrEmpty(_Edit.ButtonText)) {
                            _Edit.RefreshType(false);
                        }

                        if (_FixedWidth > 0)
                        {
                            _Edit.FixedWidth = _FixedWidth;
                            _Edit.RefreshType(false);
                        }
                        // A map_lettercase of 1 turns input to upper case; any other value leaves
                        // casing as it is.
                        if (_LetterCase == 1)
                            _Edit.InputCasing = CharacterCasing.Upper;
                        if (_Grid)
                        {
                            _Edit.RefreshType(false);
                        }
                        // Text fields with both AutoPrefix and AutoFormat show a code from
                        // Common.GetTranFieldCode as soon as they are created.
                        if (!string.IsNullOrEmpty(_Edit.AutoPrefix) && !string.IsNullOrEmpty(_Edit.AutoFormat) && _Type == MappingType.Text) 
                        {
                            _Edit.Text = Common.GetTranFieldCode(_Edit.FieldName, _Edit.AutoPrefix, _Edit.AutoFormat, true, false);
                        }

                        if (_Readonly)
                        {
                            _Edit.SetReadonly(true);
                        }
                        if (pEditEvent != null) {
                            pEditEvent(_Edit);
                        }
                    }
                }
            }
            this.ResumeLayout();
            TimeLog.CheckPoint("After Insert");
            // Layout runs once, after ResumeLayout, placing edits in MappingList order.
            this.RefreshMappingLocation();
            TimeLog.CheckPoint("After RefreshMappingLocation");


        }

        /// <summary>
        /// Applies each edit's non-null DefaultValue, which for edits made by InitMappingEdit is
        /// the raw map_defaultvalue text; ShowForm calls this when it has no row to load.
        /// </summary>
        public void SetDefaultValue()
        { 
            foreach(var _Edit in this.MappingList.Values)
            {
                if (_Edit.DefaultValue != null)
                {
                    _Edit.SetData(_Edit.DefaultValue, true);
                }
            }
        }

        public void SetReadonly(bool pReadonly)
        {
            foreach (var _Edit in this.MappingList.Values)
            {
                _Edit.SetReadonly(pReadonly);
            }
        }

        /// <summary>
        /// Unknown names are ignored here and in SetValue; lookups use the dictionary's
        /// case-sensitive key match.
        /// </summary>
        public void SetVisible(string pFieldName, bool pVisible)
        {
            if (this.MappingList.ContainsKey(pFieldName))
            {
                this.MappingList[pFieldName].Visible = pVisible;
            }
        }

        public void SetValue(string pFieldName, object pValue)
        {
            if (this.MappingList.ContainsKey(pFieldName))
            {
                // SetData gets false here, unlike the true used when defaults are applied.
                this.MappingList[pFieldName].SetData(pValue, false);
            }
        }
        /// <summary>
        /// Returns pDefault for an unknown field; for a known one pDefault is passed on to GetData.
        /// </summary>
        public object GetValue(string pFieldName, object pDefault)
        {
            if (this.MappingList.ContainsKey(pFieldName))
            {
                return this.MappingList[pFieldName].GetData(pDefault);
            }
            else
            {
                return pDefault;
            }
        }

        /// <summary>
        /// Null when the field has no edit.
        /// </summary>
        public MappingEdit GetMappingEdit(string pFieldName)
        {
            if (this.MappingList.ContainsKey(pFieldName))
            {
                return this.MappingList[pFieldName];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Shows the panel in a modal 800 x 500 edit form and returns true only when it is closed
        /// with Save (F4); Close (F12) or the window's close button return false. Writing the data
        /// is left to the caller.
        /// </summary>
        public static bool ShowForm(string pCaption, MappingGroupPanel pPanel, DataRow pDataRow, Action<Form> pShownEvent = null) { 
            bool _OK = false;
            using (memdb.controls.editform _ListForm = new memdb.controls.editform())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Bottom;
                _ListForm.FormBorderStyle = FormBorderStyle.FixedSingle;
                _ListForm.MinimumSize = new Size(800, 500);
                _ListForm.Size = new Size(800, 500);
                _ListForm.MinimizeBox = false;
                _ListForm.MaximizeBox = false;
                _ListForm.Text = pCaption;
                _ListForm.AddButton("儲存", "save", Keys.F4, false,
                new EventHandler<memdb.controls.ButtonClickArgs>((sender2, e2) =>
                {
                    // Setting DialogResult on a modal form closes it with OK.
                    _ListForm.DialogResult = System.Windows.Forms.DialogResult.OK;
                }), null);
                _ListForm.AddButton("關閉", "cancel", Keys.F12, false,
                new EventHandler<memdb.controls.ButtonClickArgs>((sender2, e2) =>
                {
                    _ListForm.Close();
                }), null);
                _ListForm.RefreshButton();
                _ListForm.AddContent(pPanel, false);

                // Data loads once the form is shown: the given row, or defaults when pDataRow is
                // null, followed by the caller's hook with the form.
                _ListForm.Shown += delegate(object sender, EventArgs e)
                {
                    if (pDataRow != null)
                        pPanel.LoadData(pDataRow);
                    else
                        pPanel.SetDefaultValue();
                    if (pShownEvent != null) pShownEvent(_ListForm);
                };
                _ListForm.FormClosed += delegate(object sender, FormClosedEventArgs e)
                {

                };

                if (_ListForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    _OK = true;
                }
            }
            return _OK;
        }

        private void MappingGroupPanel_SizeChanged(object sender, EventArgs e)
        {
        }

    }
}
