/*
 * Builds a settings dialog as a Windows Forms form: a tab control with eleven pages of text boxes,
 * drop-down lists, color pickers, number inputs and listing controls sits above a bottom button
 * panel for save, cancel and close. The constructor calls InitializeComponent. That method creates
 * every control, suspends layout, sets each control's properties, nests controls into their pages,
 * and wires click, selection, checked-changed and key events to handler methods. Only then does it
 * resume layout. The form sets KeyPreview, so its KeyDown handler sees key presses before the
 * focused control does.
 */
namespace rental.General
{
    using memdb;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

    public partial class SettingsForm : Form
	{
		/// <summary>
		/// Docked to the bottom and holds the three command buttons; aClose starts hidden and, like
		/// aCancel, returns DialogResult.Cancel, while aOk returns DialogResult.OK and also carries
		/// the F4 shortcut.
		/// </summary>
		private Panel aCommandPanel;
		private memdb.controls.button aCancel;
		private memdb.controls.button aClose;
		private memdb.controls.button aOk;
		/// <summary>
		/// Index 0 is keyed "ok" and used by aOk; index 1 is keyed "cancel" and used by aCancel and
		/// aClose, so reordering the images changes both button icons.
		/// </summary>
		private ImageList imageList1;
		private TabPage aCompanyTabPage;
		private TabControl aCompanyTab;
		private TabPage aGeneralCompanyTabPage;
		private Label label82;
		private TextBox aCompanyRegister;
		private Label label30;
		private TextBox aCompanyAddressOther;
		private Label label31;
		private Label label81;
		private Label label32;
		private TextBox aCompanyNameOther;
		private Label label33;
		private Label label80;
		private Label label34;
		private TextBox aCompanyEmail;
		private TextBox aCompanyName;
		private TextBox aCompanyFax;
		private TextBox aCompanyTel;
		private TextBox aCompanyAddress;

		private TabPage aTranCompanyTabPage;
		private Label label91;
		private TextBox aTranCompanyRegister;
		private Label label84;
		private TextBox aTranCompanyAddress2;
		private Label label85;
		private Label label86;
		private Label label87;
		private TextBox aTranCompanyName2;
		private Label label88;
		private Label label89;
		private Label label90;
		private TextBox aTranCompanyEmail;
		private TextBox aTranCompanyName1;
		private TextBox aTranCompanyFax;
		private TextBox aTranCompanyTel;
		private TextBox aTranCompanyAddress1;

		private TabPage aChartOfAccountTabPage;
		/// <summary>
		/// Sits over the top edge of aCOAGroup as a sibling rather than a child, so whatever its
		/// handler does to the group cannot disable the check box itself.
		/// </summary>
		private CheckBox aChangeCOA;
		private GroupBox aCOAGroup;
		private TabControl aAccountTab;
		private TabPage aCOAExpenseTabPage;
		private Label label16;
		/// <summary>
		/// Each of the eight combo boxes on the expense page raises OnCheckCOA on
		/// SelectedIndexChanged; the two on the others page are not wired to it.
		/// </summary>
		private ComboBox aCOARate;
		private ComboBox aCOAFee;
		private Label label24;
		private Label label19;
		private Label label22;
		private ComboBox aCOAInsurance;
		private Label label23;
		private Label label18;
		private ComboBox aCOAElectric;
		private Label label20;
		private ComboBox aCOAWater;
		private Label label17;
		private ComboBox aCOALand;
		private Label label21;
		private ComboBox aCOAMortgage;
		private Label label15;
		private ComboBox aCOAMortgageInterest;
		private TabPage aCOAOthersTabPage;
		private Label label28;
		private ComboBox aCOARetainedProfitLoss;
		private Label label27;
		private ComboBox aCOAProfitLoss;
		private Label label29;
		/// <summary>
		/// Shows and edits dates in the fixed yyyy/MM/dd pattern through the Custom format.
		/// </summary>
		private DateTimePicker aSystemInitDate;
		private Label label26;

		private TabPage aAccountTabPage;
		/// <summary>
		/// Holds the code and name pairs for three captioned account groups plus a balance row,
		/// laid out as columns of code (x=132) and name (x=289).
		/// </summary>
		private TextBox aGroupBalanceName;
		private TextBox aGroupBalanceCode;
		private TextBox aGroupName3;
		private TextBox aGroupName2;
		private TextBox aGroupName1;
		private TextBox aGroupCode3;
		private TextBox aGroupCode2;
		private TextBox aGroupCode1;
		private Label label13;
		private Label aGroupCaption3;
		private Label aGroupCaption2;
		private Label label12;
		private Label label10;
		private Label aGroupCaption1;

		private TabPage aDesignTabPage;
		private memdb.controls.button aBrowseReportDesigner;
		private TextBox aReportDesigner;
		private Label label9;

		private TabPage aPrintTabPage;
        /// <summary>
        /// The three printer lists are DropDownList, so only listed entries can be chosen;
        /// IntegralHeight off lets MaxDropDownItems cap the drop-down at 10 rows.
        /// </summary>
        private ComboBox aLicensePrinter;
        private Label label96;
		private TabControl aFooterTab;
		private TabPage aTranReportNoteTabPage;
		private TextBox aTranReportNote;
		private TabPage aInvoiceFooterTabPage;
		private Label label95;
		private Label label94;
		private TextBox aInvoiceRemark2;
		private TextBox aInvoiceRemark;
		private TabPage aReceiptTabPage;
		private TextBox aReceiptFooter;
		private TabPage aDebitNoteFooterTabPage;
		private TextBox aDebitNoteFooter;
		private TabPage aDebitNoteDetailsTabPage;
		private TextBox aDebitNoteDetails;
		/// <summary>
		/// Docked right beside the fill-docked aDebitNoteDetails and lists, in red, the bold,
		/// italic and strike tags and the {name}, {payable}, {tel}, {fax}, {email}, {address},
		/// {bank} placeholders accepted there.
		/// </summary>
		private Label aDebitNoteDetailsLabel;
		private ComboBox aReportPrinter;
		private Label label8;
		private ComboBox aGeneralPrinter;
		private Label label4;

		private TabPage aListingsTabPage;
        private Label label92;
        private Label label83;
        private Label label79;
        private Label label74;
        private Label label73;
        private Label label72;
        private Label label71;
        private Label label70;
        private Label label69;
        private Label label68;
        private Label label67;
        private Label label66;
        private Label label25;
        private Label label7;
        private Label label11;
		private GroupBox groupBox1;
		private Label label6;
        /// <summary>
        /// Lives in groupBox1, which starts hidden, so this percent input is not visible unless
        /// code shows the group.
        /// </summary>
        private memdb.controls.numberinput aPaymentPercent;
		private Label label5;
		/// <summary>
		/// Every listing control loads its CheckSqlList from the form's resources and uses
		/// ListingType.Area; aSource, aSalesType and aPayment start hidden with their labels, and
		/// only aPayment shows amounts and raises aPayment_OnSelectedValueChange.
		/// </summary>
		private Master.ListingCommand aProductGroup;
        private Master.ListingCommand aCountryArea;
        private Master.ListingCommand aCreditLimit;
        private Master.ListingCommand aCurrency;
        private Master.ListingCommand aTankSize;
        private Master.ListingCommand aLadingKG;
        private Master.ListingCommand aReleaseStock;
        private Master.ListingCommand aUnitWeight;
        private Master.ListingCommand aUnitCount;
        private Master.ListingCommand aHandOverMethod;
        private Master.ListingCommand aLadingDocStatus;
        private Master.ListingCommand aLadingStatus;
        private Master.ListingCommand aSource;
		private Master.ListingCommand aSalesType;
		private Master.ListingCommand aPayment;

		private TabPage aGeneralTabPage;
        private memdb.controls.numberinput aPoundValue;
        private Label label93;
        /// <summary>
        /// Each color picker starts at Color.Empty, and its Properties are bracketed by BeginInit
        /// and EndInit so the editor applies its settings in one batch.
        /// </summary>
        private DevExpress.XtraEditors.ColorPickEdit aPayOutBackColor;
		private Label label77;
        private DevExpress.XtraEditors.ColorPickEdit aPayOutForeColor;
		private Label label78;
        private DevExpress.XtraEditors.ColorPickEdit aPayInBackColor;
		private Label label75;
        private DevExpress.XtraEditors.ColorPickEdit aPayInForeColor;
        private Label label76;
		private memdb.controls.button aImageBrowse;
		private CheckBox aChangeNextNumber;
		private TextBox aImagePath;
        /// <summary>
        /// Both year inputs start at "0" and accept decimals.
        /// </summary>
        private memdb.controls.numberinput aYearAfter;
        private memdb.controls.numberinput aYearBefore;
		private Label label14;
		/// <summary>
		/// Starts disabled; aChangeNextNumber is placed over it as a sibling, so disabling the
		/// group leaves the check box usable.
		/// </summary>
		private GroupBox aChangeNextNumberGroup;
		/// <summary>
		/// Only the product and customer counters are visible; the other four start hidden and
		/// overlap at nearby positions.
		/// </summary>
		private NextNumberControl aProductNextNumber;
		private NextNumberControl aCustomerNextNumber;
		private NextNumberControl aContractNextNumber;
		private NextNumberControl aNextNumber3;
		private NextNumberControl aNextNumber2;
		private NextNumberControl aNextNumber1;
		private Label label3;
		private Label label2;
		private Label label1;

        /// <summary>
        /// Added to the form before aCommandPanel, which leaves the panel later in z-order, so the
        /// panel docks to the bottom first and the tab fills the rest: 581 client height minus 5+5
        /// padding minus 60 panel gives the 511 tab height.
        /// </summary>
        private TabControl aMainTab;

        /// <summary>
        /// Its three format text boxes are multiline with word wrap off; label39 describes their
        /// comma-separated position and item syntax.
        /// </summary>
        private TabPage aReportSumTabPage;
        private TabControl tabControl1;
        private TabPage aSumFlatMortgageTabPage;
        private TextBox aReportSumFlatMortgage;
        private TabPage aSumFlatTabPage;
        private TextBox aReportSumFlat;
        private TabPage aSumCarTabPage;
        private TextBox aReportSumCar;
        private Label label36;
        private ComboBox aCOAReportSumOthers;
        private Label label37;
        private Label label35;
        private ComboBox aCOAReportSumMaintenance;
		private Label label38;
        private Label label39;
		private TabPage aFloorPlanTabPage;
		private DevExpress.XtraEditors.ColorPickEdit aReserveBackColor;
		private Label label64;
        private DevExpress.XtraEditors.ColorPickEdit aReserveForeColor;
		private Label label65;
		private Label label53;
		/// <summary>
		/// These account lists set rent and deposit accounts for daily, monthly and yearly rentals
		/// on the floor plan page.
		/// </summary>
		private ComboBox aYearlyAccountDeposit;
		private Label label54;
		private Label label55;
		private ComboBox aDailyAccountDeposit;
		private ComboBox aMonthlyAccountDeposit;
		private Label label46;
		private ComboBox aYearlyAccount;
        private DevExpress.XtraEditors.ColorPickEdit aColorMainHeaderBack;
		private Label label43;
        private DevExpress.XtraEditors.ColorPickEdit aColorMainHeaderFore;
        private DevExpress.XtraEditors.ColorPickEdit aColorPaidRent;
        private DevExpress.XtraEditors.ColorPickEdit aColorRent;
		private Label label42;
		private Label label41;
		private Label label40;
		private Label label44;
		private Label label45;
		private ComboBox aDailyAccount;
		private ComboBox aMonthlyAccount;
		private TabPage aContractReportTabPage;
		private Label label57;
		private Label label56;
		private TextBox aContractBank2;
		private TextBox aContractBank1;
		private Label label50;
		private TextBox aContractAccount2;
		private TextBox aContractAccount1;
		private Label label52;
		private Label label49;
        private TextBox aContractPayable2;
		private Label label51;
        private TextBox aContractPayable1;
		private Label label48;
		private Label label47;
		private TextBox aContractRightFooter;
		private TextBox aContractLeftFooter;
		private TabControl aPrintingRemarkTab;
        private TabPage aPrintingRemarkContractTab;
        /// <summary>
        /// This remark tab has no editor of its own.
        /// </summary>
        private TabPage aPrintingRemarkInvoiceTab;
        private TabPage aReceptCompanyNameTabPage;
        private TextBox aReceptCompanyName;
        private TabPage aContractFooterNoteTab;
        private TextBox aContractFooterNote;
        private TabPage aPrintingRemarkDepositTab;
        private TextBox aDepositRemark;
        private TextBox aContractRemark;
		private TabPage aLinkTabPage;
        private Label label63;
        private TextBox aSMSNotice;
        private Label label62;
        private TextBox aSMSReceipt;
        private Label label61;
        private Label label60;
        /// <summary>
        /// label60 lists the {tel} and {msg} placeholders for this link, and label63 lists those
        /// for the two SMS message texts.
        /// </summary>
        private TextBox aSMSLink;
        private Label label59;
        private TextBox aWebClientLink;
        private Label label58;
        /// <summary>
        /// Placed on the general page with aUseFileServer; neither has an event wired.
        /// </summary>
        private TextBox aFileServerURL;
        private Label label97;
        private CheckBox aUseFileServer;
		/// <summary>
		/// imageList1 is constructed with this container, so disposing the container also releases
		/// the image list.
		/// </summary>
		private IContainer components = null;

		public SettingsForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Creates all controls first, then suspends layout on every container, so the many
		/// property writes below do not trigger repeated layout passes; each container then calls
		/// ResumeLayout(false), and the pages also call PerformLayout, to lay out once at the end.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SettingsForm));
			aCommandPanel = new Panel();
			aClose = new memdb.controls.button();
			imageList1 = new ImageList(components);
			aCancel = new memdb.controls.button();
			aOk = new memdb.controls.button();
			aReportSumTabPage = new TabPage();
			label39 = new Label();
			label38 = new Label();
			aCOAReportSumMaintenance = new ComboBox();
			label36 = new Label();
			aCOAReportSumOthers = new ComboBox();
			label37 = new Label();
			label35 = new Label();
			tabControl1 = new TabControl();
			aSumFlatMortgageTabPage = new TabPage();
			aReportSumFlatMortgage = new TextBox();
			aSumFlatTabPage = new TabPage();
			aReportSumFlat = new TextBox();
			aSumCarTabPage = new TabPage();
			aReportSumCar = new TextBox();
			aCompanyTabPage = new TabPage();
			aCompanyTab = new TabControl();
			aGeneralCompanyTabPage = new TabPage();
			label82 = new Label();
			aCompanyRegister = new TextBox();
			label30 = new Label();
			aCompanyAddressOther = new TextBox();
			label31 = new Label();
			label81 = new Label();
			label32 = new Label();
			aCompanyNameOther = new TextBox();
			label33 = new Label();
			label80 = new Label();
			label34 = new Label();
			aCompanyEmail = new TextBox();
			aCompanyName = new TextBox();
			aCompanyFax = new TextBox();
			aCompanyTel = new TextBox();
			aCompanyAddress = new TextBox();
			aTranCompanyTabPage = new TabPage();
			label91 = new Label();
			aTranCompanyRegister = new TextBox();
			label84 = new Label();
			aTranCompanyAddress2 = new TextBox();
			label85 = new Label();
			label86 = new Label();
			label87 = new Label();
			aTranCompanyName2 = new TextBox();
			label88 = new Label();
			label89 = new Label();
			label90 = new Label();
			aTranCompanyEmail = new TextBox();
			aTranCompanyName1 = new TextBox();
			aTranCompanyFax = new TextBox();
			aTranCompanyTel = new TextBox();
			aTranCompanyAddress1 = new TextBox();
			aChartOfAccountTabPage = new TabPage();
			aChangeCOA = new CheckBox();
			aCOAGroup = new GroupBox();
			aAccountTab = new TabControl();
			aCOAExpenseTabPage = new TabPage();
			label16 = new Label();
			aCOARate = new ComboBox();
			aCOAFee = new ComboBox();
			label24 = new Label();
			label19 = new Label();
			label22 = new Label();
			aCOAInsurance = new ComboBox();
			label23 = new Label();
			label18 = new Label();
			aCOAElectric = new ComboBox();
			label20 = new Label();
			aCOAWater = new ComboBox();
			label17 = new Label();
			aCOALand = new ComboBox();
			label21 = new Label();
			aCOAMortgage = new ComboBox();
			label15 = new Label();
			aCOAMortgageInterest = new ComboBox();
			aCOAOthersTabPage = new TabPage();
			label28 = new Label();
			aCOARetainedProfitLoss = new ComboBox();
			label27 = new Label();
			aCOAProfitLoss = new ComboBox();
			label29 = new Label();
			aSystemInitDate = new DateTimePicker();
			label26 = new Label();
			aAccountTabPage = new TabPage();
			aGroupBalanceName = new TextBox();
			aGroupBalanceCode = new TextBox();
			aGroupName3 = new TextBox();
			aGroupName2 = new TextBox();
			aGroupName1 = new TextBox();
			aGroupCode3 = new TextBox();
			aGroupCode2 = new TextBox();
			aGroupCode1 = new TextBox();
			label13 = new Label();
			aGroupCaption3 = new Label();
			aGroupCaption2 = new Label();
			label12 = new Label();
			label10 = new Label();
			aGroupCaption1 = new Label();
			aDesignTabPage = new TabPage();
			aBrowseReportDesigner = new memdb.controls.button();
			aReportDesigner = new TextBox();
			label9 = new Label();
			aPrintTabPage = new TabPage();
			aLicensePrinter = new ComboBox();
			label96 = new Label();
			aFooterTab = new TabControl();
			aTranReportNoteTabPage = new TabPage();
			aTranReportNote = new TextBox();
			aInvoiceFooterTabPage = new TabPage();
			label95 = new Label();
			label94 = new Label();
			aInvoiceRemark2 = new TextBox();
			aInvoiceRemark = new TextBox();
			aReceiptTabPage = new TabPage();
			aReceiptFooter = new TextBox();
			aDebitNoteFooterTabPage = new TabPage();
			aDebitNoteFooter = new TextBox();
			aDebitNoteDetailsTabPage = new TabPage();
			aDebitNoteDetails = new TextBox();
			aDebitNoteDetailsLabel = new Label();
			aReportPrinter = new ComboBox();
			label8 = new Label();
			aGeneralPrinter = new ComboBox();
			label4 = new Label();
			aListingsTabPage = new TabPage();
			label92 = new Label();
			label83 = new Label();
			label79 = new Label();
			label74 = new Label();
			label73 = new Label();
			label72 = new Label();
			label71 = new Label();
			label70 = new Label();
			label69 = new Label();
			label68 = new Label();
			label67 = new Label();
			label66 = new Label();
			label25 = new Label();
			label7 = new Label();
			label11 = new Label();
			groupBox1 = new GroupBox();
			label6 = new Label();
			aPaymentPercent = new memdb.controls.numberinput();
			label5 = new Label();
			aProductGroup = new Master.ListingCommand();
			aCountryArea = new Master.ListingCommand();
			aCreditLimit = new Master.ListingCommand();
			aCurrency = new Master.ListingCommand();
			aTankSize = new Master.ListingCommand();
			aLadingKG = new Master.ListingCommand();
			aReleaseStock = new Master.ListingCommand();
			aUnitWeight = new Master.ListingCommand();
			aUnitCount = new Master.ListingCommand();
			aHandOverMethod = new Master.ListingCommand();
			aLadingDocStatus = new Master.ListingCommand();
			aLadingStatus = new Master.ListingCommand();
			aSource = new Master.ListingCommand();
			aSalesType = new Master.ListingCommand();
			aPayment = new Master.ListingCommand();
			aGeneralTabPage = new TabPage();
			aPoundValue = new memdb.controls.numberinput();
			label93 = new Label();
			aPayOutBackColor = new DevExpress.XtraEditors.ColorPickEdit();
			label77 = new Label();
			aPayOutForeColor = new DevExpress.XtraEditors.ColorPickEdit();
			label78 = new Label();
			aPayInBackColor = new DevExpress.XtraEditors.ColorPickEdit();
			label75 = new Label();
			aPayInForeColor = new DevExpress.XtraEditors.ColorPickEdit();
			label76 = new Label();
			aImageBrowse = new memdb.controls.button();
			aChangeNextNumber = new CheckBox();
			aImagePath = new TextBox();
			aYearAfter = new memdb.controls.numberinput();
			aYearBefore = new memdb.controls.numberinput();
			label14 = new Label();
			aChangeNextNumberGroup = new GroupBox();
			aProductNextNumber = new NextNumberControl();
			aCustomerNextNumber = new NextNumberControl();
			aContractNextNumber = new NextNumberControl();
			aNextNumber3 = new NextNumberControl();
			aNextNumber2 = new NextNumberControl();
			aNextNumber1 = new NextNumberControl();
			label3 = new Label();
			label2 = new Label();
			label1 = new Label();
			aMainTab = new TabControl();
			aFloorPlanTabPage = new TabPage();
			aReserveBackColor = new DevExpress.XtraEditors.ColorPickEdit();
			label64 = new Label();
			aReserveForeColor = new DevExpress.XtraEditors.ColorPickEdit();
			label65 = new Label();
			label53 = new Label();
			aYearlyAccountDeposit = new ComboBox();
			label54 = new Label();
			label55 = new Label();
			aDailyAccountDeposit = new ComboBox();
			aMonthlyAccountDeposit = new ComboBox();
			label46 = new Label();
			aYearlyAccount = new ComboBox();
			aColorMainHeaderBack = new DevExpress.XtraEditors.ColorPickEdit();
			label43 = new Label();
			aColorMainHeaderFore = new DevExpress.XtraEditors.ColorPickEdit();
			aColorPaidRent = new DevExpress.XtraEditors.ColorPickEdit();
			aColorRent = new DevExpress.XtraEditors.ColorPickEdit();
			label42 = new Label();
			label41 = new Label();
			label40 = new Label();
			label44 = new Label();
			label45 = new Label();
			aDailyAccount = new ComboBox();
			aMonthlyAccount = new ComboBox();
			aContractReportTabPage = new TabPage();
			aPrintingRemarkTab = new TabControl();
			aPrintingRemarkContractTab = new TabPage();
			aContractRemark = new TextBox();
			aPrintingRemarkInvoiceTab = new TabPage();
			aPrintingRemarkDepositTab = new TabPage();
			aDepositRemark = new TextBox();
			aContractFooterNoteTab = new TabPage();
			aContractFooterNote = new TextBox();
			aReceptCompanyNameTabPage = new TabPage();
			aReceptCompanyName = new TextBox();
			aContractRightFooter = new TextBox();
			aContractLeftFooter = new TextBox();
			label57 = new Label();
			label56 = new Label();
			aContractBank2 = new TextBox();
			aContractBank1 = new TextBox();
			label50 = new Label();
			aContractAccount2 = new TextBox();
			aContractAccount1 = new TextBox();
			label52 = new Label();
			label49 = new Label();
			aContractPayable2 = new TextBox();
			label51 = new Label();
			aContractPayable1 = new TextBox();
			label48 = new Label();
			label47 = new Label();
			aLinkTabPage = new TabPage();
			aSMSNotice = new TextBox();
			label63 = new Label();
			label62 = new Label();
			aSMSReceipt = new TextBox();
			label61 = new Label();
			aSMSLink = new TextBox();
			label60 = new Label();
			label59 = new Label();
			aWebClientLink = new TextBox();
			label58 = new Label();
			aFileServerURL = new TextBox();
			label97 = new Label();
			aUseFileServer = new CheckBox();
			aCommandPanel.SuspendLayout();
			aReportSumTabPage.SuspendLayout();
			tabControl1.SuspendLayout();
			aSumFlatMortgageTabPage.SuspendLayout();
			aSumFlatTabPage.SuspendLayout();
			aSumCarTabPage.SuspendLayout();
			aCompanyTabPage.SuspendLayout();
			aCompanyTab.SuspendLayout();
			aGeneralCompanyTabPage.SuspendLayout();
			aTranCompanyTabPage.SuspendLayout();
			aChartOfAccountTabPage.SuspendLayout();
			aCOAGroup.SuspendLayout();
			aAccountTab.SuspendLayout();
			aCOAExpenseTabPage.SuspendLayout();
			aCOAOthersTabPage.SuspendLayout();
			aAccountTabPage.SuspendLayout();
			aDesignTabPage.SuspendLayout();
			aPrintTabPage.SuspendLayout();
			aFooterTab.SuspendLayout();
			aTranReportNoteTabPage.SuspendLayout();
			aInvoiceFooterTabPage.SuspendLayout();
			aReceiptTabPage.SuspendLayout();
			aDebitNoteFooterTabPage.SuspendLayout();
			aDebitNoteDetailsTabPage.SuspendLayout();
			aListingsTabPage.SuspendLayout();
			groupBox1.SuspendLayout();
			aGeneralTabPage.SuspendLayout();
			((ISupportInitialize)aPayOutBackColor.Properties).BeginInit();
			((ISupportInitialize)aPayOutForeColor.Properties).BeginInit();
			((ISupportInitialize)aPayInBackColor.Properties).BeginInit();
			((ISupportInitialize)aPayInForeColor.Properties).BeginInit();
			aChangeNextNumberGroup.SuspendLayout();
			aMainTab.SuspendLayout();
			aFloorPlanTabPage.SuspendLayout();
			((ISupportInitialize)aReserveBackColor.Properties).BeginInit();
			((ISupportInitialize)aReserveForeColor.Properties).BeginInit();
			((ISupportInitialize)aColorMainHeaderBack.Properties).BeginInit();
			((ISupportInitialize)aColorMainHeaderFore.Properties).BeginInit();
			((ISupportInitialize)aColorPaidRent.Properties).BeginInit();
			((ISupportInitialize)aColorRent.Properties).BeginInit();
			aContractReportTabPage.SuspendLayout();
			aPrintingRemarkTab.SuspendLayout();
			aPrintingRemarkContractTab.SuspendLayout();
			aPrintingRemarkDepositTab.SuspendLayout();
			aContractFooterNoteTab.SuspendLayout();
			aReceptCompanyNameTabPage.SuspendLayout();
			aLinkTabPage.SuspendLayout();
			SuspendLayout();
			//
			// aCommandPanel
			//
			aCommandPanel.Controls.Add(aClose);
			aCommandPanel.Controls.Add(aCancel);
			aCommandPanel.Controls.Add(aOk);
			aCommandPanel.Dock = DockStyle.Bottom;
			aCommandPanel.Location = new Point(5, 516);
			aCommandPanel.Name = "aCommandPanel";
			aCommandPanel.Size = new Size(910, 60);
			aCommandPanel.TabIndex = 1;
			//
			// aClose
			//
			aClose.BackgroundImage = (Image)resources.GetObject("aClose.BackgroundImage");
			aClose.BackgroundImageLayout = ImageLayout.Stretch;
			aClose.Caption = "關閉 ESC";
			aClose.DialogResult = DialogResult.Cancel;
			aClose.FlatStyle = FlatStyle.Popup;
			aClose.Font = new Font("Microsoft JhengHei UI", 13F, FontStyle.Regular, GraphicsUnit.Point, 0);
			aClose.ImageIndex = 1;
			aClose.ImageList = imageList1;
			aClose.Key = null;
			aClose.Location = new Point(388, 9);
			aClose.Name = "aClose";
			aClose.ShortcutKey = Keys.None;
			aClose.Size = new Size(125, 42);
			aClose.TabIndex = 2;
			aClose.Text = "關閉 ESC";
			aClose.TextAlign = ContentAlignment.MiddleRight;
			aClose.TextImageRelation = TextImageRelation.ImageBeforeText;
			aClose.UseVisualStyleBackColor = false;
			aClose.Visible = false;
			aClose.WidthCount = 1;
			aClose.Click += new EventHandler(aClose_Click);
			//
			// imageList1
			//
			imageList1.ImageStream = (ImageListStreamer)resources.GetObject("imageList1.ImageStream");
			// No ImageListStreamer resource can be built here: two blank placeholders stand in for "ok" and "cancel".
			if (imageList1.Images.Count == 0) { imageList1.Images.Add(new Bitmap(16, 16)); imageList1.Images.Add(new Bitmap(16, 16)); }
			imageList1.TransparentColor = Color.White;
			imageList1.Images.SetKeyName(0, "ok");
			imageList1.Images.SetKeyName(1, "cancel");
			//
			// aCancel
			//
			aCancel.BackgroundImage = (Image)resources.GetObject("aCancel.BackgroundImage");
			aCancel.BackgroundImageLayout = ImageLayout.Stretch;
			aCancel.Caption = "取消 ESC";
			aCancel.DialogResult = DialogResult.Cancel;
			aCancel.FlatStyle = FlatStyle.Popup;
			aCancel.Font = new Font("Microsoft JhengHei UI", 13F, FontStyle.Regular, GraphicsUnit.Point, 0);
			aCancel.ImageIndex = 1;
			aCancel.ImageList = imageList1;
			aCancel.Key = null;
			aCancel.Location = new Point(512, 9);
			aCancel.Name = "aCancel";
			aCancel.ShortcutKey = Keys.None;
			aCancel.Size = new Size(125, 42);
			aCancel.TabIndex = 1;
			aCancel.Text = "取消 ESC";
			aCancel.TextAlign = ContentAlignment.MiddleRight;
			aCancel.TextImageRelation = TextImageRelation.ImageBeforeText;
			aCancel.UseVisualStyleBackColor = false;
			aCancel.WidthCount = 1;
			aCancel.Click += new EventHandler(aCancel_Click);
			//
			// aOk
			//
			aOk.BackgroundImage = (Image)resources.GetObject("aOk.BackgroundImage");
			aOk.BackgroundImageLayout = ImageLayout.Stretch;
			aOk.Caption = "儲存";
			aOk.DialogResult = DialogResult.OK;
			aOk.FlatStyle = FlatStyle.Popup;
			aOk.Font = new Font("Microsoft JhengHei UI", 13F, FontStyle.Regular, GraphicsUnit.Point, 0);
			aOk.ImageIndex = 0;
			aOk.ImageList = imageList1;
			aOk.Key = null;
			aOk.Location = new Point(274, 9);
			aOk.Name = "aOk";
			aOk.ShortcutKey = Keys.F4;
			aOk.Size = new Size(125, 42);
			aOk.TabIndex = 0;
			aOk.Text = "儲存 F4";
			aOk.TextAlign = ContentAlignment.MiddleRight;
			aOk.TextImageRelation = TextImageRelation.ImageBeforeText;
			aOk.UseVisualStyleBackColor = false;
			aOk.WidthCount = 1;
			aOk.Click += new EventHandler(aOk_Click);
			//
			// aReportSumTabPage
			//
			aReportSumTabPage.Controls.Add(label39);
			aReportSumTabPage.Controls.Add(label38);
			aReportSumTabPage.Controls.Add(aCOAReportSumMaintenance);
			aReportSumTabPage.Controls.Add(label36);
			aReportSumTabPage.Controls.Add(aCOAReportSumOthers);
			aReportSumTabPage.Controls.Add(label37);
			aReportSumTabPage.Controls.Add(label35);
			aReportSumTabPage.Controls.Add(tabControl1);
			aReportSumTabPage.Location = new Point(4, 29);
			aReportSumTabPage.Name = "aReportSumTabPage";
			aReportSumTabPage.Padding = new Padding(3);
			aReportSumTabPage.Size = new Size(902, 478);
			aReportSumTabPage.TabIndex = 7;
			aReportSumTabPage.Text = "物業及車全表";
			aReportSumTabPage.UseVisualStyleBackColor = true;
			//
			// label39
			//
			label39.Font = new Font("Microsoft JhengHei UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 136);
			label39.ForeColor = Color.FromArgb(0, 0, 192);
			label39.Location = new Point(359, 192);
			label39.Name = "label39";
			label39.Size = new Size(288, 134);
			label39.TabIndex = 24;
			label39.Text = "事件檔位格式:\r\n- {位置},{事件備註},{事件備註}\r\n- {位置},@{會計支出項目},@{會計支出項目}\r\n- {位置},#{費用項目},#{費用項目}\r\n- {位置},!{費用項目}|{其他標題},!{費用項目}\r\n\r\ne.g.\r\n5,交租日,商業登記證日,核數日\r\n14,@管理費,@差餉,@地租";
			//
			// label38
			//
			label38.AutoSize = true;
			label38.Location = new Point(23, 252);
			label38.Name = "label38";
			label38.Size = new Size(77, 20);
			label38.TabIndex = 23;
			label38.Text = "維修支出:";
			//
			// aCOAReportSumMaintenance
			//
			aCOAReportSumMaintenance.DropDownStyle = ComboBoxStyle.DropDownList;
			aCOAReportSumMaintenance.DropDownWidth = 320;
			aCOAReportSumMaintenance.FormattingEnabled = true;
			aCOAReportSumMaintenance.Location = new Point(116, 249);
			aCOAReportSumMaintenance.Name = "aCOAReportSumMaintenance";
			aCOAReportSumMaintenance.Size = new Size(204, 28);
			aCOAReportSumMaintenance.TabIndex = 2;
			//
			// label36
			//
			label36.AutoSize = true;
			label36.Location = new Point(23, 218);
			label36.Name = "label36";
			label36.Size = new Size(77, 20);
			label36.TabIndex = 21;
			label36.Text = "什項支出:";
			//
			// aCOAReportSumOthers
			//
			aCOAReportSumOthers.DropDownStyle = ComboBoxStyle.DropDownList;
			aCOAReportSumOthers.DropDownWidth = 320;
			aCOAReportSumOthers.FormattingEnabled = true;
			aCOAReportSumOthers.Location = new Point(116, 215);
			aCOAReportSumOthers.Name = "aCOAReportSumOthers";
			aCOAReportSumOthers.Size = new Size(204, 28);
			aCOAReportSumOthers.TabIndex = 1;
			//
			// label37
			//
			label37.AutoSize = true;
			label37.Location = new Point(112, 192);
			label37.Name = "label37";
			label37.Size = new Size(73, 20);
			label37.TabIndex = 20;
			label37.Text = "會計科目";
			//
			// label35
			//
			label35.AutoSize = true;
			label35.Location = new Point(18, 15);
			label35.Name = "label35";
			label35.Size = new Size(89, 20);
			label35.TabIndex = 14;
			label35.Text = "事件檔位︰";
			//
			// tabControl1
			//
			tabControl1.Controls.Add(aSumFlatMortgageTabPage);
			tabControl1.Controls.Add(aSumFlatTabPage);
			tabControl1.Controls.Add(aSumCarTabPage);
			tabControl1.Location = new Point(17, 44);
			tabControl1.Name = "tabControl1";
			tabControl1.SelectedIndex = 0;
			tabControl1.Size = new Size(630, 139);
			tabControl1.TabIndex = 0;
			//
			// aSumFlatMortgageTabPage
			//
			aSumFlatMortgageTabPage.Controls.Add(aReportSumFlatMortgage);
			aSumFlatMortgageTabPage.Location = new Point(4, 29);
			aSumFlatMortgageTabPage.Name = "aSumFlatMortgageTabPage";
			aSumFlatMortgageTabPage.Padding = new Padding(5);
			aSumFlatMortgageTabPage.Size = new Size(622, 106);
			aSumFlatMortgageTabPage.TabIndex = 1;
			aSumFlatMortgageTabPage.Text = "有按揭格式";
			aSumFlatMortgageTabPage.UseVisualStyleBackColor = true;
			//
			// aReportSumFlatMortgage
			//
			aReportSumFlatMortgage.Dock = DockStyle.Fill;
			aReportSumFlatMortgage.Location = new Point(5, 5);
			aReportSumFlatMortgage.Multiline = true;
			aReportSumFlatMortgage.Name = "aReportSumFlatMortgage";
			aReportSumFlatMortgage.ScrollBars = ScrollBars.Both;
			aReportSumFlatMortgage.Size = new Size(612, 96);
			aReportSumFlatMortgage.TabIndex = 12;
			aReportSumFlatMortgage.WordWrap = false;
			//
			// aSumFlatTabPage
			//
			aSumFlatTabPage.Controls.Add(aReportSumFlat);
			aSumFlatTabPage.Location = new Point(4, 29);
			aSumFlatTabPage.Name = "aSumFlatTabPage";
			aSumFlatTabPage.Padding = new Padding(5);
			aSumFlatTabPage.Size = new Size(622, 106);
			aSumFlatTabPage.TabIndex = 0;
			aSumFlatTabPage.Text = "冇按揭格式";
			aSumFlatTabPage.UseVisualStyleBackColor = true;
			//
			// aReportSumFlat
			//
			aReportSumFlat.Dock = DockStyle.Fill;
			aReportSumFlat.Location = new Point(5, 5);
			aReportSumFlat.Multiline = true;
			aReportSumFlat.Name = "aReportSumFlat";
			aReportSumFlat.ScrollBars = ScrollBars.Both;
			aReportSumFlat.Size = new Size(612, 96);
			aReportSumFlat.TabIndex = 10;
			aReportSumFlat.WordWrap = false;
			//
			// aSumCarTabPage
			//
			aSumCarTabPage.Controls.Add(aReportSumCar);
			aSumCarTabPage.Location = new Point(4, 29);
			aSumCarTabPage.Name = "aSumCarTabPage";
			aSumCarTabPage.Padding = new Padding(5);
			aSumCarTabPage.Size = new Size(622, 106);
			aSumCarTabPage.TabIndex = 2;
			aSumCarTabPage.Text = "中港車牌格式";
			aSumCarTabPage.UseVisualStyleBackColor = true;
			//
			// aReportSumCar
			//
			aReportSumCar.Dock = DockStyle.Fill;
			aReportSumCar.Location = new Point(5, 5);
			aReportSumCar.Multiline = true;
			aReportSumCar.Name = "aReportSumCar";
			aReportSumCar.ScrollBars = ScrollBars.Both;
			aReportSumCar.Size = new Size(612, 96);
			aReportSumCar.TabIndex = 13;
			aReportSumCar.WordWrap = false;
			//
			// aCompanyTabPage
			//
			aCompanyTabPage.Controls.Add(aCompanyTab);
			aCompanyTabPage.Location = new Point(4, 29);
			aCompanyTabPage.Name = "aCompanyTabPage";
			aCompanyTabPage.Padding = new Padding(3);
			aCompanyTabPage.Size = new Size(902, 478);
			aCompanyTabPage.TabIndex = 6;
			aCompanyTabPage.Text = "公司資料";
			aCompanyTabPage.UseVisualStyleBackColor = true;
			//
			// aCompanyTab
			//
			aCompanyTab.Controls.Add(aGeneralCompanyTabPage);
			aCompanyTab.Controls.Add(aTranCompanyTabPage);
			aCompanyTab.Dock = DockStyle.Fill;
			aCompanyTab.Location = new Point(3, 3);
			aCompanyTab.Name = "aCompanyTab";
			aCompanyTab.SelectedIndex = 0;
			aCompanyTab.Size = new Size(896, 472);
			aCompanyTab.TabIndex = 18;
			//
			// aGeneralCompanyTabPage
			//
			aGeneralCompanyTabPage.Controls.Add(label82);
			aGeneralCompanyTabPage.Controls.Add(aCompanyRegister);
			aGeneralCompanyTabPage.Controls.Add(label30);
			aGeneralCompanyTabPage.Controls.Add(aCompanyAddressOther);
			aGeneralCompanyTabPage.Controls.Add(label31);
			aGeneralCompanyTabPage.Controls.Add(label81);
			aGeneralCompanyTabPage.Controls.Add(label32);
			aGeneralCompanyTabPage.Controls.Add(aCompanyNameOther);
			aGeneralCompanyTabPage.Controls.Add(label33);
			aGeneralCompanyTabPage.Controls.Add(label80);
			aGeneralCompanyTabPage.Controls.Add(label34);
			aGeneralCompanyTabPage.Controls.Add(aCompanyEmail);
			aGeneralCompanyTabPage.Controls.Add(aCompanyName);
			aGeneralCompanyTabPage.Controls.Add(aCompanyFax);
			aGeneralCompanyTabPage.Controls.Add(aCompanyTel);
			aGeneralCompanyTabPage.Controls.Add(aCompanyAddress);
			aGeneralCompanyTabPage.Location = new Point(4, 29);
			aGeneralCompanyTabPage.Name = "aGeneralCompanyTabPage";
			aGeneralCompanyTabPage.Padding = new Padding(3);
			aGeneralCompanyTabPage.Size = new Size(888, 439);
			aGeneralCompanyTabPage.TabIndex = 0;
			aGeneralCompanyTabPage.Text = "一般";
			aGeneralCompanyTabPage.UseVisualStyleBackColor = true;
			//
			// label82
			//
			label82.AutoSize = true;
			label82.Location = new Point(346, 117);
			label82.Name = "label82";
			label82.Size = new Size(77, 20);
			label82.TabIndex = 19;
			label82.Text = "商業登記:";
			//
			// aCompanyRegister
			//
			aCompanyRegister.Location = new Point(429, 113);
			aCompanyRegister.Name = "aCompanyRegister";
			aCompanyRegister.Size = new Size(194, 28);
			aCompanyRegister.TabIndex = 5;
			//
			// label30
			//
			label30.AutoSize = true;
			label30.Location = new Point(17, 15);
			label30.Name = "label30";
			label30.Size = new Size(123, 20);
			label30.TabIndex = 5;
			label30.Text = "公司名稱 (中文):";
			//
			// aCompanyAddressOther
			//
			aCompanyAddressOther.Location = new Point(146, 246);
			aCompanyAddressOther.Multiline = true;
			aCompanyAddressOther.Name = "aCompanyAddressOther";
			aCompanyAddressOther.ScrollBars = ScrollBars.Both;
			aCompanyAddressOther.Size = new Size(477, 92);
			aCompanyAddressOther.TabIndex = 7;
			//
			// label31
			//
			label31.AutoSize = true;
			label31.Location = new Point(17, 83);
			label31.Name = "label31";
			label31.Size = new Size(77, 20);
			label31.TabIndex = 7;
			label31.Text = "公司電話:";
			//
			// label81
			//
			label81.AutoSize = true;
			label81.Location = new Point(17, 246);
			label81.Name = "label81";
			label81.Size = new Size(123, 20);
			label81.TabIndex = 17;
			label81.Text = "公司地址 (英文):";
			//
			// label32
			//
			label32.AutoSize = true;
			label32.Location = new Point(17, 148);
			label32.Name = "label32";
			label32.Size = new Size(123, 20);
			label32.TabIndex = 9;
			label32.Text = "公司地址 (中文):";
			//
			// aCompanyNameOther
			//
			aCompanyNameOther.Location = new Point(146, 46);
			aCompanyNameOther.Name = "aCompanyNameOther";
			aCompanyNameOther.Size = new Size(477, 28);
			aCompanyNameOther.TabIndex = 1;
			//
			// label33
			//
			label33.AutoSize = true;
			label33.Location = new Point(346, 83);
			label33.Name = "label33";
			label33.Size = new Size(77, 20);
			label33.TabIndex = 11;
			label33.Text = "公司傳真:";
			//
			// label80
			//
			label80.AutoSize = true;
			label80.Location = new Point(17, 49);
			label80.Name = "label80";
			label80.Size = new Size(123, 20);
			label80.TabIndex = 15;
			label80.Text = "公司名稱 (英文):";
			//
			// label34
			//
			label34.AutoSize = true;
			label34.Location = new Point(17, 117);
			label34.Name = "label34";
			label34.Size = new Size(77, 20);
			label34.TabIndex = 13;
			label34.Text = "公司電郵:";
			//
			// aCompanyEmail
			//
			aCompanyEmail.Location = new Point(146, 113);
			aCompanyEmail.Name = "aCompanyEmail";
			aCompanyEmail.Size = new Size(194, 28);
			aCompanyEmail.TabIndex = 4;
			//
			// aCompanyName
			//
			aCompanyName.Location = new Point(146, 12);
			aCompanyName.Name = "aCompanyName";
			aCompanyName.Size = new Size(477, 28);
			aCompanyName.TabIndex = 0;
			//
			// aCompanyFax
			//
			aCompanyFax.Location = new Point(429, 79);
			aCompanyFax.Name = "aCompanyFax";
			aCompanyFax.Size = new Size(194, 28);
			aCompanyFax.TabIndex = 3;
			//
			// aCompanyTel
			//
			aCompanyTel.Location = new Point(146, 79);
			aCompanyTel.Name = "aCompanyTel";
			aCompanyTel.Size = new Size(194, 28);
			aCompanyTel.TabIndex = 2;
			//
			// aCompanyAddress
			//
			aCompanyAddress.Location = new Point(146, 148);
			aCompanyAddress.Multiline = true;
			aCompanyAddress.Name = "aCompanyAddress";
			aCompanyAddress.ScrollBars = ScrollBars.Both;
			aCompanyAddress.Size = new Size(477, 92);
			aCompanyAddress.TabIndex = 6;
			//
			// aTranCompanyTabPage
			//
			aTranCompanyTabPage.Controls.Add(label91);
			aTranCompanyTabPage.Controls.Add(aTranCompanyRegister);
			aTranCompanyTabPage.Controls.Add(label84);
			aTranCompanyTabPage.Controls.Add(aTranCompanyAddress2);
			aTranCompanyTabPage.Controls.Add(label85);
			aTranCompanyTabPage.Controls.Add(label86);
			aTranCompanyTabPage.Controls.Add(label87);
			aTranCompanyTabPage.Controls.Add(aTranCompanyName2);
			aTranCompanyTabPage.Controls.Add(label88);
			aTranCompanyTabPage.Controls.Add(label89);
			aTranCompanyTabPage.Controls.Add(label90);
			aTranCompanyTabPage.Controls.Add(aTranCompanyEmail);
			aTranCompanyTabPage.Controls.Add(aTranCompanyName1);
			aTranCompanyTabPage.Controls.Add(aTranCompanyFax);
			aTranCompanyTabPage.Controls.Add(aTranCompanyTel);
			aTranCompanyTabPage.Controls.Add(aTranCompanyAddress1);
			aTranCompanyTabPage.Location = new Point(4, 29);
			aTranCompanyTabPage.Name = "aTranCompanyTabPage";
			aTranCompanyTabPage.Padding = new Padding(3);
			aTranCompanyTabPage.Size = new Size(888, 439);
			aTranCompanyTabPage.TabIndex = 1;
			aTranCompanyTabPage.Text = "交單報表";
			aTranCompanyTabPage.UseVisualStyleBackColor = true;
			//
			// label91
			//
			label91.AutoSize = true;
			label91.Location = new Point(346, 117);
			label91.Name = "label91";
			label91.Size = new Size(77, 20);
			label91.TabIndex = 33;
			label91.Text = "商業登記:";
			//
			// aTranCompanyRegister
			//
			aTranCompanyRegister.Location = new Point(429, 113);
			aTranCompanyRegister.Name = "aTranCompanyRegister";
			aTranCompanyRegister.Size = new Size(194, 28);
			aTranCompanyRegister.TabIndex = 5;
			//
			// label84
			//
			label84.AutoSize = true;
			label84.Location = new Point(17, 15);
			label84.Name = "label84";
			label84.Size = new Size(123, 20);
			label84.TabIndex = 23;
			label84.Text = "公司名稱 (中文):";
			//
			// aTranCompanyAddress2
			//
			aTranCompanyAddress2.Location = new Point(146, 246);
			aTranCompanyAddress2.Multiline = true;
			aTranCompanyAddress2.Name = "aTranCompanyAddress2";
			aTranCompanyAddress2.ScrollBars = ScrollBars.Both;
			aTranCompanyAddress2.Size = new Size(477, 92);
			aTranCompanyAddress2.TabIndex = 7;
			//
			// label85
			//
			label85.AutoSize = true;
			label85.Location = new Point(17, 83);
			label85.Name = "label85";
			label85.Size = new Size(77, 20);
			label85.TabIndex = 25;
			label85.Text = "公司電話:";
			//
			// label86
			//
			label86.AutoSize = true;
			label86.Location = new Point(17, 246);
			label86.Name = "label86";
			label86.Size = new Size(123, 20);
			label86.TabIndex = 31;
			label86.Text = "公司地址 (英文):";
			//
			// label87
			//
			label87.AutoSize = true;
			label87.Location = new Point(17, 148);
			label87.Name = "label87";
			label87.Size = new Size(123, 20);
			label87.TabIndex = 26;
			label87.Text = "公司地址 (中文):";
			//
			// aTranCompanyName2
			//
			aTranCompanyName2.Location = new Point(146, 46);
			aTranCompanyName2.Name = "aTranCompanyName2";
			aTranCompanyName2.Size = new Size(477, 28);
			aTranCompanyName2.TabIndex = 1;
			//
			// label88
			//
			label88.AutoSize = true;
			label88.Location = new Point(346, 83);
			label88.Name = "label88";
			label88.Size = new Size(77, 20);
			label88.TabIndex = 27;
			label88.Text = "公司傳真:";
			//
			// label89
			//
			label89.AutoSize = true;
			label89.Location = new Point(17, 49);
			label89.Name = "label89";
			label89.Size = new Size(123, 20);
			label89.TabIndex = 29;
			label89.Text = "公司名稱 (英文):";
			//
			// label90
			//
			label90.AutoSize = true;
			label90.Location = new Point(17, 117);
			label90.Name = "label90";
			label90.Size = new Size(77, 20);
			label90.TabIndex = 28;
			label90.Text = "公司電郵:";
			//
			// aTranCompanyEmail
			//
			aTranCompanyEmail.Location = new Point(146, 113);
			aTranCompanyEmail.Name = "aTranCompanyEmail";
			aTranCompanyEmail.Size = new Size(194, 28);
			aTranCompanyEmail.TabIndex = 4;
			//
			// aTranCompanyName1
			//
			aTranCompanyName1.Location = new Point(146, 12);
			aTranCompanyName1.Name = "aTranCompanyName1";
			aTranCompanyName1.Size = new Size(477, 28);
			aTranCompanyName1.TabIndex = 0;
			//
			// aTranCompanyFax
			//
			aTranCompanyFax.Location = new Point(429, 79);
			aTranCompanyFax.Name = "aTranCompanyFax";
			aTranCompanyFax.Size = new Size(194, 28);
			aTranCompanyFax.TabIndex = 3;
			//
			// aTranCompanyTel
			//
			aTranCompanyTel.Location = new Point(146, 79);
			aTranCompanyTel.Name = "aTranCompanyTel";
			aTranCompanyTel.Size = new Size(194, 28);
			aTranCompanyTel.TabIndex = 2;
			//
			// aTranCompanyAddress1
			//
			aTranCompanyAddress1.Location = new Point(146, 148);
			aTranCompanyAddress1.Multiline = true;
			aTranCompanyAddress1.Name = "aTranCompanyAddress1";
			aTranCompanyAddress1.ScrollBars = ScrollBars.Both;
			aTranCompanyAddress1.Size = new Size(477, 92);
			aTranCompanyAddress1.TabIndex = 6;
			//
			// aChartOfAccountTabPage
			//
			aChartOfAccountTabPage.Controls.Add(aChangeCOA);
			aChartOfAccountTabPage.Controls.Add(aCOAGroup);
			aChartOfAccountTabPage.Location = new Point(4, 29);
			aChartOfAccountTabPage.Name = "aChartOfAccountTabPage";
			aChartOfAccountTabPage.Padding = new Padding(3);
			aChartOfAccountTabPage.Size = new Size(902, 478);
			aChartOfAccountTabPage.TabIndex = 5;
			aChartOfAccountTabPage.Text = "會計設定";
			aChartOfAccountTabPage.UseVisualStyleBackColor = true;
			//
			// aChangeCOA
			//
			aChangeCOA.AutoSize = true;
			aChangeCOA.BackColor = SystemColors.Window;
			aChangeCOA.Location = new Point(23, 5);
			aChangeCOA.Name = "aChangeCOA";
			aChangeCOA.Size = new Size(124, 24);
			aChangeCOA.TabIndex = 0;
			aChangeCOA.Text = "更改會計資料";
			aChangeCOA.UseVisualStyleBackColor = false;
			aChangeCOA.CheckedChanged += new EventHandler(aChangeCOA_CheckedChanged);
			//
			// aCOAGroup
			//
			aCOAGroup.Controls.Add(aAccountTab);
			aCOAGroup.Controls.Add(aSystemInitDate);
			aCOAGroup.Controls.Add(label26);
			aCOAGroup.Location = new Point(12, 6);
			aCOAGroup.Name = "aCOAGroup";
			aCOAGroup.Size = new Size(651, 307);
			aCOAGroup.TabIndex = 1;
			aCOAGroup.TabStop = false;
			//
			// aAccountTab
			//
			aAccountTab.Controls.Add(aCOAExpenseTabPage);
			aAccountTab.Controls.Add(aCOAOthersTabPage);
			aAccountTab.Location = new Point(11, 29);
			aAccountTab.Name = "aAccountTab";
			aAccountTab.SelectedIndex = 0;
			aAccountTab.Size = new Size(634, 235);
			aAccountTab.TabIndex = 0;
			//
			// aCOAExpenseTabPage
			//
			aCOAExpenseTabPage.Controls.Add(label16);
			aCOAExpenseTabPage.Controls.Add(aCOARate);
			aCOAExpenseTabPage.Controls.Add(aCOAFee);
			aCOAExpenseTabPage.Controls.Add(label24);
			aCOAExpenseTabPage.Controls.Add(label19);
			aCOAExpenseTabPage.Controls.Add(label22);
			aCOAExpenseTabPage.Controls.Add(aCOAInsurance);
			aCOAExpenseTabPage.Controls.Add(label23);
			aCOAExpenseTabPage.Controls.Add(label18);
			aCOAExpenseTabPage.Controls.Add(aCOAElectric);
			aCOAExpenseTabPage.Controls.Add(label20);
			aCOAExpenseTabPage.Controls.Add(aCOAWater);
			aCOAExpenseTabPage.Controls.Add(label17);
			aCOAExpenseTabPage.Controls.Add(aCOALand);
			aCOAExpenseTabPage.Controls.Add(label21);
			aCOAExpenseTabPage.Controls.Add(aCOAMortgage);
			aCOAExpenseTabPage.Controls.Add(label15);
			aCOAExpenseTabPage.Controls.Add(aCOAMortgageInterest);
			aCOAExpenseTabPage.Location = new Point(4, 29);
			aCOAExpenseTabPage.Name = "aCOAExpenseTabPage";
			aCOAExpenseTabPage.Padding = new Padding(3);
			aCOAExpenseTabPage.Size = new Size(626, 202);
			aCOAExpenseTabPage.TabIndex = 0;
			aCOAExpenseTabPage.Text = "物業支出科目";
			aCOAExpenseTabPage.UseVisualStyleBackColor = true;
			//
			// label16
			//
			label16.AutoSize = true;
			label16.Location = new Point(15, 41);
			label16.Name = "label16";
			label16.Size = new Size(45, 20);
			label16.TabIndex = 18;
			label16.Text = "按揭:";
			//
			// aCOARate
			//
			aCOARate.DropDownStyle = ComboBoxStyle.DropDownList;
			aCOARate.DropDownWidth = 320;
			aCOARate.FormattingEnabled = true;
			aCOARate.Location = new Point(95, 107);
			aCOARate.Name = "aCOARate";
			aCOARate.Size = new Size(204, 28);
			aCOARate.TabIndex = 2;
			aCOARate.SelectedIndexChanged += new EventHandler(OnCheckCOA);
			//
			// aCOAFee
			//
			aCOAFee.DropDownStyle = ComboBoxStyle.DropDownList;
			aCOAFee.DropDownWidth = 320;
			aCOAFee.FormattingEnabled = true;
			aCOAFee.Location = new Point(405, 37);
			aCOAFee.Name = "aCOAFee";
			aCOAFee.Size = new Size(204, 28);
			aCOAFee.TabIndex = 4;
			aCOAFee.SelectedIndexChanged += new EventHandler(OnCheckCOA);
			//
			// label24
			//
			label24.AutoSize = true;
			label24.Location = new Point(401, 14);
			label24.Name = "label24";
			label24.Size = new Size(73, 20);
			label24.TabIndex = 33;
			label24.Text = "會計科目";
			//
			// label19
			//
			label19.AutoSize = true;
			label19.Location = new Point(325, 76);
			label19.Name = "label19";
			label19.Size = new Size(45, 20);
			label19.TabIndex = 21;
			label19.Text = "保險:";
			//
			// label22
			//
			label22.AutoSize = true;
			label22.Location = new Point(325, 111);
			label22.Name = "label22";
			label22.Size = new Size(45, 20);
			label22.TabIndex = 31;
			label22.Text = "水費:";
			//
			// aCOAInsurance
			//
			aCOAInsurance.DropDownStyle = ComboBoxStyle.DropDownList;
			aCOAInsurance.DropDownWidth = 320;
			aCOAInsurance.FormattingEnabled = true;
			aCOAInsurance.Location = new Point(405, 72);
			aCOAInsurance.Name = "aCOAInsurance";
			aCOAInsurance.Size = new Size(204, 28);
			aCOAInsurance.TabIndex = 5;
			aCOAInsurance.SelectedIndexChanged += new EventHandler(OnCheckCOA);
			//
			// label23
			//
			label23.AutoSize = true;
			label23.Location = new Point(325, 146);
			label23.Name = "label23";
			label23.Size = new Size(45, 20);
			label23.TabIndex = 32;
			label23.Text = "電費:";
			//
			// label18
			//
			label18.AutoSize = true;
			label18.Location = new Point(325, 41);
			label18.Name = "label18";
			label18.Size = new Size(61, 20);
			label18.TabIndex = 20;
			label18.Text = "管理費:";
			//
			// aCOAElectric
			//
			aCOAElectric.DropDownStyle = ComboBoxStyle.DropDownList;
			aCOAElectric.DropDownWidth = 320;
			aCOAElectric.FormattingEnabled = true;
			aCOAElectric.Location = new Point(405, 142);
			aCOAElectric.Name = "aCOAElectric";
			aCOAElectric.Size = new Size(204, 28);
			aCOAElectric.TabIndex = 7;
			aCOAElectric.SelectedIndexChanged += new EventHandler(OnCheckCOA);
			//
			// label20
			//
			label20.AutoSize = true;
			label20.Location = new Point(15, 146);
			label20.Name = "label20";
			label20.Size = new Size(45, 20);
			label20.TabIndex = 25;
			label20.Text = "地租:";
			//
			// aCOAWater
			//
			aCOAWater.DropDownStyle = ComboBoxStyle.DropDownList;
			aCOAWater.DropDownWidth = 320;
			aCOAWater.FormattingEnabled = true;
			aCOAWater.Location = new Point(405, 107);
			aCOAWater.Name = "aCOAWater";
			aCOAWater.Size = new Size(204, 28);
			aCOAWater.TabIndex = 6;
			aCOAWater.SelectedIndexChanged += new EventHandler(OnCheckCOA);
			//
			// label17
			//
			label17.AutoSize = true;
			label17.Location = new Point(15, 111);
			label17.Name = "label17";
			label17.Size = new Size(45, 20);
			label17.TabIndex = 19;
			label17.Text = "差餉:";
			//
			// aCOALand
			//
			aCOALand.DropDownStyle = ComboBoxStyle.DropDownList;
			aCOALand.DropDownWidth = 320;
			aCOALand.FormattingEnabled = true;
			aCOALand.Location = new Point(95, 142);
			aCOALand.Name = "aCOALand";
			aCOALand.Size = new Size(204, 28);
			aCOALand.TabIndex = 3;
			aCOALand.SelectedIndexChanged += new EventHandler(OnCheckCOA);
			//
			// label21
			//
			label21.AutoSize = true;
			label21.Location = new Point(15, 76);
			label21.Name = "label21";
			label21.Size = new Size(77, 20);
			label21.TabIndex = 28;
			label21.Text = "按揭利息:";
			//
			// aCOAMortgage
			//
			aCOAMortgage.DropDownStyle = ComboBoxStyle.DropDownList;
			aCOAMortgage.DropDownWidth = 320;
			aCOAMortgage.FormattingEnabled = true;
			aCOAMortgage.Location = new Point(95, 37);
			aCOAMortgage.Name = "aCOAMortgage";
			aCOAMortgage.Size = new Size(204, 28);
			aCOAMortgage.TabIndex = 0;
			aCOAMortgage.SelectedIndexChanged += new EventHandler(OnCheckCOA);
			//
			// label15
			//
			label15.AutoSize = true;
			label15.Location = new Point(91, 14);
			label15.Name = "label15";
			label15.Size = new Size(73, 20);
			label15.TabIndex = 17;
			label15.Text = "會計科目";
			//
			// aCOAMortgageInterest
			//
			aCOAMortgageInterest.DropDownStyle = ComboBoxStyle.DropDownList;
			aCOAMortgageInterest.DropDownWidth = 320;
			aCOAMortgageInterest.FormattingEnabled = true;
			aCOAMortgageInterest.Location = new Point(95, 72);
			aCOAMortgageInterest.Name = "aCOAMortgageInterest";
			aCOAMortgageInterest.Size = new Size(204, 28);
			aCOAMortgageInterest.TabIndex = 1;
			aCOAMortgageInterest.SelectedIndexChanged += new EventHandler(OnCheckCOA);
			//
			// aCOAOthersTabPage
			//
			aCOAOthersTabPage.Controls.Add(label28);
			aCOAOthersTabPage.Controls.Add(aCOARetainedProfitLoss);
			aCOAOthersTabPage.Controls.Add(label27);
			aCOAOthersTabPage.Controls.Add(aCOAProfitLoss);
			aCOAOthersTabPage.Controls.Add(label29);
			aCOAOthersTabPage.Location = new Point(4, 29);
			aCOAOthersTabPage.Name = "aCOAOthersTabPage";
			aCOAOthersTabPage.Padding = new Padding(3);
			aCOAOthersTabPage.Size = new Size(626, 202);
			aCOAOthersTabPage.TabIndex = 1;
			aCOAOthersTabPage.Text = "其他科目";
			aCOAOthersTabPage.UseVisualStyleBackColor = true;
			//
			// label28
			//
			label28.AutoSize = true;
			label28.Location = new Point(15, 75);
			label28.Name = "label28";
			label28.Size = new Size(77, 20);
			label28.TabIndex = 34;
			label28.Text = "保留盈虧:";
			//
			// aCOARetainedProfitLoss
			//
			aCOARetainedProfitLoss.DropDownStyle = ComboBoxStyle.DropDownList;
			aCOARetainedProfitLoss.DropDownWidth = 320;
			aCOARetainedProfitLoss.FormattingEnabled = true;
			aCOARetainedProfitLoss.Location = new Point(95, 71);
			aCOARetainedProfitLoss.Name = "aCOARetainedProfitLoss";
			aCOARetainedProfitLoss.Size = new Size(204, 28);
			aCOARetainedProfitLoss.TabIndex = 33;
			//
			// label27
			//
			label27.AutoSize = true;
			label27.Location = new Point(15, 41);
			label27.Name = "label27";
			label27.Size = new Size(77, 20);
			label27.TabIndex = 32;
			label27.Text = "本年盈虧:";
			//
			// aCOAProfitLoss
			//
			aCOAProfitLoss.DropDownStyle = ComboBoxStyle.DropDownList;
			aCOAProfitLoss.DropDownWidth = 320;
			aCOAProfitLoss.FormattingEnabled = true;
			aCOAProfitLoss.Location = new Point(95, 37);
			aCOAProfitLoss.Name = "aCOAProfitLoss";
			aCOAProfitLoss.Size = new Size(204, 28);
			aCOAProfitLoss.TabIndex = 0;
			//
			// label29
			//
			label29.AutoSize = true;
			label29.Location = new Point(91, 14);
			label29.Name = "label29";
			label29.Size = new Size(73, 20);
			label29.TabIndex = 31;
			label29.Text = "會計科目";
			//
			// aSystemInitDate
			//
			aSystemInitDate.CustomFormat = "yyyy/MM/dd";
			aSystemInitDate.Format = DateTimePickerFormat.Custom;
			aSystemInitDate.Location = new Point(487, 270);
			aSystemInitDate.Name = "aSystemInitDate";
			aSystemInitDate.Size = new Size(158, 28);
			aSystemInitDate.TabIndex = 1;
			//
			// label26
			//
			label26.AutoSize = true;
			label26.Location = new Point(372, 274);
			label26.Name = "label26";
			label26.Size = new Size(109, 20);
			label26.TabIndex = 35;
			label26.Text = "系統初始日期:";
			//
			// aAccountTabPage
			//
			aAccountTabPage.Controls.Add(aGroupBalanceName);
			aAccountTabPage.Controls.Add(aGroupBalanceCode);
			aAccountTabPage.Controls.Add(aGroupName3);
			aAccountTabPage.Controls.Add(aGroupName2);
			aAccountTabPage.Controls.Add(aGroupName1);
			aAccountTabPage.Controls.Add(aGroupCode3);
			aAccountTabPage.Controls.Add(aGroupCode2);
			aAccountTabPage.Controls.Add(aGroupCode1);
			aAccountTabPage.Controls.Add(label13);
			aAccountTabPage.Controls.Add(aGroupCaption3);
			aAccountTabPage.Controls.Add(aGroupCaption2);
			aAccountTabPage.Controls.Add(label12);
			aAccountTabPage.Controls.Add(label10);
			aAccountTabPage.Controls.Add(aGroupCaption1);
			aAccountTabPage.Location = new Point(4, 29);
			aAccountTabPage.Name = "aAccountTabPage";
			aAccountTabPage.Padding = new Padding(3);
			aAccountTabPage.Size = new Size(902, 478);
			aAccountTabPage.TabIndex = 4;
			aAccountTabPage.Text = "會計設定";
			aAccountTabPage.UseVisualStyleBackColor = true;
			//
			// aGroupBalanceName
			//
			aGroupBalanceName.Location = new Point(289, 153);
			aGroupBalanceName.Name = "aGroupBalanceName";
			aGroupBalanceName.Size = new Size(305, 28);
			aGroupBalanceName.TabIndex = 7;
			//
			// aGroupBalanceCode
			//
			aGroupBalanceCode.Location = new Point(132, 153);
			aGroupBalanceCode.Name = "aGroupBalanceCode";
			aGroupBalanceCode.Size = new Size(151, 28);
			aGroupBalanceCode.TabIndex = 6;
			//
			// aGroupName3
			//
			aGroupName3.Location = new Point(289, 118);
			aGroupName3.Name = "aGroupName3";
			aGroupName3.Size = new Size(305, 28);
			aGroupName3.TabIndex = 5;
			//
			// aGroupName2
			//
			aGroupName2.Location = new Point(289, 82);
			aGroupName2.Name = "aGroupName2";
			aGroupName2.Size = new Size(305, 28);
			aGroupName2.TabIndex = 3;
			//
			// aGroupName1
			//
			aGroupName1.Location = new Point(289, 47);
			aGroupName1.Name = "aGroupName1";
			aGroupName1.Size = new Size(305, 28);
			aGroupName1.TabIndex = 1;
			//
			// aGroupCode3
			//
			aGroupCode3.Location = new Point(132, 118);
			aGroupCode3.Name = "aGroupCode3";
			aGroupCode3.Size = new Size(151, 28);
			aGroupCode3.TabIndex = 4;
			//
			// aGroupCode2
			//
			aGroupCode2.Location = new Point(132, 82);
			aGroupCode2.Name = "aGroupCode2";
			aGroupCode2.Size = new Size(151, 28);
			aGroupCode2.TabIndex = 2;
			//
			// aGroupCode1
			//
			aGroupCode1.Location = new Point(132, 47);
			aGroupCode1.Name = "aGroupCode1";
			aGroupCode1.Size = new Size(151, 28);
			aGroupCode1.TabIndex = 0;
			//
			// label13
			//
			label13.AutoSize = true;
			label13.Location = new Point(17, 156);
			label13.Name = "label13";
			label13.Size = new Size(77, 20);
			label13.TabIndex = 8;
			label13.Text = "餘額項目:";
			//
			// aGroupCaption3
			//
			aGroupCaption3.AutoSize = true;
			aGroupCaption3.Location = new Point(17, 121);
			aGroupCaption3.Name = "aGroupCaption3";
			aGroupCaption3.Size = new Size(93, 20);
			aGroupCaption3.TabIndex = 5;
			aGroupCaption3.Text = "管理費項目:";
			//
			// aGroupCaption2
			//
			aGroupCaption2.AutoSize = true;
			aGroupCaption2.Location = new Point(17, 85);
			aGroupCaption2.Name = "aGroupCaption2";
			aGroupCaption2.Size = new Size(77, 20);
			aGroupCaption2.TabIndex = 5;
			aGroupCaption2.Text = "租金項目:";
			//
			// label12
			//
			label12.AutoSize = true;
			label12.Location = new Point(285, 24);
			label12.Name = "label12";
			label12.Size = new Size(73, 20);
			label12.TabIndex = 3;
			label12.Text = "會計名稱";
			//
			// label10
			//
			label10.AutoSize = true;
			label10.Location = new Point(128, 24);
			label10.Name = "label10";
			label10.Size = new Size(73, 20);
			label10.TabIndex = 3;
			label10.Text = "會計編號";
			//
			// aGroupCaption1
			//
			aGroupCaption1.AutoSize = true;
			aGroupCaption1.Location = new Point(17, 50);
			aGroupCaption1.Name = "aGroupCaption1";
			aGroupCaption1.Size = new Size(77, 20);
			aGroupCaption1.TabIndex = 3;
			aGroupCaption1.Text = "押金項目:";
			//
			// aDesignTabPage
			//
			aDesignTabPage.Controls.Add(aBrowseReportDesigner);
			aDesignTabPage.Controls.Add(aReportDesigner);
			aDesignTabPage.Controls.Add(label9);
			aDesignTabPage.Location = new Point(4, 29);
			aDesignTabPage.Name = "aDesignTabPage";
			aDesignTabPage.Padding = new Padding(3);
			aDesignTabPage.Size = new Size(902, 478);
			aDesignTabPage.TabIndex = 3;
			aDesignTabPage.Text = "設計";
			aDesignTabPage.UseVisualStyleBackColor = true;
			//
			// aBrowseReportDesigner
			//
			aBrowseReportDesigner.BackgroundImage = (Image)resources.GetObject("aBrowseReportDesigner.BackgroundImage");
			aBrowseReportDesigner.BackgroundImageLayout = ImageLayout.Stretch;
			aBrowseReportDesigner.Caption = "瀏覽";
			aBrowseReportDesigner.FlatStyle = FlatStyle.Popup;
			aBrowseReportDesigner.Font = new Font("Microsoft JhengHei UI", 12F);
			aBrowseReportDesigner.Key = null;
			aBrowseReportDesigner.Location = new Point(566, 18);
			aBrowseReportDesigner.Name = "aBrowseReportDesigner";
			aBrowseReportDesigner.ShortcutKey = Keys.None;
			aBrowseReportDesigner.Size = new Size(72, 30);
			aBrowseReportDesigner.TabIndex = 46;
			aBrowseReportDesigner.TabStop = false;
			aBrowseReportDesigner.Text = "瀏覽";
			aBrowseReportDesigner.TextAlign = ContentAlignment.BottomCenter;
			aBrowseReportDesigner.TextImageRelation = TextImageRelation.ImageBeforeText;
			aBrowseReportDesigner.UseVisualStyleBackColor = false;
			aBrowseReportDesigner.WidthCount = 1;
			aBrowseReportDesigner.Click += new EventHandler(aBrowseReportDesigner_Click);
			//
			// aReportDesigner
			//
			aReportDesigner.Location = new Point(132, 21);
			aReportDesigner.Name = "aReportDesigner";
			aReportDesigner.Size = new Size(428, 28);
			aReportDesigner.TabIndex = 2;
			//
			// label9
			//
			label9.AutoSize = true;
			label9.Location = new Point(17, 24);
			label9.Name = "label9";
			label9.Size = new Size(109, 20);
			label9.TabIndex = 1;
			label9.Text = "報表設計程式:";
			//
			// aPrintTabPage
			//
			aPrintTabPage.Controls.Add(aLicensePrinter);
			aPrintTabPage.Controls.Add(label96);
			aPrintTabPage.Controls.Add(aFooterTab);
			aPrintTabPage.Controls.Add(aReportPrinter);
			aPrintTabPage.Controls.Add(label8);
			aPrintTabPage.Controls.Add(aGeneralPrinter);
			aPrintTabPage.Controls.Add(label4);
			aPrintTabPage.Location = new Point(4, 29);
			aPrintTabPage.Name = "aPrintTabPage";
			aPrintTabPage.Size = new Size(902, 478);
			aPrintTabPage.TabIndex = 1;
			aPrintTabPage.Text = "列印設定";
			aPrintTabPage.UseVisualStyleBackColor = true;
			//
			// aLicensePrinter
			//
			aLicensePrinter.DropDownStyle = ComboBoxStyle.DropDownList;
			aLicensePrinter.FormattingEnabled = true;
			aLicensePrinter.IntegralHeight = false;
			aLicensePrinter.Location = new Point(568, 21);
			aLicensePrinter.MaxDropDownItems = 10;
			aLicensePrinter.Name = "aLicensePrinter";
			aLicensePrinter.Size = new Size(320, 28);
			aLicensePrinter.TabIndex = 2;
			//
			// label96
			//
			label96.AutoSize = true;
			label96.Location = new Point(458, 24);
			label96.Name = "label96";
			label96.Size = new Size(104, 20);
			label96.TabIndex = 13;
			label96.Text = "License 列印:";
			//
			// aFooterTab
			//
			aFooterTab.Controls.Add(aTranReportNoteTabPage);
			aFooterTab.Controls.Add(aInvoiceFooterTabPage);
			aFooterTab.Controls.Add(aReceiptTabPage);
			aFooterTab.Controls.Add(aDebitNoteFooterTabPage);
			aFooterTab.Controls.Add(aDebitNoteDetailsTabPage);
			aFooterTab.Location = new Point(21, 98);
			aFooterTab.Name = "aFooterTab";
			aFooterTab.SelectedIndex = 0;
			aFooterTab.Size = new Size(867, 365);
			aFooterTab.TabIndex = 3;
			//
			// aTranReportNoteTabPage
			//
			aTranReportNoteTabPage.Controls.Add(aTranReportNote);
			aTranReportNoteTabPage.Location = new Point(4, 29);
			aTranReportNoteTabPage.Name = "aTranReportNoteTabPage";
			aTranReportNoteTabPage.Padding = new Padding(3);
			aTranReportNoteTabPage.Size = new Size(859, 332);
			aTranReportNoteTabPage.TabIndex = 3;
			aTranReportNoteTabPage.Text = "交單報表";
			aTranReportNoteTabPage.UseVisualStyleBackColor = true;
			//
			// aTranReportNote
			//
			aTranReportNote.Dock = DockStyle.Fill;
			aTranReportNote.Location = new Point(3, 3);
			aTranReportNote.Multiline = true;
			aTranReportNote.Name = "aTranReportNote";
			aTranReportNote.ScrollBars = ScrollBars.Both;
			aTranReportNote.Size = new Size(853, 326);
			aTranReportNote.TabIndex = 11;
			aTranReportNote.WordWrap = false;
			//
			// aInvoiceFooterTabPage
			//
			aInvoiceFooterTabPage.Controls.Add(label95);
			aInvoiceFooterTabPage.Controls.Add(label94);
			aInvoiceFooterTabPage.Controls.Add(aInvoiceRemark2);
			aInvoiceFooterTabPage.Controls.Add(aInvoiceRemark);
			aInvoiceFooterTabPage.Location = new Point(4, 29);
			aInvoiceFooterTabPage.Name = "aInvoiceFooterTabPage";
			aInvoiceFooterTabPage.Padding = new Padding(3);
			aInvoiceFooterTabPage.Size = new Size(859, 332);
			aInvoiceFooterTabPage.TabIndex = 4;
			aInvoiceFooterTabPage.Text = "發票頁底";
			aInvoiceFooterTabPage.UseVisualStyleBackColor = true;
			//
			// label95
			//
			label95.AutoSize = true;
			label95.Location = new Point(6, 170);
			label95.Name = "label95";
			label95.Size = new Size(45, 20);
			label95.TabIndex = 14;
			label95.Text = "中文:";
			//
			// label94
			//
			label94.AutoSize = true;
			label94.Location = new Point(6, 6);
			label94.Name = "label94";
			label94.Size = new Size(45, 20);
			label94.TabIndex = 14;
			label94.Text = "英文:";
			//
			// aInvoiceRemark2
			//
			aInvoiceRemark2.Location = new Point(68, 170);
			aInvoiceRemark2.Multiline = true;
			aInvoiceRemark2.Name = "aInvoiceRemark2";
			aInvoiceRemark2.ScrollBars = ScrollBars.Both;
			aInvoiceRemark2.Size = new Size(791, 159);
			aInvoiceRemark2.TabIndex = 1;
			aInvoiceRemark2.WordWrap = false;
			//
			// aInvoiceRemark
			//
			aInvoiceRemark.Location = new Point(68, 6);
			aInvoiceRemark.Multiline = true;
			aInvoiceRemark.Name = "aInvoiceRemark";
			aInvoiceRemark.ScrollBars = ScrollBars.Both;
			aInvoiceRemark.Size = new Size(788, 161);
			aInvoiceRemark.TabIndex = 0;
			aInvoiceRemark.WordWrap = false;
			//
			// aReceiptTabPage
			//
			aReceiptTabPage.Controls.Add(aReceiptFooter);
			aReceiptTabPage.Location = new Point(4, 29);
			aReceiptTabPage.Name = "aReceiptTabPage";
			aReceiptTabPage.Padding = new Padding(5);
			aReceiptTabPage.Size = new Size(859, 332);
			aReceiptTabPage.TabIndex = 0;
			aReceiptTabPage.Text = "Receipt Footer";
			aReceiptTabPage.UseVisualStyleBackColor = true;
			//
			// aReceiptFooter
			//
			aReceiptFooter.Dock = DockStyle.Fill;
			aReceiptFooter.Location = new Point(5, 5);
			aReceiptFooter.Multiline = true;
			aReceiptFooter.Name = "aReceiptFooter";
			aReceiptFooter.ScrollBars = ScrollBars.Both;
			aReceiptFooter.Size = new Size(849, 322);
			aReceiptFooter.TabIndex = 10;
			aReceiptFooter.WordWrap = false;
			//
			// aDebitNoteFooterTabPage
			//
			aDebitNoteFooterTabPage.Controls.Add(aDebitNoteFooter);
			aDebitNoteFooterTabPage.Location = new Point(4, 29);
			aDebitNoteFooterTabPage.Name = "aDebitNoteFooterTabPage";
			aDebitNoteFooterTabPage.Padding = new Padding(5);
			aDebitNoteFooterTabPage.Size = new Size(859, 332);
			aDebitNoteFooterTabPage.TabIndex = 1;
			aDebitNoteFooterTabPage.Text = "Debit Note Footer";
			aDebitNoteFooterTabPage.UseVisualStyleBackColor = true;
			//
			// aDebitNoteFooter
			//
			aDebitNoteFooter.Dock = DockStyle.Fill;
			aDebitNoteFooter.Location = new Point(5, 5);
			aDebitNoteFooter.Multiline = true;
			aDebitNoteFooter.Name = "aDebitNoteFooter";
			aDebitNoteFooter.ScrollBars = ScrollBars.Both;
			aDebitNoteFooter.Size = new Size(849, 322);
			aDebitNoteFooter.TabIndex = 12;
			aDebitNoteFooter.WordWrap = false;
			//
			// aDebitNoteDetailsTabPage
			//
			aDebitNoteDetailsTabPage.Controls.Add(aDebitNoteDetails);
			aDebitNoteDetailsTabPage.Controls.Add(aDebitNoteDetailsLabel);
			aDebitNoteDetailsTabPage.Location = new Point(4, 29);
			aDebitNoteDetailsTabPage.Name = "aDebitNoteDetailsTabPage";
			aDebitNoteDetailsTabPage.Padding = new Padding(5);
			aDebitNoteDetailsTabPage.Size = new Size(859, 332);
			aDebitNoteDetailsTabPage.TabIndex = 2;
			aDebitNoteDetailsTabPage.Text = "Debit Note Details";
			aDebitNoteDetailsTabPage.UseVisualStyleBackColor = true;
			//
			// aDebitNoteDetails
			//
			aDebitNoteDetails.Dock = DockStyle.Fill;
			aDebitNoteDetails.Location = new Point(5, 5);
			aDebitNoteDetails.Multiline = true;
			aDebitNoteDetails.Name = "aDebitNoteDetails";
			aDebitNoteDetails.ScrollBars = ScrollBars.Both;
			aDebitNoteDetails.Size = new Size(677, 322);
			aDebitNoteDetails.TabIndex = 13;
			aDebitNoteDetails.WordWrap = false;
			//
			// aDebitNoteDetailsLabel
			//
			aDebitNoteDetailsLabel.Dock = DockStyle.Right;
			aDebitNoteDetailsLabel.Font = new Font("Microsoft JhengHei UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 136);
			aDebitNoteDetailsLabel.ForeColor = Color.Red;
			aDebitNoteDetailsLabel.Location = new Point(682, 5);
			aDebitNoteDetailsLabel.Name = "aDebitNoteDetailsLabel";
			aDebitNoteDetailsLabel.Padding = new Padding(5);
			aDebitNoteDetailsLabel.Size = new Size(172, 322);
			aDebitNoteDetailsLabel.TabIndex = 14;
			aDebitNoteDetailsLabel.Text = "<b></b> : 粗體\r\n<i></i>: 斜字\r\n<s></s>: 刪除線\r\n\r\n可用以下業主資料︰\r\n{name}, {payable}, {tel}, {fax}, {email}, {address}, {bank}";
			//
			// aReportPrinter
			//
			aReportPrinter.DropDownStyle = ComboBoxStyle.DropDownList;
			aReportPrinter.FormattingEnabled = true;
			aReportPrinter.IntegralHeight = false;
			aReportPrinter.Location = new Point(100, 55);
			aReportPrinter.MaxDropDownItems = 10;
			aReportPrinter.Name = "aReportPrinter";
			aReportPrinter.Size = new Size(347, 28);
			aReportPrinter.TabIndex = 1;
			//
			// label8
			//
			label8.AutoSize = true;
			label8.Location = new Point(17, 58);
			label8.Name = "label8";
			label8.Size = new Size(77, 20);
			label8.TabIndex = 3;
			label8.Text = "報表列印:";
			//
			// aGeneralPrinter
			//
			aGeneralPrinter.DropDownStyle = ComboBoxStyle.DropDownList;
			aGeneralPrinter.FormattingEnabled = true;
			aGeneralPrinter.IntegralHeight = false;
			aGeneralPrinter.Location = new Point(100, 21);
			aGeneralPrinter.MaxDropDownItems = 10;
			aGeneralPrinter.Name = "aGeneralPrinter";
			aGeneralPrinter.Size = new Size(347, 28);
			aGeneralPrinter.TabIndex = 0;
			//
			// label4
			//
			label4.AutoSize = true;
			label4.Location = new Point(17, 24);
			label4.Name = "label4";
			label4.Size = new Size(77, 20);
			label4.TabIndex = 1;
			label4.Text = "一般列印:";
			//
			// aListingsTabPage
			//
			aListingsTabPage.Controls.Add(label92);
			aListingsTabPage.Controls.Add(label83);
			aListingsTabPage.Controls.Add(label79);
			aListingsTabPage.Controls.Add(label74);
			aListingsTabPage.Controls.Add(label73);
			aListingsTabPage.Controls.Add(label72);
			aListingsTabPage.Controls.Add(label71);
			aListingsTabPage.Controls.Add(label70);
			aListingsTabPage.Controls.Add(label69);
			aListingsTabPage.Controls.Add(label68);
			aListingsTabPage.Controls.Add(label67);
			aListingsTabPage.Controls.Add(label66);
			aListingsTabPage.Controls.Add(label25);
			aListingsTabPage.Controls.Add(label7);
			aListingsTabPage.Controls.Add(label11);
			aListingsTabPage.Controls.Add(groupBox1);
			aListingsTabPage.Controls.Add(aProductGroup);
			aListingsTabPage.Controls.Add(aCountryArea);
			aListingsTabPage.Controls.Add(aCreditLimit);
			aListingsTabPage.Controls.Add(aCurrency);
			aListingsTabPage.Controls.Add(aTankSize);
			aListingsTabPage.Controls.Add(aLadingKG);
			aListingsTabPage.Controls.Add(aReleaseStock);
			aListingsTabPage.Controls.Add(aUnitWeight);
			aListingsTabPage.Controls.Add(aUnitCount);
			aListingsTabPage.Controls.Add(aHandOverMethod);
			aListingsTabPage.Controls.Add(aLadingDocStatus);
			aListingsTabPage.Controls.Add(aLadingStatus);
			aListingsTabPage.Controls.Add(aSource);
			aListingsTabPage.Controls.Add(aSalesType);
			aListingsTabPage.Controls.Add(aPayment);
			aListingsTabPage.Location = new Point(4, 29);
			aListingsTabPage.Name = "aListingsTabPage";
			aListingsTabPage.Padding = new Padding(3);
			aListingsTabPage.Size = new Size(902, 478);
			aListingsTabPage.TabIndex = 2;
			aListingsTabPage.Text = "選擇設定";
			aListingsTabPage.UseVisualStyleBackColor = true;
			//
			// label92
			//
			label92.AutoSize = true;
			label92.Location = new Point(460, 110);
			label92.Name = "label92";
			label92.Size = new Size(77, 20);
			label92.TabIndex = 55;
			label92.Text = "貨品種類:";
			//
			// label83
			//
			label83.AutoSize = true;
			label83.Location = new Point(460, 72);
			label83.Name = "label83";
			label83.Size = new Size(77, 20);
			label83.TabIndex = 53;
			label83.Text = "國家地域:";
			//
			// label79
			//
			label79.AutoSize = true;
			label79.Location = new Point(460, 31);
			label79.Name = "label79";
			label79.Size = new Size(77, 20);
			label79.TabIndex = 51;
			label79.Text = "信用額度:";
			//
			// label74
			//
			label74.AutoSize = true;
			label74.Location = new Point(17, 352);
			label74.Name = "label74";
			label74.Size = new Size(45, 20);
			label74.TabIndex = 49;
			label74.Text = "貨幣:";
			//
			// label73
			//
			label73.AutoSize = true;
			label73.Location = new Point(17, 311);
			label73.Name = "label73";
			label73.Size = new Size(45, 20);
			label73.TabIndex = 47;
			label73.Text = "呎碼:";
			//
			// label72
			//
			label72.AutoSize = true;
			label72.Location = new Point(17, 270);
			label72.Name = "label72";
			label72.Size = new Size(77, 20);
			label72.TabIndex = 45;
			label72.Text = "毛重單位:";
			//
			// label71
			//
			label71.AutoSize = true;
			label71.Location = new Point(17, 229);
			label71.Name = "label71";
			label71.Size = new Size(77, 20);
			label71.TabIndex = 43;
			label71.Text = "放貨狀態:";
			//
			// label70
			//
			label70.AutoSize = true;
			label70.Location = new Point(17, 188);
			label70.Name = "label70";
			label70.Size = new Size(77, 20);
			label70.TabIndex = 41;
			label70.Text = "單位重量:";
			//
			// label69
			//
			label69.AutoSize = true;
			label69.Location = new Point(17, 150);
			label69.Name = "label69";
			label69.Size = new Size(77, 20);
			label69.TabIndex = 39;
			label69.Text = "單位件數:";
			//
			// label68
			//
			label68.AutoSize = true;
			label68.Location = new Point(17, 110);
			label68.Name = "label68";
			label68.Size = new Size(77, 20);
			label68.TabIndex = 37;
			label68.Text = "交單方式:";
			//
			// label67
			//
			label67.AutoSize = true;
			label67.Location = new Point(17, 71);
			label67.Name = "label67";
			label67.Size = new Size(77, 20);
			label67.TabIndex = 35;
			label67.Text = "提單狀態:";
			//
			// label66
			//
			label66.AutoSize = true;
			label66.Location = new Point(17, 31);
			label66.Name = "label66";
			label66.Size = new Size(77, 20);
			label66.TabIndex = 33;
			label66.Text = "船到狀態:";
			//
			// label25
			//
			label25.AutoSize = true;
			label25.Location = new Point(598, 444);
			label25.Name = "label25";
			label25.Size = new Size(77, 20);
			label25.TabIndex = 31;
			label25.Text = "租約來源:";
			label25.Visible = false;
			//
			// label7
			//
			label7.AutoSize = true;
			label7.Location = new Point(603, 416);
			label7.Name = "label7";
			label7.Size = new Size(77, 20);
			label7.TabIndex = 29;
			label7.Text = "銷售類別:";
			label7.Visible = false;
			//
			// label11
			//
			label11.AutoSize = true;
			label11.Location = new Point(603, 391);
			label11.Name = "label11";
			label11.Size = new Size(77, 20);
			label11.TabIndex = 27;
			label11.Text = "繳款方式:";
			label11.Visible = false;
			//
			// groupBox1
			//
			groupBox1.Controls.Add(label6);
			groupBox1.Controls.Add(aPaymentPercent);
			groupBox1.Controls.Add(label5);
			groupBox1.Location = new Point(587, 311);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new Size(196, 66);
			groupBox1.TabIndex = 0;
			groupBox1.TabStop = false;
			groupBox1.Text = "手續費";
			groupBox1.Visible = false;
			//
			// label6
			//
			label6.AutoSize = true;
			label6.Location = new Point(153, 30);
			label6.Name = "label6";
			label6.Size = new Size(23, 20);
			label6.TabIndex = 29;
			label6.Text = "%";
			//
			// aPaymentPercent
			//
			aPaymentPercent.AllowDecimal = true;
			aPaymentPercent.ImeMode = ImeMode.Disable;
			aPaymentPercent.Location = new Point(73, 27);
			aPaymentPercent.Name = "aPaymentPercent";
			aPaymentPercent.Size = new Size(78, 28);
			aPaymentPercent.TabIndex = 1;
			aPaymentPercent.Text = "0";
			aPaymentPercent.TextAlign = HorizontalAlignment.Right;
			//
			// label5
			//
			label5.AutoSize = true;
			label5.Location = new Point(16, 30);
			label5.Name = "label5";
			label5.Size = new Size(45, 20);
			label5.TabIndex = 27;
			label5.Text = "費用:";
			//
			// aProductGroup
			//
			aProductGroup.Caption = "";
			aProductGroup.CheckSql = "";
			aProductGroup.CheckSqlList = (List<string>)resources.GetObject("aProductGroup.CheckSqlList");
			aProductGroup.Font = new Font("Microsoft JhengHei UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
			aProductGroup.Location = new Point(540, 103);
			aProductGroup.Margin = new Padding(5, 4, 5, 4);
			aProductGroup.Name = "aProductGroup";
			aProductGroup.SelectedValue = null;
			aProductGroup.ShowAmount = false;
			aProductGroup.Size = new Size(343, 42);
			aProductGroup.TabIndex = 11;
			aProductGroup.Type = ListingType.Area;
			//
			// aCountryArea
			//
			aCountryArea.Caption = "";
			aCountryArea.CheckSql = "";
			aCountryArea.CheckSqlList = (List<string>)resources.GetObject("aCountryArea.CheckSqlList");
			aCountryArea.Font = new Font("Microsoft JhengHei UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
			aCountryArea.Location = new Point(540, 65);
			aCountryArea.Margin = new Padding(5, 4, 5, 4);
			aCountryArea.Name = "aCountryArea";
			aCountryArea.SelectedValue = null;
			aCountryArea.ShowAmount = false;
			aCountryArea.Size = new Size(343, 42);
			aCountryArea.TabIndex = 10;
			aCountryArea.Type = ListingType.Area;
			//
			// aCreditLimit
			//
			aCreditLimit.Caption = "";
			aCreditLimit.CheckSql = "";
			aCreditLimit.CheckSqlList = (List<string>)resources.GetObject("aCreditLimit.CheckSqlList");
			aCreditLimit.Font = new Font("Microsoft JhengHei UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
			aCreditLimit.Location = new Point(540, 24);
			aCreditLimit.Margin = new Padding(5, 4, 5, 4);
			aCreditLimit.Name = "aCreditLimit";
			aCreditLimit.SelectedValue = null;
			aCreditLimit.ShowAmount = false;
			aCreditLimit.Size = new Size(343, 42);
			aCreditLimit.TabIndex = 9;
			aCreditLimit.Type = ListingType.Area;
			//
			// aCurrency
			//
			aCurrency.Caption = "";
			aCurrency.CheckSql = "";
			aCurrency.CheckSqlList = (List<string>)resources.GetObject("aCurrency.CheckSqlList");
			aCurrency.Font = new Font("Microsoft JhengHei UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
			aCurrency.Location = new Point(97, 345);
			aCurrency.Margin = new Padding(5, 4, 5, 4);
			aCurrency.Name = "aCurrency";
			aCurrency.SelectedValue = null;
			aCurrency.ShowAmount = false;
			aCurrency.Size = new Size(343, 42);
			aCurrency.TabIndex = 8;
			aCurrency.Type = ListingType.Area;
			//
			// aTankSize
			//
			aTankSize.Caption = "";
			aTankSize.CheckSql = "";
			aTankSize.CheckSqlList = (List<string>)resources.GetObject("aTankSize.CheckSqlList");
			aTankSize.Font = new Font("Microsoft JhengHei UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
			aTankSize.Location = new Point(97, 304);
			aTankSize.Margin = new Padding(5, 4, 5, 4);
			aTankSize.Name = "aTankSize";
			aTankSize.SelectedValue = null;
			aTankSize.ShowAmount = false;
			aTankSize.Size = new Size(343, 42);
			aTankSize.TabIndex = 7;
			aTankSize.Type = ListingType.Area;
			//
			// aLadingKG
			//
			aLadingKG.Caption = "";
			aLadingKG.CheckSql = "";
			aLadingKG.CheckSqlList = (List<string>)resources.GetObject("aLadingKG.CheckSqlList");
			aLadingKG.Font = new Font("Microsoft JhengHei UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
			aLadingKG.Location = new Point(97, 263);
			aLadingKG.Margin = new Padding(5, 4, 5, 4);
			aLadingKG.Name = "aLadingKG";
			aLadingKG.SelectedValue = null;
			aLadingKG.ShowAmount = false;
			aLadingKG.Size = new Size(343, 42);
			aLadingKG.TabIndex = 6;
			aLadingKG.Type = ListingType.Area;
			//
			// aReleaseStock
			//
			aReleaseStock.Caption = "";
			aReleaseStock.CheckSql = "";
			aReleaseStock.CheckSqlList = (List<string>)resources.GetObject("aReleaseStock.CheckSqlList");
			aReleaseStock.Font = new Font("Microsoft JhengHei UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
			aReleaseStock.Location = new Point(97, 222);
			aReleaseStock.Margin = new Padding(5, 4, 5, 4);
			aReleaseStock.Name = "aReleaseStock";
			aReleaseStock.SelectedValue = null;
			aReleaseStock.ShowAmount = false;
			aReleaseStock.Size = new Size(343, 42);
			aReleaseStock.TabIndex = 5;
			aReleaseStock.Type = ListingType.Area;
			//
			// aUnitWeight
			//
			aUnitWeight.Caption = "";
			aUnitWeight.CheckSql = "";
			aUnitWeight.CheckSqlList = (List<string>)resources.GetObject("aUnitWeight.CheckSqlList");
			aUnitWeight.Font = new Font("Microsoft JhengHei UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
			aUnitWeight.Location = new Point(97, 181);
			aUnitWeight.Margin = new Padding(5, 4, 5, 4);
			aUnitWeight.Name = "aUnitWeight";
			aUnitWeight.SelectedValue = null;
			aUnitWeight.ShowAmount = false;
			aUnitWeight.Size = new Size(343, 42);
			aUnitWeight.TabIndex = 4;
			aUnitWeight.Type = ListingType.Area;
			//
			// aUnitCount
			//
			aUnitCount.Caption = "";
			aUnitCount.CheckSql = "";
			aUnitCount.CheckSqlList = (List<string>)resources.GetObject("aUnitCount.CheckSqlList");
			aUnitCount.Font = new Font("Microsoft JhengHei UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
			aUnitCount.Location = new Point(97, 143);
			aUnitCount.Margin = new Padding(5, 4, 5, 4);
			aUnitCount.Name = "aUnitCount";
			aUnitCount.SelectedValue = null;
			aUnitCount.ShowAmount = false;
			aUnitCount.Size = new Size(343, 42);
			aUnitCount.TabIndex = 3;
			aUnitCount.Type = ListingType.Area;
			//
			// aHandOverMethod
			//
			aHandOverMethod.Caption = "";
			aHandOverMethod.CheckSql = "";
			aHandOverMethod.CheckSqlList = (List<string>)resources.GetObject("aHandOverMethod.CheckSqlList");
			aHandOverMethod.Font = new Font("Microsoft JhengHei UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
			aHandOverMethod.Location = new Point(97, 103);
			aHandOverMethod.Margin = new Padding(5, 4, 5, 4);
			aHandOverMethod.Name = "aHandOverMethod";
			aHandOverMethod.SelectedValue = null;
			aHandOverMethod.ShowAmount = false;
			aHandOverMethod.Size = new Size(343, 42);
			aHandOverMethod.TabIndex = 2;
			aHandOverMethod.Type = ListingType.Area;
			//
			// aLadingDocStatus
			//
			aLadingDocStatus.Caption = "";
			aLadingDocStatus.CheckSql = "";
			aLadingDocStatus.CheckSqlList = (List<string>)resources.GetObject("aLadingDocStatus.CheckSqlList");
			aLadingDocStatus.Font = new Font("Microsoft JhengHei UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
			aLadingDocStatus.Location = new Point(97, 64);
			aLadingDocStatus.Margin = new Padding(5, 4, 5, 4);
			aLadingDocStatus.Name = "aLadingDocStatus";
			aLadingDocStatus.SelectedValue = null;
			aLadingDocStatus.ShowAmount = false;
			aLadingDocStatus.Size = new Size(343, 42);
			aLadingDocStatus.TabIndex = 1;
			aLadingDocStatus.Type = ListingType.Area;
			//
			// aLadingStatus
			//
			aLadingStatus.Caption = "";
			aLadingStatus.CheckSql = "";
			aLadingStatus.CheckSqlList = (List<string>)resources.GetObject("aLadingStatus.CheckSqlList");
			aLadingStatus.Font = new Font("Microsoft JhengHei UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
			aLadingStatus.Location = new Point(97, 24);
			aLadingStatus.Margin = new Padding(5, 4, 5, 4);
			aLadingStatus.Name = "aLadingStatus";
			aLadingStatus.SelectedValue = null;
			aLadingStatus.ShowAmount = false;
			aLadingStatus.Size = new Size(343, 42);
			aLadingStatus.TabIndex = 0;
			aLadingStatus.Type = ListingType.Area;
			//
			// aSource
			//
			aSource.Caption = "";
			aSource.CheckSql = "";
			aSource.CheckSqlList = (List<string>)resources.GetObject("aSource.CheckSqlList");
			aSource.Font = new Font("Microsoft JhengHei UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
			aSource.Location = new Point(644, 440);
			aSource.Margin = new Padding(5, 4, 5, 4);
			aSource.Name = "aSource";
			aSource.SelectedValue = null;
			aSource.ShowAmount = false;
			aSource.Size = new Size(119, 24);
			aSource.TabIndex = 30;
			aSource.Type = ListingType.Area;
			aSource.Visible = false;
			//
			// aSalesType
			//
			aSalesType.Caption = "";
			aSalesType.CheckSql = "";
			aSalesType.CheckSqlList = (List<string>)resources.GetObject("aSalesType.CheckSqlList");
			aSalesType.Font = new Font("Microsoft JhengHei UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
			aSalesType.Location = new Point(644, 415);
			aSalesType.Margin = new Padding(5, 4, 5, 4);
			aSalesType.Name = "aSalesType";
			aSalesType.SelectedValue = null;
			aSalesType.ShowAmount = false;
			aSalesType.Size = new Size(119, 24);
			aSalesType.TabIndex = 28;
			aSalesType.Type = ListingType.Area;
			aSalesType.Visible = false;
			//
			// aPayment
			//
			aPayment.Caption = "";
			aPayment.CheckSql = "";
			aPayment.CheckSqlList = (List<string>)resources.GetObject("aPayment.CheckSqlList");
			aPayment.Font = new Font("Microsoft JhengHei UI", 12F, FontStyle.Regular, GraphicsUnit.Point, 0);
			aPayment.Location = new Point(644, 390);
			aPayment.Margin = new Padding(5, 4, 5, 4);
			aPayment.Name = "aPayment";
			aPayment.SelectedValue = null;
			aPayment.ShowAmount = true;
			aPayment.Size = new Size(119, 24);
			aPayment.TabIndex = 0;
			aPayment.Type = ListingType.Area;
			aPayment.Visible = false;
			aPayment.OnSelectedValueChange += new EventHandler(aPayment_OnSelectedValueChange);
			//
			// aGeneralTabPage
			//
			aGeneralTabPage.Controls.Add(aUseFileServer);
			aGeneralTabPage.Controls.Add(aFileServerURL);
			aGeneralTabPage.Controls.Add(label97);
			aGeneralTabPage.Controls.Add(aPoundValue);
			aGeneralTabPage.Controls.Add(label93);
			aGeneralTabPage.Controls.Add(aPayOutBackColor);
			aGeneralTabPage.Controls.Add(label77);
			aGeneralTabPage.Controls.Add(aPayOutForeColor);
			aGeneralTabPage.Controls.Add(label78);
			aGeneralTabPage.Controls.Add(aPayInBackColor);
			aGeneralTabPage.Controls.Add(label75);
			aGeneralTabPage.Controls.Add(aPayInForeColor);
			aGeneralTabPage.Controls.Add(label76);
			aGeneralTabPage.Controls.Add(aImageBrowse);
			aGeneralTabPage.Controls.Add(aChangeNextNumber);
			aGeneralTabPage.Controls.Add(aImagePath);
			aGeneralTabPage.Controls.Add(aYearAfter);
			aGeneralTabPage.Controls.Add(aYearBefore);
			aGeneralTabPage.Controls.Add(label14);
			aGeneralTabPage.Controls.Add(aChangeNextNumberGroup);
			aGeneralTabPage.Controls.Add(label3);
			aGeneralTabPage.Controls.Add(label2);
			aGeneralTabPage.Controls.Add(label1);
			aGeneralTabPage.Location = new Point(4, 29);
			aGeneralTabPage.Name = "aGeneralTabPage";
			aGeneralTabPage.Padding = new Padding(3);
			aGeneralTabPage.Size = new Size(902, 478);
			aGeneralTabPage.TabIndex = 0;
			aGeneralTabPage.Text = "一般設定";
			aGeneralTabPage.UseVisualStyleBackColor = true;
			//
			// aPoundValue
			//
			aPoundValue.AllowDecimal = true;
			aPoundValue.ImeMode = ImeMode.Disable;
			aPoundValue.Location = new Point(431, 179);
			aPoundValue.Name = "aPoundValue";
			aPoundValue.Size = new Size(125, 28);
			aPoundValue.TabIndex = 10;
			aPoundValue.Text = "0";
			aPoundValue.TextAlign = HorizontalAlignment.Right;
			//
			// label93
			//
			label93.AutoSize = true;
			label93.Location = new Point(380, 184);
			label93.Name = "label93";
			label93.Size = new Size(45, 20);
			label93.TabIndex = 84;
			label93.Text = "磅計:";
			//
			// aPayOutBackColor
			//
			aPayOutBackColor.EditValue = Color.Empty;
			aPayOutBackColor.Location = new Point(411, 138);
			aPayOutBackColor.Name = "aPayOutBackColor";
			aPayOutBackColor.Properties.Appearance.Font = new Font("Microsoft JhengHei UI", 12F);
			aPayOutBackColor.Properties.Appearance.Options.UseFont = true;
			aPayOutBackColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			aPayOutBackColor.Size = new Size(181, 26);
			aPayOutBackColor.TabIndex = 7;
			//
			// label77
			//
			label77.AutoSize = true;
			label77.Location = new Point(312, 141);
			label77.Name = "label77";
			label77.Size = new Size(77, 20);
			label77.TabIndex = 82;
			label77.Text = "應收底色:";
			//
			// aPayOutForeColor
			//
			aPayOutForeColor.EditValue = Color.Empty;
			aPayOutForeColor.Location = new Point(411, 106);
			aPayOutForeColor.Name = "aPayOutForeColor";
			aPayOutForeColor.Properties.Appearance.Font = new Font("Microsoft JhengHei UI", 12F);
			aPayOutForeColor.Properties.Appearance.Options.UseFont = true;
			aPayOutForeColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			aPayOutForeColor.Size = new Size(181, 26);
			aPayOutForeColor.TabIndex = 5;
			//
			// label78
			//
			label78.AutoSize = true;
			label78.Location = new Point(312, 109);
			label78.Name = "label78";
			label78.Size = new Size(77, 20);
			label78.TabIndex = 81;
			label78.Text = "應收字色:";
			//
			// aPayInBackColor
			//
			aPayInBackColor.EditValue = Color.Empty;
			aPayInBackColor.Location = new Point(116, 138);
			aPayInBackColor.Name = "aPayInBackColor";
			aPayInBackColor.Properties.Appearance.Font = new Font("Microsoft JhengHei UI", 12F);
			aPayInBackColor.Properties.Appearance.Options.UseFont = true;
			aPayInBackColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			aPayInBackColor.Size = new Size(181, 26);
			aPayInBackColor.TabIndex = 6;
			//
			// label75
			//
			label75.AutoSize = true;
			label75.Location = new Point(17, 141);
			label75.Name = "label75";
			label75.Size = new Size(77, 20);
			label75.TabIndex = 78;
			label75.Text = "應付底色:";
			//
			// aPayInForeColor
			//
			aPayInForeColor.EditValue = Color.Empty;
			aPayInForeColor.Location = new Point(116, 106);
			aPayInForeColor.Name = "aPayInForeColor";
			aPayInForeColor.Properties.Appearance.Font = new Font("Microsoft JhengHei UI", 12F);
			aPayInForeColor.Properties.Appearance.Options.UseFont = true;
			aPayInForeColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			aPayInForeColor.Size = new Size(181, 26);
			aPayInForeColor.TabIndex = 4;
			//
			// label76
			//
			label76.AutoSize = true;
			label76.Location = new Point(17, 109);
			label76.Name = "label76";
			label76.Size = new Size(77, 20);
			label76.TabIndex = 77;
			label76.Text = "應付字色:";
			//
			// aImageBrowse
			//
			aImageBrowse.BackgroundImage = (Image)resources.GetObject("aImageBrowse.BackgroundImage");
			aImageBrowse.BackgroundImageLayout = ImageLayout.Stretch;
			aImageBrowse.Caption = "瀏覽";
			aImageBrowse.FlatStyle = FlatStyle.Popup;
			aImageBrowse.Font = new Font("Microsoft JhengHei UI", 12F);
			aImageBrowse.Key = null;
			aImageBrowse.Location = new Point(570, 60);
			aImageBrowse.Name = "aImageBrowse";
			aImageBrowse.ShortcutKey = Keys.None;
			aImageBrowse.Size = new Size(72, 30);
			aImageBrowse.TabIndex = 3;
			aImageBrowse.TabStop = false;
			aImageBrowse.Text = "瀏覽";
			aImageBrowse.TextAlign = ContentAlignment.BottomCenter;
			aImageBrowse.TextImageRelation = TextImageRelation.ImageBeforeText;
			aImageBrowse.UseVisualStyleBackColor = false;
			aImageBrowse.WidthCount = 1;
			aImageBrowse.Click += new EventHandler(aImageBrowse_Click);
			//
			// aChangeNextNumber
			//
			aChangeNextNumber.AutoSize = true;
			aChangeNextNumber.BackColor = SystemColors.Window;
			aChangeNextNumber.Location = new Point(31, 181);
			aChangeNextNumber.Name = "aChangeNextNumber";
			aChangeNextNumber.Size = new Size(140, 24);
			aChangeNextNumber.TabIndex = 8;
			aChangeNextNumber.Text = "更改下一個編號";
			aChangeNextNumber.UseVisualStyleBackColor = false;
			aChangeNextNumber.CheckedChanged += new EventHandler(aChangeNextNumber_CheckedChanged);
			//
			// aImagePath
			//
			aImagePath.Location = new Point(116, 63);
			aImagePath.Name = "aImagePath";
			aImagePath.Size = new Size(448, 28);
			aImagePath.TabIndex = 2;
			//
			// aYearAfter
			//
			aYearAfter.AllowDecimal = true;
			aYearAfter.ImeMode = ImeMode.Disable;
			aYearAfter.Location = new Point(215, 21);
			aYearAfter.Name = "aYearAfter";
			aYearAfter.Size = new Size(40, 28);
			aYearAfter.TabIndex = 1;
			aYearAfter.Text = "0";
			aYearAfter.TextAlign = HorizontalAlignment.Right;
			//
			// aYearBefore
			//
			aYearBefore.AllowDecimal = true;
			aYearBefore.ImeMode = ImeMode.Disable;
			aYearBefore.Location = new Point(131, 21);
			aYearBefore.Name = "aYearBefore";
			aYearBefore.Size = new Size(40, 28);
			aYearBefore.TabIndex = 0;
			aYearBefore.Text = "0";
			aYearBefore.TextAlign = HorizontalAlignment.Right;
			//
			// label14
			//
			label14.AutoSize = true;
			label14.Location = new Point(17, 66);
			label14.Name = "label14";
			label14.Size = new Size(93, 20);
			label14.TabIndex = 3;
			label14.Text = "圖片文件夾:";
			//
			// aChangeNextNumberGroup
			//
			aChangeNextNumberGroup.Controls.Add(aProductNextNumber);
			aChangeNextNumberGroup.Controls.Add(aCustomerNextNumber);
			aChangeNextNumberGroup.Controls.Add(aContractNextNumber);
			aChangeNextNumberGroup.Controls.Add(aNextNumber3);
			aChangeNextNumberGroup.Controls.Add(aNextNumber2);
			aChangeNextNumberGroup.Controls.Add(aNextNumber1);
			aChangeNextNumberGroup.Enabled = false;
			aChangeNextNumberGroup.Location = new Point(21, 181);
			aChangeNextNumberGroup.Name = "aChangeNextNumberGroup";
			aChangeNextNumberGroup.Size = new Size(327, 226);
			aChangeNextNumberGroup.TabIndex = 9;
			aChangeNextNumberGroup.TabStop = false;
			//
			// aProductNextNumber
			//
			aProductNextNumber.Caption = "Caption:";
			aProductNextNumber.Font = new Font("Microsoft JhengHei UI", 12F);
			aProductNextNumber.Location = new Point(21, 33);
			aProductNextNumber.Margin = new Padding(5);
			aProductNextNumber.Name = "aProductNextNumber";
			aProductNextNumber.Number = "0";
			aProductNextNumber.Prefix = "Prefix";
			aProductNextNumber.Size = new Size(298, 36);
			aProductNextNumber.TabIndex = 0;
			//
			// aCustomerNextNumber
			//
			aCustomerNextNumber.Caption = "Caption:";
			aCustomerNextNumber.Font = new Font("Microsoft JhengHei UI", 12F);
			aCustomerNextNumber.Location = new Point(21, 69);
			aCustomerNextNumber.Margin = new Padding(5);
			aCustomerNextNumber.Name = "aCustomerNextNumber";
			aCustomerNextNumber.Number = "0";
			aCustomerNextNumber.Prefix = "Prefix";
			aCustomerNextNumber.Size = new Size(298, 36);
			aCustomerNextNumber.TabIndex = 1;
			//
			// aContractNextNumber
			//
			aContractNextNumber.Caption = "Caption:";
			aContractNextNumber.Font = new Font("Microsoft JhengHei UI", 12F);
			aContractNextNumber.Location = new Point(21, 127);
			aContractNextNumber.Margin = new Padding(5);
			aContractNextNumber.Name = "aContractNextNumber";
			aContractNextNumber.Number = "0";
			aContractNextNumber.Prefix = "Prefix";
			aContractNextNumber.Size = new Size(298, 36);
			aContractNextNumber.TabIndex = 1;
			aContractNextNumber.Visible = false;
			//
			// aNextNumber3
			//
			aNextNumber3.Caption = "Caption:";
			aNextNumber3.Font = new Font("Microsoft JhengHei UI", 12F);
			aNextNumber3.Location = new Point(21, 155);
			aNextNumber3.Margin = new Padding(5);
			aNextNumber3.Name = "aNextNumber3";
			aNextNumber3.Number = "0";
			aNextNumber3.Prefix = "Prefix";
			aNextNumber3.Size = new Size(298, 36);
			aNextNumber3.TabIndex = 2;
			aNextNumber3.Visible = false;
			//
			// aNextNumber2
			//
			aNextNumber2.Caption = "Caption:";
			aNextNumber2.Font = new Font("Microsoft JhengHei UI", 12F);
			aNextNumber2.Location = new Point(21, 132);
			aNextNumber2.Margin = new Padding(5);
			aNextNumber2.Name = "aNextNumber2";
			aNextNumber2.Number = "0";
			aNextNumber2.Prefix = "Prefix";
			aNextNumber2.Size = new Size(298, 36);
			aNextNumber2.TabIndex = 0;
			aNextNumber2.Visible = false;
			//
			// aNextNumber1
			//
			aNextNumber1.Caption = "Caption:";
			aNextNumber1.Font = new Font("Microsoft JhengHei UI", 12F);
			aNextNumber1.Location = new Point(21, 181);
			aNextNumber1.Margin = new Padding(5);
			aNextNumber1.Name = "aNextNumber1";
			aNextNumber1.Number = "0";
			aNextNumber1.Prefix = "Prefix";
			aNextNumber1.Size = new Size(298, 36);
			aNextNumber1.TabIndex = 0;
			aNextNumber1.Visible = false;
			//
			// label3
			//
			label3.AutoSize = true;
			label3.Location = new Point(184, 24);
			label3.Name = "label3";
			label3.Size = new Size(25, 20);
			label3.TabIndex = 1;
			label3.Text = "後";
			//
			// label2
			//
			label2.AutoSize = true;
			label2.Location = new Point(100, 24);
			label2.Name = "label2";
			label2.Size = new Size(25, 20);
			label2.TabIndex = 1;
			label2.Text = "前";
			//
			// label1
			//
			label1.AutoSize = true;
			label1.Location = new Point(17, 24);
			label1.Name = "label1";
			label1.Size = new Size(77, 20);
			label1.TabIndex = 0;
			label1.Text = "篩選年份:";
			//
			// aMainTab
			//
			aMainTab.Controls.Add(aGeneralTabPage);
			aMainTab.Controls.Add(aFloorPlanTabPage);
			aMainTab.Controls.Add(aContractReportTabPage);
			aMainTab.Controls.Add(aLinkTabPage);
			aMainTab.Controls.Add(aListingsTabPage);
			aMainTab.Controls.Add(aPrintTabPage);
			aMainTab.Controls.Add(aDesignTabPage);
			aMainTab.Controls.Add(aAccountTabPage);
			aMainTab.Controls.Add(aChartOfAccountTabPage);
			aMainTab.Controls.Add(aCompanyTabPage);
			aMainTab.Controls.Add(aReportSumTabPage);
			aMainTab.Dock = DockStyle.Fill;
			aMainTab.Location = new Point(5, 5);
			aMainTab.Name = "aMainTab";
			aMainTab.SelectedIndex = 0;
			aMainTab.Size = new Size(910, 511);
			aMainTab.TabIndex = 0;
			//
			// aFloorPlanTabPage
			//
			aFloorPlanTabPage.Controls.Add(aReserveBackColor);
			aFloorPlanTabPage.Controls.Add(label64);
			aFloorPlanTabPage.Controls.Add(aReserveForeColor);
			aFloorPlanTabPage.Controls.Add(label65);
			aFloorPlanTabPage.Controls.Add(label53);
			aFloorPlanTabPage.Controls.Add(aYearlyAccountDeposit);
			aFloorPlanTabPage.Controls.Add(label54);
			aFloorPlanTabPage.Controls.Add(label55);
			aFloorPlanTabPage.Controls.Add(aDailyAccountDeposit);
			aFloorPlanTabPage.Controls.Add(aMonthlyAccountDeposit);
			aFloorPlanTabPage.Controls.Add(label46);
			aFloorPlanTabPage.Controls.Add(aYearlyAccount);
			aFloorPlanTabPage.Controls.Add(aColorMainHeaderBack);
			aFloorPlanTabPage.Controls.Add(label43);
			aFloorPlanTabPage.Controls.Add(aColorMainHeaderFore);
			aFloorPlanTabPage.Controls.Add(aColorPaidRent);
			aFloorPlanTabPage.Controls.Add(aColorRent);
			aFloorPlanTabPage.Controls.Add(label42);
			aFloorPlanTabPage.Controls.Add(label41);
			aFloorPlanTabPage.Controls.Add(label40);
			aFloorPlanTabPage.Controls.Add(label44);
			aFloorPlanTabPage.Controls.Add(label45);
			aFloorPlanTabPage.Controls.Add(aDailyAccount);
			aFloorPlanTabPage.Controls.Add(aMonthlyAccount);
			aFloorPlanTabPage.Location = new Point(4, 29);
			aFloorPlanTabPage.Name = "aFloorPlanTabPage";
			aFloorPlanTabPage.Padding = new Padding(3);
			aFloorPlanTabPage.Size = new Size(902, 478);
			aFloorPlanTabPage.TabIndex = 8;
			aFloorPlanTabPage.Text = "租約平面圖設定";
			aFloorPlanTabPage.UseVisualStyleBackColor = true;
			//
			// aReserveBackColor
			//
			aReserveBackColor.EditValue = Color.Empty;
			aReserveBackColor.Location = new Point(465, 186);
			aReserveBackColor.Name = "aReserveBackColor";
			aReserveBackColor.Properties.Appearance.Font = new Font("Microsoft JhengHei UI", 12F);
			aReserveBackColor.Properties.Appearance.Options.UseFont = true;
			aReserveBackColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			aReserveBackColor.Size = new Size(181, 26);
			aReserveBackColor.TabIndex = 72;
			//
			// label64
			//
			label64.AutoSize = true;
			label64.Location = new Point(347, 189);
			label64.Name = "label64";
			label64.Size = new Size(77, 20);
			label64.TabIndex = 74;
			label64.Text = "保留底色:";
			//
			// aReserveForeColor
			//
			aReserveForeColor.EditValue = Color.Empty;
			aReserveForeColor.Location = new Point(465, 154);
			aReserveForeColor.Name = "aReserveForeColor";
			aReserveForeColor.Properties.Appearance.Font = new Font("Microsoft JhengHei UI", 12F);
			aReserveForeColor.Properties.Appearance.Options.UseFont = true;
			aReserveForeColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			aReserveForeColor.Size = new Size(181, 26);
			aReserveForeColor.TabIndex = 71;
			//
			// label65
			//
			label65.AutoSize = true;
			label65.Location = new Point(347, 157);
			label65.Name = "label65";
			label65.Size = new Size(77, 20);
			label65.TabIndex = 73;
			label65.Text = "保留字色:";
			//
			// label53
			//
			label53.AutoSize = true;
			label53.Location = new Point(21, 225);
			label53.Name = "label53";
			label53.Size = new Size(77, 20);
			label53.TabIndex = 70;
			label53.Text = "年租按金:";
			//
			// aYearlyAccountDeposit
			//
			aYearlyAccountDeposit.DropDownStyle = ComboBoxStyle.DropDownList;
			aYearlyAccountDeposit.DropDownWidth = 320;
			aYearlyAccountDeposit.FormattingEnabled = true;
			aYearlyAccountDeposit.Location = new Point(101, 221);
			aYearlyAccountDeposit.Name = "aYearlyAccountDeposit";
			aYearlyAccountDeposit.Size = new Size(204, 28);
			aYearlyAccountDeposit.TabIndex = 5;
			//
			// label54
			//
			label54.AutoSize = true;
			label54.Location = new Point(21, 156);
			label54.Name = "label54";
			label54.Size = new Size(77, 20);
			label54.TabIndex = 67;
			label54.Text = "日租按金:";
			//
			// label55
			//
			label55.AutoSize = true;
			label55.Location = new Point(21, 191);
			label55.Name = "label55";
			label55.Size = new Size(77, 20);
			label55.TabIndex = 68;
			label55.Text = "月租按金:";
			//
			// aDailyAccountDeposit
			//
			aDailyAccountDeposit.DropDownStyle = ComboBoxStyle.DropDownList;
			aDailyAccountDeposit.DropDownWidth = 320;
			aDailyAccountDeposit.FormattingEnabled = true;
			aDailyAccountDeposit.Location = new Point(101, 152);
			aDailyAccountDeposit.Name = "aDailyAccountDeposit";
			aDailyAccountDeposit.Size = new Size(204, 28);
			aDailyAccountDeposit.TabIndex = 3;
			//
			// aMonthlyAccountDeposit
			//
			aMonthlyAccountDeposit.DropDownStyle = ComboBoxStyle.DropDownList;
			aMonthlyAccountDeposit.DropDownWidth = 320;
			aMonthlyAccountDeposit.FormattingEnabled = true;
			aMonthlyAccountDeposit.Location = new Point(101, 187);
			aMonthlyAccountDeposit.Name = "aMonthlyAccountDeposit";
			aMonthlyAccountDeposit.Size = new Size(204, 28);
			aMonthlyAccountDeposit.TabIndex = 4;
			//
			// label46
			//
			label46.AutoSize = true;
			label46.Location = new Point(21, 92);
			label46.Name = "label46";
			label46.Size = new Size(77, 20);
			label46.TabIndex = 64;
			label46.Text = "年租租金:";
			//
			// aYearlyAccount
			//
			aYearlyAccount.DropDownStyle = ComboBoxStyle.DropDownList;
			aYearlyAccount.DropDownWidth = 320;
			aYearlyAccount.FormattingEnabled = true;
			aYearlyAccount.Location = new Point(101, 88);
			aYearlyAccount.Name = "aYearlyAccount";
			aYearlyAccount.Size = new Size(204, 28);
			aYearlyAccount.TabIndex = 2;
			//
			// aColorMainHeaderBack
			//
			aColorMainHeaderBack.EditValue = Color.Empty;
			aColorMainHeaderBack.Location = new Point(465, 115);
			aColorMainHeaderBack.Name = "aColorMainHeaderBack";
			aColorMainHeaderBack.Properties.Appearance.Font = new Font("Microsoft JhengHei UI", 12F);
			aColorMainHeaderBack.Properties.Appearance.Options.UseFont = true;
			aColorMainHeaderBack.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			aColorMainHeaderBack.Size = new Size(181, 26);
			aColorMainHeaderBack.TabIndex = 9;
			//
			// label43
			//
			label43.AutoSize = true;
			label43.Location = new Point(347, 118);
			label43.Name = "label43";
			label43.Size = new Size(109, 20);
			label43.TabIndex = 62;
			label43.Text = "格位標題底色:";
			//
			// aColorMainHeaderFore
			//
			aColorMainHeaderFore.EditValue = Color.Empty;
			aColorMainHeaderFore.Location = new Point(465, 83);
			aColorMainHeaderFore.Name = "aColorMainHeaderFore";
			aColorMainHeaderFore.Properties.Appearance.Font = new Font("Microsoft JhengHei UI", 12F);
			aColorMainHeaderFore.Properties.Appearance.Options.UseFont = true;
			aColorMainHeaderFore.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			aColorMainHeaderFore.Size = new Size(181, 26);
			aColorMainHeaderFore.TabIndex = 8;
			//
			// aColorPaidRent
			//
			aColorPaidRent.EditValue = Color.Empty;
			aColorPaidRent.Location = new Point(465, 51);
			aColorPaidRent.Name = "aColorPaidRent";
			aColorPaidRent.Properties.Appearance.Font = new Font("Microsoft JhengHei UI", 12F);
			aColorPaidRent.Properties.Appearance.Options.UseFont = true;
			aColorPaidRent.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			aColorPaidRent.Size = new Size(181, 26);
			aColorPaidRent.TabIndex = 7;
			//
			// aColorRent
			//
			aColorRent.EditValue = Color.Empty;
			aColorRent.Location = new Point(465, 19);
			aColorRent.Name = "aColorRent";
			aColorRent.Properties.Appearance.Font = new Font("Microsoft JhengHei UI", 12F);
			aColorRent.Properties.Appearance.Options.UseFont = true;
			aColorRent.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			aColorRent.Size = new Size(181, 26);
			aColorRent.TabIndex = 6;
			//
			// label42
			//
			label42.AutoSize = true;
			label42.Location = new Point(347, 86);
			label42.Name = "label42";
			label42.Size = new Size(109, 20);
			label42.TabIndex = 61;
			label42.Text = "格位標題字色:";
			//
			// label41
			//
			label41.AutoSize = true;
			label41.Location = new Point(347, 54);
			label41.Name = "label41";
			label41.Size = new Size(61, 20);
			label41.TabIndex = 60;
			label41.Text = "已收款:";
			//
			// label40
			//
			label40.AutoSize = true;
			label40.Location = new Point(347, 22);
			label40.Name = "label40";
			label40.Size = new Size(45, 20);
			label40.TabIndex = 58;
			label40.Text = "已租:";
			//
			// label44
			//
			label44.AutoSize = true;
			label44.Location = new Point(21, 23);
			label44.Name = "label44";
			label44.Size = new Size(77, 20);
			label44.TabIndex = 31;
			label44.Text = "日租租金:";
			//
			// label45
			//
			label45.AutoSize = true;
			label45.Location = new Point(21, 58);
			label45.Name = "label45";
			label45.Size = new Size(77, 20);
			label45.TabIndex = 32;
			label45.Text = "月租租金:";
			//
			// aDailyAccount
			//
			aDailyAccount.DropDownStyle = ComboBoxStyle.DropDownList;
			aDailyAccount.DropDownWidth = 320;
			aDailyAccount.FormattingEnabled = true;
			aDailyAccount.Location = new Point(101, 19);
			aDailyAccount.Name = "aDailyAccount";
			aDailyAccount.Size = new Size(204, 28);
			aDailyAccount.TabIndex = 0;
			//
			// aMonthlyAccount
			//
			aMonthlyAccount.DropDownStyle = ComboBoxStyle.DropDownList;
			aMonthlyAccount.DropDownWidth = 320;
			aMonthlyAccount.FormattingEnabled = true;
			aMonthlyAccount.Location = new Point(101, 54);
			aMonthlyAccount.Name = "aMonthlyAccount";
			aMonthlyAccount.Size = new Size(204, 28);
			aMonthlyAccount.TabIndex = 1;
			//
			// aContractReportTabPage
			//
			aContractReportTabPage.Controls.Add(aPrintingRemarkTab);
			aContractReportTabPage.Controls.Add(aContractRightFooter);
			aContractReportTabPage.Controls.Add(aContractLeftFooter);
			aContractReportTabPage.Controls.Add(label57);
			aContractReportTabPage.Controls.Add(label56);
			aContractReportTabPage.Controls.Add(aContractBank2);
			aContractReportTabPage.Controls.Add(aContractBank1);
			aContractReportTabPage.Controls.Add(label50);
			aContractReportTabPage.Controls.Add(aContractAccount2);
			aContractReportTabPage.Controls.Add(aContractAccount1);
			aContractReportTabPage.Controls.Add(label52);
			aContractReportTabPage.Controls.Add(label49);
			aContractReportTabPage.Controls.Add(aContractPayable2);
			aContractReportTabPage.Controls.Add(label51);
			aContractReportTabPage.Controls.Add(aContractPayable1);
			aContractReportTabPage.Controls.Add(label48);
			aContractReportTabPage.Controls.Add(label47);
			aContractReportTabPage.Location = new Point(4, 29);
			aContractReportTabPage.Name = "aContractReportTabPage";
			aContractReportTabPage.Size = new Size(902, 478);
			aContractReportTabPage.TabIndex = 9;
			aContractReportTabPage.Text = "借用書設定";
			aContractReportTabPage.UseVisualStyleBackColor = true;
			aContractReportTabPage.Click += new EventHandler(aContractReportTabPage_Click);
			//
			// aPrintingRemarkTab
			//
			aPrintingRemarkTab.Controls.Add(aPrintingRemarkContractTab);
			aPrintingRemarkTab.Controls.Add(aPrintingRemarkInvoiceTab);
			aPrintingRemarkTab.Controls.Add(aPrintingRemarkDepositTab);
			aPrintingRemarkTab.Controls.Add(aContractFooterNoteTab);
			aPrintingRemarkTab.Controls.Add(aReceptCompanyNameTabPage);
			aPrintingRemarkTab.Location = new Point(113, 134);
			aPrintingRemarkTab.Name = "aPrintingRemarkTab";
			aPrintingRemarkTab.SelectedIndex = 0;
			aPrintingRemarkTab.Size = new Size(513, 144);
			aPrintingRemarkTab.TabIndex = 6;
			//
			// aPrintingRemarkContractTab
			//
			aPrintingRemarkContractTab.Controls.Add(aContractRemark);
			aPrintingRemarkContractTab.Location = new Point(4, 29);
			aPrintingRemarkContractTab.Name = "aPrintingRemarkContractTab";
			aPrintingRemarkContractTab.Padding = new Padding(3);
			aPrintingRemarkContractTab.Size = new Size(505, 111);
			aPrintingRemarkContractTab.TabIndex = 0;
			aPrintingRemarkContractTab.Text = "借用書";
			aPrintingRemarkContractTab.UseVisualStyleBackColor = true;
			//
			// aContractRemark
			//
			aContractRemark.Dock = DockStyle.Fill;
			aContractRemark.Location = new Point(3, 3);
			aContractRemark.Multiline = true;
			aContractRemark.Name = "aContractRemark";
			aContractRemark.ScrollBars = ScrollBars.Both;
			aContractRemark.Size = new Size(499, 105);
			aContractRemark.TabIndex = 6;
			aContractRemark.WordWrap = false;
			//
			// aPrintingRemarkInvoiceTab
			//
			aPrintingRemarkInvoiceTab.Location = new Point(4, 29);
			aPrintingRemarkInvoiceTab.Name = "aPrintingRemarkInvoiceTab";
			aPrintingRemarkInvoiceTab.Padding = new Padding(3);
			aPrintingRemarkInvoiceTab.Size = new Size(505, 111);
			aPrintingRemarkInvoiceTab.TabIndex = 1;
			aPrintingRemarkInvoiceTab.Text = "發票";
			aPrintingRemarkInvoiceTab.UseVisualStyleBackColor = true;
			//
			// aPrintingRemarkDepositTab
			//
			aPrintingRemarkDepositTab.Controls.Add(aDepositRemark);
			aPrintingRemarkDepositTab.Location = new Point(4, 29);
			aPrintingRemarkDepositTab.Name = "aPrintingRemarkDepositTab";
			aPrintingRemarkDepositTab.Size = new Size(505, 111);
			aPrintingRemarkDepositTab.TabIndex = 2;
			aPrintingRemarkDepositTab.Text = "按金發票";
			aPrintingRemarkDepositTab.UseVisualStyleBackColor = true;
			//
			// aDepositRemark
			//
			aDepositRemark.Dock = DockStyle.Fill;
			aDepositRemark.Location = new Point(0, 0);
			aDepositRemark.Multiline = true;
			aDepositRemark.Name = "aDepositRemark";
			aDepositRemark.ScrollBars = ScrollBars.Both;
			aDepositRemark.Size = new Size(505, 111);
			aDepositRemark.TabIndex = 7;
			aDepositRemark.WordWrap = false;
			//
			// aContractFooterNoteTab
			//
			aContractFooterNoteTab.Controls.Add(aContractFooterNote);
			aContractFooterNoteTab.Location = new Point(4, 29);
			aContractFooterNoteTab.Name = "aContractFooterNoteTab";
			aContractFooterNoteTab.Padding = new Padding(3);
			aContractFooterNoteTab.Size = new Size(505, 111);
			aContractFooterNoteTab.TabIndex = 3;
			aContractFooterNoteTab.Text = "借用書頁底備註";
			aContractFooterNoteTab.UseVisualStyleBackColor = true;
			//
			// aContractFooterNote
			//
			aContractFooterNote.Dock = DockStyle.Fill;
			aContractFooterNote.Location = new Point(3, 3);
			aContractFooterNote.Multiline = true;
			aContractFooterNote.Name = "aContractFooterNote";
			aContractFooterNote.ScrollBars = ScrollBars.Both;
			aContractFooterNote.Size = new Size(499, 105);
			aContractFooterNote.TabIndex = 7;
			aContractFooterNote.WordWrap = false;
			//
			// aReceptCompanyNameTabPage
			//
			aReceptCompanyNameTabPage.Controls.Add(aReceptCompanyName);
			aReceptCompanyNameTabPage.Location = new Point(4, 29);
			aReceptCompanyNameTabPage.Name = "aReceptCompanyNameTabPage";
			aReceptCompanyNameTabPage.Padding = new Padding(3);
			aReceptCompanyNameTabPage.Size = new Size(505, 111);
			aReceptCompanyNameTabPage.TabIndex = 4;
			aReceptCompanyNameTabPage.Text = "收據公司名稱";
			aReceptCompanyNameTabPage.UseVisualStyleBackColor = true;
			//
			// aReceptCompanyName
			//
			aReceptCompanyName.Dock = DockStyle.Fill;
			aReceptCompanyName.Location = new Point(3, 3);
			aReceptCompanyName.Multiline = true;
			aReceptCompanyName.Name = "aReceptCompanyName";
			aReceptCompanyName.ScrollBars = ScrollBars.Both;
			aReceptCompanyName.Size = new Size(499, 105);
			aReceptCompanyName.TabIndex = 7;
			aReceptCompanyName.WordWrap = false;
			//
			// aContractRightFooter
			//
			aContractRightFooter.Location = new Point(113, 345);
			aContractRightFooter.Multiline = true;
			aContractRightFooter.Name = "aContractRightFooter";
			aContractRightFooter.ScrollBars = ScrollBars.Vertical;
			aContractRightFooter.Size = new Size(513, 55);
			aContractRightFooter.TabIndex = 8;
			aContractRightFooter.WordWrap = false;
			//
			// aContractLeftFooter
			//
			aContractLeftFooter.Location = new Point(113, 284);
			aContractLeftFooter.Multiline = true;
			aContractLeftFooter.Name = "aContractLeftFooter";
			aContractLeftFooter.ScrollBars = ScrollBars.Vertical;
			aContractLeftFooter.Size = new Size(513, 55);
			aContractLeftFooter.TabIndex = 7;
			aContractLeftFooter.WordWrap = false;
			//
			// label57
			//
			label57.AutoSize = true;
			label57.Location = new Point(15, 345);
			label57.Name = "label57";
			label57.Size = new Size(93, 20);
			label57.TabIndex = 17;
			label57.Text = "頁尾右文字:";
			//
			// label56
			//
			label56.AutoSize = true;
			label56.Location = new Point(15, 284);
			label56.Name = "label56";
			label56.Size = new Size(93, 20);
			label56.TabIndex = 17;
			label56.Text = "頁尾左文字:";
			//
			// aContractBank2
			//
			aContractBank2.Location = new Point(377, 100);
			aContractBank2.Name = "aContractBank2";
			aContractBank2.Size = new Size(249, 28);
			aContractBank2.TabIndex = 5;
			//
			// aContractBank1
			//
			aContractBank1.Location = new Point(113, 100);
			aContractBank1.Name = "aContractBank1";
			aContractBank1.Size = new Size(249, 28);
			aContractBank1.TabIndex = 4;
			//
			// label50
			//
			label50.AutoSize = true;
			label50.Location = new Point(15, 104);
			label50.Name = "label50";
			label50.Size = new Size(77, 20);
			label50.TabIndex = 14;
			label50.Text = "銀行名稱:";
			//
			// aContractAccount2
			//
			aContractAccount2.Location = new Point(377, 66);
			aContractAccount2.Name = "aContractAccount2";
			aContractAccount2.Size = new Size(249, 28);
			aContractAccount2.TabIndex = 3;
			//
			// aContractAccount1
			//
			aContractAccount1.Location = new Point(113, 66);
			aContractAccount1.Name = "aContractAccount1";
			aContractAccount1.Size = new Size(249, 28);
			aContractAccount1.TabIndex = 2;
			//
			// label52
			//
			label52.AutoSize = true;
			label52.Location = new Point(377, 10);
			label52.Name = "label52";
			label52.Size = new Size(41, 20);
			label52.TabIndex = 14;
			label52.Text = "英文";
			//
			// label49
			//
			label49.AutoSize = true;
			label49.Location = new Point(15, 70);
			label49.Name = "label49";
			label49.Size = new Size(77, 20);
			label49.TabIndex = 14;
			label49.Text = "戶口號碼:";
			//
			// aContractPayable2
			//
			aContractPayable2.Location = new Point(377, 32);
			aContractPayable2.Name = "aContractPayable2";
			aContractPayable2.Size = new Size(249, 28);
			aContractPayable2.TabIndex = 1;
			//
			// label51
			//
			label51.AutoSize = true;
			label51.Location = new Point(113, 10);
			label51.Name = "label51";
			label51.Size = new Size(41, 20);
			label51.TabIndex = 14;
			label51.Text = "中文";
			//
			// aContractPayable1
			//
			aContractPayable1.Location = new Point(113, 32);
			aContractPayable1.Name = "aContractPayable1";
			aContractPayable1.Size = new Size(249, 28);
			aContractPayable1.TabIndex = 0;
			//
			// label48
			//
			label48.AutoSize = true;
			label48.Location = new Point(15, 36);
			label48.Name = "label48";
			label48.Size = new Size(45, 20);
			label48.TabIndex = 14;
			label48.Text = "抬頭:";
			//
			// label47
			//
			label47.AutoSize = true;
			label47.Location = new Point(15, 141);
			label47.Name = "label47";
			label47.Size = new Size(45, 20);
			label47.TabIndex = 12;
			label47.Text = "備註:";
			//
			// aLinkTabPage
			//
			aLinkTabPage.Controls.Add(aSMSNotice);
			aLinkTabPage.Controls.Add(label63);
			aLinkTabPage.Controls.Add(label62);
			aLinkTabPage.Controls.Add(aSMSReceipt);
			aLinkTabPage.Controls.Add(label61);
			aLinkTabPage.Controls.Add(aSMSLink);
			aLinkTabPage.Controls.Add(label60);
			aLinkTabPage.Controls.Add(label59);
			aLinkTabPage.Controls.Add(aWebClientLink);
			aLinkTabPage.Controls.Add(label58);
			aLinkTabPage.Location = new Point(4, 29);
			aLinkTabPage.Name = "aLinkTabPage";
			aLinkTabPage.Padding = new Padding(3);
			aLinkTabPage.Size = new Size(902, 478);
			aLinkTabPage.TabIndex = 10;
			aLinkTabPage.Text = "連結設定";
			aLinkTabPage.UseVisualStyleBackColor = true;
			//
			// aSMSNotice
			//
			aSMSNotice.Location = new Point(173, 167);
			aSMSNotice.Name = "aSMSNotice";
			aSMSNotice.Size = new Size(470, 28);
			aSMSNotice.TabIndex = 3;
			//
			// label63
			//
			label63.AutoSize = true;
			label63.Font = new Font("Microsoft JhengHei UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 136);
			label63.ForeColor = Color.Red;
			label63.Location = new Point(170, 198);
			label63.Name = "label63";
			label63.Size = new Size(145, 105);
			label63.TabIndex = 10;
			label63.Text = "公司名稱︰{company}\r\n客戶編號︰{custcode}\r\n客戶名稱︰{custname}\r\n發票編號︰{invcode}\r\n已收日期︰{paiddate}\r\n已收金額︰{paidamount}\r\n應收金額︰{totalamount}";
			//
			// label62
			//
			label62.AutoSize = true;
			label62.Location = new Point(21, 170);
			label62.Name = "label62";
			label62.Size = new Size(146, 20);
			label62.TabIndex = 10;
			label62.Text = "SMS 到期通知內容:";
			//
			// aSMSReceipt
			//
			aSMSReceipt.Location = new Point(173, 133);
			aSMSReceipt.Name = "aSMSReceipt";
			aSMSReceipt.Size = new Size(470, 28);
			aSMSReceipt.TabIndex = 2;
			//
			// label61
			//
			label61.AutoSize = true;
			label61.Location = new Point(21, 136);
			label61.Name = "label61";
			label61.Size = new Size(114, 20);
			label61.TabIndex = 8;
			label61.Text = "SMS 收據內容:";
			//
			// aSMSLink
			//
			aSMSLink.Location = new Point(141, 61);
			aSMSLink.Name = "aSMSLink";
			aSMSLink.Size = new Size(502, 28);
			aSMSLink.TabIndex = 1;
			//
			// label60
			//
			label60.AutoSize = true;
			label60.Font = new Font("Microsoft JhengHei UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 136);
			label60.Location = new Point(136, 93);
			label60.Name = "label60";
			label60.Size = new Size(147, 17);
			label60.TabIndex = 6;
			label60.Text = "{tel} - 電話, {msg} - 訊息";
			//
			// label59
			//
			label59.AutoSize = true;
			label59.Location = new Point(21, 64);
			label59.Name = "label59";
			label59.Size = new Size(46, 20);
			label59.TabIndex = 6;
			label59.Text = "SMS:";
			//
			// aWebClientLink
			//
			aWebClientLink.Location = new Point(141, 27);
			aWebClientLink.Name = "aWebClientLink";
			aWebClientLink.Size = new Size(502, 28);
			aWebClientLink.TabIndex = 0;
			//
			// label58
			//
			label58.AutoSize = true;
			label58.Location = new Point(21, 30);
			label58.Name = "label58";
			label58.Size = new Size(109, 20);
			label58.TabIndex = 6;
			label58.Text = "網上客戶資料:";
			//
			// aFileServerURL
			//
			aFileServerURL.Location = new Point(533, 270);
			aFileServerURL.Name = "aFileServerURL";
			aFileServerURL.Size = new Size(346, 28);
			aFileServerURL.TabIndex = 12;
			//
			// label97
			//
			label97.AutoSize = true;
			label97.Location = new Point(400, 273);
			label97.Name = "label97";
			label97.Size = new Size(127, 20);
			label97.TabIndex = 86;
			label97.Text = "文件伺服器 URL:";
			//
			// aUseFileServer
			//
			aUseFileServer.AutoSize = true;
			aUseFileServer.Location = new Point(384, 241);
			aUseFileServer.Name = "aUseFileServer";
			aUseFileServer.Size = new Size(108, 24);
			aUseFileServer.TabIndex = 11;
			aUseFileServer.Text = "使用伺服器";
			aUseFileServer.UseVisualStyleBackColor = true;
			//
			// SettingsForm
			//
			AutoScaleDimensions = new SizeF(10F, 20F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(920, 581);
			Controls.Add(aMainTab);
			Controls.Add(aCommandPanel);
			Font = new Font("Microsoft JhengHei UI", 12F);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			KeyPreview = true;
			Margin = new Padding(5);
			Name = "SettingsForm";
			Padding = new Padding(5);
			StartPosition = FormStartPosition.CenterScreen;
			Text = "系統設定";
			KeyDown += new KeyEventHandler(SettingsForm_KeyDown);
			aCommandPanel.ResumeLayout(false);
			aReportSumTabPage.ResumeLayout(false);
			aReportSumTabPage.PerformLayout();
			tabControl1.ResumeLayout(false);
			aSumFlatMortgageTabPage.ResumeLayout(false);
			aSumFlatMortgageTabPage.PerformLayout();
			aSumFlatTabPage.ResumeLayout(false);
			aSumFlatTabPage.PerformLayout();
			aSumCarTabPage.ResumeLayout(false);
			aSumCarTabPage.PerformLayout();
			aCompanyTabPage.ResumeLayout(false);
			aCompanyTab.ResumeLayout(false);
			aGeneralCompanyTabPage.ResumeLayout(false);
			aGeneralCompanyTabPage.PerformLayout();
			aTranCompanyTabPage.ResumeLayout(false);
			aTranCompanyTabPage.PerformLayout();
			aChartOfAccountTabPage.ResumeLayout(false);
			aChartOfAccountTabPage.PerformLayout();
			aCOAGroup.ResumeLayout(false);
			aCOAGroup.PerformLayout();
			aAccountTab.ResumeLayout(false);
			aCOAExpenseTabPage.ResumeLayout(false);
			aCOAExpenseTabPage.PerformLayout();
			aCOAOthersTabPage.ResumeLayout(false);
			aCOAOthersTabPage.PerformLayout();
			aAccountTabPage.ResumeLayout(false);
			aAccountTabPage.PerformLayout();
			aDesignTabPage.ResumeLayout(false);
			aDesignTabPage.PerformLayout();
			aPrintTabPage.ResumeLayout(false);
			aPrintTabPage.PerformLayout();
			aFooterTab.ResumeLayout(false);
			aTranReportNoteTabPage.ResumeLayout(false);
			aTranReportNoteTabPage.PerformLayout();
			aInvoiceFooterTabPage.ResumeLayout(false);
			aInvoiceFooterTabPage.PerformLayout();
			aReceiptTabPage.ResumeLayout(false);
			aReceiptTabPage.PerformLayout();
			aDebitNoteFooterTabPage.ResumeLayout(false);
			aDebitNoteFooterTabPage.PerformLayout();
			aDebitNoteDetailsTabPage.ResumeLayout(false);
			aDebitNoteDetailsTabPage.PerformLayout();
			aListingsTabPage.ResumeLayout(false);
			aListingsTabPage.PerformLayout();
			groupBox1.ResumeLayout(false);
			groupBox1.PerformLayout();
			aGeneralTabPage.ResumeLayout(false);
			aGeneralTabPage.PerformLayout();
			((ISupportInitialize)aPayOutBackColor.Properties).EndInit();
			((ISupportInitialize)aPayOutForeColor.Properties).EndInit();
			((ISupportInitialize)aPayInBackColor.Properties).EndInit();
			((ISupportInitialize)aPayInForeColor.Properties).EndInit();
			aChangeNextNumberGroup.ResumeLayout(false);
			aMainTab.ResumeLayout(false);
			aFloorPlanTabPage.ResumeLayout(false);
			aFloorPlanTabPage.PerformLayout();
			((ISupportInitialize)aReserveBackColor.Properties).EndInit();
			((ISupportInitialize)aReserveForeColor.Properties).EndInit();
			((ISupportInitialize)aColorMainHeaderBack.Properties).EndInit();
			((ISupportInitialize)aColorMainHeaderFore.Properties).EndInit();
			((ISupportInitialize)aColorPaidRent.Properties).EndInit();
			((ISupportInitialize)aColorRent.Properties).EndInit();
			aContractReportTabPage.ResumeLayout(false);
			aContractReportTabPage.PerformLayout();
			aPrintingRemarkTab.ResumeLayout(false);
			aPrintingRemarkContractTab.ResumeLayout(false);
			aPrintingRemarkContractTab.PerformLayout();
			aPrintingRemarkDepositTab.ResumeLayout(false);
			aPrintingRemarkDepositTab.PerformLayout();
			aContractFooterNoteTab.ResumeLayout(false);
			aContractFooterNoteTab.PerformLayout();
			aReceptCompanyNameTabPage.ResumeLayout(false);
			aReceptCompanyNameTabPage.PerformLayout();
			aLinkTabPage.ResumeLayout(false);
			aLinkTabPage.PerformLayout();
			ResumeLayout(false);
		}
	}
}
