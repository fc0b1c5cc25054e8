/*
 * A WinForms user control for editing an ordered list of named text templates: the left pane lists
 * ListSetting items with add, delete, up and down buttons, and the right pane edits the selected
 * item's caption and content. LoadData reads up to 20 caption/content pairs from settings under a
 * key prefix, and SaveData writes the list back in its current order. Changing the selection
 * copies the item into the text boxes, and editing the text boxes copies the text back into the
 * selected item. The Loading flag keeps the first copy from setting off the second.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EvlaViaCore.General;

namespace rental.General
{
    /// <summary>
    /// 對談內容字串模版設定
    /// </summary>
    public class MappingListSetting : UserControl
    {
        private DevExpress.XtraEditors.SplitContainerControl aMainSplit;
        private DevExpress.XtraEditors.PanelControl aCommandPanel;
        private DevExpress.XtraEditors.ListBoxControl aMainList;
        private DevExpress.XtraEditors.SimpleButton aDown;
        private DevExpress.XtraEditors.SimpleButton aUp;
        private DevExpress.XtraEditors.SimpleButton aDelete;
        private DevExpress.XtraEditors.SimpleButton aAdd;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox aContent;
        private System.Windows.Forms.TextBox aCaption;
        private System.ComponentModel.IContainer components = null;

        public MappingListSetting()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 設定檔項目
        /// </summary>
        public class ListSetting : EventArgs
        {
            /// <summary>
            /// 名稱
            /// </summary>
            public string Caption = "";

            /// <summary>
            /// 內容
            /// </summary>
            public string Content = "";

            /// <summary>
            /// 是否呈現內容（非內容欄位最大化）
            /// </summary>
            public bool ShowContent = false;

            /// <summary>
            /// Gives the item's display text. With ShowContent on, Caption "Hi" and Content "Hello"
            /// show as "Hello [Hi]"; otherwise only "Hi" is shown.
            /// </summary>
            public override string ToString()
            {
                if (ShowContent)
                    return string.Format("{0} [{1}]", Content, Caption);
                else
                    return Caption;
            }
        }

        /// <summary>
        /// 載入資料
        /// </summary>
        /// <param name="pKey"></param>
        public void LoadData(string pKey)
        {
            // Reads slots 1 to 20. With pKey "tpl", slot 3 reads "tpl_3_caption" and
            // "tpl_3_content". Slots with an empty caption are skipped, so gaps close up and an
            // item whose caption was cleared is not loaded.
            for (int i = 1; i <= 20; i++)
            {
                string key2 = string.Format("{0}_{1}", pKey, i.ToString());
                string caption = Common.GetSetting(key2 + "_caption", "");
                string content = Common.GetSetting(key2 + "_content", "");
                if (!string.IsNullOrEmpty(caption))
                    AddListing(caption, content);
            }
        }

        /// <summary>
        /// 儲存資料
        /// </summary>
        /// <param name="pKey"></param>
        public void SaveData(string pKey)
        {
            // idx only advances for real ListSetting items, so saved slots run from 1 with no
            // gaps.
            int idx = 1;
            foreach (object o in aMainList.Items)
            {
                ListSetting item = o as ListSetting;
                if (item != null)
                {
                    string key2 = string.Format("{0}_{1}", pKey, idx++);
                    Common.SetSetting(key2 + "_caption", item.Caption);
                    Common.SetSetting(key2 + "_content", item.Content);
                }
            }
            // Blanks every slot after the last saved one. If 5 items were saved before and 3 now,
            // slots 4 to 20 get empty captions, which LoadData skips, so deleted items do not come
            // back.
            for (int i = idx; i <= 20; i++)
            {
                string key2 = string.Format("{0}_{1}", pKey, i);
                Common.SetSetting(key2 + "_caption", "");
                Common.SetSetting(key2 + "_content", "");
            }
        }

        /// <summary>
        /// 增加文字到內容欄位中（最後一行）
        /// </summary>
        /// <param name="pMessage"></param>
        public void AddToContent(string pMessage)
        {
            // Appending fires TextChanged, so the text also lands in the selected item's Content
            // unless Loading is set.
            aContent.Text += pMessage + "\r\n";
        }

        /// <summary>
        /// 增加選項
        /// </summary>
        /// <param name="pCaption"></param>
        /// <param name="pContent"></param>
        /// <returns></returns>
        public ListSetting AddListing(string pCaption, string pContent)
        {
            // The new item is not selected; callers pick it themselves.
            ListSetting item = new ListSetting() { Caption = pCaption, Content = pContent };
            aMainList.Items.Add(item);
            return item;
        }

        private void aAdd_Click(object sender, EventArgs e)
        {
            // LoadData and SaveData keep 20 slots, so a 21st item would not come back.
            if (aMainList.Items.Count >= 20)
            {
                Common.ShowMessage("最多只可設定 20 個項目！", EvlaViaCore.General.Message.MessageType.Exclamation);
                return;
            }
            AddListing("新項目", "");
            // Selecting the new last item raises SelectedIndexChanged, which fills the editors
            // with its caption.
            aMainList.SelectedIndex = aMainList.Items.Count - 1;
        }

        private void aDelete_Click(object sender, EventArgs e)
        {
            if (aMainList.SelectedItem != null)
                if (Common.ShowMessage("是否確定刪除？", EvlaViaCore.General.Message.MessageType.OKCancel) == DialogResult.OK)
                {
                    aMainList.Items.Remove(aMainList.SelectedItem);
                    // After removal the selection may change or become empty, so the editors are
                    // reloaded or cleared.
                    RefeshItem();
                }
        }

        /// <summary>
        /// 刷新項目資料（
        /// </summary>
        public void RefeshItem()
        {
            // Each Text assignment below fires OnTextChanged. Without the flag, setting aCaption
            // first would write the new caption together with the previous item's still-shown
            // content into the newly selected item.
            Loading = true;
            if (aMainList.SelectedItem != null)
            {
                ListSetting item = aMainList.SelectedItem as ListSetting;
                if (item != null)
                {
                    aCaption.Text = item.Caption;
                    aContent.Text = item.Content;
                }
            }
            else
            {
                aCaption.Text = "";
                aContent.Text = "";
            }
            Loading = false;
        }

        /// <summary>
        /// 是否正在載入資料
        /// </summary>
        public bool Loading = false;

        private void aMainList_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefeshItem();
        }

        private void aUp_Click(object sender, EventArgs e)
        {
            if (aMainList.Items.Count < 2)
                return;
            object item = aMainList.SelectedItem;
            // With nothing selected, IndexOf gives -1, index becomes -2, and nothing moves.
            int index = aMainList.Items.IndexOf(item) - 1;
            if (index >= 0)
            {
                aMainList.Items.Remove(item);
                aMainList.Items.Insert(index, item);
                // Reselecting the moved item keeps it highlighted and refreshes the editors.
                aMainList.SelectedIndex = index;
            }
        }

        private void aDown_Click(object sender, EventArgs e)
        {
            if (aMainList.Items.Count < 2)
                return;
            object item = aMainList.SelectedItem;
            int index = aMainList.Items.IndexOf(item) + 1;
            // Stops at the last position, so the last item cannot move further down.
            if (index <= (aMainList.Items.Count - 1))
            {
                aMainList.Items.Remove(item);
                aMainList.Items.Insert(index, item);
                aMainList.SelectedIndex = index;
            }
        }

        /// <summary>
        /// Shared TextChanged handler for both text boxes. It always writes both fields, so editing
        /// either box stores the full current pair.
        /// </summary>
        private void OnTextChanged(object sender, EventArgs e)
        {
            if (Loading)
                return;
            ListSetting item = aMainList.SelectedItem as ListSetting;
            if (item != null)
            {
                // Wraps the change in BeginUpdate/EndUpdate so the list redraws the item with its
                // new caption.
                aMainList.BeginUpdate();
                item.Caption = aCaption.Text;
                item.Content = aContent.Text;
                aMainList.EndUpdate();
            }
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
        /// Lays out a split view with the list and the 44-pixel button strip on the left, and the
        /// caption and multiline content boxes on the right. Both boxes are wired to OnTextChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.aMainSplit = new DevExpress.XtraEditors.SplitContainerControl();
            this.aMainList = new DevExpress.XtraEditors.ListBoxControl();
            this.aCommandPanel = new DevExpress.XtraEditors.PanelControl();
            this.aDelete = new DevExpress.XtraEditors.SimpleButton();
            this.aAdd = new DevExpress.XtraEditors.SimpleButton();
            this.aDown = new DevExpress.XtraEditors.SimpleButton();
            this.aUp = new DevExpress.XtraEditors.SimpleButton();
            this.aCaption = new System.Windows.Forms.TextBox();
            this.aContent = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.aMainSplit)).BeginInit();
            this.aMainSplit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aMainList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aCommandPanel)).BeginInit();
            this.aCommandPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // aMainSplit
            // 
            this.aMainSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aMainSplit.Location = new System.Drawing.Point(0, 0);
            this.aMainSplit.Name = "aMainSplit";
            this.aMainSplit.Panel1.Controls.Add(this.aMainList);
            this.aMainSplit.Panel1.Controls.Add(this.aCommandPanel);
            this.aMainSplit.Panel1.MinSize = 200;
            this.aMainSplit.Panel1.Padding = new System.Windows.Forms.Padding(5, 5, 5, 0);
            this.aMainSplit.Panel1.Text = "Panel1";
            this.aMainSplit.Panel2.Controls.Add(this.label2);
            this.aMainSplit.Panel2.Controls.Add(this.label1);
            this.aMainSplit.Panel2.Controls.Add(this.aContent);
            this.aMainSplit.Panel2.Controls.Add(this.aCaption);
            this.aMainSplit.Panel2.MinSize = 100;
            this.aMainSplit.Panel2.Text = "Panel2";
            this.aMainSplit.Size = new System.Drawing.Size(609, 374);
            this.aMainSplit.SplitterPosition = 216;
            this.aMainSplit.TabIndex = 0;
            this.aMainSplit.Text = "splitContainerControl1";
            // 
            // aMainList
            // 
            this.aMainList.Appearance.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9.75F);
            this.aMainList.Appearance.Options.UseFont = true;
            this.aMainList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aMainList.Location = new System.Drawing.Point(5, 5);
            this.aMainList.Name = "aMainList";
            this.aMainList.Size = new System.Drawing.Size(206, 325);
            this.aMainList.TabIndex = 0;
            this.aMainList.SelectedIndexChanged += new System.EventHandler(this.aMainList_SelectedIndexChanged);
            // 
            // aCommandPanel
            // 
            this.aCommandPanel.Appearance.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9.75F);
            this.aCommandPanel.Appearance.Options.UseFont = true;
            this.aCommandPanel.Controls.Add(this.aDown);
            this.aCommandPanel.Controls.Add(this.aUp);
            this.aCommandPanel.Controls.Add(this.aDelete);
            this.aCommandPanel.Controls.Add(this.aAdd);
            this.aCommandPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.aCommandPanel.Location = new System.Drawing.Point(5, 330);
            this.aCommandPanel.Name = "aCommandPanel";
            this.aCommandPanel.Size = new System.Drawing.Size(206, 44);
            this.aCommandPanel.TabIndex = 1;
            // 
            // aDelete
            // 
            this.aDelete.Appearance.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9.75F);
            this.aDelete.Appearance.Options.UseFont = true;
            this.aDelete.Location = new System.Drawing.Point(59, 5);
            this.aDelete.Name = "aDelete";
            this.aDelete.Size = new System.Drawing.Size(48, 33);
            this.aDelete.TabIndex = 1;
            this.aDelete.Text = "刪除";
            this.aDelete.Click += new System.EventHandler(this.aDelete_Click);
            // 
            // aAdd
            // 
            this.aAdd.Appearance.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9.75F);
            this.aAdd.Appearance.Options.UseFont = true;
            this.aAdd.Location = new System.Drawing.Point(5, 5);
            this.aAdd.Name = "aAdd";
            this.aAdd.Size = new System.Drawing.Size(48, 33);
            this.aAdd.TabIndex = 0;
            this.aAdd.Text = "新增";
            this.aAdd.Click += new System.EventHandler(this.aAdd_Click);
            // 
            // aDown
            // 
            this.aDown.Appearance.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9.75F);
            this.aDown.Appearance.Options.UseFont = true;
            this.aDown.Image = global::rental.Properties.Resources.down1;
            this.aDown.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopLeft;
            this.aDown.Location = new System.Drawing.Point(160, 5);
            this.aDown.Name = "aDown";
            this.aDown.Size = new System.Drawing.Size(37, 33);
            this.aDown.TabIndex = 3;
            this.aDown.Text = "v";
            this.aDown.Click += new System.EventHandler(this.aDown_Click);
            // 
            // aUp
            // 
            this.aUp.Appearance.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9.75F);
            this.aUp.Appearance.Options.UseFont = true;
            this.aUp.Image = global::rental.Properties.Resources.up1;
            this.aUp.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopLeft;
            this.aUp.Location = new System.Drawing.Point(117, 5);
            this.aUp.Name = "aUp";
            this.aUp.Size = new System.Drawing.Size(37, 33);
            this.aUp.TabIndex = 2;
            this.aUp.Click += new System.EventHandler(this.aUp_Click);
            // 
            // aCaption
            // 
            this.aCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.aCaption.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9.75F);
            this.aCaption.Location = new System.Drawing.Point(4, 23);
            this.aCaption.Name = "aCaption";
            this.aCaption.Size = new System.Drawing.Size(373, 24);
            this.aCaption.TabIndex = 0;
            this.aCaption.TextChanged += new System.EventHandler(this.OnTextChanged);
            // 
            // aContent
            // 
            this.aContent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.aContent.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9.75F);
            this.aContent.Location = new System.Drawing.Point(4, 73);
            this.aContent.Multiline = true;
            this.aContent.Name = "aContent";
            this.aContent.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.aContent.Size = new System.Drawing.Size(373, 297);
            this.aContent.TabIndex = 1;
            this.aContent.WordWrap = false;
            this.aContent.TextChanged += new System.EventHandler(this.OnTextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9.75F);
            this.label1.Location = new System.Drawing.Point(4, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 17);
            this.label1.TabIndex = 2;
            this.label1.Text = "名稱";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9.75F);
            this.label2.Location = new System.Drawing.Point(4, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(34, 17);
            this.label2.TabIndex = 3;
            this.label2.Text = "內容";
            // 
            // MappingListSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.aMainSplit);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9.75F);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "MappingListSetting";
            this.Size = new System.Drawing.Size(609, 374);
            ((System.ComponentModel.ISupportInitialize)(this.aMainSplit)).EndInit();
            this.aMainSplit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.aMainList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aCommandPanel)).EndInit();
            this.aCommandPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
