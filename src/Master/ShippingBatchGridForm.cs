/*
 * Two dialog forms each put one shipping-transaction grid above a bottom button bar:
 * ShippingBatchGridCargoForm for cargo rows and ShippingBatchGridPaymentForm for payment rows.
 * Both fill their grid with LoadData(-1) when built, and again after a confirmed reset. The save
 * and cancel buttons do no work themselves. They raise SaveClicked and CloseClicked, and the grid
 * is written only through SaveData, which passes an auto ID on to the grid. The cargo form also
 * edits or adds single rows in a modal mapping-panel dialog and writes each result back with
 * SaveRow.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;

namespace rental.Master
{
    /// <summary>
    /// Dialog around a ShippingTranCargoGrid; the grid itself holds the data and does the saving.
    /// </summary>
    public class ShippingBatchGridCargoForm : Form
    {
        private Panel aCommandPanel;
        private Button aSearch;
        private Button aReset;
        private Button aSave;
        private Button aClose;
        private Label aFooterLabel;
        private ShippingTranCargoGrid aCargoGrid;

        /// <summary>
        /// The empty delegates mean the events can be raised without a null check, even when nobody
        /// has subscribed.
        /// </summary>
        public event EventHandler SaveClicked = delegate { };
        public event EventHandler CloseClicked = delegate { };

        private System.ComponentModel.IContainer components = null;

        public ShippingBatchGridCargoForm()
        {
            InitializeComponent();

            aCargoGrid.InitGrid();
            aCargoGrid.LoadData(-1);
            // Set only after the first LoadData(-1), so that first load runs before the flag is
            // switched on.
            aCargoGrid.PartialData = true;
        }

        public string FooterLabel
        {
            get { return aFooterLabel.Text; }
            set { aFooterLabel.Text = value; }
        }

        /// <summary>
        /// Forwards the auto ID to the grid and returns the grid's success flag unchanged.
        /// </summary>
        public bool SaveData(long pAutoID)
        {
            return aCargoGrid.SaveData(pAutoID);
        }

        private void aReset_Click(object sender, EventArgs e)
        {
            // Reloads only when the question is answered OK, repeating the constructor's
            // LoadData(-1).
            if (Common.ShowMessage("是否確定重設？", EvlaViaCore.General.Message.MessageType.Question) == DialogResult.OK)
            {
                aCargoGrid.LoadData(-1);
            }
        }

        private void aSave_Click(object sender, EventArgs e)
        {
            SaveClicked(this, new EventArgs());
        }

        private void aClose_Click(object sender, EventArgs e)
        {
            CloseClicked(this, new EventArgs());
        }

        private void aCargoGrid_RowDoubleClicked(object sender, EventArgs e)
        {
            DataView dv = aCargoGrid.GetDataView();
            DataRow dr = aCargoGrid.GetCurrentDataRow();

            // With no current row, a double-click does nothing.
            if (dr != null)
            {
                long auto_id = Convert.ToInt64(dr["_auto_id"]);
                rental.General.MappingGroupPanel mappingPanel = aCargoGrid.GetGroupPanel();
                mappingPanel.BackColor = Color.FromArgb(204, 200, 192);
                // Opens the grid's group panel as a modal edit dialog bound to the current row;
                // true means the user confirmed.
                bool ok = rental.General.MappingGroupPanel.ShowForm(this.Text + " - 修改", mappingPanel, dr, null);

                if (ok)
                {
                    // The same panel instance that was edited is passed back together with the
                    // row, so the grid can copy its values into that row.
                    aCargoGrid.SaveRow(mappingPanel, dr);
                }

            }
        }

        private void aCargoGrid_AddNewRow(object sender, EventArgs e)
        {
            DataView dv = aCargoGrid.GetDataView();
            rental.General.MappingGroupPanel _Panel = aCargoGrid.GetGroupPanel();
            _Panel.BackColor = Color.FromArgb(204, 200, 192);
            // A null row opens the panel for a new record. The delegate receives the dialog form
            // and presets two combo boxes before the user edits.
            bool ok = rental.General.MappingGroupPanel.ShowForm(this.Text + " - 新增", _Panel, null, delegate(Form _Form)
            {
                _Panel.GetMappingEdit("tranc_handover_auto_id").ComboBoxText = "到取";
                _Panel.GetMappingEdit("tranc_release_auto_id").ComboBoxText = "待通知";
                // Runs after both texts are set, so each combo box checks the preset text rather
                // than an empty one.
                _Panel.GetMappingEdit("tranc_handover_auto_id").CheckComboBoxText();
                _Panel.GetMappingEdit("tranc_release_auto_id").CheckComboBoxText();
            });

            if (ok)
            {
                aCargoGrid.SaveRow(_Panel, null);
            }
        }

        private void aCargoGrid_InitFormEdit(object sender, ShippingTranEdit.InitFormEditArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid is added before the bottom panel, so the panel docks first and the grid fills
        /// the space left above it.
        /// </summary>
        private void InitializeComponent()
        {
            this.aCommandPanel = new Panel();
            this.aSearch = new Button();
            this.aReset = new Button();
            this.aSave = new Button();
            this.aClose = new Button();
            this.aFooterLabel = new Label();
            this.aCargoGrid = new ShippingTranCargoGrid();
            this.aCommandPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // aCommandPanel
            // 
            this.aCommandPanel.Controls.Add(this.aSearch);
            this.aCommandPanel.Controls.Add(this.aReset);
            this.aCommandPanel.Controls.Add(this.aSave);
            this.aCommandPanel.Controls.Add(this.aClose);
            this.aCommandPanel.Controls.Add(this.aFooterLabel);
            this.aCommandPanel.Dock = DockStyle.Bottom;
            this.aCommandPanel.Location = new Point(0, 397);
            this.aCommandPanel.Margin = new Padding(4);
            this.aCommandPanel.Name = "aCommandPanel";
            this.aCommandPanel.Size = new Size(886, 48);
            this.aCommandPanel.TabIndex = 2;
            // 
            // aSearch
            // 
            this.aSearch.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.aSearch.Font = new Font("Microsoft JhengHei UI", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(136)));
            this.aSearch.Location = new Point(647, 7);
            this.aSearch.Name = "aSearch";
            this.aSearch.Size = new Size(75, 32);
            this.aSearch.TabIndex = 3;
            this.aSearch.Text = "搜尋";
            this.aSearch.UseVisualStyleBackColor = true;
            this.aSearch.Visible = false;
            // 
            // aReset
            // 
            this.aReset.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.aReset.Font = new Font("Microsoft JhengHei UI", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(136)));
            this.aReset.Location = new Point(615, 7);
            this.aReset.Name = "aReset";
            this.aReset.Size = new Size(75, 32);
            this.aReset.TabIndex = 0;
            this.aReset.Text = "重設";
            this.aReset.UseVisualStyleBackColor = true;
            this.aReset.Click += new EventHandler(this.aReset_Click);
            // 
            // aSave
            // 
            this.aSave.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.aSave.Font = new Font("Microsoft JhengHei UI", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(136)));
            this.aSave.Location = new Point(728, 7);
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
            this.aClose.Location = new Point(809, 7);
            this.aClose.Name = "aClose";
            this.aClose.Size = new Size(75, 32);
            this.aClose.TabIndex = 2;
            this.aClose.Text = "取消";
            this.aClose.UseVisualStyleBackColor = true;
            this.aClose.Click += new EventHandler(this.aClose_Click);
            // 
            // aFooterLabel
            // 
            this.aFooterLabel.Dock = DockStyle.Left;
            this.aFooterLabel.Font = new Font("Microsoft JhengHei UI", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(136)));
            this.aFooterLabel.Location = new Point(0, 0);
            this.aFooterLabel.Name = "aFooterLabel";
            this.aFooterLabel.Size = new Size(615, 48);
            this.aFooterLabel.TabIndex = 1;
            this.aFooterLabel.Text = "-";
            this.aFooterLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // aCargoGrid
            // 
            this.aCargoGrid.Dock = DockStyle.Fill;
            this.aCargoGrid.Font = new Font("Microsoft JhengHei UI", 9.75F);
            this.aCargoGrid.Location = new Point(0, 0);
            this.aCargoGrid.Margin = new Padding(4);
            this.aCargoGrid.Name = "aCargoGrid";
            this.aCargoGrid.Size = new Size(886, 397);
            this.aCargoGrid.TabIndex = 3;
            this.aCargoGrid.AddNewRow += new EventHandler(this.aCargoGrid_AddNewRow);
            this.aCargoGrid.RowDoubleClicked += new EventHandler(this.aCargoGrid_RowDoubleClicked);
            this.aCargoGrid.InitFormEdit += new EventHandler<ShippingTranEdit.InitFormEditArgs>(this.aCargoGrid_InitFormEdit);
            // 
            // ShippingBatchGridCargoForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(886, 445);
            this.Controls.Add(this.aCargoGrid);
            this.Controls.Add(this.aCommandPanel);
            this.Name = "ShippingBatchGridCargoForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "ShippingBatchGridCargoForm";
            this.aCommandPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Payment version of the cargo form. It has no row-edit handlers and restores saved column
    /// widths after loading.
    /// </summary>
    public class ShippingBatchGridPaymentForm : Form
    {
        private Panel aCommandPanel;
        private Button aSearch;
        private Button aReset;
        private Button aSave;
        private Button aClose;
        private Label aFooterLabel;
        private ShippingTranPaymentGrid aShippingTranPaymentGrid;

        public event EventHandler SaveClicked = delegate { };
        public event EventHandler CloseClicked = delegate { };

        private System.ComponentModel.IContainer components = null;

        public ShippingBatchGridPaymentForm()
        {
            InitializeComponent();

            aShippingTranPaymentGrid.InitGrid();
            aShippingTranPaymentGrid.InitData();
            // InitGrid and InitData run before the first LoadData(-1).
            aShippingTranPaymentGrid.LoadData(-1);

            // Reads every Settings row whose SET_Key begins with colwidth_.
            DataTable dt = Common.DBController.Fill(String.Format("select * from [Settings] where SET_Key like 'colwidth_%'"));
            DataView dataview = new DataView(dt);
            
            // Applies the stored widths to the grid's main view under the shipping_payment key;
            // the grid must already be built at this point.
            Common.LoadColumnWidth(aShippingTranPaymentGrid.GetMainView(), "shipping_payment", dataview, false);
        }

        public string FooterLabel
        {
            get { return aFooterLabel.Text; }
            set { aFooterLabel.Text = value; }
        }

        /// <summary>
        /// Returns the payment grid's own save result for the given auto ID.
        /// </summary>
        public bool SaveData(long pAutoID)
        {
            return aShippingTranPaymentGrid.SaveData(pAutoID);
        }

        private void aReset_Click(object sender, EventArgs e)
        {
            if (Common.ShowMessage("是否確定重設？", EvlaViaCore.General.Message.MessageType.Question) == DialogResult.OK)
            {
                // Confirmed reset reloads the grid the same way the constructor does.
                aShippingTranPaymentGrid.LoadData(-1);
            }
        }

        private void aSave_Click(object sender, EventArgs e)
        {
            SaveClicked(this, new EventArgs());
        }

        private void aClose_Click(object sender, EventArgs e)
        {
            CloseClicked(this, new EventArgs());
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
            this.aSearch = new Button();
            this.aReset = new Button();
            this.aFooterLabel = new Label();
            this.aSave = new Button();
            this.aClose = new Button();
            this.aShippingTranPaymentGrid = new ShippingTranPaymentGrid();
            this.aCommandPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // aCommandPanel
            // 
            this.aCommandPanel.Controls.Add(this.aSearch);
            this.aCommandPanel.Controls.Add(this.aReset);
            this.aCommandPanel.Controls.Add(this.aSave);
            this.aCommandPanel.Controls.Add(this.aClose);
            this.aCommandPanel.Controls.Add(this.aFooterLabel);
            this.aCommandPanel.Dock = DockStyle.Bottom;
            this.aCommandPanel.Location = new Point(0, 452);
            this.aCommandPanel.Margin = new Padding(4);
            this.aCommandPanel.Name = "aCommandPanel";
            this.aCommandPanel.Size = new Size(892, 48);
            this.aCommandPanel.TabIndex = 1;
            // 
            // aSearch
            // 
            this.aSearch.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.aSearch.Font = new Font("Microsoft JhengHei UI", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(136)));
            this.aSearch.Location = new Point(653, 7);
            this.aSearch.Name = "aSearch";
            this.aSearch.Size = new Size(75, 32);
            this.aSearch.TabIndex = 3;
            this.aSearch.Text = "搜尋";
            this.aSearch.UseVisualStyleBackColor = true;
            this.aSearch.Visible = false;
            // 
            // aReset
            // 
            this.aReset.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.aReset.Font = new Font("Microsoft JhengHei UI", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(136)));
            this.aReset.Location = new Point(621, 7);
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
            this.aFooterLabel.Size = new Size(615, 48);
            this.aFooterLabel.TabIndex = 1;
            this.aFooterLabel.Text = "-";
            this.aFooterLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // aSave
            // 
            this.aSave.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.aSave.Font = new Font("Microsoft JhengHei UI", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(136)));
            this.aSave.Location = new Point(734, 7);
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
            this.aClose.Location = new Point(815, 7);
            this.aClose.Name = "aClose";
            this.aClose.Size = new Size(75, 32);
            this.aClose.TabIndex = 2;
            this.aClose.Text = "取消";
            this.aClose.UseVisualStyleBackColor = true;
            this.aClose.Click += new EventHandler(this.aClose_Click);
            // 
            // aShippingTranPaymentGrid
            // 
            this.aShippingTranPaymentGrid.Dock = DockStyle.Fill;
            this.aShippingTranPaymentGrid.Font = new Font("Microsoft JhengHei UI", 12F);
            this.aShippingTranPaymentGrid.Location = new Point(0, 0);
            this.aShippingTranPaymentGrid.Margin = new Padding(5, 5, 5, 5);
            this.aShippingTranPaymentGrid.Name = "aShippingTranPaymentGrid";
            this.aShippingTranPaymentGrid.Size = new Size(892, 452);
            this.aShippingTranPaymentGrid.TabIndex = 2;
            // 
            // ShippingBatchGridPaymentForm
            // 
            this.AutoScaleDimensions = new SizeF(8F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(892, 500);
            this.Controls.Add(this.aShippingTranPaymentGrid);
            this.Controls.Add(this.aCommandPanel);
            this.Font = new Font("Microsoft JhengHei UI", 9.75F);
            this.Margin = new Padding(4, 4, 4, 4);
            this.MinimizeBox = false;
            this.Name = "ShippingBatchGridPaymentForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "ShippingBatchGridPaymentForm";
            this.aCommandPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
