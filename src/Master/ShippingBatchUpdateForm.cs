/*
 * A modal form lays out a chosen list of shipping-transaction fields in a MappingGroupPanel,
 * either to batch-edit values or, after ShowSearch, to enter search criteria. The host calls Init
 * with the field names, then fills or reads fields through SetValue, GetValue and the
 * search-option methods. The buttons only raise SaveClicked or SearchClicked, so the host decides
 * when to call SaveData. When the form is shown, change tracking restarts, and resizing re-lays
 * out the editors.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace rental.Master
{
    /// <summary>
    /// Thin wrapper in which almost every member forwards to the single MappingGroupPanel it
    /// contains.
    /// </summary>
    public class ShippingBatchUpdateForm : Form
    {
        private Panel aCommandPanel;
        private Panel aMainPanel;
        private rental.General.MappingGroupPanel aMappingGeneral;
        private Button aSave;
        private Button aClose;
        private Label aFooterLabel;
        private Button aReset;
        private Button aSearch;

        public event EventHandler SaveClicked = delegate { };
        public event EventHandler SearchClicked = delegate { };

        private System.ComponentModel.IContainer components = null;

        public ShippingBatchUpdateForm()
        {
            InitializeComponent();
        }

        public string FooterLabel
        {
            get { return aFooterLabel.Text; }
            set { aFooterLabel.Text = value; }
        }

        /// <summary>
        /// Switches to search mode by hiding reset and save and moving search into save's slot.
        /// Save's Left is still valid while it is hidden.
        /// </summary>
        public void ShowSearch()
        {
            aReset.Visible = false;
            aSave.Visible = false;

            aSearch.Left = aSave.Left;
            aSearch.Visible = true;
        }

        /// <summary>
        /// Call before showing the form. Fields listed in pFieldList are laid out two per row,
        /// filled down each column first, and every editor is created with NewRow turned off.
        /// </summary>
        public void Init(List<string> pFieldList, bool pShowSearchComboBox = false)
        {
            // Init clears MappingTable, and SaveData sets it back to ShippingTran just before
            // saving.
            aMappingGeneral.MappingGroup = "";
            aMappingGeneral.MappingTable = "";
            aMappingGeneral.ColumnCount = 2;
            aMappingGeneral.LeftToDown = true;
            aMappingGeneral.IgnoreSkipNextLine = true;

            aMappingGeneral.InitMappingEdit(delegate(rental.General.MappingEdit _Editor)
            {
                _Editor.NewRow = false;

            }, pFieldList);

            aMappingGeneral.BackColor = this.BackColor;

            aMappingGeneral.DataChanged += (object sender, EventArgs e) =>
            {
                rental.General.MappingEdit _Edit = sender as rental.General.MappingEdit;

                if (_Edit != null)
                {
                    bool _IsEnabled = _Edit.IsEnabled;
                }
            };

            // The search combo box is added only when the caller asks for it.
            if (pShowSearchComboBox)
                aMappingGeneral.AddSeachComboBox();
        }

        private void aClose_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes a form opened with ShowDialog and reports Cancel to the
            // caller.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        private void aSave_Click(object sender, EventArgs e)
        {
            SaveClicked(this, new EventArgs());
        }

        /// <summary>
        /// Writes the panel's values for pAutoID. pOldDataRow is passed to the panel along with a
        /// true flag, and the panel's result is returned.
        /// </summary>
        public bool SaveData(long pAutoID, DataRow pOldDataRow)
        {
            aMappingGeneral.MappingTable = "ShippingTran";

            return aMappingGeneral.SaveData(pAutoID, pOldDataRow, true);
        }

        public void SetValue(string pField, object pValue)
        {
            aMappingGeneral.SetValue(pField, pValue);
        }

        public object GetValue(string pField, object pDefault)
        {
            return aMappingGeneral.GetValue(pField, pDefault);
        }

        public EditorSearchOption GetEditorOption(string pFieldName, EditorSearchOption pDefault)
        {
            return aMappingGeneral.GetEditorOption(pFieldName, pDefault);
        }

        public void SetSearchOption(string pFieldName, EditorSearchOption pOption)
        {
            aMappingGeneral.SetSearchOption(pFieldName, pOption);
        }

        public Dictionary<string, rental.General.MappingEdit> GetMappingEditList()
        {
            return aMappingGeneral.MappingList;
        }

        /// <summary>
        /// Fills in lookup settings for an editor's button only when
        /// ShippingTranEdit.AutoIDInfoList has an entry for that field. Other fields keep their
        /// current settings.
        /// </summary>
        private void aMappingGeneral_OnButtonFunctionRequest(object sender, rental.General.MappingGroupPanel.OnButtonFunctionRequestArgs e)
        {
            if (ShippingTranEdit.AutoIDInfoList.ContainsKey(e.Edit.FieldName))
            {
                e.Edit.SelectAutoIDDisplayField = ShippingTranEdit.AutoIDInfoList[e.Edit.FieldName].DisplayField;
                e.Edit.SelectAutoIDFunction = ShippingTranEdit.AutoIDInfoList[e.Edit.FieldName].Func;
                e.Edit.ComboSql = ShippingTranEdit.AutoIDInfoList[e.Edit.FieldName].Sql;
            }
        }

        /// <summary>
        /// Shown fires once on first display, after the host has set values, so change tracking
        /// starts from what the user first sees and changed items are coloured from then on.
        /// </summary>
        private void ShippingBatchUpdateForm_Shown(object sender, EventArgs e)
        {
            aMappingGeneral.ResetItemChange();
            aMappingGeneral.RefreshItemType();
            aMappingGeneral.SetItemUseChangeColor(true);
        }

        /// <summary>
        /// The panel positions its editors itself, so they are re-laid out on every resize.
        /// </summary>
        private void ShippingBatchUpdateForm_Resize(object sender, EventArgs e)
        {
            aMappingGeneral.RefreshMappingLocation();
        }

        private void aReset_Click(object sender, EventArgs e)
        {
            // Clears the panel's item data only; no event is raised.
            aMappingGeneral.ClearItemData();
        }

        private void aSearch_Click(object sender, EventArgs e)
        {
            SearchClicked(this, new EventArgs());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.aCommandPanel = new Panel();
            this.aReset = new Button();
            this.aFooterLabel = new Label();
            this.aSave = new Button();
            this.aClose = new Button();
            this.aMainPanel = new Panel();
            this.aMappingGeneral = new rental.General.MappingGroupPanel();
            this.aSearch = new Button();
            this.aCommandPanel.SuspendLayout();
            this.aMainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // aCommandPanel
            // 
            this.aCommandPanel.Controls.Add(this.aSearch);
            this.aCommandPanel.Controls.Add(this.aReset);
            this.aCommandPanel.Controls.Add(this.aFooterLabel);
            this.aCommandPanel.Controls.Add(this.aSave);
            this.aCommandPanel.Controls.Add(this.aClose);
            this.aCommandPanel.Dock = DockStyle.Bottom;
            this.aCommandPanel.Location = new Point(10, 360);
            this.aCommandPanel.Margin = new Padding(4);
            this.aCommandPanel.Name = "aCommandPanel";
            this.aCommandPanel.Size = new Size(732, 48);
            this.aCommandPanel.TabIndex = 0;
            // 
            // aReset
            // 
            this.aReset.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.aReset.Font = new Font("Microsoft JhengHei UI", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(136)));
            this.aReset.Location = new Point(461, 7);
            this.aReset.Name = "aReset";
            this.aReset.Size = new Size(75, 32);
            this.aReset.TabIndex = 0;
            this.aReset.Text = "重設";
            this.aReset.UseVisualStyleBackColor = true;
            this.aReset.Click += new EventHandler(this.aReset_Click);
            // 
            // aFooterLabel
            // 
            this.aFooterLabel.Dock = DockStyle.Left;
            this.aFooterLabel.Font = new Font("Microsoft JhengHei UI", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(136)));
            this.aFooterLabel.Location = new Point(0, 0);
            this.aFooterLabel.Name = "aFooterLabel";
            this.aFooterLabel.Size = new Size(442, 48);
            this.aFooterLabel.TabIndex = 1;
            this.aFooterLabel.Text = "-";
            this.aFooterLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // aSave
            // 
            this.aSave.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.aSave.Font = new Font("Microsoft JhengHei UI", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(136)));
            this.aSave.Location = new Point(574, 7);
            this.aSave.Name = "aSave";
            this.aSave.Size = new Size(75, 32);
            this.aSave.TabIndex = 1;
            this.aSave.Text = "儲存";
            this.aSave.UseVisualStyleBackColor = true;
            this.aSave.Click += new EventHandler(this.aSave_Click);
            // 
            // aClose
            // 
            this.aClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.aClose.Font = new Font("Microsoft JhengHei UI", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(136)));
            this.aClose.Location = new Point(655, 7);
            this.aClose.Name = "aClose";
            this.aClose.Size = new Size(75, 32);
            this.aClose.TabIndex = 2;
            this.aClose.Text = "取消";
            this.aClose.UseVisualStyleBackColor = true;
            this.aClose.Click += new EventHandler(this.aClose_Click);
            // 
            // aMainPanel
            // 
            this.aMainPanel.Controls.Add(this.aMappingGeneral);
            this.aMainPanel.Dock = DockStyle.Fill;
            this.aMainPanel.Location = new Point(10, 10);
            this.aMainPanel.Margin = new Padding(4);
            this.aMainPanel.Name = "aMainPanel";
            this.aMainPanel.Size = new Size(732, 350);
            this.aMainPanel.TabIndex = 0;
            // 
            // aMappingGeneral
            // 
            this.aMappingGeneral.Dock = DockStyle.Fill;
            this.aMappingGeneral.Font = new Font("Microsoft JhengHei UI", 9.75F);
            this.aMappingGeneral.Location = new Point(0, 0);
            this.aMappingGeneral.MappingGroup = "";
            this.aMappingGeneral.MappingTable = "ShippingTran";
            this.aMappingGeneral.Margin = new Padding(5, 6, 5, 6);
            this.aMappingGeneral.Name = "aMappingGeneral";
            this.aMappingGeneral.Size = new Size(732, 350);
            this.aMappingGeneral.TabIndex = 1;
            this.aMappingGeneral.OnButtonFunctionRequest += new EventHandler<rental.General.MappingGroupPanel.OnButtonFunctionRequestArgs>(this.aMappingGeneral_OnButtonFunctionRequest);
            // 
            // aSearch
            // 
            this.aSearch.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.aSearch.Font = new Font("Microsoft JhengHei UI", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(136)));
            this.aSearch.Location = new Point(493, 7);
            this.aSearch.Name = "aSearch";
            this.aSearch.Size = new Size(75, 32);
            this.aSearch.TabIndex = 3;
            this.aSearch.Text = "搜尋";
            this.aSearch.UseVisualStyleBackColor = true;
            this.aSearch.Visible = false;
            this.aSearch.Click += new EventHandler(this.aSearch_Click);
            // 
            // ShippingBatchUpdateForm
            // 
            this.AutoScaleDimensions = new SizeF(8F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(752, 408);
            this.Controls.Add(this.aMainPanel);
            this.Controls.Add(this.aCommandPanel);
            this.Font = new Font("Microsoft JhengHei UI", 9.75F);
            this.Margin = new Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShippingBatchUpdateForm";
            this.Padding = new Padding(10, 10, 10, 0);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "ShippingBatchUpdateForm";
            this.Shown += new EventHandler(this.ShippingBatchUpdateForm_Shown);
            this.Resize += new EventHandler(this.ShippingBatchUpdateForm_Resize);
            this.aCommandPanel.ResumeLayout(false);
            this.aMainPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
