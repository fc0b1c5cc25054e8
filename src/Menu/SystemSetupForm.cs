/*
 * Builds the system setup menu and handles its settings dialog. The constructor adds fixed
 * buttons, one button per NamingType member and an exit button. Each is gated by a setup-
 * permission key through Common.CheckUserKey, except About and Exit, which pass true. OnSetup
 * serves both settings buttons: it reads stored values from Common settings and register values
 * into a SettingsForm, shows it modally, and on OK writes values back, with most writes limited to
 * administrators. OnSetupArgs carries each button's page flags from the constructor to OnSetup.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using System.Data;


using SeasonWorkshopCore.Database;

using memdb.controls;


namespace rental.Menu
{
    public partial class SystemSetupForm : menuform
    {

        /// <summary>
        /// Buttons appear in the order they are added here, and RefreshButton is called only after
        /// the last one.
        /// </summary>
        public SystemSetupForm()
        {
            InitializeComponent();

            #region Shipping Account management

            this.AddButton("戶口管理", "key", Keys.F1, 1, (sender, e) =>
            {
                rental.Master.ShippingAccountEdit.OnShowListing("戶口管理");

            }, null, Common.CheckUserKey("setup-shippingacc"));

            this.AddButton("匯率管理", "key", Keys.F2, 1, (sender, e) =>
            {
                rental.Master.ExchangeEdit.OnShowListing("匯率管理");

            }, null, Common.CheckUserKey("setup-exchange"));

            #endregion

            #region General setting events

            // This button and the next share OnSetup and differ only in their OnSetupArgs;
            // ListingPage false makes OnSetup hide the listing tab page.
            this.AddButton("其他設定", "setup", Keys.F6, 1, OnSetup, new OnSetupArgs(false, true), Common.CheckUserKey("setup-other"));

            // ListingPage true opens the same dialog showing only the listing, with a close button
            // only and the title 選擇設定; the save path after ShowDialog is the same for both
            // buttons.
            this.AddButton("選擇設定", "setup", Keys.F7, 1, OnSetup, new OnSetupArgs(true, false), Common.CheckUserKey("setup-choose"));

            #endregion

            #region Naming events, generate system naming data

            // Enum.GetNames returns the members ordered by underlying value, so the buttons follow
            // that order. Each key is setup- plus the lowercased member name, and each caption is
            // the naming caption followed by 資料.
            foreach (string la_type in Enum.GetNames(typeof(NamingType)))
            {
                // _Type and _Caption are declared inside the loop body, so each lambda captures
                // its own pair instead of the values from the final iteration.
                NamingType _Type = (NamingType)Enum.Parse(typeof(NamingType), la_type);

                string _Caption = string.Format("{0}資料", Common.GetNamingCaption(_Type));

                this.AddButton(_Caption, "setup", Keys.None, 1, (sender, e) =>
                {
                    rental.Master.NamingEdit.OnShowListing(_Caption, _Type);

                }, null, Common.CheckUserKey("setup-" + la_type.ToLower()));
            }

            #endregion

            #region Account management events

            this.AddButton("費用項目設定", "setup", Keys.None, 1, (sender, e) =>
            {
                rental.Master.AccountEdit.OnShowListing("費用項目設定", AccountType.Expense, false);


            }, new rental.Master.AccountEdit.AccountTypeArgs(-1, -1, AccountType.Expense), Common.CheckUserKey("setup-exp"));

            #endregion

            #region Expiry status

            // ExpiryEdit.OnShowListing has a menu handler's signature, so it is the handler itself.
            this.AddButton("過期狀態設定", "setup", Keys.None, 1, rental.Master.ExpiryEdit.OnShowListing, null, Common.CheckUserKey("setup-expiry"));

            #endregion

            #region User management

            this.AddButton("員工管理", "key", Keys.None, 1, rental.Master.UserEdit.OnShowListing, null, Common.CheckUserKey("setup-user"));

            this.AddButton("關於我們", "light", Keys.None, 1, (sender, e) =>
            {
                // The using block disposes the about form once its modal ShowDialog returns,
                // whatever the result.
                using (rental.General.AboutForm _Form = new rental.General.AboutForm())
                {
                    DialogResult _Result = _Form.ShowDialog();
                    if (_Result == DialogResult.OK)
                    {
                    }
                }

            }, null, true);

            #endregion

            #region Exit

            this.AddButton("退出", "cancel", Keys.F12, 1, (sender, e) =>
            {
                this.Close();
            }, null, true);

            // Must run after all the AddButton calls above.
            this.RefreshButton();

            #endregion

        }

        /// <summary>
        /// Requires e to be a ButtonClickArgs whose Args holds an OnSetupArgs. Any other EventArgs
        /// makes the cast throw, and a missing or different Args leaves pargs null, so the
        /// ListingPage check throws. The method preloads a SettingsForm, shows it modally and
        /// persists edits only when it returns OK.
        /// </summary>
        private void OnSetup(object sender, EventArgs e)
        {
            OnSetupArgs pargs = (((ButtonClickArgs)e).Args as OnSetupArgs);

            using (rental.General.SettingsForm _Form = new rental.General.SettingsForm())
            {
                // Loading stays true for every property assignment below and is set back to false
                // just before ShowDialog.
                _Form.Loading = true;

                _Form.Icon = this.Icon;
                decimal passyears = 5;
                decimal forecastyears = 3;

                string _PassYears = Common.GetSetting("passyears", "5");
                string _ForecastYears = Common.GetSetting("forecastyears", "3");

                // decimal.TryParse sets its out value to 0 when parsing fails, so the initial 5
                // and 3 are overwritten either way; an unparsable stored string reaches the form
                // as 0.
                decimal.TryParse(_PassYears, out passyears);
                decimal.TryParse(_ForecastYears, out forecastyears);

                // Image path, printers, report designer and file server values come from
                // Common.GetRegisterValue under the groups Path, Printer, Design and Server, not
                // from GetSetting, and are saved back with SetRegisterValue under the same group
                // and key.
                _Form.ImagePath = Common.GetRegisterValue("Path", "flat-image", "");

                // Only these assignments are guarded. An exception shows a critical message, and
                // the method carries on with whatever was assigned before the failure, still
                // showing the dialog.
                try
                {
                    _Form.YearBefore = passyears;
                    _Form.YearAfter = forecastyears;


                    // Next numbers for invoice code kinds 1, 2 and 3 are read through
                    // GetInvoiceCode and written back with SetInvoiceCode under the same numbers.
                    _Form.SetNextNumber(1, Common.GetInvoiceCode(1, true, true));
                    _Form.SetNextNumber(2, Common.GetInvoiceCode(2, true, true));
                    _Form.SetNextNumber(3, Common.GetInvoiceCode(3, true, true));

                    _Form.GeneralPrinter = Common.GetRegisterValue("Printer", "generalprinter", "");
                    _Form.ReportPrinter = Common.GetRegisterValue("Printer", "reportprinter", "");
                    _Form.LicensePrinter = Common.GetRegisterValue("Printer", "licenseprinter", "");

                    _Form.ReportDesigner = Common.GetRegisterValue("Design", "report", "");
    
                }
                catch (Exception oe)
                {
                    Common.ShowMessage("發生錯誤\r\n" + oe.Message, SeasonWorkshopCore.General.Message.MessageType.Critical);
                }



                // ListingPage true reduces the dialog to its listing with a close button only and
                // retitles it 選擇設定; false hides the listing tab page instead.
                if (pargs.ListingPage)
                {
                    _Form.ShowCloseButtonOnly();
                    _Form.ShowListingOnly();

                    _Form.Text = "選擇設定";
                }
                else
                {
                    _Form.HideListingTabPage();
                }
                
                // SetGroupData is called only when AccountGroup has at least three rows; with
                // fewer, the form receives no group data.
                DataTable _Grps = Common.DBController.Fill("select * from AccountGroup order by _auto_id");
                if (_Grps.Rows.Count >= 3)
                {
                    Dictionary<long, Tuple<string, string>> _Groups = new Dictionary<long, Tuple<string, string>>();
                    foreach (DataRow _Drow in _Grps.Rows)
                    {
                        // Rows are keyed by _auto_id, so a repeated id keeps its last row. A
                        // DBNull _auto_id makes Convert.ToInt64 throw, while DBNull code or name
                        // columns become empty strings through ToString.
                        _Groups[Convert.ToInt64(_Drow["_auto_id"])] = new Tuple<string, string>(_Drow["grp_code"].ToString(), _Drow["grp_accname"].ToString());
                    }

                    _Form.SetGroupData(_Groups);
                }

                _Form.GroupBalanceCode = Common.GetSetting("group_balance_code", "");
                _Form.GroupBalanceName = Common.GetSetting("group_balance_name", "");

                // COA ids are read as long with -1 as the default passed to GetSetting<long>, and
                // are saved back only when ChangeCOA is set.
                _Form.COAMortgage = Common.GetSetting<long>("coa_mortgage", -1);
                _Form.COAMortgageInterest = Common.GetSetting<long>("coa_mortgage_int", -1);
                _Form.COALand = Common.GetSetting<long>("coa_land", -1);
                _Form.COARate = Common.GetSetting<long>("coa_rate", -1);
                _Form.COAFee = Common.GetSetting<long>("coa_fee", -1);
                _Form.COAInsurance = Common.GetSetting<long>("coa_insurance", -1);
                _Form.COAWater = Common.GetSetting<long>("coa_water", -1);
                _Form.COAElectric = Common.GetSetting<long>("coa_electric", -1);

                _Form.COAProfitLoss = Common.GetSetting<long>("coa_pl", -1);
                _Form.COARetainedProfitLoss = Common.GetSetting<long>("coa_rpl", -1);

                // Only the date part of the system start date is shown; SetSystemStartDate runs
                // only inside the administrator ChangeCOA branch.
                _Form.SystemInitDate = Common.GetSystemStartDate().Date;

                // Both company name fields default to DEMO Company; the remaining company fields
                // default to empty strings.
                _Form.CompanyFullName = Common.GetSetting("comp_name", "DEMO Company");
                _Form.CompanyNameOther = Common.GetSetting("comp_name_other", "DEMO Company");
                _Form.CompanyAddress = Common.GetSetting("comp_address", "");
                _Form.CompanyAddressOther = Common.GetSetting("comp_address_other", "");
                _Form.CompanyTel = Common.GetSetting("comp_tel", "");
                _Form.CompanyFax = Common.GetSetting("comp_fax", "");
                _Form.CompanyEmail = Common.GetSetting("comp_email", "");
                _Form.CompanyRegister = Common.GetSetting("comp_register", "");

                #region Transportation

                // The transport company fields follow the company fields, using tran_ prefixed
                // keys and the same defaults.
                _Form.TranCompanyName1 = Common.GetSetting("tran_comp_name", "DEMO Company");
                _Form.TranCompanyName2 = Common.GetSetting("tran_comp_name_other", "DEMO Company");
                _Form.TranCompanyAddress1 = Common.GetSetting("tran_comp_address", "");
                _Form.TranCompanyAddress2 = Common.GetSetting("tran_comp_address_other", "");
                _Form.TranCompanyTel = Common.GetSetting("tran_comp_tel", "");
                _Form.TranCompanyFax = Common.GetSetting("tran_comp_fax", "");
                _Form.TranCompanyRegister = Common.GetSetting("tran_comp_register", "");

                #endregion

                _Form.TranReportNote = Common.GetSetting("report_tran_note", "");

                _Form.ReceiptFooter = Common.GetSetting("comp_rec_footer", "");
                _Form.DebitNoteFooter = Common.GetSetting("comp_dn_footer", "");
                _Form.DebitNoteDetails = Common.GetSetting("comp_dn_details", "");
                _Form.ReportSumFlatMortgage = Common.GetSetting("report_sumflat_mor", "");
                _Form.ReportSumFlat = Common.GetSetting("report_sumflat", "");
                _Form.ReportSumCar = Common.GetSetting("report_sumcar", "");
                _Form.ReportSumCOAOthers = Common.GetSetting<long>("report_sumother", -1);
                _Form.ReportSumCOAMaintenance = Common.GetSetting<long>("report_summain", -1);

                // Colors are stored as the signed integer from Color.ToArgb and rebuilt with
                // Color.FromArgb. Color.White is stored as -1 (0xFFFFFFFF) and Color.Transparent
                // as 16777215 (0x00FFFFFF), whose zero alpha survives the round trip.
                int col_rent = Common.GetSetting<int>("color_rent", Color.Transparent.ToArgb());
                int col_prent = Common.GetSetting<int>("color_paidrent", Color.Transparent.ToArgb());
                int col_header_f = Common.GetSetting<int>("color_mainheaderfore", Color.Transparent.ToArgb());
                int col_header_b = Common.GetSetting<int>("color_mainheaderback", Color.Transparent.ToArgb());
                int col_reserve_f = Common.GetSetting<int>("color_reservefore", Color.White.ToArgb());
                int col_reserve_b = Common.GetSetting<int>("color_reserveback", Color.Black.ToArgb());

                _Form.ColorRent = Color.FromArgb(col_rent);
                _Form.ColorPaidRent = Color.FromArgb(col_prent);
                _Form.ColorMainHeaderFore = Color.FromArgb(col_header_f);
                _Form.ColorMainHeaderBack = Color.FromArgb(col_header_b);
                _Form.ReserveForeColor = Color.FromArgb(col_reserve_f);
                _Form.ReserveBackColor = Color.FromArgb(col_reserve_b);


                // The -1 initial values never survive: long.TryParse gives the parsed number when
                // the stored or default string parses, and writes 0 to its out value otherwise.
                long daccount = -1, maccount = -1, yaccount = -1, daccdeposit = -1, maccdeposit = -1, yaccdeposit = -1;

                // Key strings such as dialyaccount must match the save step exactly as written, or
                // saved values are no longer found on load.
                long.TryParse(Common.GetSetting("dialyaccount", "-1"), out daccount);
                long.TryParse(Common.GetSetting("monthaccount", "-1"), out maccount);
                long.TryParse(Common.GetSetting("yearaccount", "-1"), out yaccount);

                long.TryParse(Common.GetSetting("dialyaccountdeposit", "-1"), out daccdeposit);
                long.TryParse(Common.GetSetting("monthaccountdeposit", "-1"), out maccdeposit);
                long.TryParse(Common.GetSetting("yearaccountdeposit", "-1"), out yaccdeposit);

                _Form.DailyAccount = daccount;
                _Form.MonthlyAccount = maccount;
                _Form.YearlyAccount = yaccount;

                _Form.DailyAccountDeposit = daccdeposit;
                _Form.MonthlyAccountDeposit = maccdeposit;
                _Form.YearlyAccountDeposit = yaccdeposit;

                _Form.ContractRemark = Common.GetSetting("contract_remark", "");
                _Form.ContractPayable1 = Common.GetSetting("contract_payable1", "");
                _Form.ContractAccount1 = Common.GetSetting("contract_account1", "");
                _Form.ContractBank1 = Common.GetSetting("contract_bank1", "");
                _Form.ContractPayable2 = Common.GetSetting("contract_payable2", "");
                _Form.ContractAccount2 = Common.GetSetting("contract_account2", "");
                _Form.ContractBank2 = Common.GetSetting("contract_bank2", "");

                _Form.ContractLeftFooter = Common.GetSetting("contract_leftfooter", "");
                _Form.ContractRightFooter = Common.GetSetting("contract_rightfooter", "");
                _Form.ContractFooterNote = Common.GetSetting("contract_footernote", "");

                _Form.InvoiceRemark = Common.GetSetting("invoice_remark", "");
                _Form.InvoiceRemark2 = Common.GetSetting("invoice_remark2", "");

                _Form.DepositRemark = Common.GetSetting("deposit_remark", "");
                
                _Form.SMSLink = Common.GetSetting("sms_link", "");
                _Form.WebClientLink = Common.GetSetting("webcustomer_link", "");

                // Contract, customer and product next numbers are strings here; on save, each is
                // parsed with int.TryParse and written only if it parses.
                _Form.ContractNextNumber = Common.GetContractCode(true, true);
                _Form.CustomerNextNumber = Common.GetCustomerCode(true, true);
                _Form.ProductNextNumber = Common.GetProductCode(true, true);

                // The default receipt template holds brace placeholders such as {custname} and
                // {invcode}; nothing in this method fills them.
                _Form.SMSReceipt = Common.GetSetting("sms_invoice_receipt", "[{company}]，親愛的{custname}，在。[{paiddate}]已收到您的款項︰{paidamount}，發票編號︰{invcode}。謝謝您的支持，{company}上。");
                _Form.SMSNotice = Common.GetSetting("sms_invoice_notice", "");

                _Form.ReceptCompanyName = Common.GetSetting("receipt-company-name", "");


                // Pay-in and pay-out colors are read through Common.GetColor with Color defaults,
                // but are saved like the other colors, as ToArgb integer strings.
                _Form.PayInForeColor = Common.GetColor("payin_forecolor", Color.White);
                _Form.PayInBackColor = Common.GetColor("payin_backcolor", Color.Blue);
                _Form.PayOutForeColor = Common.GetColor("payout_forecolor", Color.White);
                _Form.PayOutBackColor = Common.GetColor("payout_backcolor", Color.Red);
                
                _Form.PoundValue = Common.GetSetting<decimal>("pound_value", 0.0022046m);


                _Form.FileServerURL = Common.GetRegisterValue("Server", "fileserver", "http://localhost/fileupload/");
                // UseFileServer is true only when the stored value is exactly 1; it is saved back
                // as 1 or 0.
                _Form.UseFileServer = Common.GetRegisterValue("Server", "userserver", "0") == "1";


                _Form.Loading = false;

                // Nothing is written unless the dialog returns OK; any other result discards every
                // edit.
                if (_Form.ShowDialog() == DialogResult.OK)
                {
                    // Years are written with format f0, so a fractional entry such as 2.6 is
                    // stored as 3 and reloads as 3.
                    Common.SetSetting("passyears", _Form.YearBefore.ToString("f0"));

                    Common.SetSetting("forecastyears", _Form.YearAfter.ToString("f0"));

                    // Invoice, contract, customer and product counters are written only when
                    // GetChangeNextNumber is true.
                    if (_Form.GetChangeNextNumber())
                    {
                        Common.SetInvoiceCode(1, _Form.GetNextNumber(1));
                        Common.SetInvoiceCode(2, _Form.GetNextNumber(2));
                        Common.SetInvoiceCode(3, _Form.GetNextNumber(3));

                        // tmpncode is reused for all three parses. A value that fails int.TryParse
                        // skips its setter, so that stored counter is not written.
                        int tmpncode = 0;
                        if (int.TryParse(_Form.ContractNextNumber, out tmpncode))
                            Common.SetContractCode(tmpncode);

                        if (int.TryParse(_Form.CustomerNextNumber, out tmpncode))
                            Common.SetCustomerCode(tmpncode);

                        if (int.TryParse(_Form.ProductNextNumber, out tmpncode))
                            Common.SetProductCode(tmpncode);
                    }

                    // Printers, report designer and image path are saved for any user who presses
                    // OK; everything inside the IsAdmin check below is saved only for
                    // administrators.
                    Common.SetRegisterValue("Printer", "generalprinter", _Form.GeneralPrinter);
                    Common.SetRegisterValue("Printer", "reportprinter", _Form.ReportPrinter);
                    Common.SetRegisterValue("Printer", "licenseprinter", _Form.LicensePrinter);
                    
                    Common.SetRegisterValue("Design", "report", _Form.ReportDesigner);

                    Common.SetRegisterValue("Path", "flat-image", _Form.ImagePath);

                    if (Common.IsAdmin())
                    {
                        Dictionary<long, Tuple<string, string>> newgroup = _Form.GetGroupData();

                        // Updates run only when the form returns at least three groups, matching
                        // the three-row check on load. Each entry updates its existing row,
                        // matched on _auto_id, through a parameterized UPDATE, and no rows are
                        // inserted.
                        if (newgroup.Count >= 3)
                        {
                            foreach (long autoid in newgroup.Keys)
                            {
                                string _grpsql = "update AccountGroup set grp_code = @1, grp_accname = @2 where _auto_id = @3";

                                CommandInfo _grpci = new CommandInfo(_grpsql, SeasonWorkshopCore.Database.CommandType.Text, false);

                                _grpci.AddParameter("@1", System.Data.DbType.String, newgroup[autoid].Item1);
                                _grpci.AddParameter("@2", System.Data.DbType.String, newgroup[autoid].Item2);
                                _grpci.AddParameter("@3", System.Data.DbType.Int64, autoid);

                                bool _Result = Common.DBController.Execute(_grpci);
                            }
                        }

                        Common.SetSetting("group_balance_code", _Form.GroupBalanceCode);
                        Common.SetSetting("group_balance_name", _Form.GroupBalanceName);

                        // COA ids and the system start date are saved only when ChangeCOA is set;
                        // the group balance fields above and the settings below are saved
                        // regardless.
                        if (_Form.ChangeCOA)
                        {
                            Common.SetSetting("coa_mortgage", _Form.COAMortgage.ToString());
                            Common.SetSetting("coa_mortgage_int", _Form.COAMortgageInterest.ToString());
                            Common.SetSetting("coa_land", _Form.COALand.ToString());
                            Common.SetSetting("coa_rate", _Form.COARate.ToString());
                            Common.SetSetting("coa_fee", _Form.COAFee.ToString());
                            Common.SetSetting("coa_insurance", _Form.COAInsurance.ToString());
                            Common.SetSetting("coa_water", _Form.COAWater.ToString());
                            Common.SetSetting("coa_electric", _Form.COAElectric.ToString());
                            
                            Common.SetSetting("coa_pl", _Form.COAProfitLoss.ToString());
                            Common.SetSetting("coa_rpl", _Form.COARetainedProfitLoss.ToString());

                            Common.SetSystemStartDate(_Form.SystemInitDate);
                        }


                        


                        // From here on, company, transport, report, color, account, contract,
                        // invoice, SMS, pay color and file server values are all saved for
                        // administrators, whether or not they were edited.
                        Common.SetSetting("comp_name", _Form.CompanyFullName);
                        Common.SetSetting("comp_name_other", _Form.CompanyNameOther);
                        Common.SetSetting("comp_address", _Form.CompanyAddress);
                        Common.SetSetting("comp_address_other", _Form.CompanyAddressOther);
                        Common.SetSetting("comp_tel", _Form.CompanyTel);
                        Common.SetSetting("comp_fax", _Form.CompanyFax);
                        Common.SetSetting("comp_email", _Form.CompanyEmail);
                        Common.SetSetting("comp_register", _Form.CompanyRegister);

                        Common.SetSetting("tran_comp_name", _Form.TranCompanyName1);
                        Common.SetSetting("tran_comp_name_other", _Form.TranCompanyName2);
                        Common.SetSetting("tran_comp_address", _Form.TranCompanyAddress1);
                        Common.SetSetting("tran_comp_address_other", _Form.TranCompanyAddress2);
                        Common.SetSetting("tran_comp_tel", _Form.TranCompanyTel);
                        Common.SetSetting("tran_comp_fax", _Form.TranCompanyFax);
                        Common.SetSetting("tran_comp_register", _Form.TranCompanyRegister);

                        Common.SetSetting("report_tran_note", _Form.TranReportNote);

                        Common.SetSetting("comp_rec_footer", _Form.ReceiptFooter);
                        Common.SetSetting("comp_dn_footer", _Form.DebitNoteFooter);
                        Common.SetSetting("comp_dn_details", _Form.DebitNoteDetails);
                        Common.SetSetting("report_sumflat_mor", _Form.ReportSumFlatMortgage);
                        Common.SetSetting("report_sumflat", _Form.ReportSumFlat);
                        Common.SetSetting("report_sumcar", _Form.ReportSumCar);
                        // These two ids and the color values are stored with ToString and read
                        // back through GetSetting<long> and GetSetting<int> under the same keys.
                        Common.SetSetting("report_sumother", _Form.ReportSumCOAOthers.ToString());
                        Common.SetSetting("report_summain", _Form.ReportSumCOAMaintenance.ToString());

                        Common.SetSetting("color_rent", _Form.ColorRent.ToArgb().ToString());
                        Common.SetSetting("color_paidrent", _Form.ColorPaidRent.ToArgb().ToString());
                        Common.SetSetting("color_mainheaderfore", _Form.ColorMainHeaderFore.ToArgb().ToString());
                        Common.SetSetting("color_mainheaderback", _Form.ColorMainHeaderBack.ToArgb().ToString());
                        Common.SetSetting("color_reservefore", _Form.ReserveForeColor.ToArgb().ToString());
                        Common.SetSetting("color_reserveback", _Form.ReserveBackColor.ToArgb().ToString());

                        // Account ids are saved as plain long strings, the form that long.TryParse
                        // reads back on load.
                        Common.SetSetting("dialyaccount", _Form.DailyAccount.ToString());
                        Common.SetSetting("monthaccount", _Form.MonthlyAccount.ToString());
                        Common.SetSetting("yearaccount", _Form.YearlyAccount.ToString());

                        Common.SetSetting("dialyaccountdeposit", _Form.DailyAccountDeposit.ToString());
                        Common.SetSetting("monthaccountdeposit", _Form.MonthlyAccountDeposit.ToString());
                        Common.SetSetting("yearaccountdeposit", _Form.YearlyAccountDeposit.ToString());

                        Common.SetSetting("contract_remark", _Form.ContractRemark);
                        Common.SetSetting("contract_payable1", _Form.ContractPayable1);
                        Common.SetSetting("contract_account1", _Form.ContractAccount1);
                        Common.SetSetting("contract_bank1", _Form.ContractBank1);
                        Common.SetSetting("contract_payable2", _Form.ContractPayable2);
                        Common.SetSetting("contract_account2", _Form.ContractAccount2);
                        Common.SetSetting("contract_bank2", _Form.ContractBank2);

                        Common.SetSetting("contract_leftfooter", _Form.ContractLeftFooter);
                        Common.SetSetting("contract_rightfooter", _Form.ContractRightFooter);
                        Common.SetSetting("contract_footernote", _Form.ContractFooterNote);

                        Common.SetSetting("invoice_remark", _Form.InvoiceRemark);
                        Common.SetSetting("invoice_remark2", _Form.InvoiceRemark2);
                        Common.SetSetting("deposit_remark", _Form.DepositRemark);

                        Common.SetSetting("sms_link", _Form.SMSLink);
                        Common.SetSetting("webcustomer_link", _Form.WebClientLink);

                        Common.SetSetting("sms_invoice_receipt", _Form.SMSReceipt);
                        Common.SetSetting("sms_invoice_notice", _Form.SMSNotice);

                        Common.SetSetting("receipt-company-name", _Form.ReceptCompanyName);

                        Common.SetSetting("payin_forecolor", _Form.PayInForeColor.ToArgb().ToString());
                        Common.SetSetting("payin_backcolor", _Form.PayInBackColor.ToArgb().ToString());

                        Common.SetSetting("payout_forecolor", _Form.PayOutForeColor.ToArgb().ToString());
                        Common.SetSetting("payout_backcolor", _Form.PayOutBackColor.ToArgb().ToString());

                        // Saved with decimal.ToString and read back through GetSetting<decimal>
                        // under the same key, with 0.0022046 as the default.
                        Common.SetSetting("pound_value", _Form.PoundValue.ToString());

                        // The file server values go to register values rather than settings, and
                        // unlike the printer values, only administrators save them.
                        Common.SetRegisterValue("Server", "fileserver", _Form.FileServerURL);
                        Common.SetRegisterValue("Server", "userserver", (_Form.UseFileServer ? "1" : "0"));
                    }
                    
                }
            }
        }




        void OnExit(object sender, ButtonClickArgs e)
        {
            this.Close();
        }


        /// <summary>
        /// Carries each settings button's page flags to OnSetup through ButtonClickArgs.Args. The
        /// constructor overwrites both field initializers, and OnSetup reads only ListingPage.
        /// </summary>
        class OnSetupArgs : EventArgs
        {
            public bool ListingPage = true;
            public bool OtherPage = true;

            public OnSetupArgs(bool pListingPage, bool pOtherPage)
            {
                this.ListingPage = pListingPage;
                this.OtherPage = pOtherPage;
            }
        }
    }
}
