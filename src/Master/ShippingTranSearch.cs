/*
 * A WinForms panel that collects the shipping listing's filter values and raises events so the
 * hosting listing can run the search. InitializeComponent stacks every control down one scrolling
 * panel, with AddOption, AddRow and AddButton advancing a shared _Top offset. Init must be called
 * after construction to fill the customer, date-field and text-field lists, which stay empty until
 * then. The listing reads the filters through the public properties when OnSearch fires. The
 * advanced-search dialog writes the static SearchValueList/SearchOptionList pair, and ClearSearch
 * empties it; LoadGroupButton can add batch buttons later and calls ArrangeBottom to re-flow the
 * bottom area.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using rental.General;

namespace rental.Master
{
    /// <summary>
    /// Search panel of the shipping listing (物流管理). It holds the filter values the listing
    /// builds its where clause from, and raises events for the listing's search, clear, payment,
    /// new-window and batch buttons. The advanced values are static, so every listing window
    /// shares them.
    /// </summary>
    public class ShippingTranSearch : UserControl
    {
        private Panel aMainPanel;
        private ComboBox aDoneOption;
        private ComboBox aPermitOption;
        private ComboBox aCustomOption;
        private ComboBox aLicenseOption;
        private ComboBox aFoodOption;
        private ComboBox aFehdRequest;
        private ComboBox aPaymentDone;
        private ComboBox aCustomer;
        private CheckBox aIsDateSearch;
        private ComboBox aDateField;
        private DateTimePicker aStartDate;
        private DateTimePicker aEndDate;
        private TextBox aRemark;
        private ComboBox aTextField;
        private TextBox aSearchText;
        private Button aAdvance;
        private Label aAdvanceLabel;
        private Button aSearch;
        private Button aClear;
        private Button aPayment;
        private Button aNewWindow;
        private Panel aGroupPanel;
        private TextBox aDescription;

        /// <summary>
        /// Next free vertical position in aMainPanel. The field initializer runs before the
        /// constructor body, so layout starts at 5. AddRow advances it, and aGroupPanel is placed
        /// at its value after the last search button.
        /// </summary>
        private int _Top = 5;

        /// <summary>
        /// Advanced values by column (an SQL column or expression), with how each is matched. Set
        /// by the 進階搜尋 dialog, read by the listing.
        /// </summary>
        public static Dictionary<string, object> SearchValueList = new Dictionary<string, object>();
        /// <summary>
        /// Keyed exactly like SearchValueList, and written and cleared alongside it here.
        /// aAdvance_Click reads SearchOptionList[_Key] whenever SearchValueList holds that key, so
        /// the two must stay in step.
        /// </summary>
        public static Dictionary<string, EditorSearchOption> SearchOptionList = new Dictionary<string, EditorSearchOption>();

        /// <summary>
        /// Each event starts with an empty delegate, so raising it needs no null check when nothing
        /// is subscribed.
        /// </summary>
        public event EventHandler OnSearch = delegate { };
        public event EventHandler OnClear = delegate { };
        public event EventHandler OnPayment = delegate { };
        public event EventHandler NewWindowClicked = delegate { };
        public event EventHandler StatusUpdateClicked = delegate { };
        public event EventHandler CargoButtonClicked = delegate { };
        public event EventHandler PaymentButtonClicked = delegate { };
        /// <summary>
        /// Carries the caption/content ListSetting of the group button that was clicked, not the
        /// button itself.
        /// </summary>
        public event EventHandler<MappingListSetting.ListSetting> GroupButtonClicked = delegate { };

        /// <summary>
        /// Stays empty until Init, so before then GetSearchColumn returns "" for every lookup-type
        /// field.
        /// </summary>
        private Dictionary<string, ShippingTranEdit.AutoIDInfo> _AutoIDInfoList = new Dictionary<string, ShippingTranEdit.AutoIDInfo>();

        public ShippingTranSearch()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the customer, date-field and text-field lists. pAutoIDInfoList gives the SQL
        /// expression of a lookup field's shown name (e.g. Customer.comp_othername), so such
        /// fields can be searched by the text the listing shows.
        /// </summary>
        public void Init(Dictionary<string, ShippingTranEdit.AutoIDInfo> pAutoIDInfoList)
        {
            // A null argument becomes an empty map, so the ContainsKey calls in GetSearchColumn
            // never see null.
            _AutoIDInfoList = pAutoIDInfoList ?? new Dictionary<string, ShippingTranEdit.AutoIDInfo>();

            // LoadCustomerList keeps whatever customer is currently chosen, so calling Init again
            // does not reset it.
            LoadCustomerList();

            DataTable _MappingDataTable = DB.Helper.GetMappingColumn("ShippingTran", "", true);

            aDateField.Items.Clear();
            aTextField.Items.Clear();
            List<DataRow> _SearchList = new List<DataRow>();
            foreach (DataRow _Row in _MappingDataTable.Rows)
            {
                // This is an unboxing cast, so map_type must hold the enum's underlying integer
                // type; any other boxed type throws InvalidCastException.
                MappingType _Type = (MappingType)_Row["map_type"];
                string _Field = _Row["map_field"].ToString();
                string _Caption = _Row["map_caption"].ToString();
                // Every Date or DateTime field goes into the date list, whether or not it is
                // ticked for search.
                if (_Type == MappingType.Date || _Type == MappingType.DateTime)
                {
                    aDateField.Items.Add(new KeyPair() { Key = _Field, Caption = _Caption });
                }
                // Only rows whose map_search equals 1 are counted as ticked; the date list above
                // ignores this flag.
                if (Convert.ToInt32(_Row["map_search"]) == 1) _SearchList.Add(_Row);
            }

            // Fields ticked for search, in search order; without any, every text-like field.
            IEnumerable<DataRow> _TextRowList = _SearchList.Count > 0
                ? _SearchList.OrderBy(_Row => Convert.ToInt32(_Row["map_searchorder"]))
                : _MappingDataTable.Rows.Cast<DataRow>();
            // Each row is turned into a searchable column by GetSearchColumn, and rows that give
            // "" are left out. For example, a Text field tran_no becomes "ShippingTran.tran_no",
            // while a lookup without an OriginalField is skipped.
            foreach (DataRow _Row in _TextRowList)
            {
                string _Key = GetSearchColumn((MappingType)_Row["map_type"], _Row["map_field"].ToString());
                if (!string.IsNullOrEmpty(_Key))
                {
                    aTextField.Items.Add(new KeyPair() { Key = _Key, Caption = _Row["map_caption"].ToString() });
                }
            }

            // Selecting the first entry makes DateField and TextField return a real key, not "",
            // right after Init.
            if (aDateField.Items.Count > 0) aDateField.SelectedIndex = 0;
            if (aTextField.Items.Count > 0) aTextField.SelectedIndex = 0;
        }

        /// <summary>
        /// The column a text search on a field compares with "like": the field itself for text,
        /// the shown name for lookups, "" for fields that hold no text.
        /// </summary>
        private string GetSearchColumn(MappingType pType, string pField)
        {
            // For example, an AutoID field whose OriginalField is "Customer.comp_othername"
            // returns that expression, so "like" compares against the shown name rather than the
            // stored id.
            switch (pType)
            {
                case MappingType.Text:
                case MappingType.TextArea:
                case MappingType.List:
                    return "ShippingTran." + pField;
                case MappingType.AutoID:
                case MappingType.ComboBox:
                case MappingType.ComboBoxText:
                    if (_AutoIDInfoList.ContainsKey(pField) && !string.IsNullOrEmpty(_AutoIDInfoList[pField].OriginalField))
                        return _AutoIDInfoList[pField].OriginalField;
                    return "";
            }
            return "";
        }

        /// <summary>
        /// Rebuilds the customer list with 全部 (key "-1") first, then each customer as "code name".
        /// The name is comp_othername when set, otherwise comp_name; e.g. C01 with other name ""
        /// and name ABC gives "C01 ABC". Trim drops the trailing space when both names are empty.
        /// </summary>
        public void LoadCustomerList()
        {
            // The choice is read before Items.Clear drops the selection, and restored afterwards.
            // If that customer is no longer listed, the setter falls back to 全部.
            long _AutoID = CustomerAutoID;
            aCustomer.Items.Clear();
            aCustomer.Items.Add(new KeyPair() { Key = "-1", Caption = "全部" });
            // Only companies whose comp_type equals the Customer enum value are loaded, ordered by
            // comp_code.
            DataTable _DataTable = Common.DBController.Fill(string.Format("select _auto_id, comp_code, comp_name, comp_othername from Company where comp_type = {0} order by comp_code", (int)CompanyType.Customer));
            foreach (DataRow _Row in _DataTable.Rows)
            {
                string _Name = _Row["comp_othername"].ToString();
                if (string.IsNullOrEmpty(_Name)) _Name = _Row["comp_name"].ToString();
                aCustomer.Items.Add(new KeyPair() { Key = _Row["_auto_id"].ToString(), Caption = string.Format("{0} {1}", _Row["comp_code"], _Name).Trim() });
            }
            CustomerAutoID = _AutoID;
        }

        /// <summary>
        /// Adds the batch buttons (status update, transport and charge entry) and one button per
        /// group defined in the settings pSettingKey_1.._20 (_caption / _content, the content
        /// being the field names, one a line).
        /// </summary>
        public void LoadGroupButton(string pSettingKey)
        {
            // Clearing first means a repeated call replaces the buttons instead of appending a
            // second set.
            aGroupPanel.Controls.Clear();
            int _Top2 = 0;
            // The closure updates the captured _Top2, stacking 30-pixel buttons 33 pixels apart.
            Action<string, EventHandler> _AddButton = (_Caption, _Handler) =>
            {
                Button _Button = new Button();
                _Button.Text = _Caption;
                _Button.SetBounds(0, _Top2, aGroupPanel.Width, 30);
                _Button.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
                _Button.Click += _Handler;
                aGroupPanel.Controls.Add(_Button);
                _Top2 += 33;
            };

            _AddButton("更新狀態", (sender, e) => { StatusUpdateClicked(this, e); });
            _AddButton("輸入運輸", (sender, e) => { CargoButtonClicked(this, e); });
            _AddButton("輸入費用", (sender, e) => { PaymentButtonClicked(this, e); });

            // All twenty slots are checked, so a gap in the numbering does not stop the loop; a
            // slot with an empty caption is skipped. For example, pSettingKey "X" reads
            // X_3_caption and X_3_content.
            for (int i = 1; i <= 20; i++)
            {
                string _Key = string.Format("{0}_{1}", pSettingKey, i);
                string _Caption = Common.GetSetting(_Key + "_caption", "");
                string _Content = Common.GetSetting(_Key + "_content", "");
                if (!string.IsNullOrEmpty(_Caption))
                {
                    // _Setting is declared inside the loop, so each button's lambda raises its own
                    // group's setting rather than the last one.
                    MappingListSetting.ListSetting _Setting = new MappingListSetting.ListSetting() { Caption = _Caption, Content = _Content };
                    _AddButton(_Caption, (sender, e) => { GroupButtonClicked(this, _Setting); });
                }
            }

            // The panel height is 33 per button; e.g. the three fixed buttons plus two groups give
            // 165.
            aGroupPanel.Height = _Top2;
            aGroupPanel.Visible = true;
            // Puts the now-visible group panel under the new-window button and pushes the
            // description below it.
            ArrangeBottom();
        }

        /// <summary>
        /// Shows a text below the search, such as the remark of the listing's current row.
        /// </summary>
        public void SetDescription(string pText)
        {
            // Turning CRLF into LF first and then every LF into CRLF gives one CRLF per line break
            // without doubling, e.g. "a\nb\r\nc" becomes "a\r\nb\r\nc". A multi-line TextBox needs
            // CRLF to break lines.
            aDescription.Text = (pText ?? "").Replace("\r\n", "\n").Replace("\n", "\r\n");
        }

        private static OptionYesNo GetOption(ComboBox pComboBox)
        {
            // Each option item stores its OptionYesNo value in AutoID; with no selection the
            // filter counts as All.
            KeyPair _Pair = pComboBox.SelectedItem as KeyPair;
            if (_Pair == null) return OptionYesNo.All;
            return (OptionYesNo)_Pair.AutoID;
        }

        private static void SetOption(ComboBox pComboBox, OptionYesNo pOption)
        {
            // If no item matches, the current selection is left unchanged.
            foreach (object _Item in pComboBox.Items)
            {
                if ((_Item as KeyPair).AutoID == (int)pOption) pComboBox.SelectedItem = _Item;
            }
        }

        public OptionYesNo DoneOption { get { return GetOption(aDoneOption); } set { SetOption(aDoneOption, value); } }
        public OptionYesNo PermitOption { get { return GetOption(aPermitOption); } set { SetOption(aPermitOption, value); } }
        public OptionYesNo CustomOption { get { return GetOption(aCustomOption); } set { SetOption(aCustomOption, value); } }
        public OptionYesNo LicenseOption { get { return GetOption(aLicenseOption); } set { SetOption(aLicenseOption, value); } }
        public OptionYesNo FoodOption { get { return GetOption(aFoodOption); } set { SetOption(aFoodOption, value); } }
        public OptionYesNo FehdRequest { get { return GetOption(aFehdRequest); } set { SetOption(aFehdRequest, value); } }
        public OptionYesNo PaymentDone { get { return GetOption(aPaymentDone); } set { SetOption(aPaymentDone, value); } }

        /// <summary>
        /// The chosen customer, -1 for all. Setting an id that is not in the list selects 全部.
        /// </summary>
        public long CustomerAutoID
        {
            get
            {
                KeyPair _Pair = aCustomer.SelectedItem as KeyPair;
                long _AutoID = -1;
                // Returns -1 both when nothing is selected and when the key is not a number; 全部
                // itself has key "-1".
                if (_Pair == null || !long.TryParse(_Pair.Key, out _AutoID)) return -1;
                return _AutoID;
            }
            set
            {
                // Resetting to index 0 first is what makes an unknown id end on 全部; an empty list
                // gives no selection. Ids are matched by comparing value.ToString() with the
                // item's Key string.
                aCustomer.SelectedIndex = aCustomer.Items.Count > 0 ? 0 : -1;
                foreach (object _Item in aCustomer.Items)
                {
                    if ((_Item as KeyPair).Key == value.ToString()) aCustomer.SelectedItem = _Item;
                }
            }
        }

        public bool IsDateSearch
        {
            get { return aIsDateSearch.Checked; }
        }

        /// <summary>
        /// The ShippingTran date column the range applies to, e.g. tran_date.
        /// </summary>
        public string DateField
        {
            get
            {
                KeyPair _Pair = aDateField.SelectedItem as KeyPair;
                return _Pair == null ? "" : _Pair.Key;
            }
        }

        /// <summary>
        /// The picker starts on the first of the current month, and EndDate starts on today.
        /// </summary>
        public DateTime StartDate
        {
            // .Date drops the time of day, so the range compares whole days.
            get { return aStartDate.Value.Date; }
        }

        public DateTime EndDate
        {
            get { return aEndDate.Value.Date; }
        }

        /// <summary>
        /// Remark words, one a line; a shipment matches when its remark holds any of them.
        /// </summary>
        public string Remark
        {
            // Only outer whitespace is trimmed; the line breaks between words stay for the listing
            // to split.
            get { return aRemark.Text.Trim(); }
        }

        /// <summary>
        /// The column (or lookup name expression) the search text is matched against.
        /// </summary>
        public string TextField
        {
            get
            {
                KeyPair _Pair = aTextField.SelectedItem as KeyPair;
                return _Pair == null ? "" : _Pair.Key;
            }
        }

        /// <summary>
        /// Search words, one a line; a shipment matches when the text field holds any of them.
        /// </summary>
        public string SearchText
        {
            get { return aSearchText.Text.Trim(); }
        }

        /// <summary>
        /// Opens the fields ticked for advanced search (map_searchadvance, else map_search) in the
        /// batch form's search mode, with the values given last time, and keeps what is entered.
        /// </summary>
        private void aAdvance_Click(object sender, EventArgs e)
        {
            DataTable _MappingDataTable = DB.Helper.GetMappingColumn("ShippingTran", "", true);
            // Fields ticked for advanced search are preferred. If none are ticked, the ordinary
            // search fields are used; with neither, a message is shown and no search runs.
            List<DataRow> _RowList = _MappingDataTable.Rows.Cast<DataRow>().Where(_Row => Convert.ToInt32(_Row["map_searchadvance"]) == 1).ToList();
            if (_RowList.Count <= 0) _RowList = _MappingDataTable.Rows.Cast<DataRow>().Where(_Row => Convert.ToInt32(_Row["map_search"]) == 1).ToList();
            if (_RowList.Count <= 0)
            {
                Common.ShowMessage("沒有進階搜尋欄位，請在「設計」中設定。", SeasonWorkshopCore.General.Message.MessageType.Information);
                return;
            }
            // Fields are ordered by map_searchorder, and only the field names are passed to the
            // form.
            List<string> _FieldList = _RowList.OrderBy(_Row => Convert.ToInt32(_Row["map_searchorder"])).Select(_Row => _Row["map_field"].ToString()).ToList();

            // using disposes the dialog once ShowDialog returns, so the SearchClicked handler only
            // runs while it is open.
            using (ShippingBatchUpdateForm _Form = new ShippingBatchUpdateForm())
            {
                _Form.Text = "進階搜尋";
                _Form.Init(_FieldList, true);
                _Form.ShowSearch();
                _Form.FooterLabel = "";

                // Earlier values are put back under the same GetAdvanceColumn key that
                // SearchClicked saves with, so the values survive a round trip through the dialog.
                Dictionary<string, MappingEdit> _EditList = _Form.GetMappingEditList();
                foreach (MappingEdit _Edit in _EditList.Values)
                {
                    string _Key = GetAdvanceColumn(_Edit);
                    // Null stored values are skipped, leaving that editor at its default.
                    if (SearchValueList.ContainsKey(_Key) && SearchValueList[_Key] != null)
                    {
                        _Form.SetValue(_Edit.FieldName, SearchValueList[_Key]);
                        _Form.SetSearchOption(_Edit.FieldName, SearchOptionList[_Key]);
                    }
                }

                // Replaces the whole stored set, keeping only editors whose option is not All.
                // Setting DialogResult on the modal form closes it with OK.
                _Form.SearchClicked += (sender2, e2) =>
                {
                    SearchValueList.Clear();
                    SearchOptionList.Clear();
                    foreach (MappingEdit _Edit in _EditList.Values)
                    {
                        EditorSearchOption _Option = _Form.GetEditorOption(_Edit.FieldName, EditorSearchOption.All);
                        if (_Option == EditorSearchOption.All) continue;
                        string _Key = GetAdvanceColumn(_Edit);
                        SearchValueList[_Key] = _Edit.GetData(null);
                        SearchOptionList[_Key] = _Option;
                    }
                    _Form.DialogResult = DialogResult.OK;
                };

                // Only OK refreshes the label and searches. Cancelling leaves the previous
                // advanced values untouched, because they are cleared only inside SearchClicked.
                if (_Form.ShowDialog(FindForm()) == DialogResult.OK)
                {
                    RefreshAdvanceLabel();
                    OnSearch(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// The column an advanced value is compared with: a ComboBoxText field gives its text, so
        /// it is compared with the shown listing name; other fields with their own column.
        /// </summary>
        private string GetAdvanceColumn(MappingEdit pEdit)
        {
            // For example, a ComboBoxText field with an OriginalField is compared with that
            // expression, while AutoID and ComboBox fields are always compared with their own
            // ShippingTran column.
            if (pEdit.Type == MappingType.ComboBoxText)
            {
                string _Column = GetSearchColumn(pEdit.Type, pEdit.FieldName);
                if (!string.IsNullOrEmpty(_Column)) return _Column;
            }
            return "ShippingTran." + pEdit.FieldName;
        }

        private void RefreshAdvanceLabel()
        {
            // Shows the number of stored conditions, e.g. 2 gives "2 個條件", and is blank when there
            // are none.
            aAdvanceLabel.Text = SearchValueList.Count > 0 ? string.Format("{0} 個條件", SearchValueList.Count) : "";
        }

        /// <summary>
        /// Back to the opening filter: not done, all other options, no customer, date, remark,
        /// text or advanced values.
        /// </summary>
        private void ClearSearch()
        {
            // No matches the startup choice, which sets index 2 in the All/Yes/No item order. The
            // chosen date field, the date pickers and the text field keep their current values.
            DoneOption = OptionYesNo.No;
            PermitOption = OptionYesNo.All;
            CustomOption = OptionYesNo.All;
            LicenseOption = OptionYesNo.All;
            FoodOption = OptionYesNo.All;
            FehdRequest = OptionYesNo.All;
            PaymentDone = OptionYesNo.All;
            // The setter turns -1 into the 全部 item.
            CustomerAutoID = -1;
            aIsDateSearch.Checked = false;
            aRemark.Text = "";
            aSearchText.Text = "";
            // These lists are static, so clearing them also clears the advanced search of every
            // other listing window.
            SearchValueList.Clear();
            SearchOptionList.Clear();
            RefreshAdvanceLabel();
        }

        private void aSearch_Click(object sender, EventArgs e)
        {
            OnSearch(this, e);
        }

        private void aClear_Click(object sender, EventArgs e)
        {
            // Clearing comes before OnClear, so handlers read the already-reset values.
            ClearSearch();
            OnClear(this, e);
        }

        private void aPayment_Click(object sender, EventArgs e)
        {
            OnPayment(this, e);
        }

        private void aNewWindow_Click(object sender, EventArgs e)
        {
            NewWindowClicked(this, e);
        }

        private void aText_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Enter searches from the multi-line boxes.
            if (e.Control && e.KeyCode == Keys.Enter)
            {
                // SuppressKeyPress stops Enter from also adding a new line to the box; the
                // KeyEventArgs is passed on as the event's EventArgs.
                e.SuppressKeyPress = true;
                OnSearch(this, e);
            }
        }

        private ComboBox AddOption(string pCaption)
        {
            ComboBox _ComboBox = new ComboBox();
            _ComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            // Item order is All, Yes, No, and ClearSearch and the startup code rely on index 2
            // being No.
            _ComboBox.Items.Add(new KeyPair() { AutoID = (int)OptionYesNo.All, Caption = "全部" });
            _ComboBox.Items.Add(new KeyPair() { AutoID = (int)OptionYesNo.Yes, Caption = "是" });
            _ComboBox.Items.Add(new KeyPair() { AutoID = (int)OptionYesNo.No, Caption = "否" });
            _ComboBox.SelectedIndex = 0;
            // A 95-pixel label puts the caption on the same line as the list.
            AddRow(pCaption, _ComboBox, 95);
            return _ComboBox;
        }

        /// <summary>
        /// Places a caption and its control on one line (pLabelWidth > 0) or the caption above the
        /// control (pLabelWidth 0), below the previous line.
        /// </summary>
        private void AddRow(string pCaption, Control pControl, int pLabelWidth, int pHeight = 0)
        {
            // Leaves a 5-pixel margin on each side of the panel.
            int _Width = aMainPanel.Width - 10;
            if (!string.IsNullOrEmpty(pCaption))
            {
                Label _Label = new Label();
                _Label.Text = pCaption;
                _Label.TextAlign = ContentAlignment.MiddleLeft;
                _Label.SetBounds(5, _Top, pLabelWidth > 0 ? pLabelWidth : _Width, 25);
                aMainPanel.Controls.Add(_Label);
                // Only a caption placed above moves _Top down before the control; a same-line
                // caption shares the control's top.
                if (pLabelWidth <= 0) _Top += 25;
            }
            int _Left = pLabelWidth > 0 ? 5 + pLabelWidth : 5;
            // The right edge always ends 5 pixels from the panel edge. For example, with panel
            // width 260 and label width 95, _Left is 100 and the width is 250-100+5=155, ending at
            // 255.
            pControl.SetBounds(_Left, _Top, _Width - _Left + 5, pHeight > 0 ? pHeight : pControl.Height);
            pControl.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
            aMainPanel.Controls.Add(pControl);
            // Uses the height after SetBounds, so pHeight when given, otherwise the control's own
            // height, plus a 5-pixel gap.
            _Top += pControl.Height + 5;
        }

        private Button AddButton(string pCaption, EventHandler pHandler)
        {
            Button _Button = new Button();
            _Button.Text = pCaption;
            _Button.Height = 30;
            _Button.Click += pHandler;
            // An empty caption means no label, so the button takes the full width at 30 pixels
            // high.
            AddRow("", _Button, 0, 30);
            return _Button;
        }

        /// <summary>
        /// The batch buttons sit under the search buttons, and the description fills the rest.
        /// </summary>
        private void ArrangeBottom()
        {
            // The bottom area starts 10 pixels under the last search button; the group panel goes
            // there only once LoadGroupButton has made it visible.
            int _Top2 = aNewWindow.Bottom + 10;
            if (aGroupPanel.Visible)
            {
                aGroupPanel.Top = _Top2;
                _Top2 = aGroupPanel.Bottom + 10;
            }
            // The description fills the rest of the panel's client height but is never shorter
            // than 80. For example, height 760 with _Top2 600 gives 155, while _Top2 700 gives 80
            // and the AutoScroll panel scrolls.
            aDescription.SetBounds(5, _Top2, aMainPanel.Width - 10, Math.Max(80, aMainPanel.ClientSize.Height - _Top2 - 5));
        }

        /// <summary>
        /// Builds the controls in display order, because AddRow stacks them by _Top. aMainPanel is
        /// created and sized to 260 first, since AddRow takes widths from it; the Right anchors
        /// then stretch the controls when the panel resizes.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Font = new Font("Microsoft JhengHei UI", 9.75F);
            this.Name = "ShippingTranSearch";
            this.Size = new Size(260, 760);

            aMainPanel = new Panel();
            aMainPanel.Dock = DockStyle.Fill;
            aMainPanel.AutoScroll = true;
            aMainPanel.Size = new Size(260, 760);
            this.Controls.Add(aMainPanel);

            aDoneOption = AddOption("完成操作");
            aPermitOption = AddOption("PREMINE");
            aCustomOption = AddOption("海關櫃");
            aLicenseOption = AddOption("LICENCE");
            aFoodOption = AddOption("熟食");
            aFehdRequest = AddOption("食環要求入倉");
            aPaymentDone = AddOption("財務完成");
            aDoneOption.SelectedIndex = 2;

            aCustomer = new ComboBox();
            aCustomer.DropDownStyle = ComboBoxStyle.DropDownList;
            AddRow("客戶", aCustomer, 0);

            aIsDateSearch = new CheckBox();
            aIsDateSearch.Text = "日期";
            AddRow("", aIsDateSearch, 0, 25);
            aDateField = new ComboBox();
            aDateField.DropDownStyle = ComboBoxStyle.DropDownList;
            AddRow("", aDateField, 0);
            DateTime _Today = DateTime.Today;
            aStartDate = new DateTimePicker();
            aStartDate.Format = DateTimePickerFormat.Custom;
            aStartDate.CustomFormat = "yyyy/MM/dd";
            aStartDate.Value = new DateTime(_Today.Year, _Today.Month, 1);
            AddRow("由", aStartDate, 30);
            aEndDate = new DateTimePicker();
            aEndDate.Format = DateTimePickerFormat.Custom;
            aEndDate.CustomFormat = "yyyy/MM/dd";
            aEndDate.Value = _Today;
            AddRow("至", aEndDate, 30);

            aRemark = new TextBox();
            aRemark.Multiline = true;
            aRemark.ScrollBars = ScrollBars.Vertical;
            aRemark.KeyDown += aText_KeyDown;
            AddRow("備註", aRemark, 0, 50);

            aTextField = new ComboBox();
            aTextField.DropDownStyle = ComboBoxStyle.DropDownList;
            AddRow("搜尋欄位", aTextField, 0);
            aSearchText = new TextBox();
            aSearchText.Multiline = true;
            aSearchText.ScrollBars = ScrollBars.Vertical;
            aSearchText.KeyDown += aText_KeyDown;
            AddRow("", aSearchText, 0, 50);

            aAdvance = AddButton("進階搜尋", aAdvance_Click);
            aAdvanceLabel = new Label();
            aAdvanceLabel.ForeColor = Color.Maroon;
            AddRow("", aAdvanceLabel, 0, 20);

            aSearch = AddButton("搜尋", aSearch_Click);
            aClear = AddButton("清除", aClear_Click);
            aPayment = AddButton("應付結算", aPayment_Click);
            aNewWindow = AddButton("新視窗", aNewWindow_Click);

            aGroupPanel = new Panel();
            aGroupPanel.SetBounds(5, _Top, aMainPanel.Width - 10, 0);
            aGroupPanel.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
            aGroupPanel.Visible = false;
            aMainPanel.Controls.Add(aGroupPanel);

            aDescription = new TextBox();
            aDescription.Multiline = true;
            aDescription.ReadOnly = true;
            aDescription.ScrollBars = ScrollBars.Vertical;
            aDescription.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
            aMainPanel.Controls.Add(aDescription);
            ArrangeBottom();

            this.ResumeLayout(false);
        }
    }
}
