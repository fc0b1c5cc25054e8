/*
 * Backs the settings dialog with typed properties over its editors: the loader writes values in
 * and reads them back after the dialog returns OK. Combo properties map stored _auto_id values and
 * printer names to combo selections. Every such setter calls LoadComboLists first, so the lists
 * fill on the first set or in OnLoad, whichever comes first. Loading must stay true while values
 * are pushed in; otherwise OnCheckCOA would clear stored accounts that happen to repeat. OnLoad
 * also sets up the numbering rows and the listing editors. The dialog ends through DialogResult:
 * OK means save, and Cancel or a plain close means discard.
 */
namespace rental.General
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Windows.Forms;
    using rental.Master;

    /// <summary>
    /// The code half of the settings dialog: the values SystemSetupForm loads and saves, the combo
    /// lists (printers, chart of accounts, accounts), the listing page and the event handlers that
    /// InitializeComponent wires.
    /// </summary>
    public partial class SettingsForm
    {
        /// <summary>
        /// One combo entry: an _auto_id with its text.
        /// </summary>
        private class ComboItem
        {
            /// <summary>
            /// The database key; -1 marks the blank "not set" entry added by GetComboItemList.
            /// </summary>
            public long ID;
            public string Text;

            /// <summary>
            /// ComboBox shows each item's ToString, so the list displays Text.
            /// </summary>
            public override string ToString()
            {
                return Text;
            }
        }

        /// <summary>
        /// Property setters call LoadComboLists again and again. This flag stops a rebuild, which
        /// would clear the selections already made.
        /// </summary>
        private bool _ListLoaded = false;
        /// <summary>
        /// Holds the keys of the three group rows in display order. SetGroupData fills it, and
        /// GetGroupData writes the edits back under the same keys.
        /// </summary>
        private List<long> _GroupKeyList = new List<long>();

        /// <summary>
        /// True while SystemSetupForm fills the values, so the change handlers stay quiet.
        /// </summary>
        public bool Loading { get; set; } = false;

        #region Combo lists

        /// <summary>
        /// Fills the printer, chart-of-account and account combos once, before the first value is
        /// set into them.
        /// </summary>
        private void LoadComboLists()
        {
            if (_ListLoaded) return;
            _ListLoaded = true;

            foreach (ComboBox _Combo in new ComboBox[] { aGeneralPrinter, aReportPrinter, aLicensePrinter })
            {
                _Combo.Items.Clear();
                // The empty first entry stands for "no printer" and matches the empty string that
                // SetPrinter and GetPrinter use for unset.
                _Combo.Items.Add("");
                try
                {
                    // Errors while enumerating are swallowed, so the dialog still opens with
                    // whatever entries were added before the failure.
                    foreach (string _Printer in PrinterSettings.InstalledPrinters)
                    {
                        _Combo.Items.Add(_Printer);
                    }
                }
                catch (Exception)
                {
                    // No printing system: only the stored name (if any) can be kept.
                }
            }

            // Queried once and added to all twelve chart-of-account combos, so each combo holds
            // the same ComboItem objects with the blank -1 entry first.
            List<ComboItem> _COAList = GetComboItemList("select _auto_id, coa_name as item_name from ChartOfAccount order by coa_name");
            foreach (ComboBox _Combo in new ComboBox[] { aCOAMortgage, aCOAMortgageInterest, aCOALand, aCOARate, aCOAFee,
                aCOAInsurance, aCOAWater, aCOAElectric, aCOAProfitLoss, aCOARetainedProfitLoss, aCOAReportSumOthers, aCOAReportSumMaintenance })
            {
                _Combo.Items.Clear();
                _Combo.Items.AddRange(_COAList.ToArray());
            }

            // Uses the same pattern for the six account combos (daily, monthly and yearly, plain
            // and deposit), filled from the Account table.
            List<ComboItem> _AccountList = GetComboItemList("select _auto_id, acc_name as item_name from Account order by acc_name");
            foreach (ComboBox _Combo in new ComboBox[] { aDailyAccount, aMonthlyAccount, aYearlyAccount,
                aDailyAccountDeposit, aMonthlyAccountDeposit, aYearlyAccountDeposit })
            {
                _Combo.Items.Clear();
                _Combo.Items.AddRange(_AccountList.ToArray());
            }
        }

        /// <summary>
        /// The rows of pSql (_auto_id, item_name), after an empty entry with id -1 (not set).
        /// </summary>
        private static List<ComboItem> GetComboItemList(string pSql)
        {
            List<ComboItem> _Result = new List<ComboItem>();
            // The -1 entry lets a setting be cleared. GetComboID returns the same -1 for it as it
            // does when nothing is selected.
            _Result.Add(new ComboItem() { ID = -1, Text = "" });
            foreach (DataRow _Row in Common.DBController.Fill(pSql).Rows)
            {
                // item_name is the column alias each caller puts in its SQL. A DBNull name becomes
                // an empty string, because DBNull.ToString returns an empty string.
                _Result.Add(new ComboItem() { ID = Convert.ToInt64(_Row["_auto_id"]), Text = _Row["item_name"].ToString() });
            }
            return _Result;
        }

        private long GetComboID(ComboBox pCombo)
        {
            ComboItem _Item = pCombo.SelectedItem as ComboItem;
            // Also gives -1 when the selection is not a ComboItem. Callers treat -1 as not set,
            // and OnCheckCOA treats any value of 0 or less as not set.
            return _Item == null ? -1 : _Item.ID;
        }

        private void SetComboID(ComboBox pCombo, long pID)
        {
            LoadComboLists();
            // Cleared first, so an ID missing from the list (for example a removed account) leaves
            // the combo empty instead of keeping the previous choice; GetComboID then reads -1.
            pCombo.SelectedIndex = -1;
            foreach (object _Item in pCombo.Items)
            {
                ComboItem _ComboItem = _Item as ComboItem;
                // The first item with a matching ID is selected, and passing -1 selects the blank
                // entry.
                if (_ComboItem != null && _ComboItem.ID == pID)
                {
                    pCombo.SelectedItem = _Item;
                    break;
                }
            }
        }

        private void SetPrinter(ComboBox pCombo, string pPrinter)
        {
            LoadComboLists();
            // Null is treated as the blank entry added in LoadComboLists.
            string _Printer = pPrinter ?? "";
            // A stored printer that is not installed here stays selectable, so saving keeps it.
            if (!pCombo.Items.Contains(_Printer)) pCombo.Items.Add(_Printer);
            pCombo.SelectedItem = _Printer;
        }

        private static string GetPrinter(ComboBox pCombo)
        {
            // Both the blank entry and no selection give an empty string, so an unset printer
            // round-trips as "".
            return pCombo.SelectedItem == null ? "" : pCombo.SelectedItem.ToString();
        }

        private static Color GetColor(DevExpress.XtraEditors.ColorPickEdit pEdit)
        {
            return pEdit.Color;
        }

        #endregion

        #region General page

        /// <summary>
        /// A folder path, typed by the user or picked through aImageBrowse_Click.
        /// </summary>
        public string ImagePath
        {
            get { return aImagePath.Text; }
            set { aImagePath.Text = value; }
        }

        public decimal YearBefore
        {
            get { return aYearBefore.GetValue(); }
            // The value is rounded to a whole number as text before it reaches the editor, so 2.6
            // would show as 3.
            set { aYearBefore.SetValue(value.ToString("f0"), "f0"); }
        }

        public decimal YearAfter
        {
            get { return aYearAfter.GetValue(); }
            set { aYearAfter.SetValue(value.ToString("f0"), "f0"); }
        }

        /// <summary>
        /// Maps slots 1 to 3 to their controls. Any other slot gives null, which makes
        /// SetNextNumber do nothing and GetNextNumber return an empty string.
        /// </summary>
        private NextNumberControl GetNextNumberControl(int pSlot)
        {
            switch (pSlot)
            {
                case 1: return aNextNumber1;
                case 2: return aNextNumber2;
                case 3: return aNextNumber3;
            }
            return null;
        }

        /// <summary>
        /// Slots 1 to 3 are the invoice number sequences.
        /// </summary>
        public void SetNextNumber(int pSlot, string pNumber)
        {
            NextNumberControl _Control = GetNextNumberControl(pSlot);
            if (_Control != null) _Control.Number = pNumber;
        }

        public string GetNextNumber(int pSlot)
        {
            NextNumberControl _Control = GetNextNumberControl(pSlot);
            return _Control == null ? "" : _Control.Number;
        }

        /// <summary>
        /// There is no setter, so this checkbox is never restored from stored settings; it only
        /// reports whether the user unlocked the numbering group.
        /// </summary>
        public bool GetChangeNextNumber()
        {
            return aChangeNextNumber.Checked;
        }

        /// <summary>
        /// These return only the number text. The prefixes set in OnLoad are separate labels and
        /// are never part of the stored value.
        /// </summary>
        public string ContractNextNumber
        {
            get { return aContractNextNumber.Number; }
            set { aContractNextNumber.Number = value; }
        }

        public string CustomerNextNumber
        {
            get { return aCustomerNextNumber.Number; }
            set { aCustomerNextNumber.Number = value; }
        }

        public string ProductNextNumber
        {
            get { return aProductNextNumber.Number; }
            set { aProductNextNumber.Number = value; }
        }

        /// <summary>
        /// Colour properties read and write the pickers directly, with no conversion or default
        /// applied here.
        /// </summary>
        public Color PayInForeColor { get { return GetColor(aPayInForeColor); } set { aPayInForeColor.Color = value; } }
        public Color PayInBackColor { get { return GetColor(aPayInBackColor); } set { aPayInBackColor.Color = value; } }
        public Color PayOutForeColor { get { return GetColor(aPayOutForeColor); } set { aPayOutForeColor.Color = value; } }
        public Color PayOutBackColor { get { return GetColor(aPayOutBackColor); } set { aPayOutBackColor.Color = value; } }

        public decimal PoundValue
        {
            get { return aPoundValue.GetValue(); }
            // Unlike the year fields, the value is passed unrounded. The format given allows up to
            // seven decimal places, so 1.50 would read as 1.5.
            set { aPoundValue.SetValue(value.ToString(), "0.#######"); }
        }

        public string FileServerURL
        {
            get { return aFileServerURL.Text; }
            set { aFileServerURL.Text = value; }
        }

        /// <summary>
        /// Independent of FileServerURL: clearing the checkbox keeps the URL text.
        /// </summary>
        public bool UseFileServer
        {
            get { return aUseFileServer.Checked; }
            set { aUseFileServer.Checked = value; }
        }

        #endregion

        #region Floor plan page

        public Color ColorRent { get { return GetColor(aColorRent); } set { aColorRent.Color = value; } }
        public Color ColorPaidRent { get { return GetColor(aColorPaidRent); } set { aColorPaidRent.Color = value; } }
        public Color ColorMainHeaderFore { get { return GetColor(aColorMainHeaderFore); } set { aColorMainHeaderFore.Color = value; } }
        public Color ColorMainHeaderBack { get { return GetColor(aColorMainHeaderBack); } set { aColorMainHeaderBack.Color = value; } }
        public Color ReserveForeColor { get { return GetColor(aReserveForeColor); } set { aReserveForeColor.Color = value; } }
        public Color ReserveBackColor { get { return GetColor(aReserveBackColor); } set { aReserveBackColor.Color = value; } }

        /// <summary>
        /// Each property holds an Account._auto_id. Setting an ID that is not in the list leaves
        /// the combo empty, and reading it back then gives -1.
        /// </summary>
        public long DailyAccount { get { return GetComboID(aDailyAccount); } set { SetComboID(aDailyAccount, value); } }
        public long MonthlyAccount { get { return GetComboID(aMonthlyAccount); } set { SetComboID(aMonthlyAccount, value); } }
        public long YearlyAccount { get { return GetComboID(aYearlyAccount); } set { SetComboID(aYearlyAccount, value); } }
        public long DailyAccountDeposit { get { return GetComboID(aDailyAccountDeposit); } set { SetComboID(aDailyAccountDeposit, value); } }
        public long MonthlyAccountDeposit { get { return GetComboID(aMonthlyAccountDeposit); } set { SetComboID(aMonthlyAccountDeposit, value); } }
        public long YearlyAccountDeposit { get { return GetComboID(aYearlyAccountDeposit); } set { SetComboID(aYearlyAccountDeposit, value); } }

        #endregion

        #region Contract, link and print pages

        /// <summary>
        /// Plain text passthroughs: the getters return the editor text exactly, with nothing
        /// trimmed or checked.
        /// </summary>
        public string ContractRemark { get { return aContractRemark.Text; } set { aContractRemark.Text = value; } }
        public string ContractPayable1 { get { return aContractPayable1.Text; } set { aContractPayable1.Text = value; } }
        public string ContractPayable2 { get { return aContractPayable2.Text; } set { aContractPayable2.Text = value; } }
        public string ContractAccount1 { get { return aContractAccount1.Text; } set { aContractAccount1.Text = value; } }
        public string ContractAccount2 { get { return aContractAccount2.Text; } set { aContractAccount2.Text = value; } }
        public string ContractBank1 { get { return aContractBank1.Text; } set { aContractBank1.Text = value; } }
        public string ContractBank2 { get { return aContractBank2.Text; } set { aContractBank2.Text = value; } }
        public string ContractLeftFooter { get { return aContractLeftFooter.Text; } set { aContractLeftFooter.Text = value; } }
        public string ContractRightFooter { get { return aContractRightFooter.Text; } set { aContractRightFooter.Text = value; } }
        public string ContractFooterNote { get { return aContractFooterNote.Text; } set { aContractFooterNote.Text = value; } }
        public string InvoiceRemark { get { return aInvoiceRemark.Text; } set { aInvoiceRemark.Text = value; } }
        public string InvoiceRemark2 { get { return aInvoiceRemark2.Text; } set { aInvoiceRemark2.Text = value; } }
        public string DepositRemark { get { return aDepositRemark.Text; } set { aDepositRemark.Text = value; } }
        public string ReceptCompanyName { get { return aReceptCompanyName.Text; } set { aReceptCompanyName.Text = value; } }

        public string SMSLink { get { return aSMSLink.Text; } set { aSMSLink.Text = value; } }
        public string WebClientLink { get { return aWebClientLink.Text; } set { aWebClientLink.Text = value; } }
        public string SMSReceipt { get { return aSMSReceipt.Text; } set { aSMSReceipt.Text = value; } }
        public string SMSNotice { get { return aSMSNotice.Text; } set { aSMSNotice.Text = value; } }

        /// <summary>
        /// A set name comes back unchanged unless the user picks another entry, even when that
        /// printer is not installed on this machine.
        /// </summary>
        public string GeneralPrinter { get { return GetPrinter(aGeneralPrinter); } set { SetPrinter(aGeneralPrinter, value); } }
        public string ReportPrinter { get { return GetPrinter(aReportPrinter); } set { SetPrinter(aReportPrinter, value); } }
        public string LicensePrinter { get { return GetPrinter(aLicensePrinter); } set { SetPrinter(aLicensePrinter, value); } }
        public string TranReportNote { get { return aTranReportNote.Text; } set { aTranReportNote.Text = value; } }
        public string ReceiptFooter { get { return aReceiptFooter.Text; } set { aReceiptFooter.Text = value; } }
        public string DebitNoteFooter { get { return aDebitNoteFooter.Text; } set { aDebitNoteFooter.Text = value; } }
        public string DebitNoteDetails { get { return aDebitNoteDetails.Text; } set { aDebitNoteDetails.Text = value; } }

        /// <summary>
        /// The path to an external program, typed by the user or picked in
        /// aBrowseReportDesigner_Click.
        /// </summary>
        public string ReportDesigner { get { return aReportDesigner.Text; } set { aReportDesigner.Text = value; } }

        #endregion

        #region Accounting pages

        /// <summary>
        /// The first three AccountGroup rows (deposit, rent, management fee), in key order.
        /// </summary>
        public void SetGroupData(Dictionary<long, Tuple<string, string>> pGroups)
        {
            // Sorted ascending, so the lowest keys fill rows 1 to 3. For example, keys 7, 2, 5 and
            // 9 give rows 2, 5 and 7, and key 9 is dropped.
            _GroupKeyList = new List<long>(pGroups.Keys);
            _GroupKeyList.Sort();
            // Dropped keys never reach GetGroupData and are not saved back. With fewer than three
            // keys, the unused text boxes keep whatever text they already had.
            if (_GroupKeyList.Count > 3) _GroupKeyList.RemoveRange(3, _GroupKeyList.Count - 3);
            TextBox[] _Codes = new TextBox[] { aGroupCode1, aGroupCode2, aGroupCode3 };
            TextBox[] _Names = new TextBox[] { aGroupName1, aGroupName2, aGroupName3 };
            for (int i = 0; i < _GroupKeyList.Count; i++)
            {
                _Codes[i].Text = pGroups[_GroupKeyList[i]].Item1;
                _Names[i].Text = pGroups[_GroupKeyList[i]].Item2;
            }
        }

        /// <summary>
        /// The edited groups under the keys SetGroupData got; empty when it was never called.
        /// </summary>
        public Dictionary<long, Tuple<string, string>> GetGroupData()
        {
            Dictionary<long, Tuple<string, string>> _Result = new Dictionary<long, Tuple<string, string>>();
            TextBox[] _Codes = new TextBox[] { aGroupCode1, aGroupCode2, aGroupCode3 };
            TextBox[] _Names = new TextBox[] { aGroupName1, aGroupName2, aGroupName3 };
            // Only the remembered keys are returned, so text typed into an unused row is
            // discarded.
            for (int i = 0; i < _GroupKeyList.Count; i++)
            {
                _Result[_GroupKeyList[i]] = new Tuple<string, string>(_Codes[i].Text, _Names[i].Text);
            }
            return _Result;
        }

        public string GroupBalanceCode { get { return aGroupBalanceCode.Text; } set { aGroupBalanceCode.Text = value; } }
        public string GroupBalanceName { get { return aGroupBalanceName.Text; } set { aGroupBalanceName.Text = value; } }

        /// <summary>
        /// The first eight of these are the set OnCheckCOA keeps unique; the profit/loss and
        /// report-summary accounts may repeat.
        /// </summary>
        public long COAMortgage { get { return GetComboID(aCOAMortgage); } set { SetComboID(aCOAMortgage, value); } }
        public long COAMortgageInterest { get { return GetComboID(aCOAMortgageInterest); } set { SetComboID(aCOAMortgageInterest, value); } }
        public long COALand { get { return GetComboID(aCOALand); } set { SetComboID(aCOALand, value); } }
        public long COARate { get { return GetComboID(aCOARate); } set { SetComboID(aCOARate, value); } }
        public long COAFee { get { return GetComboID(aCOAFee); } set { SetComboID(aCOAFee, value); } }
        public long COAInsurance { get { return GetComboID(aCOAInsurance); } set { SetComboID(aCOAInsurance, value); } }
        public long COAWater { get { return GetComboID(aCOAWater); } set { SetComboID(aCOAWater, value); } }
        public long COAElectric { get { return GetComboID(aCOAElectric); } set { SetComboID(aCOAElectric, value); } }
        public long COAProfitLoss { get { return GetComboID(aCOAProfitLoss); } set { SetComboID(aCOAProfitLoss, value); } }
        public long COARetainedProfitLoss { get { return GetComboID(aCOARetainedProfitLoss); } set { SetComboID(aCOARetainedProfitLoss, value); } }
        public long ReportSumCOAOthers { get { return GetComboID(aCOAReportSumOthers); } set { SetComboID(aCOAReportSumOthers, value); } }
        public long ReportSumCOAMaintenance { get { return GetComboID(aCOAReportSumMaintenance); } set { SetComboID(aCOAReportSumMaintenance, value); } }

        /// <summary>
        /// Through its CheckedChanged handler this also enables or disables aCOAGroup; that event
        /// fires only when the value actually changes.
        /// </summary>
        public bool ChangeCOA
        {
            get { return aChangeCOA.Checked; }
            set { aChangeCOA.Checked = value; }
        }

        public DateTime SystemInitDate
        {
            get { return aSystemInitDate.Value.Date; }
            set
            {
                // The time is dropped and any date below the picker's MinDate is raised to it,
                // because DateTimePicker throws on a value under its range. For example,
                // DateTime.MinValue becomes MinDate.
                DateTime _Date = value.Date;
                if (_Date < aSystemInitDate.MinDate) _Date = aSystemInitDate.MinDate;
                aSystemInitDate.Value = _Date;
            }
        }

        #endregion

        #region Company and summary pages

        /// <summary>
        /// Company details are plain text passthroughs, like the contract fields.
        /// </summary>
        public string CompanyFullName { get { return aCompanyName.Text; } set { aCompanyName.Text = value; } }
        public string CompanyNameOther { get { return aCompanyNameOther.Text; } set { aCompanyNameOther.Text = value; } }
        public string CompanyAddress { get { return aCompanyAddress.Text; } set { aCompanyAddress.Text = value; } }
        public string CompanyAddressOther { get { return aCompanyAddressOther.Text; } set { aCompanyAddressOther.Text = value; } }
        public string CompanyTel { get { return aCompanyTel.Text; } set { aCompanyTel.Text = value; } }
        public string CompanyFax { get { return aCompanyFax.Text; } set { aCompanyFax.Text = value; } }
        public string CompanyEmail { get { return aCompanyEmail.Text; } set { aCompanyEmail.Text = value; } }
        public string CompanyRegister { get { return aCompanyRegister.Text; } set { aCompanyRegister.Text = value; } }

        public string TranCompanyName1 { get { return aTranCompanyName1.Text; } set { aTranCompanyName1.Text = value; } }
        public string TranCompanyName2 { get { return aTranCompanyName2.Text; } set { aTranCompanyName2.Text = value; } }
        public string TranCompanyAddress1 { get { return aTranCompanyAddress1.Text; } set { aTranCompanyAddress1.Text = value; } }
        public string TranCompanyAddress2 { get { return aTranCompanyAddress2.Text; } set { aTranCompanyAddress2.Text = value; } }
        public string TranCompanyTel { get { return aTranCompanyTel.Text; } set { aTranCompanyTel.Text = value; } }
        public string TranCompanyFax { get { return aTranCompanyFax.Text; } set { aTranCompanyFax.Text = value; } }
        public string TranCompanyRegister { get { return aTranCompanyRegister.Text; } set { aTranCompanyRegister.Text = value; } }

        public string ReportSumFlatMortgage { get { return aReportSumFlatMortgage.Text; } set { aReportSumFlatMortgage.Text = value; } }
        public string ReportSumFlat { get { return aReportSumFlat.Text; } set { aReportSumFlat.Text = value; } }
        public string ReportSumCar { get { return aReportSumCar.Text; } set { aReportSumCar.Text = value; } }

        #endregion

        #region Pages shown

        public void ShowCloseButtonOnly()
        {
            // The dialog becomes view-only: only Close remains, so the caller never gets OK. F4
            // saving is also blocked, because SettingsForm_KeyDown checks aOk.Visible.
            aOk.Visible = false;
            aCancel.Visible = false;
            aClose.Visible = true;
        }

        public void ShowListingOnly()
        {
            // Iterates over a copied list, because removing pages while enumerating TabPages would
            // invalidate the enumerator.
            foreach (TabPage _Page in new List<TabPage>(GetTabPages()))
            {
                if (_Page != aListingsTabPage) aMainTab.TabPages.Remove(_Page);
            }
        }

        public void HideListingTabPage()
        {
            // Must be called before the form loads for the listing editors to be skipped, since
            // OnLoad checks whether this page is still present.
            aMainTab.TabPages.Remove(aListingsTabPage);
        }

        private IEnumerable<TabPage> GetTabPages()
        {
            // A lazy wrapper over the live collection. Callers that change TabPages must copy it
            // first, as ShowListingOnly does.
            foreach (TabPage _Page in aMainTab.TabPages) yield return _Page;
        }

        #endregion

        /// <summary>
        /// The designer gives every listing editor ListingType.Area; each gets its own type, the
        /// caption of its label and the statements that find the rows using an entry. The numbering
        /// controls get their captions and prefixes.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // Makes sure the combos are filled even if no property setter ran before the form
            // loaded.
            LoadComboLists();

            aProductNextNumber.Caption = "貨品編號:";
            aProductNextNumber.Prefix = "";
            aCustomerNextNumber.Caption = "客戶編號:";
            aCustomerNextNumber.Prefix = "CU";
            aContractNextNumber.Caption = "合約編號:";
            aContractNextNumber.Prefix = "CO";
            aNextNumber1.Caption = "發票編號 1:";
            // The invoice prefixes come from Common for each group slot, the same slots 1 to 3
            // that SetNextNumber uses.
            aNextNumber1.Prefix = Common.GetGroupPrefix(1);
            aNextNumber2.Caption = "發票編號 2:";
            aNextNumber2.Prefix = Common.GetGroupPrefix(2);
            aNextNumber3.Caption = "發票編號 3:";
            aNextNumber3.Prefix = Common.GetGroupPrefix(3);

            // The listing editors run their queries only when the page is still present; after
            // HideListingTabPage they load nothing.
            if (aMainTab.TabPages.Contains(aListingsTabPage))
            {
                InitListing(aLadingStatus, ListingType.LadingStatus, label66);
                InitListing(aLadingDocStatus, ListingType.LadingDocStatus, label67);
                InitListing(aHandOverMethod, ListingType.HandOverMethod, label68);
                InitListing(aUnitCount, ListingType.UnitCount, label69);
                InitListing(aUnitWeight, ListingType.UnitWeight, label70);
                InitListing(aReleaseStock, ListingType.ReleaseStock, label71);
                InitListing(aLadingKG, ListingType.LadingKGUnit, label72);
                InitListing(aTankSize, ListingType.TankSize, label73);
                InitListing(aCurrency, ListingType.Currency, label74);
                InitListing(aCreditLimit, ListingType.CreditLimit, label79);
                InitListing(aCountryArea, ListingType.CountryArea, label83);
                InitListing(aProductGroup, ListingType.ProductGroup, label92);
                InitListing(aPayment, ListingType.PayMethod, label11);
                InitListing(aSalesType, ListingType.SalesType, label7);
                InitListing(aSource, ListingType.ContractSource, label25);
            }
            // base.OnLoad runs last, so Load event subscribers find the combos and listings
            // already filled.
            base.OnLoad(e);
        }

        private void InitListing(ListingCommand pListing, ListingType pType, Label pLabel)
        {
            pListing.Type = pType;
            // The caption comes from the label's text, so renaming the label in the designer also
            // renames the listing.
            pListing.Caption = pLabel.Text;
            pListing.CheckSqlList = ListingCommand.GetCheckSqlList(pType);
            pListing.LoadData();
        }

        #region Event handlers

        private void aClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void aCancel_Click(object sender, EventArgs e)
        {
            // Closing a modal form without setting DialogResult returns Cancel to the caller.
            Close();
        }

        private void aOk_Click(object sender, EventArgs e)
        {
            // aOk carries DialogResult.OK, which closes the dialog; the caller saves the values.
            DialogResult = DialogResult.OK;
        }

        private void aChangeCOA_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking locks the group again, but the selected values stay and the properties
            // still return them.
            aCOAGroup.Enabled = aChangeCOA.Checked;
        }

        /// <summary>
        /// One account may serve one property expense only: picking an account that another expense
        /// combo already uses is refused.
        /// </summary>
        private void OnCheckCOA(object sender, EventArgs e)
        {
            // Skipped while Loading, so stored settings that already share an account are shown as
            // they are and not cleared.
            if (Loading) return;
            ComboBox _Combo = sender as ComboBox;
            if (_Combo == null) return;
            long _ID = GetComboID(_Combo);
            // The blank entry (-1) and no selection are never checked, so any number of expense
            // combos may stay empty.
            if (_ID <= 0) return;
            foreach (ComboBox _Other in new ComboBox[] { aCOAMortgage, aCOAMortgageInterest, aCOALand, aCOARate, aCOAFee,
                aCOAInsurance, aCOAWater, aCOAElectric })
            {
                // For example, if Water already uses account 12 and the user picks 12 for
                // Electric, the message shows and Electric goes back to blank. If that reset
                // raises this handler again, it stops at the ID check because the value is -1.
                if (_Other != _Combo && GetComboID(_Other) == _ID)
                {
                    Common.ShowMessage("此科目已被使用！", SeasonWorkshopCore.General.Message.MessageType.Exclamation);
                    SetComboID(_Combo, -1);
                    return;
                }
            }
        }

        private void aBrowseReportDesigner_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog _Dialog = new OpenFileDialog())
            {
                // Executables are offered first, with an all-files fallback. The current path
                // seeds the dialog, and cancelling leaves the text unchanged.
                _Dialog.Filter = "程式 (*.exe)|*.exe|所有檔案 (*.*)|*.*";
                _Dialog.FileName = aReportDesigner.Text;
                if (_Dialog.ShowDialog(this) == DialogResult.OK)
                {
                    aReportDesigner.Text = _Dialog.FileName;
                }
            }
        }

        /// <summary>
        /// Shows the fee % of the selected payment method.
        /// </summary>
        private void aPayment_OnSelectedValueChange(object sender, EventArgs e)
        {
            DataRow _Row = aPayment.GetSelectedDataRow();
            // With no selected row the fee is 0; otherwise lst_amount is read, with 0m passed as
            // the default.
            decimal _Amount = _Row == null ? 0 : Convert.ToDecimal(memdb.main.GetValue(_Row, "lst_amount", 0m));
            // The format allows up to two decimals, so 2.50 would show as 2.5 and 3 as 3.
            aPaymentPercent.SetValue(_Amount.ToString(), "0.##");
        }

        private void aImageBrowse_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog _Dialog = new FolderBrowserDialog())
            {
                // Opens at the current path, and cancelling keeps that path.
                _Dialog.SelectedPath = aImagePath.Text;
                if (_Dialog.ShowDialog(this) == DialogResult.OK)
                {
                    aImagePath.Text = _Dialog.SelectedPath;
                }
            }
        }

        private void aChangeNextNumber_CheckedChanged(object sender, EventArgs e)
        {
            // The next-number editors stay editable only while the box is checked;
            // GetChangeNextNumber reports the same state.
            aChangeNextNumberGroup.Enabled = aChangeNextNumber.Checked;
        }

        private void aContractReportTabPage_Click(object sender, EventArgs e)
        {
            // Clicking the page itself does nothing.
        }

        /// <summary>
        /// F4 saves (when the save button is shown); Escape closes without saving.
        /// </summary>
        private void SettingsForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Handled stops the key from reaching the focused control. Setting DialogResult on the
            // modal form closes it.
            if (e.KeyCode == Keys.F4 && aOk.Visible)
            {
                e.Handled = true;
                DialogResult = DialogResult.OK;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                // Cancel tells the caller to discard any edits.
                DialogResult = DialogResult.Cancel;
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // components holds designer-created resources that are not controls, and it is null
            // when the designer added none.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
