using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Drawing.Design;
using System.Windows.Forms;
using SeasonWorkshopCore.Database;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTab;
using DevExpress.Utils;
using DevExpress.XtraPrinting;

using rental.General;
using System.IO;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Menu;
using DevExpress.Spreadsheet;
using GemBox.Spreadsheet;
using rental.Setting;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;
using rental.MasterStock;
using rental.Setting.Security;
using rental.Report.Shipping;
using SeasonWorkshopCore.General;
using rental.Report.CollectionReport;
using rental.General.Export;
using Message = SeasonWorkshopCore.General.Message;
using CommandType = SeasonWorkshopCore.Database.CommandType;

namespace rental.Master {
    /// <summary>
    /// A UserControl with a vertical splitter: the main mapping panel and the remark box sit on
    /// top, and a tab control with the details, payment and edit-log grids sits below. InitMapping
    /// adds more tab pages at run time. Instance fields hold one record's editing state. Static
    /// members are shared by every open editor and browse window.
    /// </summary>
    public class ShippingTranEdit : UserControl {
        /// <summary>
        /// Row being edited. Null means a new record: SaveData inserts first, and after a
        /// successful save the save action closes the window. InitCopy sets it back to null so a
        /// copied record is saved as a new row.
        /// </summary>
        public DataRow CurrentDataRow = null;
        /// <summary>
        /// Mapping panels created by AddNewTabPage for groups that have no grid. LoadData,
        /// ClearData, IsValid, SaveData, SetDefaultValue, CopyFile and the enable checks go through
        /// every one of them as well as through aMappingGeneral.
        /// </summary>
        public List<MappingGroupPanel> _PanelList = new List<MappingGroupPanel>();
        /// <summary>
        /// Grid pages created by AddNewTabPage. At present only the "{cargo}" grid is ever added.
        /// They are loaded, saved, copied and have their column widths stored along with the three
        /// built-in grids.
        /// </summary>
        public List<IShippingGrid> _GridList = new List<IShippingGrid>();
        /// <summary>
        /// Maps a controlling field name to the panel it unlocks. Several field names can point to
        /// the same panel, and the main DataChanged handler relies on that when it decides whether
        /// a group should stay readonly.
        /// </summary>
        public Dictionary<String, MappingGroupPanel> _EnableGroupList = new Dictionary<String, MappingGroupPanel>();
        /// <summary>
        /// Maps a controlling field to (dependent field name -&gt; dependent editor). The dependent
        /// names come from map_requirefield in InitMapping and start with null editors. The
        /// InitMappingEdit callbacks fill them in as editors are created, and every use skips
        /// entries that are still null.
        /// </summary>
        public Dictionary<String, Dictionary<String, MappingEdit>> _EnableFieldList = new Dictionary<String, Dictionary<String, MappingEdit>>();

        /// <summary>
        /// Starts with an empty handler so it can be raised without a null check. The save paths
        /// raise it, and each browse window adds a handler when it opens and removes it in
        /// FormClosed.
        /// </summary>
        public static event EventHandler GridRefresh = new EventHandler((sender, e) => { });
        /// <summary>
        /// Raised by CheckDuplicate when the user chooses to open the existing record. ShowEditForm
        /// handles it by loading that row into the same window.
        /// </summary>
        public event EventHandler<OpenDataRequestArgs> OpenDataRequest = new EventHandler<OpenDataRequestArgs>((sender, e) => { });

        /// <summary>
        /// Keyed by ShippingTran column name and filled once by InitAutoID from the static
        /// constructor. GetDataTable, OnShowListing, OnFunctionRequest and the ButtonClicked
        /// handler read it. If a key is registered twice, the later entry wins.
        /// </summary>
        public static Dictionary<String, AutoIDInfo> AutoIDInfoList = new Dictionary<string, AutoIDInfo>();
        /// <summary>
        /// Update statements queued by OnDesignClicked. They are shared by all editor instances and
        /// run only when an edit window closes and the user confirms.
        /// </summary>
        private static List<String> _UpdateSqlList = new List<string>();
        /// <summary>
        /// Next map_index value written by OnDesignClicked. Each click post-increments it, so the
        /// first queued statement gets 0. It is reset together with the list when a window closes.
        /// </summary>
        private static Int32 _UpdateSqlIndex = 0;
        /// <summary>
        /// Cache of every Listings row, sorted by _auto_id so that FindListing can use
        /// DataView.Find. Each new editor instance reloads it.
        /// </summary>
        public static DataView MainListingsDataView = null;

        /// <summary>
        /// Global switch for the duplicate check inside IsValid. When it is false, saving skips
        /// duplicate checks, but OnFieldLeave still checks editors flagged CheckDuplicate when
        /// focus leaves them.
        /// </summary>
        public static Boolean IsCheckDuplication = false;

        /// <summary>
        /// Describes how one foreign-key column of ShippingTran is shown in grids and picked in
        /// editors. Listing-type fields use Sql for a combo list; company and naming fields use
        /// Func to open a selection dialog.
        /// </summary>
        public class AutoIDInfo {
            /// <summary>
            /// ShippingTran column that stores the foreign _auto_id. It is also the dictionary key.
            /// </summary>
            public String KeyField = "";
            /// <summary>
            /// Alias of the joined name column. GetDataTable exposes the name under this alias, the
            /// combo Sql uses the same alias, and the browse grid binds AutoID and ComboBox columns
            /// to it.
            /// </summary>
            public String DisplayField = "";
            public List<String> DisplayFieldList = new List<string>();
            /// <summary>
            /// Combo list query. It is empty for company and naming fields, which pick through Func
            /// instead.
            /// </summary>
            public String Sql = "";
            /// <summary>
            /// Left join clause that GetDataTable appends. Its table alias must match the alias
            /// used in SelectJoinField; otherwise the generated select fails.
            /// </summary>
            public String SelectJoinSql = "";
            /// <summary>
            /// Select expression that GetDataTable appends after a comma, producing the
            /// DisplayField column.
            /// </summary>
            public String SelectJoinField = "";
            /// <summary>
            /// Opens a picker, writes the chosen display text into the editor and returns the
            /// chosen _auto_id, or -1 when nothing was picked.
            /// </summary>
            public Func<MappingEdit, Int64> Func = null;

            /// <summary>
            /// The table.column expression behind the DisplayField alias, i.e. the name column
            /// before it is renamed.
            /// </summary>
            public String OriginalField = "";
            /// <summary>
            /// Action run by the main panel's ButtonClicked handler for this field. Only the two
            /// lading status entries set one.
            /// </summary>
            public Action<MappingEdit> ButtonClicked = null;
        }

        /// <summary>
        /// Fore and back color of one Listings item for the browse grid. Black on white is the
        /// default and means "no custom color", so CustomDrawCell leaves such cells alone.
        /// </summary>
        public class ColorInfo {
            public Color ForeColor = Color.Black;
            public Color BackColor = Color.White;
        }

        /// <summary>
        /// Carries the _auto_id of the record that OpenDataRequest asks the window to load.
        /// </summary>
        public class OpenDataRequestArgs : EventArgs {
            public Int64 AutoID = -1;
        }

        /// <summary>
        /// Builds the designer layout, sets up the tab appearance and the payment grid, then
        /// reloads the Listings cache. Each new editor therefore refreshes the shared
        /// MainListingsDataView.
        /// </summary>
        public ShippingTranEdit() {
            InitializeComponent();

            Common.SetApperance(aMainTab, this.Font);
            aShippingTranPaymentGrid.InitGrid();

            LoadListingData();
        }

        /// <summary>
        /// Runs InitAutoID once, before the first use of the type, so AutoIDInfoList is complete
        /// before any GetDataTable or OnShowListing call.
        /// </summary>
        static ShippingTranEdit() {
            InitAutoID();
        }

        /// <summary>
        /// Binary lookup on the sorted cache. Returns null when LoadListingData has never run or
        /// the id is not present; Find returns -1 in that case.
        /// </summary>
        public static DataRow FindListing(Int64 pAutoID) {
            if (MainListingsDataView != null) {
                Int32 _index = MainListingsDataView.Find(pAutoID);
                if (_index >= 0) {
                    return MainListingsDataView[_index].Row;
                }
            }
            return null;
        }
        /// <summary>
        /// Replaces the cache with all Listings rows. The old view is discarded, not merged. The
        /// sort must be set here, because FindListing calls Find, which needs a sort key.
        /// </summary>
        public static void LoadListingData() {
            DataTable _DataTable = Common.DBController.Fill("select * from Listings");
            MainListingsDataView = new DataView(_DataTable);
            MainListingsDataView.Sort = "_auto_id";
        }

        /// <summary>
        /// Rebuilds the details grid setup. ShowEditForm hooks this to ProductEdit.GridRefresh so
        /// product changes show up in open editors.
        /// </summary>
        public void RefreshDetailsProductGrid() {
            aShippingTranDetailsGrid.InitData();
        }
        /// <summary>
        /// Gives the export button in ShowEditForm the details grid view to clone.
        /// </summary>
        public DevExpress.XtraGrid.Views.Grid.GridView GetProductGridView() {
            return aShippingTranDetailsGrid.GetMainView();
        }
        /// <summary>
        /// Gives the export button the main panel, whose editors supply the customer, tank number,
        /// lading number and lading date columns.
        /// </summary>
        public MappingGroupPanel GetMainPanel() {
            return aMappingGeneral;
        }

        /// <summary>
        /// Registers the foreign-key columns in three groups: Listings-backed combo fields filtered
        /// by lst_type, Company fields picked through CompanyEdit, and Naming fields picked through
        /// NamingEdit.
        /// </summary>
        public static void InitAutoID() {
            // Factory for a button action: it opens the single-selection form for the given
            // listing type, then reloads the editor's combo items so that items added in that form
            // show up at once. Only the two lading status entries use it.
            Func<ListingType, Action<MappingEdit>> _LongFunc = (_Type) => {
                Action<MappingEdit> _Action = new Action<MappingEdit>((_Edit) => {
                    rental.Menu.SingleSelectionForm.ShowForm(_Edit.Caption, _Type);
                    _Edit.ReloadComboxBoxData();
                });
                return _Action;
            };

            // Each Listings entry joins the Listings table under its own alias, so one query can
            // join Listings many times. For example, LadingStatus and LadingDocStatus both read
            // lst_name, but the results come back as separate columns, LadingStatus_name and
            // LadingDocStatus_name.
            AddAutoID(
                "tran_lading_status", //KeyField
                "LadingStatus_name", //DisplayField
                String.Format("select *, lst_name as LadingStatus_name from Listings where lst_type = {0}", (Int64)ListingType.LadingStatus), //Sql
                null, //Func
                " left join Listings LadingStatus on LadingStatus._auto_id = ShippingTran.tran_lading_status ", //SelectJoinSql
                " LadingStatus.lst_name as LadingStatus_name ", //SelectJoinField
                "LadingStatus.lst_name", //OriginalField
                _LongFunc(ListingType.LadingStatus)
            );
            AddAutoID(
                "tran_lading_status_auto_id", //KeyField
                "LadingDocStatus_name",//DisplayField
                String.Format("select *, lst_name as LadingDocStatus_name from Listings where lst_type = {0}", (Int64)ListingType.LadingDocStatus), //Sql
                null, //Func
                " left join Listings LadingDocStatus on LadingDocStatus._auto_id = ShippingTran.tran_lading_status_auto_id ", //SelectJoinSql
                " LadingDocStatus.lst_name as LadingDocStatus_name ", //SelectJoinField
                "LadingDocStatus.lst_name", //OriginalField
                _LongFunc(ListingType.LadingDocStatus)
            );
            // Registered without a button action, so pressing the editor button does nothing here.
            AddAutoID(
                "tran_car_type_auto_id", //KeyField
                "HandOverMethod_name",//DisplayField
                String.Format("select *, lst_name as HandOverMethod_name from Listings where lst_type = {0}", (Int64)ListingType.HandOverMethod), //Sql
                null, //Func
                " left join Listings HandOverMethod on HandOverMethod._auto_id = ShippingTran.tran_car_type_auto_id ", //SelectJoinSql
                " HandOverMethod.lst_name as HandOverMethod_name ", //SelectJoinField
                "HandOverMethod.lst_name" //OriginalField
            );
            AddAutoID(
                "tran_unit_auto_id", //KeyField
                "UnitCount_name",//DisplayField
                String.Format("select *, lst_name as UnitCount_name from Listings where lst_type = {0}", (Int64)ListingType.UnitCount), //Sql
                null, //Func
                " left join Listings UnitCount on UnitCount._auto_id = ShippingTran.tran_unit_auto_id ", //SelectJoinSql
                " UnitCount.lst_name as UnitCount_name ", //SelectJoinField
                "UnitCount.lst_name" //OriginalField
            );
            AddAutoID(
                "tran_weight_auto_id", //KeyField
                "UnitWeight_name",//DisplayField
                String.Format("select *, lst_name as UnitWeight_name from Listings where lst_type = {0}", (Int64)ListingType.UnitWeight), //Sql
                null, //Func
                " left join Listings UnitWeight on UnitWeight._auto_id = ShippingTran.tran_weight_auto_id ", //SelectJoinSql
                " UnitWeight.lst_name as UnitWeight_name ", //SelectJoinField
                "UnitWeight.lst_name" //OriginalField
            );
            AddAutoID(
                "tran_out_stock_status_auto_id", //KeyField
                "ReleaseStock_name",//DisplayField
                String.Format("select *, lst_name as ReleaseStock_name from Listings where lst_type = {0}", (Int64)ListingType.ReleaseStock), //Sql
                null, //Func
                " left join Listings ReleaseStock on ReleaseStock._auto_id = ShippingTran.tran_out_stock_status_auto_id ", //SelectJoinSql
                " ReleaseStock.lst_name as ReleaseStock_name ", //SelectJoinField
                "ReleaseStock.lst_name" //OriginalField
            );
            AddAutoID(
                "tran_lading_kg_auto_id", //KeyField
                "LadingKG_name", //DisplayField
                String.Format("select *, lst_name as LadingKG_name from Listings where lst_type = {0}", (Int64)ListingType.LadingKGUnit), //Sql
                null, //Func
                " left join Listings LadingKG on LadingKG._auto_id = ShippingTran.tran_lading_kg_auto_id ", //SelectJoinSql
                " LadingKG.lst_name as LadingKG_name ", //SelectJoinField
                "LadingKG.lst_name" //OriginalField
            );
            AddAutoID(
                "tran_tank_size_auto_id", //KeyField
                "TankSize_name",//DisplayField
                String.Format("select *, lst_name as TankSize_name from Listings where lst_type = {0}", (Int64)ListingType.TankSize), //Sql
                null, //Func
                " left join Listings TankSize on TankSize._auto_id = ShippingTran.tran_tank_size_auto_id ", //SelectJoinSql
                " TankSize.lst_name as TankSize_name ", //SelectJoinField
                "TankSize.lst_name" //OriginalField
            );
            AddAutoID(
                "tran_currency_auto_id", //KeyField
                "Currency_name", //DisplayField
                String.Format("select *, lst_name as Currency_name from Listings where lst_type = {0}", (Int64)ListingType.Currency), //Sql
                null, //Func
                " left join Listings Currency on Currency._auto_id = ShippingTran.tran_currency_auto_id ", //SelectJoinSql
                " Currency.lst_name as Currency_name ", //SelectJoinField
                "Currency.lst_name" //OriginalField
            );

            // Company name columns: comp_name is used for the shipping and cargo company fields,
            // comp_othername for the others. The same columns feed the join fields below, so text
            // picked in the editor matches what the browse grid shows.
            String _CompanyDisplayName = "comp_othername";
            String _CompanyChineseDisplayName = "comp_name";
            String _CompanyEngDisplayName = "comp_othername";
            Func<MappingEdit, String> _GetCompanyDisplayName = (_Edit) => {
                if (_Edit.ShowEnglishName) return _CompanyEngDisplayName; else return _CompanyChineseDisplayName;
            };

            // Shows the company listing for the given type. On a pick it stores the row's name in
            // the editor text and returns its _auto_id. On cancel it returns -1 and leaves the
            // text unchanged.
            Func<MappingEdit, CompanyType, Int64> _CompanyAction = (_Edit, _Type) => {
                String _DisplayName = _CompanyDisplayName;
                // The two fields whose SelectJoinField uses comp_name get their editor text from
                // that column. The comparison ignores case.
                if (String.Compare(_Edit.FieldName, "tran_com_auto_id", true) == 0
                    || String.Compare(_Edit.FieldName, "tran_car_auto_id", true) == 0) {
                    _DisplayName = _CompanyChineseDisplayName;
                }

                // The dialog title is the literal prefix followed by the caption of the company
                // type.
                DataRow _Row = CompanyEdit.OnShowSelectionListing("選擇" + Common.GetCompanyCaption(_Type), _Type);
                Int64 _AutoID = -1;
                if (_Row != null) {
                    _AutoID = Convert.ToInt64(_Row["_auto_id"]);
                    _Edit.Text = _Row[_DisplayName].ToString();
                }
                return _AutoID;
            };

            // Sql is empty because these fields use Func rather than a combo list.
            // OnFunctionRequest copies the empty Sql to the editor all the same.
            AddAutoID(
                "tran_cus_auto_id", //KeyField
                "Customer_name", //DisplayField
                "", //Sql
                (_Edit) => { return _CompanyAction(_Edit, CompanyType.Customer); }, //Func
                " left join Company Customer on Customer._auto_id = ShippingTran.tran_cus_auto_id ", //SelectJoinSql
                String.Format(" Customer.{0} as Customer_name ", _CompanyDisplayName), //SelectJoinField
                String.Format("Customer.{0}", _CompanyDisplayName) //OriginalField
            );
            AddAutoID(
                "tran_com_auto_id", //KeyField
                "Shipping_name", //DisplayField
                "", //Sql
                (_Edit) => { return _CompanyAction(_Edit, CompanyType.Shipping); }, //Func
                " left join Company Shipping on Shipping._auto_id = ShippingTran.tran_com_auto_id ", //SelectJoinSql
                String.Format(" Shipping.{0} as Shipping_name ", _CompanyChineseDisplayName), //SelectJoinField
                String.Format("Shipping.{0}", _CompanyChineseDisplayName) //OriginalField
            );
            AddAutoID(
                "tran_car_auto_id", //KeyField
                "Cargo_name", //DisplayField
                "", //Sql
                (_Edit) => { return _CompanyAction(_Edit, CompanyType.Cargo); }, //Func
                " left join Company Cargo on Cargo._auto_id = ShippingTran.tran_car_auto_id ", //SelectJoinSql
                String.Format(" Cargo.{0} as Cargo_name ", _CompanyChineseDisplayName), //SelectJoinField
                String.Format("Cargo.{0}", _CompanyChineseDisplayName) //OriginalField
            );
            AddAutoID(
                "tran_img_auto_id", //KeyField
                "CompImport_name", //DisplayField
                "", //Sql
                (_Edit) => { return _CompanyAction(_Edit, CompanyType.Import); }, //Func
                " left join Company CompImport on CompImport._auto_id = ShippingTran.tran_img_auto_id ", //SelectJoinSql
                String.Format(" CompImport.{0} as CompImport_name ", _CompanyDisplayName), //SelectJoinField
                String.Format("CompImport.{0}", _CompanyDisplayName) //OriginalField
            );
            AddAutoID(
                "tran_exc_auto_id", //KeyField
                "CompExport_name", //DisplayField
                "", //Sql
                (_Edit) => { return _CompanyAction(_Edit, CompanyType.Export); }, //Func
                " left join Company CompExport on CompExport._auto_id = ShippingTran.tran_exc_auto_id ", //SelectJoinSql
                String.Format(" CompExport.{0} as CompExport_name ", _CompanyDisplayName), //SelectJoinField
                String.Format("CompExport.{0}", _CompanyDisplayName) //OriginalField
            );
            AddAutoID(
                "tran_exg_auto_id", //KeyField
                "Agent_name", //DisplayField
                "", //Sql
                (_Edit) => { return _CompanyAction(_Edit, CompanyType.Agent); }, //Func
                " left join Company Agent on Agent._auto_id = ShippingTran.tran_exg_auto_id ", //SelectJoinSql
                String.Format(" Agent.{0} as Agent_name ", _CompanyDisplayName), //SelectJoinField
                String.Format("Agent.{0}", _CompanyDisplayName) //OriginalField
            );


            // Same pattern as _CompanyAction on the Naming table, always showing nam_othername.
            // That matches the join fields of the two Naming entries.
            Func<MappingEdit, NamingType, Int64> _NamingAction = (_Edit, _Type) => {
                String _DisplayName = "nam_othername";

                DataRow _Row = NamingEdit.OnShowSelectionListing("選擇" + Common.GetNamingCaption(_Type), _Type);
                Int64 _AutoID = -1;
                if (_Row != null) {
                    _AutoID = Convert.ToInt64(_Row["_auto_id"]);
                    _Edit.Text = _Row[_DisplayName].ToString();
                }
                return _AutoID;
            };
            AddAutoID(
                "tran_org_auto_id", //KeyField
                "NamingOrigin_name", //DisplayField
                "", //Sql
                (_Edit) => { return _NamingAction(_Edit, NamingType.Origin); }, //Func
                " left join Naming NamingOrigin on NamingOrigin._auto_id = ShippingTran.tran_org_auto_id ", //SelectJoinSql
                " NamingOrigin.nam_othername as NamingOrigin_name ", //SelectJoinField
                "NamingOrigin.nam_othername" //OriginalField
            );
            AddAutoID(
                "tran_factory_auto_id", //KeyField
                "NamingStock_name", //DisplayField
                "", //Sql
                (_Edit) => { return _NamingAction(_Edit, NamingType.Stock); }, //Func
                " left join Naming NamingStock on NamingStock._auto_id = ShippingTran.tran_factory_auto_id ", //SelectJoinSql
                " NamingStock.nam_othername as NamingStock_name ", //SelectJoinField
                "NamingStock.nam_othername" //OriginalField
            );
        }
        /// <summary>
        /// Builds an entry, stores it under pField (replacing any earlier one) and returns it;
        /// callers ignore the return value. The optional join parts default to empty strings, and
        /// GetDataTable skips empty ones.
        /// </summary>
        private static AutoIDInfo AddAutoID(
            String pField,
            String pDisplayField, 
            String pSql, 
            Func<MappingEdit, Int64> pFunc,
            String pSelectJoinSql = "",
            String pSelectJoinField = "",
            String pOriginalField = "",
            Action<MappingEdit> pButtonClicked = null
        ) {
            AutoIDInfo _Info = new AutoIDInfo() { 
                KeyField = pField, 
                DisplayField = pDisplayField, 
                Sql = pSql, 
                Func = pFunc,
                SelectJoinSql = pSelectJoinSql,
                SelectJoinField = pSelectJoinField,
                OriginalField = pOriginalField,
                ButtonClicked = pButtonClicked
            };

            AutoIDInfoList[pField] = _Info;
            return _Info;
        }

        /// <summary>
        /// Puts the server's date, not the local clock, into tran_date. ShowEditForm calls it
        /// before LoadData, so a stored record's own date replaces it and only new records keep it.
        /// </summary>
        public void InitValue() {
            DateTime _Today = Common.DBController.GetSystemDateTime();
            aMappingGeneral.SetValue("tran_date", _Today.Date);
        }

        /// <summary>
        /// Lays out the main panel first, then each child panel, then resizes the splitter to the
        /// main panel's fitted height. TimeLog records each stage.
        /// </summary>
        public void RefreshMappingLocation() {
            TimeLog.CheckPoint("Start RefreshMappingLocation Main");
            aMappingGeneral.RefreshMappingLocation();
            TimeLog.CheckPoint("Start RefreshMappingLocation Child");
            _PanelList.ForEach((_Panel) => {
                _Panel.RefreshMappingLocation();
            });
            TimeLog.CheckPoint("Start RefreshMappingLocation Adjust");
            AdjustMainEditSize();
            TimeLog.CheckPoint("Start RefreshMappingLocation Done");
        }

        /// <summary>
        /// Must run before LoadData. It resets the enable maps and grid list, sets up the main
        /// panel from settings, wires its events, reads the field dependencies, creates the group
        /// tab pages, empties the grids, then makes every controlled group and field readonly.
        /// </summary>
        public void InitMapping() {
            TimeLog.CheckPoint("Tran Start Init Mapping");
            _EnableGroupList.Clear();
            _EnableFieldList.Clear();
            _GridList.Clear();
            // The same color is applied to the main panel, each child panel, each tab page and the
            // grid row forms.
            this.BackColor = Color.FromArgb(204, 200, 192);

            // Setting keys and their defaults: main group "group1", 3 columns. LeftToDown is true
            // when mapping_downtoleft is 0 or missing, and false for any other number.
            aMappingGeneral.MappingGroup = Common.GetSetting("mapping_maingroup", "group1");
            aMappingGeneral.ColumnCount = Common.GetSetting<Int32>("mapping_columncount", 3);
            aMappingGeneral.LeftToDown = Common.GetSetting<Int32>("mapping_downtoleft", 0) == 0;

            // For each new editor, stores it in every dependent slot that carries its field name.
            // For example, if map_requirefield made "x" depend on both "a" and "b", the editor for
            // "x" is stored under both.
            aMappingGeneral.InitMappingEdit((_Editor) => {
                var _List = _EnableFieldList.Where((_Item) => {
                    return _Item.Value.ContainsKey(_Editor.FieldName);
                }).Select((_Item) => {
                    return _Item.Value;
                });
                foreach (var _Item in _List) {
                    _Item[_Editor.FieldName] = _Editor;
                }
            }, null);
            aMappingGeneral.BackColor = this.BackColor;
            // Forwards to the OnDesignClicked field, which queues an update statement.
            aMappingGeneral.DesignClicked += (sender, e) => {
                OnDesignClicked(sender, e);
            };
            aMappingGeneral.OnFieldLeave += new EventHandler<MappingGroupPanel.OnButtonFunctionRequestArgs>(OnFieldLeave);
            // Runs the AutoIDInfo button action for the editor's field, if there is one. Editors
            // whose field is not registered, or has no action, do nothing.
            aMappingGeneral.ButtonClicked += new EventHandler((sender, e) => {
                var _Edit = sender as MappingEdit;

                if (_Edit != null) {
                    if (AutoIDInfoList.ContainsKey(_Edit.FieldName)
                            && AutoIDInfoList[_Edit.FieldName].ButtonClicked != null) {
                        AutoIDInfoList[_Edit.FieldName].ButtonClicked(_Edit);
                    }
                }

            });
            // When a controlling editor changes, sets readonly on the group it unlocks and on its
            // dependent fields, using the editor's IsEnabled state.
            aMappingGeneral.DataChanged += new EventHandler((sender, e) => {
                var _Edit = sender as MappingEdit;
                if (_Edit != null) {
                    Boolean _TrueFalse = _Edit.IsEnabled;
                    if (_EnableGroupList.ContainsKey(_Edit.FieldName)) {
                        // The group follows the editor: an enabled editor unlocks the group, a
                        // disabled one locks it, subject to the re-check below.
                        _EnableGroupList[_Edit.FieldName].SetReadonly(!_TrueFalse);

                        // Example: fields A and B both map to panel P. Unchecking A locks P, but
                        // if B's editor in the main panel is still enabled, the loop unlocks P
                        // again.
                        if (!_TrueFalse) {
                            //全部 group disabled 才 disabled
                            IEnumerable<String> _KeyList = _EnableGroupList
                                    .ToList()
                                    .Where((_Item) => {
                                        // Selects the other field names that point to the same
                                        // panel instance, excluding the editor that just changed.
                                        return _Item.Value == _EnableGroupList[_Edit.FieldName]
                                            && _Item.Key != _Edit.FieldName;
                                    })
                                    .Select((_Item) => {
                                        return _Item.Key;
                                    })
                                    ;

                            foreach (String _Key in _KeyList) {
                                // Looks only in the main panel. A key whose editor is on another
                                // panel returns null and does not count.
                                var _CheckEdit = aMappingGeneral.GetMappingEdit(_Key);
                                if (_CheckEdit != null) {
                                    if (_CheckEdit.IsEnabled) {
                                        _EnableGroupList[_Edit.FieldName].SetReadonly(false);
                                        break;
                                    }
                                }
                            }

                        }
                    }

                    // A dependent becomes readonly when this editor is disabled, or when
                    // CheckFieldEnabled finds another of its controlling fields disabled. So a
                    // dependent is editable only when all of its controlling fields are enabled.
                    if (_EnableFieldList.ContainsKey(_Edit.FieldName)) {
                        _EnableFieldList[_Edit.FieldName].Values.ToList().ForEach((_Item) => {
                            if (_Item != null) _Item.SetReadonly(!_TrueFalse || !CheckFieldEnabled(_Item.FieldName, _Edit));
                        });
                    }
                }
            });

            //加 group, field path
            DataTable _MappingDataTable = DB.Helper.GetMappingColumnRequireField();
            foreach (DataRow _Row in _MappingDataTable.Rows) {
                String _FieldName = _Row["map_field"].ToString();
                String _RequireField = _Row["map_requirefield"].ToString();
                String[] _RequireFieldList = _RequireField.Split(",".ToArray(), StringSplitOptions.RemoveEmptyEntries);
                foreach (String _Item in _RequireFieldList) {
                    String _ItemItem = _Item.Trim();
                    if (!_EnableFieldList.ContainsKey(_ItemItem)) {
                        _EnableFieldList[_ItemItem] = new Dictionary<string, MappingEdit>();
                    }
                    _EnableFieldList[_ItemItem][_FieldName] = null;
                }
            }

            TimeLog.CheckPoint("Tran Start Init Child");
            // Called once per mapping group. It adds a tab page and registers the page's panel
            // under each name in the semicolon-separated pEnableField, used as written without
            // trimming. Grid pages return a null panel, so their enable fields are ignored.
            Action<String, String, Int32, Boolean, String, String> _AddTabPage = (pGroup, pCaption, pColumnCount, pDownToLeft, pEnableField, pGridName) => {
                // The direction flag is inverted here, just as the caller passes !LeftToDown; this
                // keeps the child panels' layout direction consistent with the main panel.
                MappingGroupPanel _Panel = AddNewTabPage(pCaption, aMappingGeneral.MappingTable, pGroup, pColumnCount, !pDownToLeft, pGridName);

                if (_Panel != null) {
                    if (!String.IsNullOrEmpty(pEnableField)) {
                        String[] _FieldList = pEnableField.Split(";".ToArray());
                        foreach (String _Item in _FieldList) {
                            _EnableGroupList[_Item] = _Panel;
                        }
                    }
                }
            };

            // Passes the main panel's column count and down-to-left flag; the helper invokes
            // _AddTabPage for the groups it reads.
            DB.Helper.GetMappingGroup(aMappingGeneral.ColumnCount, !aMappingGeneral.LeftToDown, _AddTabPage);

            TimeLog.CheckPoint("Tran After Init Child");
            // Loading id -1 leaves the grids empty until LoadData supplies a real shipment id.
            aShippingTranDetailsGrid.InitData();
            aShippingTranDetailsGrid.LoadData(-1);

            aShippingTranPaymentGrid.InitData();
            aShippingTranPaymentGrid.LoadData(-1);

            // Moves the edit-log page to the last position, after the pages added at run time.
            aMainTab.TabPages.Move(aMainTab.TabPages.Count, aEditLogTabPage);

            // Every controlled group and dependent field starts readonly.
            // RefreshMappingGroupEnabled unlocks them for a loaded record; for a new record they
            // stay locked until a controlling editor changes.
            _EnableGroupList.Values.ToList().ForEach(_Group => {
                _Group.SetReadonly(true);
            });
            _EnableFieldList.Values.ToList().ForEach(_Item => {
                _Item.Values.ToList().ForEach(_ItemItem => {
                    if (_ItemItem != null) _ItemItem.SetReadonly(true);
                });
            });



            TimeLog.CheckPoint("Tran Done");
        }

        /// <summary>
        /// Returns false if any other controlling field of pFieldName (other than pCurrentEdit's
        /// own field) has a disabled editor in the main panel or in any child panel. Example: x
        /// depends on a and b. When a changes, this checks b, and b disabled gives false. Editors
        /// that are not found count as enabled.
        /// </summary>
        private Boolean CheckFieldEnabled(String pFieldName, MappingEdit pCurrentEdit) {
            Boolean _Result = true;
            var _KeyList = _EnableFieldList
                .Where((_Item) => {
                    return _Item.Value.ContainsKey(pFieldName) && _Item.Key != pCurrentEdit.FieldName;
                })
                .Select((_Item) => {
                    return _Item.Key;
                })
                ;

            foreach (String _Item in _KeyList) {
                // The main panel is checked first; a disabled editor there ends the search at
                // once.
                MappingEdit _Edit = aMappingGeneral.GetMappingEdit(_Item);

                if (_Edit != null && !_Edit.IsEnabled) {
                    _Result = false;
                    break;
                }

                // List.ForEach cannot break, so the lambda returns early once _Result is false,
                // and the outer loop stops at the check below.
                _PanelList.ForEach((_Panel) => {
                    if (!_Result) return;
                    _Edit = _Panel.GetMappingEdit(_Item);

                    if (_Edit != null && !_Edit.IsEnabled) {
                        _Result = false;
                    }
                });

                if (!_Result) {
                    break;
                }
            }
            return _Result;
        }

        /// <summary>
        /// When focus leaves an editor flagged CheckDuplicate, the duplicate check runs with
        /// pTryOpen set, so the user may open the existing record instead.
        /// </summary>
        private void OnFieldLeave(object sender, MappingGroupPanel.OnButtonFunctionRequestArgs e) {
            if (e.Edit.CheckDuplicate) {
                CheckDuplicate(e.Edit, true);
            }
        }

        /// <summary>
        /// Looks for another ShippingTran row with the same value in the field. When pOldAutoID is
        /// positive the current record is excluded, so a saved record is not reported as its own
        /// duplicate. Returns the first match's id and row, or -1 with pDataRow left unchanged.
        /// </summary>
        private Int64 CheckDuplicate(String pFieldName, String pValue, Int64 pOldAutoID, ref System.Data.DataRow pDataRow) {
            Int64 _AutoID = -1;
            String _Sql = String.Format("select * from ShippingTran where {0} = '{1}'", Common.ReplaceSqlQuote(pFieldName, pValue));
            if (pOldAutoID > 0) {
                _Sql += String.Format(" and _auto_id != {0} ", pOldAutoID);
            }

            DataTable _DataTable = Common.DBController.Fill(_Sql);

            if (_DataTable != null) {
                if (_DataTable.Rows.Count > 0) {
                    _AutoID = Convert.ToInt64(_DataTable.Rows[0]["_auto_id"]);
                    pDataRow = _DataTable.Rows[0];
                }
            }

            return _AutoID;
        }


        /// <summary>
        /// Adds a tab page for one mapping group. If pGridName is given, the page hosts a grid
        /// (only "{cargo}" creates one; any other name leaves the page empty), and the method
        /// returns null. Otherwise it hosts a new mapping panel, which is returned and added to
        /// _PanelList.
        /// </summary>
        public MappingGroupPanel AddNewTabPage(String pCaption, String pTable, String pGroup, Int32 pColumnCount, Boolean pLeftToDown, String pGridName) {
            XtraTabPage _Page = aMainTab.TabPages.Add(pCaption);
            _Page.Padding = new Padding(0);
            _Page.Appearance.PageClient.BackColor = this.BackColor;
            _Page.Appearance.PageClient.Options.UseBackColor = true;

            MappingGroupPanel _Panel = null;
            if (!String.IsNullOrEmpty(pGridName)) {
                IShippingGrid _Grid = null;
                if (String.Compare(pGridName, "{cargo}", true) == 0) {
                    _Grid = new ShippingTranCargoGrid();
                    (_Grid as ShippingTranCargoGrid).InitGrid();
                }
                if (_Grid != null) {
                    // The ShippingTran mapping sorted by map_field, so the cargo row form can Find
                    // the defaults of the main shipment fields.
                    DataTable _MappingDataTable = DB.Helper.GetMappingColumn("ShippingTran", "", true);
                    DataView _MappingDataTableDataView = new DataView(_MappingDataTable);
                    _MappingDataTableDataView.Sort = "map_field";

                    _Page.Controls.Add(_Grid as Control);
                    (_Grid as Control).Dock = DockStyle.Fill;
                    _GridList.Add(_Grid);
                    // Opens a row form for a new cargo row. Its init callback copies the defaults
                    // of tran_car_type_auto_id and tran_out_stock_status_auto_id into the row's
                    // handover and release combos, then checks the combo text. The row is saved
                    // only when the form returns true.
                    _Grid.AddNewRow += (sender, e) => {
                        var _DataView = _Grid.GetDataView();
                        var _GridPanel = _Grid.GetGroupPanel();
                        _GridPanel.BackColor = Color.FromArgb(204, 200, 192);
                        Boolean _AddNew = MappingGroupPanel.ShowForm(pCaption + " - 新增", _GridPanel, null, (_Form) => {
                            if (String.Compare(pGridName, "{cargo}", true) == 0) {
                                // Find returns -1 when the field has no mapping row; that default
                                // is then skipped, but CheckComboBoxText still runs on both
                                // editors.
                                Int32 _Index = _MappingDataTableDataView.Find("tran_car_type_auto_id");
                                if (_Index >= 0) _GridPanel.GetMappingEdit("tranc_handover_auto_id").ComboBoxText 
                                    = _MappingDataTableDataView[_Index]["map_defaultvalue"].ToString();
                                _Index = _MappingDataTableDataView.Find("tran_out_stock_status_auto_id");
                                if (_Index >= 0) _GridPanel.GetMappingEdit("tranc_release_auto_id").ComboBoxText 
                                    = _MappingDataTableDataView[_Index]["map_defaultvalue"].ToString();

                                _GridPanel.GetMappingEdit("tranc_handover_auto_id").CheckComboBoxText();
                                _GridPanel.GetMappingEdit("tranc_release_auto_id").CheckComboBoxText();
                            }
                        });
                        if (_AddNew) {
                            _Grid.SaveRow(_GridPanel);
                        }
                    };
                    // Edits the focused grid row in the same row form. Nothing happens when no row
                    // is focused. The row is saved over the old one only when the form reports a
                    // change.
                    _Grid.RowDoubleClicked += (sender, e) => {
                        var _DataView = _Grid.GetDataView();
                        var _CurrentRow = _Grid.GetCurrentDataRow();
                        if (_CurrentRow != null) {
                            Int64 _AutoID = Convert.ToInt64(_CurrentRow["_auto_id"]);

                            var _GridPanel = _Grid.GetGroupPanel();
                            _GridPanel.BackColor = Color.FromArgb(204, 200, 192);
                            Boolean _Modified = MappingGroupPanel.ShowForm(pCaption + " - 修改", _GridPanel, _CurrentRow, null);
                            if (_Modified) {
                                _Grid.SaveRow(_GridPanel, _CurrentRow);
                            }
                        }
                    };



                    // Fills the cargo form's tranc_subno combo with the sub-numbers now in the
                    // details grid, so cargo rows can pick one of those sub-numbers.
                    _Grid.InitFormEdit += (sender, e) => {
                        MappingEdit _Edit = e.Panel.GetMappingEdit("tranc_subno");
                        if (_Edit != null) {
                            _Edit.SetComboBox(aShippingTranDetailsGrid.GetValueList("trand_subno").ToArray());
                        }
                    };




                }
            } else {
                // Child panels get the same creation callback, design, field-leave and change
                // handlers as the main panel. Their DataChanged handler sets a group's readonly
                // state directly from the changed editor, without re-checking other fields mapped
                // to the same group.
                _Panel = new General.MappingGroupPanel();
                _Panel.BackColor = this.BackColor;
                _Panel.MappingTable = pTable;
                _Panel.MappingGroup = pGroup;
                _Panel.ColumnCount = pColumnCount;
                _Panel.LeftToDown = pLeftToDown;

                // Child panels get their AutoID lookup wiring here; the main panel gets it in
                // InitializeComponent.
                _Panel.OnButtonFunctionRequest += new EventHandler<MappingGroupPanel.OnButtonFunctionRequestArgs>(OnFunctionRequest);
                _Panel.InitMappingEdit((_Editor) => {
                    var _List = _EnableFieldList.Where((_Item) => {
                        return _Item.Value.ContainsKey(_Editor.FieldName);
                    }).Select((_Item) => {
                        return _Item.Value;
                    });
                    foreach (var _Item in _List) {
                        _Item[_Editor.FieldName] = _Editor;
                    }
                }, null);
                _Panel.DesignClicked += (sender, e) => {
                    OnDesignClicked(sender, e);
                };
                _Panel.OnFieldLeave += new EventHandler<MappingGroupPanel.OnButtonFunctionRequestArgs>(OnFieldLeave);
                _Panel.DataChanged += new EventHandler((sender, e) => {
                    var _Edit = sender as MappingEdit;
                    if (_Edit != null) {
                        Boolean _TrueFalse = _Edit.IsEnabled;
                        if (_EnableGroupList.ContainsKey(_Edit.FieldName)) {
                            _EnableGroupList[_Edit.FieldName].SetReadonly(!_TrueFalse);
                        }

                        if (_EnableFieldList.ContainsKey(_Edit.FieldName)) {
                            _EnableFieldList[_Edit.FieldName].Values.ToList().ForEach((_Item) => {
                                if (_Item != null) _Item.SetReadonly(!_TrueFalse || !CheckFieldEnabled(_Item.FieldName, _Edit));
                            });
                        }
                    }
                });

                _PanelList.Add(_Panel);

                _Page.Controls.Add(_Panel);
                _Panel.Dock = DockStyle.Fill;
            }
            return _Panel;
        }

        /// <summary>
        /// Loads a record into every part of the control: the panels from the row, then the grids
        /// by _auto_id, the totals, the enable states, the remark and the two flags. Passing null
        /// clears everything. _RemarkChanged is reset last because setting aRemark.Text raises
        /// TextChanged, which would otherwise mark the remark as edited.
        /// </summary>
        public void LoadData(DataRow pDataRow) {
            CurrentDataRow = pDataRow;
            if (pDataRow != null) {
                Int64 _AutoID = Convert.ToInt64(pDataRow["_auto_id"]);
                aMappingGeneral.LoadData(pDataRow);
                _PanelList.ForEach((_Item) => {
                    _Item.LoadData(pDataRow);
                });
                // The built-in grids and every grid page load the child rows of this shipment id.
                aShippingTranDetailsGrid.LoadData(_AutoID);
                aShippingTranPaymentGrid.LoadData(_AutoID);
                aShippingTranEditLogGrid.LoadData(_AutoID);

                _GridList.ForEach((_Grid) => {
                    _Grid.LoadData(_AutoID);
                });
                // Totals are recomputed from the loaded grids and written into the main panel,
                // replacing the stored totals on screen.
                RefreshDetailTotal();
                RefreshPaymentTotal();

                // Unlocks the groups and fields that the loaded values enable. InitMapping must
                // have locked them first, because this method only unlocks.
                RefreshMappingGroupEnabled();

                aRemark.Text = pDataRow["tran_remark"].ToString();

                // A missing or null value falls back to 0. Only the value 1 checks the box, so
                // other values such as -1 read as unchecked.
                Int32 _DoneInt = Convert.ToInt32(memdb.main.GetValue(pDataRow, "tran_done", 0));
                aDone.Checked = _DoneInt == 1;
                Int32 _PaymentDoneInt = Convert.ToInt32(memdb.main.GetValue(pDataRow, "tran_payment_done", 0));
                aPaymentDone.Checked = _PaymentDoneInt == 1;

                // Baseline for the remark change log written in SaveData.
                _OriginalRemark = aRemark.Text;

                RefreshSubNo();
            } else {
                ClearData();
            }
            _RemarkChanged = false;
        }

        /// <summary>
        /// Only unlocks. For each controlling field whose editor is enabled in the main panel or in
        /// any child panel, it unlocks the mapped group and recomputes each dependent through
        /// CheckFieldEnabled. Fields that are disabled leave their locks untouched.
        /// </summary>
        public void RefreshMappingGroupEnabled() {
            _EnableGroupList.Keys.ToList().ForEach((_FieldName) => {
                if (aMappingGeneral.MappingList.ContainsKey(_FieldName)) {
                    if (aMappingGeneral.MappingList[_FieldName].IsEnabled) {
                        _EnableGroupList[_FieldName].SetReadonly(false);
                    }
                }

                _PanelList.ForEach((_Item) => {
                    if (_Item.MappingList.ContainsKey(_FieldName)) {
                        if (_Item.MappingList[_FieldName].IsEnabled) {
                            _EnableGroupList[_FieldName].SetReadonly(false);
                        }
                    }
                });
            });
            _EnableFieldList.Keys.ToList().ForEach((_FieldName) => {
                if (aMappingGeneral.MappingList.ContainsKey(_FieldName)) {
                    if (aMappingGeneral.MappingList[_FieldName].IsEnabled) {
                        _EnableFieldList[_FieldName].Values.ToList().ForEach((_Item) => {
                            if (_Item != null) _Item.SetReadonly(!CheckFieldEnabled(_Item.FieldName, aMappingGeneral.MappingList[_FieldName]));
                        });
                    }
                }

                _PanelList.ForEach((_Item) => {
                    if (_Item.MappingList.ContainsKey(_FieldName)) {
                        if (_Item.MappingList[_FieldName].IsEnabled) {
                            _EnableFieldList[_FieldName].Values.ToList().ForEach((_ItemItem) => {
                                if (_ItemItem != null) _ItemItem.SetReadonly(!CheckFieldEnabled(_ItemItem.FieldName, _Item.MappingList[_FieldName]));
                            });
                        }
                    }
                });
            });
        }

        /// <summary>
        /// Resets the control to an empty new record: null row, empty panels, grids loaded with id
        /// -1, totals recomputed from the empty grids, flags cleared and an empty remark baseline.
        /// </summary>
        public void ClearData() {
            CurrentDataRow = null;
            aMappingGeneral.LoadData(null);
            _PanelList.ForEach((_Item) => {
                _Item.LoadData(null);
            });
            aShippingTranDetailsGrid.LoadData(-1);
            aShippingTranPaymentGrid.LoadData(-1);
            aShippingTranEditLogGrid.LoadData(-1);
            _GridList.ForEach((_Grid) => {
                _Grid.LoadData(-1);
            });
            RefreshDetailTotal();
            RefreshPaymentTotal();
            RefreshSubNo();
            aDone.Checked = false;
            aPaymentDone.Checked = false;

            aRemark.Text = "";
            _OriginalRemark = aRemark.Text;
        }
        /// <summary>
        /// Returns true when the editor's value is empty or no other record has it. Otherwise it
        /// shows the existing record's code, date, field caption and value and returns false. With
        /// pTryOpen the user may open that record; the result is still false.
        /// </summary>
        private Boolean CheckDuplicate(MappingEdit pEdit, Boolean pTryOpen = false) {
            Boolean _Result = true;

            DataRow _DataRow = null;
            Int64 _AutoID = -1;
            // Id of the current record, so it is excluded from the search; -1 for a new record.
            if (CurrentDataRow != null) _AutoID = Convert.ToInt64(CurrentDataRow["_auto_id"]);

            String _Value = pEdit.GetData("").ToString();
            if (!String.IsNullOrEmpty(_Value)) {
                Int64 _OldID = CheckDuplicate(pEdit.FieldName, _Value, _AutoID, ref _DataRow);
                if (_OldID > 0) {
                    String _Message = "";
                    String _Code = _DataRow["tran_code"].ToString();
                    String _Value2 = _DataRow[pEdit.FieldName].ToString();
                    String _Date2 = "";
                    // A null tran_date leaves the date line of the message blank.
                    if (!_DataRow.IsNull("tran_date")) {
                        _Date2 = Convert.ToDateTime(_DataRow["tran_date"]).ToString("yyyy/MM/dd");
                    }

                    _Message = String.Format("{2}已存在！\r\n\r\n編號: {0}\r\n日期: {1}\r\n\r\n{2}: {3}\r\n",
                                        _Code, _Date2, pEdit.Caption, _Value2);

                    if (pTryOpen) {
                        _Message += "\r\n是否開啟舊記錄？";
                        _Message += new String(' ', 60);
                        // A return of OK is taken as confirmation. OpenDataRequest then loads the
                        // existing row into this window, replacing the one being edited.
                        if (Common.ShowMessage(_Message, Message.MessageType.YesNo)
                                == DialogResult.OK) {
                            OpenDataRequest(this, new OpenDataRequestArgs() { AutoID = _OldID });
                        }
                    } else {
                        _Message += new String(' ', 60);
                        Common.ShowMessage(_Message, Message.MessageType.Error);
                    }
                    _Result = false;
                }
            }

            return _Result;
        }
        /// <summary>
        /// Stops at the first failing panel. Duplicate checks run only when IsCheckDuplication is
        /// set, and only for editors flagged CheckDuplicate: the main panel first, then the child
        /// panels. The first duplicate ends the checks and shows its message.
        /// </summary>
        public Boolean IsValid() {
            // Required fields are checked before SaveData inserts a new shipment's row.
            Boolean _Result = aMappingGeneral.IsValid() && _PanelList.All((_Panel) => _Panel.IsValid());

            // Example: with the switch set and two flagged editors, a duplicate in the first skips
            // the second and all child panels; the flag is rechecked inside each panel's loop.
            if (_Result && IsCheckDuplication) {
                var _Editor = aMappingGeneral.MappingList.Where((_Edit) => {
                    return _Edit.Value.CheckDuplicate;
                }).Select((_Edit) => {
                    return _Edit.Value;
                });
                foreach (var _Edit in _Editor) {
                    _Result = CheckDuplicate(_Edit);
                    if (!_Result) {
                        break;
                    }
                }
                if (_Result) {
                    _PanelList.ForEach((_Panel) => {
                        var _Editor2 = _Panel.MappingList.Where((_Edit) => {
                            return _Edit.Value.CheckDuplicate;
                        }).Select((_Edit) => {
                            return _Edit.Value;
                        });
                        foreach (var _Edit in _Editor2) {
                            if (!_Result) {
                                break;
                            }
                            _Result = CheckDuplicate(_Edit);
                        }
                    });
                }
            }

            return _Result;
        }

        /// <summary>
        /// Saves in order: insert a new ShippingTran row if needed (reporting its id through
        /// pNewAutoID), save the panels, save the grids, update the remark and flags, then copy
        /// files, log the remark, generate invoices and refresh the cargo status. CurrentDataRow
        /// stays null after an insert, which the callers use to decide whether to close the window.
        /// </summary>
        public Boolean SaveData(ref Int64 pNewAutoID) {
            DateTime _Today = Common.DBController.GetSystemDateTime();

            Int64 _AutoID = -1;
            Boolean _Result = false;
            String _Summary = "";
            if (CurrentDataRow != null) _AutoID = Convert.ToInt64(CurrentDataRow["_auto_id"]);

            if (_AutoID == -1) {
                // DB.Helper supplies the insert command. Its ResultAutoID gives the new id, which
                // all later steps use.
                CommandInfo _Cmd = DB.Helper.GetShippingInsertSql();

                _Result = Common.DBController.Execute(_Cmd);
                if (_Result) {
                    pNewAutoID = _Cmd.ResultAutoID;
                    _AutoID = pNewAutoID;
                } else {
                    // Without the new row there is nothing to save the fields and grids against.
                    return false;
                }
            }

            List<String> _ErrorList = new List<string>();
            // The main panel must succeed before any child panel saves. A failing panel adds its
            // ErroList to _ErrorList, and the remaining panels are skipped.
            _Result = aMappingGeneral.SaveData(_AutoID, CurrentDataRow, false);
            if (_Result) {
                _PanelList.ForEach((_Item) => {
                    if (_Result) {
                        _Result = _Item.SaveData(_AutoID, CurrentDataRow, false);
                        if (!_Result) {
                            _ErrorList.AddRange(_Item.ErroList);
                        }
                    }
                });
            } else {
                _ErrorList.AddRange(aMappingGeneral.ErroList);
            }

            if (_Result) {
                // Grids save only after every panel succeeded. Their return values are not
                // checked, so _Result still reflects the panels here.
                aShippingTranDetailsGrid.SaveData(_AutoID);
                aShippingTranPaymentGrid.SaveData(_AutoID);
                _GridList.ForEach((_Grid) => {
                    _Grid.SaveData(_AutoID);
                });

                // The remark and both check boxes sit outside the mapping panels, so they are
                // written by a separate parameterized update. Checked becomes 1 and unchecked 0.
                String _Sql = "update ShippingTran set tran_remark = @1, tran_done = @2, tran_payment_done = @3 where _auto_id = @0";
                CommandInfo _RemarkCmd = new CommandInfo(_Sql, CommandType.Text, false);
                _RemarkCmd.AddParameter("@0", DbType.Int64, _AutoID);
                _RemarkCmd.AddParameter("@1", DbType.String, aRemark.Text);
                _RemarkCmd.AddParameter("@2", DbType.Int32, aDone.Checked ? 1 : 0);
                _RemarkCmd.AddParameter("@3", DbType.Int32, aPaymentDone.Checked ? 1 : 0);
                _Result = Common.DBController.Execute(_RemarkCmd);

                if(_Result) {
                    // Reads back tran_code, because the insert or panel save may have just set it;
                    // file editors need it for the storage path.
                    DataTable _ListingDataTable = Common.DBController.Fill(String.Format("select tran_code from ShippingTran where _auto_id = {0}", _AutoID));
                    if (_ListingDataTable.Rows.Count > 0) {
                        CopyFile(_AutoID, _ListingDataTable.Rows[0]["tran_code"].ToString());
                    }

                    // The remark log is written only for records that existed before this save and
                    // only when the remark text changed since LoadData.
                    if (CurrentDataRow != null) {
                        if (_RemarkChanged) {
                            DB.Helper.AddShippingFieldLog(_AutoID, "tran_remark", "備註", _OriginalRemark, aRemark.Text, _Today);
                        }
                    }

                    // Offers to create invoices for payment lines of this shipment that have none;
                    // it prompts because pNoMessage is left false.
                    Boolean _InvoiceResult = GeneratePaymentInvoiceNo(_AutoID);
                }

                // The cargo status is refreshed even when the remark update failed. The method's
                // result, though, is the remark update's result.
                if(DB.Helper.UpdateCargoStatus(_AutoID)) {

                }
            }
            return _Result;
        }

        /// <summary>
        /// Builds the browse window. With pNewInstance it always makes a new form; otherwise it
        /// gets one through Common.ShowForm under the key "shipping_tran_browse", and the rest runs
        /// only when a form comes back. All later state lives in local variables captured by the
        /// handlers.
        /// </summary>
        public static void OnShowListing(String pCaption, Boolean pNewInstance = false) {
            memdb.controls.editform _ListForm = null;
            if (pNewInstance) _ListForm = new memdb.controls.editform();
            else _ListForm = Common.ShowForm("shipping_tran_browse", new memdb.controls.editform()) as memdb.controls.editform;
            if (_ListForm != null) {
                #region Init
                // Settings that are not numbers fall back to no frozen columns and font size 10.
                Int32 _FreezeCol = 0;
                Int32 _FontSize = 10;
                String _FreezeString = Common.GetSetting("mapping_freezecolumn", "0");
                if (!Int32.TryParse(_FreezeString, out _FreezeCol)) {
                    _FreezeCol = 0;
                }

                String _FontSizeString = Common.GetSetting("mapping_fontsize", "10");
                if (!Int32.TryParse(_FontSizeString, out _FontSize)) {
                    _FontSize = 10;
                }

                // Footer label; _RefreshFooter rewrites it with the checked count.
                LabelControl _Label = new LabelControl();
                _Label.AutoSizeMode = LabelAutoSizeMode.Vertical;
                _Label.Text = "-";
                _Label.Appearance.TextOptions.VAlignment = VertAlignment.Center;
                _Label.Appearance.Font = Common.GetFont(14, FontStyle.Regular);
                _Label.Height = 30;
                _Label.Padding = new Padding(10, 5, 10, 5);

                // The search panel gets the AutoID entries. Per-field filters come back through
                // ShippingTranSearch's static SearchValueList and SearchOptionList.
                ShippingTranSearch _Search = new ShippingTranSearch();
                _Search.Init(AutoIDInfoList);
                // Computed column name -> DataColumn expression. It is filled while the columns
                // are built and re-applied on each reload, because each reload fetches a new
                // table.
                Dictionary<String, String> _CustomFieldList = new Dictionary<string, string>();

                // Multi-line editor used for the two car detail text columns, together with
                // RowAutoHeight.
                RepositoryItemMemoEdit _MultipleLineEdit = new RepositoryItemMemoEdit();
                _MultipleLineEdit.Appearance.Font = Common.GetFont(10, FontStyle.Regular);
                _MultipleLineEdit.Appearance.Options.UseFont = true;
                _MultipleLineEdit.Appearance.TextOptions.VAlignment = VertAlignment.Center;
                _MultipleLineEdit.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
                _MultipleLineEdit.Appearance.Options.UseTextOptions = true;

                GridControl _Grid = Common.GetNewGridControl(Common.GetFont(_FontSize, FontStyle.Regular), true);
                DevExpress.XtraGrid.Views.Grid.GridView _GridView = _Grid.MainView as DevExpress.XtraGrid.Views.Grid.GridView;
                _GridView.OptionsView.ShowFooter = true;
                // Counts checked rows in the whole DataView. The grid's column filter does not
                // change the DataView, so checked rows that the filter hides are still counted.
                Func<Int32> _GetCheckedCount = () => {
                    Int32 _Count = 0;
                    DataView _DataView = _GridView.DataSource as DataView;
                    if (_DataView != null) {
                        foreach (DataRowView _RowView in _DataView) {
                            if (Convert.ToBoolean(_RowView["is_checked"])) _Count++;
                        }
                    }
                    return _Count;
                };
                // Returns checked rows in DataView order. The batch forms and reports use these
                // rows, including any that the column filter hides.
                Func<List<DataRow>> _GetCheckedDataRow = () => {
                    var _ResultList = new List<DataRow>();
                    DataView _DataView = _GridView.DataSource as DataView;
                    if (_DataView != null) {
                        foreach (DataRowView _RowView in _DataView) {
                            if (Convert.ToBoolean(_RowView["is_checked"])) _ResultList.Add(_RowView.Row);
                        }
                    }
                    return _ResultList;
                };
                Func<List<Int64>> _GetCheckedAutoID = () => {
                    var _ResultList = new List<Int64>();
                    var _CheckedDataRow = _GetCheckedDataRow();
                    foreach (DataRow _DataRow in _CheckedDataRow) {
                        _ResultList.Add(Convert.ToInt64(_DataRow["_auto_id"]));
                    }
                    return _ResultList;
                };
                Action _RefreshFooter = new Action(() => { _Label.Text = String.Format("已選擇 {0} 項目", _GetCheckedCount()); });
                // Clears every flag, then sets the flag only on rows that pass the grid's active
                // filter, converted to a DataView RowFilter. Select all therefore checks exactly
                // the visible rows, and select none clears all rows. The updates are bracketed by
                // Begin/EndDataUpdate.
                Action<Boolean> _SelectAll = (_Checked) => {
                    DataView _DataView = _GridView.DataSource as DataView;
                    if (_DataView != null) {
                        _GridView.BeginDataUpdate();
                        DataView _ChangeDataView = new DataView(_DataView.Table);
                        foreach (DataRowView _RowView in _ChangeDataView) { _RowView["is_checked"] = false; }

                        _ChangeDataView.RowFilter = DevExpress.Data.Filtering.CriteriaToWhereClauseHelper.GetDataSetWhere(_GridView.ActiveFilterCriteria);
                        foreach (DataRowView _RowView in _ChangeDataView) { _RowView["is_checked"] = _Checked; }

                        _GridView.EndDataUpdate();
                        _RefreshFooter();
                    }
                };

                // The last WHERE text used. A reload with pUseSavedSql repeats it instead of
                // reading the search panel.
                String _SavedSql = "";
                // Builds a WHERE clause from the search panel, fetches the rows through
                // GetDataTable, adds the computed columns, merges them into a table led by
                // is_checked, then binds, sorts and restores the focus. pClearFilter also clears
                // the column filters.
                Action<Boolean, Boolean> _ReloadDataAll = (pClearFilter, pUseSavedSql) => {
                    if (_Search.FindForm() != null) _Search.FindForm().Cursor = Cursors.WaitCursor;

                    // Remembers the focused row's data-source index. After the reload the same
                    // index is focused again, which may be a different record if the rows changed.
                    Int32 _PrevIndex = _GridView.GetDataSourceRowIndex(_GridView.FocusedRowHandle);

                    String _Sql = "";
                    List<String> _WhereList = new List<string>();
                    // Each search option has three states: Yes and No each add a condition, any
                    // other state adds none. For done, No means tran_done <= 0, so 0 and negative
                    // values both count as not done.
                    if (_Search.DoneOption == OptionYesNo.No) _WhereList.Add(" ShippingTran.tran_done <= 0 ");
                    else if (_Search.DoneOption == OptionYesNo.Yes) _WhereList.Add(" ShippingTran.tran_done = 1 ");

                    if (_Search.PermitOption == OptionYesNo.Yes) _WhereList.Add(" ShippingTran.tran_premine > 0 ");
                    else if (_Search.PermitOption == OptionYesNo.No) _WhereList.Add(" ShippingTran.tran_premine <= 0 ");

                    if (_Search.CustomOption == OptionYesNo.Yes) _WhereList.Add(" ShippingTran.tran_custom_tank > 0 ");
                    else if (_Search.CustomOption == OptionYesNo.No) _WhereList.Add(" ShippingTran.tran_custom_tank <= 0 ");

                    if (_Search.LicenseOption == OptionYesNo.Yes) _WhereList.Add(" ShippingTran.tran_license > 0 ");
                    else if (_Search.LicenseOption == OptionYesNo.No) _WhereList.Add(" ShippingTran.tran_license <= 0 ");

                    if (_Search.FoodOption == OptionYesNo.Yes) _WhereList.Add(" ShippingTran.tran_prepared_food > 0 ");
                    else if (_Search.FoodOption == OptionYesNo.No) _WhereList.Add(" ShippingTran.tran_prepared_food <= 0 ");

                    if (_Search.FehdRequest == OptionYesNo.Yes) _WhereList.Add(" ShippingTran.tran_fehd_request > 0 ");
                    else if (_Search.FehdRequest == OptionYesNo.No) _WhereList.Add(" ShippingTran.tran_fehd_request <= 0 ");

                    if (_Search.PaymentDone == OptionYesNo.Yes) _WhereList.Add(" ShippingTran.tran_payment_done > 0 ");
                    else if (_Search.PaymentDone == OptionYesNo.No) _WhereList.Add(" ShippingTran.tran_payment_done <= 0 ");

                    // A customer id of 0 or less means no customer filter.
                    if (_Search.CustomerAutoID > 0) {
                        _WhereList.Add(String.Format(" ShippingTran.tran_cus_auto_id = {0} ", _Search.CustomerAutoID));
                    }

                    if (_Search.IsDateSearch) {
                        if (!String.IsNullOrEmpty(_Search.DateField)) {
                            // The end date is exclusive, one day past EndDate. Start and end on
                            // the same day therefore cover that whole day, time values included.
                            _WhereList.Add(String.Format(" {0} >= '{1}' and {0} < '{2}' ",
                                "ShippingTran." + _Search.DateField,
                                _Search.StartDate.ToString("yyyy/MM/dd"),
                                _Search.EndDate.AddDays(1).ToString("yyyy/MM/dd")
                            ));
                        }
                    }

                    if (!String.IsNullOrEmpty(_Search.Remark)) {
                        // Each non-blank line of the remark search becomes a like condition. The
                        // conditions are joined with "or" inside parentheses, so a record matching
                        // any line is kept.
                        List<String> _RemarkList = Common.StringSplit(_Search.Remark, "\r\n", (_Item) => {
                            if (!String.IsNullOrEmpty(_Item.Trim())) {
                                return String.Format(" tran_remark like '%{0}%' ", Common.ReplaceSqlQuote(_Item.Trim()));
                            }
                            return _Item;
                        });
                        if (_RemarkList.Count > 0) {
                            _WhereList.Add(String.Format(" ( {0} ) ", String.Join(" or ", _RemarkList.ToArray())));
                        }

                    }

                    // Same multi-line OR search, applied to the chosen text field; it applies only
                    // when both a field and a text are given.
                    if (!String.IsNullOrEmpty(_Search.TextField) && !String.IsNullOrEmpty(_Search.SearchText)) {
                        List<String> _TextList = Common.StringSplit(_Search.SearchText, "\r\n", (_Item) => {
                            if (!String.IsNullOrEmpty(_Item.Trim())) {
                                return String.Format(" {0} like '%{1}%' ", Common.ReplaceSqlQuote(_Search.TextField, _Item.Trim()));
                            }
                            return _Item;
                        });
                        if (_TextList.Count > 0) {
                            _WhereList.Add(String.Format(" ( {0} ) ", String.Join(" or ", _TextList.ToArray())));
                        }
                    }

                    // Per-field filters: the All option skips the field. A string gives like, or =
                    // '' for Empty. A DateTime gives an exact date match, or "is null" for Empty.
                    // Boolean and numeric values give equality and ignore Empty. Values of other
                    // types add nothing.
                    foreach (String _Key in ShippingTranSearch.SearchValueList.Keys) {
                        object _Value = ShippingTranSearch.SearchValueList[_Key];
                        EditorSearchOption _Option = ShippingTranSearch.SearchOptionList[_Key];
                        if (_Value != null) {
                            if (_Option != EditorSearchOption.All) {
                                String _Where = "";
                                if (_Value is String) {
                                    if (_Option == EditorSearchOption.Empty) _Where = String.Format(" {0} = '' ", Common.ReplaceSqlQuote(_Key));
                                    else _Where = String.Format(" {0} like '%{1}%' ", Common.ReplaceSqlQuote(_Key, _Value));
                                } else if (_Value is DateTime) {
                                    if (_Option == EditorSearchOption.Empty) _Where = String.Format(" {0} is null ", Common.ReplaceSqlQuote(_Key));
                                    else _Where = String.Format(" {0} = '{1}' ", Common.ReplaceSqlQuote(_Key, Convert.ToDateTime(_Value).ToString("yyyy/MM/dd")));
                                } else if (_Value is Boolean) {
                                    if (_Option != EditorSearchOption.Empty)
                                        _Where = String.Format(" {0} = {1} ", Common.ReplaceSqlQuote(_Key, (Boolean)_Value ? 1 : 0));
                                } else if (_Value is Int16 || _Value is Int32 || _Value is Int64 || _Value is Decimal) {
                                    if (_Option != EditorSearchOption.Empty)
                                        _Where = String.Format(" {0} = {1} ", Common.ReplaceSqlQuote(_Key, _Value));
                                }

                                if (!String.IsNullOrEmpty(_Where)) _WhereList.Add(_Where);
                            }
                        }
                    }


                    //最後的 where
                    if (_WhereList.Count > 0) {
                        // With no conditions _Sql stays empty, so every ShippingTran row is
                        // fetched.
                        _Sql = " where " + String.Join(" and ", _WhereList.ToArray());
                    }

                    // A saved WHERE clause takes precedence only when one exists; the first load
                    // always uses the search panel.
                    if (!String.IsNullOrEmpty(_SavedSql) && pUseSavedSql) {
                        _Sql = _SavedSql;
                    }

                    DataTable _DataTable = GetDataTable(_Sql);
                    // Saved after each fetch, so GridRefresh reloads repeat the most recent
                    // search.
                    _SavedSql = _Sql;
                    foreach (String _Key in _CustomFieldList.Keys) {
                        // The computed columns (the "is_" flags and the "_display" texts) are
                        // expression columns over the fetched data.
                        _DataTable.Columns.Add(_Key, typeof(String), _CustomFieldList[_Key]);
                    }



                    // Merging into a table whose first column is is_checked puts the check column
                    // first with default false. MissingSchemaAction.Add brings in every fetched
                    // column. Each reload therefore clears all checks.
                    DataTable _NewDataTable = new DataTable();
                    _NewDataTable.Columns.Add("is_checked", typeof(Boolean));
                    _NewDataTable.Columns["is_checked"].DefaultValue = false;
                    _NewDataTable.Merge(_DataTable, true, MissingSchemaAction.Add);

                    DataView _DataView = new DataView(_NewDataTable);
                    // Sort by done flag, lading date, shipping company name, then tank number. The
                    // sort applies to the DataView, and the grid can still re-sort by column.
                    _DataView.Sort = "tran_done, tran_lading_date, Shipping_name, tran_tank_no";
                    _Grid.DataSource = _DataView;

                    // Any exception while restoring the focus is ignored, and the grid keeps its
                    // default focus.
                    try {
                        _GridView.FocusedRowHandle = _GridView.GetRowHandle(_PrevIndex);
                    } catch (Exception) {
                    }

                    if (pClearFilter) _GridView.ClearColumnsFilter();
                    _RefreshFooter();

                    if (_Search.FindForm() != null) _Search.FindForm().Cursor = Cursors.Default;
                };

                // Normal reloads always use the current search panel, not the saved clause.
                Action<Boolean> _ReloadData = (pClearFilter) => { _ReloadDataAll(pClearFilter, false); };

                // Shows the focused row's tran_remark in the search panel, or clears it when no
                // row is focused.
                Action _ReloadRemark = () => {
                    if (_GridView.GetDataRow(_GridView.FocusedRowHandle) != null) {
                        DataRow _DataRow = _GridView.GetDataRow(_GridView.FocusedRowHandle);
                        _Search.SetDescription(_DataRow["tran_remark"].ToString());
                    } else {
                        _Search.SetDescription("");
                    }
                };

                // Reloads after another window saves. The customer selection is kept while the
                // customer list reloads, and the saved WHERE clause is reused. It is removed from
                // the static event in FormClosed.
                EventHandler _GridRefreshHandler = (sender2, e2) => {
                    var _CustomerAutoID = _Search.CustomerAutoID;
                    _Search.LoadCustomerList();
                    _Search.CustomerAutoID = _CustomerAutoID;
                    _ReloadDataAll(false, true);
                    _ReloadRemark();
                };
                GridRefresh += _GridRefreshHandler;

                _Search.OnSearch += (sender2, e2) => {
                    if (_Search.FindForm() != null) _Search.Cursor = Cursors.WaitCursor;

                    _ReloadData(false);

                    if (_Search.FindForm() != null) _Search.Cursor = Cursors.Default;
                };
                _Search.OnClear += (sender2, e2) => {
                    if (_Search.FindForm() != null) _Search.Cursor = Cursors.WaitCursor;
                    _ReloadData(true);
                    if (_Search.FindForm() != null) _Search.Cursor = Cursors.Default;
                };

                // Opens the payment list report for the checked shipments, or shows an error when
                // none are checked. The flag argument is not passed on to the report.
                Action<Boolean> _ShowPayment = (_UnpaidOnly) => {
                    Int32 _CheckedCount = _GetCheckedCount();
                    if (_CheckedCount <= 0) {
                        Common.ShowMessage("請選擇項目！", Message.MessageType.Error);
                    } else {
                        List<Int64> _AutoIDList = _GetCheckedAutoID();
                        _ListForm.Cursor = Cursors.WaitCursor;
                        PaymentListReport.ShowReport("應付結算", _AutoIDList, -1, null, null, true, true);
                        _ListForm.Cursor = Cursors.Default;
                    }
                };
                _Search.OnPayment += (sender2, e2) => {
                    _ShowPayment(false);
                };

                // Column setup is bracketed by BeginUpdate and EndUpdate so the grid redraws only
                // once.
                _Grid.BeginUpdate();

                Int32 _ColIndex = 1;
                // Uses the browse-specific mapping first and falls back to the full ShippingTran
                // mapping when that returns no rows.
                DataTable _MappingDataTable = DB.Helper.GetMappingColumnByBrowse("ShippingTran");
                if (_MappingDataTable.Rows.Count <= 0) {
                    _MappingDataTable = DB.Helper.GetMappingColumn("ShippingTran");
                }
                
                if (_MappingDataTable.Rows.Count > 0) {
                    //Col
                    Common.AddNewColumn(_GridView, " ", "is_checked", 50, HorzAlignment.Center);
                    if (_FreezeCol > 0) {
                        _GridView.Columns["is_checked"].Fixed = FixedStyle.Left;
                    }

                    foreach (DataRow _Row in _MappingDataTable.Rows) {
                        GridColumn _NewCol = null;

                        MappingType _Type = (MappingType)_Row["map_type"];
                        String _Field = _Row["map_field"].ToString();
                        String _Caption = _Row["map_caption"].ToString();
                        String _Format = _Row["map_format"].ToString();
                        String _Group = _Row["map_group"].ToString();
                        String _GridCaption = _Row["map_gridcaption"].ToString();

                        // A non-empty map_gridcaption replaces map_caption as the column header.
                        if (!String.IsNullOrEmpty(_GridCaption)) _Caption = _GridCaption;

                        switch (_Type) {
                            // AutoID and ComboBox columns bind to the DisplayField alias produced
                            // by GetDataTable's joins, not to the id. Fields not in AutoIDInfoList
                            // get no column.
                            case MappingType.AutoID:
                                if (AutoIDInfoList.ContainsKey(_Field)) {
                                    _NewCol = Common.AddNewColumn(_GridView, _Caption, AutoIDInfoList[_Field].DisplayField, 150, FormatType.None, "", HorzAlignment.Near, false, false);
                                }
                                break;

                            case MappingType.Text:
                                _NewCol = Common.AddNewColumn(_GridView, _Caption, _Field, 160, FormatType.None, "", HorzAlignment.Near, false, false);
                                if (String.Compare(_Field, "tran_car_details", true) == 0
                                        || String.Compare(_Field, "tran_car_details2", true) == 0) {
                                    _GridView.Columns[_Field].ColumnEdit = _MultipleLineEdit;
                                }

                                break;
                            case MappingType.Number:
                                _NewCol = Common.AddNewColumn(_GridView, _Caption, _Field, 100, FormatType.Numeric, _Format, HorzAlignment.Far, false, false);
                                break;

                            // Date and DateTime both show month/day only; Time shows hours and
                            // minutes.
                            case MappingType.Date:
                                _NewCol = Common.AddNewColumn(_GridView, _Caption, _Field, 80, FormatType.DateTime, "MM/dd", HorzAlignment.Center, false, false);
                                break;
                            case MappingType.Time:
                                _NewCol = Common.AddNewColumn(_GridView, _Caption, _Field, 80, FormatType.DateTime, "HH:mm", HorzAlignment.Center, false, false);
                                break;
                            case MappingType.DateTime:
                                _NewCol = Common.AddNewColumn(_GridView, _Caption, _Field, 80, FormatType.DateTime, "MM/dd", HorzAlignment.Center, false, false);
                                break;

                            case MappingType.TrueFalse:
                                // Adds a text column "is_<field>" computed as iif(field=1,
                                // literal, empty). Only the value 1 shows the mark.
                                String _CustomField = "is_" + _Field;
                                _CustomFieldList[_CustomField] = String.Format("iif({0}=1,'是','') ", _Field);
                                _NewCol = Common.AddNewColumn(_GridView, _Caption, _CustomField, 80, HorzAlignment.Center);
                                break;

                            case MappingType.ComboBox:
                                //AutoIDInfo
                                if (AutoIDInfoList.ContainsKey(_Field)) {
                                    _NewCol = Common.AddNewColumn(_GridView, _Caption, AutoIDInfoList[_Field].DisplayField, 120, FormatType.None, "", HorzAlignment.Near, false, false);
                                }
                                break;

                            case MappingType.ComboBoxText:
                                //AutoIDInfo
                                if (AutoIDInfoList.ContainsKey(_Field)) {
                                    // Shows the joined name when the id is positive, otherwise the
                                    // free text in "<field>_text". Example: id 12 shows its
                                    // Listings name; id -1 shows the typed text.
                                    _CustomFieldList[_Field + "_display"] = String.Format(
                                        " iif({0} > 0,{1},{2}) ",
                                        _Field, AutoIDInfoList[_Field].DisplayField, _Field + "_text"
                                    );
                                    _NewCol = Common.AddNewColumn(_GridView, _Caption, _Field + "_display", 120, FormatType.None, "", HorzAlignment.Near, false, false);
                                    // For the release field the expression is wrapped so that an
                                    // empty result shows the literal "待放貨". CustomDrawCell colors
                                    // that literal. The wrap happens after the column is added;
                                    // that is fine because expressions apply at reload.
                                    if(String.Compare(_Field, "tran_out_stock_status_auto_id", true) == 0) {
                                        _CustomFieldList[_Field + "_display"] = String.Format(
                                             " iif(({0}) = '','待放貨',{0}) ",
                                             _CustomFieldList[_Field + "_display"]
                                        );
                                    }
                                }
                                
                                break;

                            // Selection and File fields get no browse column.
                            case MappingType.Selection:
                                break;

                            case MappingType.TextArea:
                                _NewCol = Common.AddNewColumn(_GridView, _Caption, _Field, 150, FormatType.None, "", HorzAlignment.Near, false, false);
                                break;
                            case MappingType.File:
                                break;
                            case MappingType.List:
                                _NewCol = Common.AddNewColumn(_GridView, _Caption, _Field, 150, FormatType.None, "", HorzAlignment.Near, false, false);
                                break;
                        }

                        if (_NewCol != null) {
                            // _ColIndex counts only the columns actually added, starting at 1.
                            // Example: a freeze setting of 2 pins the check column plus the first
                            // two data columns.
                            if (_FreezeCol > 0 && _ColIndex <= _FreezeCol) {
                                _NewCol.Fixed = FixedStyle.Left;
                            }
                            _ColIndex++;
                        }
                    }
                    // Columns[1] is the first data column, after the check column, so the footer
                    // shows the row count there.
                    _GridView.Columns[1].Summary.Add(DevExpress.Data.SummaryItemType.Count);
                }

                // Every column, the check column included, gets a "contains" auto filter.
                foreach (GridColumn _Item in _GridView.Columns) {
                    _Item.OptionsFilter.AutoFilterCondition = AutoFilterCondition.Contains;
                    _Item.OptionsFilter.AllowFilter = true;
                }
                _GridView.OptionsView.RowAutoHeight = true;

                // Color map built from every Listings row. A missing color falls back to black or
                // white, which counts as no custom color.
                DataTable _ListingDataTable = Common.DBController.Fill(String.Format("select * from Listings"));
                Dictionary<Int64, ColorInfo> _ListInfo = new Dictionary<Int64, ColorInfo>();
                foreach (DataRow _Row in _ListingDataTable.Rows) {
                    Int64 _AutoID = Convert.ToInt64(_Row["_auto_id"]);
                    Color _ForeColor = Color.FromArgb(Convert.ToInt32(memdb.main.GetValue(_Row, "lst_forecolor", Color.Black.ToArgb())));
                    Color _BackColor = Color.FromArgb(Convert.ToInt32(memdb.main.GetValue(_Row, "lst_backcolor", Color.White.ToArgb())));

                    _ListInfo[_AutoID] = new ColorInfo() { ForeColor = _ForeColor, BackColor = _BackColor };
                }
                // Maps a "<field>_display" column to its id column, so CustomDrawCell can find the
                // Listings color. Only ComboBoxText fields create these display columns.
                Dictionary<String, String> _ListFieldList = new Dictionary<string, string>();
                _ListFieldList["tran_lading_status_auto_id_display"] = "tran_lading_status_auto_id";
                _ListFieldList["tran_lading_status_display"] = "tran_lading_status";
                _ListFieldList["tran_car_type_auto_id_display"] = "tran_car_type_auto_id";
                _ListFieldList["tran_unit_auto_id_display"] = "tran_unit_auto_id";
                _ListFieldList["tran_weight_auto_id_display"] = "tran_weight_auto_id";
                _ListFieldList["tran_out_stock_status_auto_id_display"] = "tran_out_stock_status_auto_id";
                _ListFieldList["tran_lading_kg_auto_id_display"] = "tran_lading_kg_auto_id";
                _ListFieldList["tran_tank_size_auto_id_display"] = "tran_tank_size_auto_id";
                _ListFieldList["tran_currency_auto_id_display"] = "tran_currency_auto_id";

                _Grid.EndUpdate();
                // The first load also clears the column filters.
                _ReloadData(true);
                #endregion


                _ListForm.ButtonPanelDockStyle = DockStyle.Top;
                _ListForm.Width = 1100;
                _ListForm.Height = 600;
                _ListForm.Text = pCaption;
                _ListForm.AddButton("加入", "add", Keys.F2, true, (sender, e) => {
                    _ListForm.Cursor = Cursors.WaitCursor;

                    if (_Grid.DataSource is DataView) {
                        // Passes the current table so that OpenDataRequest in the new window can
                        // look up rows without a query. The grid reloads only when ShowEditForm
                        // returns true.
                        Boolean _NewResult = ShowEditForm("物流項目 - 新增", null, (_Grid.DataSource as DataView).Table);
                        if (_NewResult) {
                            _ReloadData(false);
                        }
                    }

                    _ListForm.Cursor = Cursors.Default;
                }, null, Common.CheckUserKey("shipping-add"));
                _ListForm.AddButton("更改", "edit", Keys.F3, true, (sender, e) => {
                    _ListForm.Cursor = Cursors.WaitCursor;

                    DataRow _DataRow = _GridView.GetDataRow(_GridView.FocusedRowHandle);
                    if (_DataRow != null) {
                        Int64 _AutoID = Convert.ToInt64(_DataRow["_auto_id"]);
                        Boolean _UpdateResult = ShowEditForm(_AutoID);
                        if (_UpdateResult) {
                            _ReloadData(false);
                        }
                    }

                    _ListForm.Cursor = Cursors.Default;
                }, null, Common.CheckUserKey("shipping-edit"));

                // The design button is only for system users. After a confirmed design change it
                // clears the mapping cache in DB.Helper so the next read fetches the mapping
                // again.
                if (Common.LoginUser.IsSystem) {
                    _ListForm.AddButton("設計", "design", Keys.None, true, (sender, e) => {
                        if (MappingEditor.ShowEditForm("物流 -設計", "ShippingTran")) {
                            DB.Helper.MappingDataTable = null;
                        }
                    }, null, Common.CheckUserKey("shipping-design"));
                }

                // Invoice buttons appear only with the shipping-payment key. Each one first offers
                // to create missing invoice numbers for the checked shipments, then opens its
                // report.
                if (Common.CheckUserKey("shipping-payment")) {
                    _ListForm.AddButton("發票", "print", Keys.None, true, (sender, e) => {
                        List<Int64> _AutoIDList = _GetCheckedAutoID();
                        if (_AutoIDList.Count <= 0) {
                            Common.ShowMessage("請選擇項目！", Message.MessageType.Error);
                        } else {
                            _ListForm.Cursor = Cursors.WaitCursor;

                            Boolean _InvoiceResult = GeneratePaymentInvoiceNo(_AutoIDList, -1, true);
                            InvoiceReport.ShowReport(_AutoIDList, "", 1, true);

                            _ListForm.Cursor = Cursors.Default;
                        }
                    }, null, Common.CheckUserKey("shipping-invoice"));

                    _ListForm.AddButton("發票(中文)", "print", Keys.None, true, (sender, e) => {
                        List<Int64> _AutoIDList = _GetCheckedAutoID();
                        if (_AutoIDList.Count <= 0) {
                            Common.ShowMessage("請選擇項目！", Message.MessageType.Error);
                        } else {
                            _ListForm.Cursor = Cursors.WaitCursor;

                            Boolean _InvoiceResult = GeneratePaymentInvoiceNo(_AutoIDList, -1, true);
                            InvoiceReport.ShowReport(_AutoIDList, "", 1, true, true, true);

                            _ListForm.Cursor = Cursors.Default;
                        }
                    }, null, Common.CheckUserKey("shipping-invoice"));

                    _ListForm.AddButton("發票(多項)", "print", Keys.None, true, (sender, e) => {
                        List<Int64> _AutoIDList = _GetCheckedAutoID();
                        if (_AutoIDList.Count <= 0) {
                            Common.ShowMessage("請選擇項目！", Message.MessageType.Error);
                        } else {
                            _ListForm.Cursor = Cursors.WaitCursor;

                            Boolean _InvoiceResult = GeneratePaymentInvoiceNo(_AutoIDList, -1, true);
                            InvoiceStatementReport.ShowReport(_AutoIDList, 1);

                            _ListForm.Cursor = Cursors.Default;
                        }
                    }, null, Common.CheckUserKey("shipping-invoice"));
                }

                _ListForm.AddButton("交單通知", "print", Keys.None, true, (sender, e) => {
                    List<Int64> _AutoIDList = _GetCheckedAutoID();
                    if (_AutoIDList.Count <= 0) {
                        Common.ShowMessage("請選擇項目！", Message.MessageType.Error);
                    } else {
                        _ListForm.Cursor = Cursors.WaitCursor;
                        // Asks whether to use sub-numbers; a return of OK turns them on for the
                        // transport report.
                        Boolean _UseSubNo = false;
                        if (Common.ShowMessage("是否使用子單號？", Message.MessageType.YesNo) == DialogResult.OK) {
                            _UseSubNo = true;
                        }
                        TransportReport.ShowReport(-1, _AutoIDList, null, null, true, true, _UseSubNo);
                        _ListForm.Cursor = Cursors.Default;
                    }
                }, null, Common.CheckUserKey("shipping-notice"));
                _ListForm.AddButton("License", "print", Keys.None, true, (sender, e) => {
                    List<Int64> _AutoIDList = _GetCheckedAutoID();
                    if (_AutoIDList.Count <= 0) {
                        Common.ShowMessage("請選擇項目！", Message.MessageType.Error);
                    } else {
                        _ListForm.Cursor = Cursors.WaitCursor;
                        ImportLicenseReport.ShowReport(_AutoIDList, true, true);
                        _ListForm.Cursor = Cursors.Default;
                    }
                }, null, Common.CheckUserKey("shipping-license"));

                _ListForm.AddButton("客戶報表", "print", Keys.None, true, (sender, e) => {
                    List<Int64> _AutoIDList = _GetCheckedAutoID();
                    if (_AutoIDList.Count <= 0) {
                        Common.ShowMessage("請選擇項目！", Message.MessageType.Error);
                    } else {
                        _ListForm.Cursor = Cursors.WaitCursor;
                        CustomerOrderReport.ShowReport(_AutoIDList);
                        _ListForm.Cursor = Cursors.Default;
                    }
                   
                }, null, Common.CheckUserKey("shipping-operate"));

                // Opens a second, independent browse window, bypassing the "shipping_tran_browse"
                // form key.
                _Search.NewWindowClicked += new EventHandler((object sender, EventArgs e) => {
                    OnShowListing(pCaption, true);
                });
                
                // The group buttons and the status, cargo, payment and group batch handlers are
                // wired only for users with the shipping-batchupdate key.
                if (Common.CheckUserKey("shipping-batchupdate")) {
                    //定義群組
                    _Search.LoadGroupButton("mapping_group");
                    // Refreshes the cargo status of the checked shipments. With none checked it
                    // offers to refresh every record by passing -1. The grid reloads only when the
                    // update reports success.
                    _Search.StatusUpdateClicked += (sender, e) => {
                        Int32 _CheckedCount = _GetCheckedCount();
                        if (_CheckedCount > 0) {
                            List<DataRow> _DataRowList = _GetCheckedDataRow();
                            List<long> _TranAutoIDList = new List<long>();
                            foreach(DataRow _DataRow in _DataRowList) {
                                _TranAutoIDList.Add(Convert.ToInt64(_DataRow["_auto_id"]));
                            }
                            if(DB.Helper.UpdateCargoStatus(_TranAutoIDList)) {
                                _ReloadData(false);
                            }
                        } else {
                            if (Common.ShowMessage("是否更新所有記錄狀態？", Message.MessageType.YesNo) == DialogResult.OK) {
                                if (DB.Helper.UpdateCargoStatus(-1)) {
                                    _ReloadData(false);
                                }
                            }
                        }
                        
                    };
                    // Opens a maximized cargo batch form for the checked rows. Closing asks for
                    // confirmation unless a save just set _NoAsk. Each row saves separately, a
                    // successful save also refreshes that shipment's cargo status, and the number
                    // of saved codes is reported.
                    _Search.CargoButtonClicked += (sender, e) => {
                        Int32 _CheckedCount = _GetCheckedCount();
                        if (_CheckedCount <= 0) {
                            Common.ShowMessage("請選擇項目！", Message.MessageType.Error);
                            return;
                        }
                        using (ShippingBatchGridCargoForm _BatchUpdateForm = new ShippingBatchGridCargoForm()) {
                            _BatchUpdateForm.Text = "輸入運輸";
                            Boolean _NoAsk = false;
                            _BatchUpdateForm.FooterLabel = String.Format("已選擇 {0} 個項目。", _CheckedCount);
                            _BatchUpdateForm.Shown += (sender2, e2) => {
                                _BatchUpdateForm.WindowState = FormWindowState.Maximized;
                            };
                            _BatchUpdateForm.FormClosing += (sender2, e2) => {
                                if (!_NoAsk) {
                                    if (Common.ShowMessage("是否確定離開？", Message.MessageType.YesNo) != DialogResult.OK) {
                                        e2.Cancel = true;
                                    }
                                }
                            };
                            _BatchUpdateForm.CloseClicked += (sender2, e2) => {
                                _BatchUpdateForm.DialogResult = DialogResult.Cancel;
                            };
                            _BatchUpdateForm.SaveClicked += (sender2, e2) => {
                                var _DataRowList = _GetCheckedDataRow();
                                // Checked rows are re-read at save time. The count shown comes
                                // from the list actually saved, which may differ from the footer
                                // if checks changed.
                                if (Common.ShowMessage(String.Format("將會更新 {0} 個項目，是否確定？", _DataRowList.Count()), Message.MessageType.YesNo) == DialogResult.OK) {

                                    _BatchUpdateForm.Cursor = Cursors.WaitCursor;
                                    List<String> _ResultList = new List<string>();
                                    _DataRowList.ForEach(_DataRow => {
                                        Int64 _AutoID = Convert.ToInt64(_DataRow["_auto_id"]);
                                        String _Code = _DataRow["tran_code"].ToString();
                                        if (_BatchUpdateForm.SaveData(_AutoID)) {
                                            _ResultList.Add(_Code);

                                            if (DB.Helper.UpdateCargoStatus(_AutoID)) {

                                            }
                                        }
                                    });
                                    _BatchUpdateForm.Cursor = Cursors.Default;
                                    Common.ShowMessage(String.Format("{0} 個項目已更新。", _ResultList.Count()), Message.MessageType.Information);
                                    _NoAsk = true;
                                    _BatchUpdateForm.DialogResult = DialogResult.OK;
                                }
                            };

                            if (_BatchUpdateForm.ShowDialog() == DialogResult.OK) {
                                _ReloadData(false);
                            }
                        }
                    }; //cargo
                    // Same flow as the cargo batch, but each successfully saved shipment then gets
                    // invoice numbers created without a prompt (pNoMessage true).
                    _Search.PaymentButtonClicked += (sender, e) => {
                        Int32 _CheckedCount = _GetCheckedCount();
                        if (_CheckedCount <= 0) {
                            Common.ShowMessage("請選擇項目！", Message.MessageType.Error);
                            return;
                        }
                        using (ShippingBatchGridPaymentForm _BatchUpdateForm = new ShippingBatchGridPaymentForm()) {
                            _BatchUpdateForm.Text = "輸入費用";
                            Boolean _NoAsk = false;
                            _BatchUpdateForm.FooterLabel = String.Format("已選擇 {0} 個項目。", _CheckedCount);
                            _BatchUpdateForm.Shown += (sender2, e2) => {
                                _BatchUpdateForm.WindowState = FormWindowState.Maximized;
                            };
                            _BatchUpdateForm.FormClosing += (sender2, e2) => {
                                if (!_NoAsk) {
                                    if (Common.ShowMessage("是否確定離開？", Message.MessageType.YesNo) != DialogResult.OK) {
                                        e2.Cancel = true;
                                    }
                                }
                            };
                            _BatchUpdateForm.CloseClicked += (sender2, e2) => {
                                _BatchUpdateForm.DialogResult = DialogResult.Cancel;
                            };
                            _BatchUpdateForm.SaveClicked += (sender2, e2) => {
                                var _DataRowList = _GetCheckedDataRow();
                                if(Common.ShowMessage(String.Format("將會更新 {0} 個項目，是否確定？", _DataRowList.Count()), Message.MessageType.YesNo) == DialogResult.OK) {
                                    _BatchUpdateForm.Cursor = Cursors.WaitCursor;
                                    List<String> _ResultList = new List<string>();
                                    _DataRowList.ForEach(_DataRow => {
                                        Int64 _AutoID = Convert.ToInt64(_DataRow["_auto_id"]);
                                        String _Code = _DataRow["tran_code"].ToString();
                                        if (_BatchUpdateForm.SaveData(_AutoID)) {
                                            _ResultList.Add(_Code);

                                            Boolean _InvoiceResult = GeneratePaymentInvoiceNo(_AutoID, -1, true);
                                        }
                                    });
                                    _BatchUpdateForm.Cursor = Cursors.Default;
                                    Common.ShowMessage(String.Format("{0} 個項目已更新。", _ResultList.Count()), Message.MessageType.Information);
                                    _NoAsk = true;
                                    _BatchUpdateForm.DialogResult = DialogResult.OK;
                                }
                            };
                            if (_BatchUpdateForm.ShowDialog() == DialogResult.OK) {
                                _ReloadData(false);
                            }
                        }
                    }; //payment
                    // Updates the checked rows through a form limited to a group's fields.
                    // e.Content lists one field per line; splitting on both CR and LF with empty
                    // entries removed handles either line ending.
                    _Search.GroupButtonClicked += (sender, e) => {
                        Int32 _CheckedCount = _GetCheckedCount();
                        if (_CheckedCount <= 0) {
                            Common.ShowMessage("請選擇項目！", Message.MessageType.Error);
                            return;
                        }
                        using (ShippingBatchUpdateForm _BatchUpdateForm = new ShippingBatchUpdateForm()) {
                            String[] _SelectedFieldList = e.Content.Split("\r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                            var _SelectedFieldListList = new List<String>(_SelectedFieldList);
                            _BatchUpdateForm.Text = "群組更新 - " + e.Caption;
                            _BatchUpdateForm.Init(_SelectedFieldListList, false);

                            _BatchUpdateForm.FooterLabel = String.Format("已選擇 {0} 個項目。", _CheckedCount);
                            _BatchUpdateForm.SaveClicked += (sender2, e2) => {
                                var _DataRowList = _GetCheckedDataRow();                            
                                if (Common.ShowMessage(String.Format("將會更新 {0} 個項目，是否確定？", _DataRowList.Count()), Message.MessageType.YesNo) == DialogResult.OK) {

                                    _BatchUpdateForm.Cursor = Cursors.WaitCursor;
                                    List<String> _ResultList = new List<string>();
                                    _DataRowList.ForEach(_DataRow => {
                                        Int64 _AutoID = Convert.ToInt64(_DataRow["_auto_id"]);
                                        String _Code = _DataRow["tran_code"].ToString();
                                        // Unlike the cargo and payment forms, this form's SaveData
                                        // also receives the row itself.
                                        if (_BatchUpdateForm.SaveData(_AutoID, _DataRow)) {
                                            _ResultList.Add(_Code);
                                        }
                                    });
                                    _BatchUpdateForm.Cursor = Cursors.Default;
                                    Common.ShowMessage(String.Format("{0} 個項目已更新。", _ResultList.Count()), Message.MessageType.Information);
                                    _BatchUpdateForm.DialogResult = DialogResult.OK;
                                }
                            };
                            if (_BatchUpdateForm.ShowDialog() == DialogResult.OK) {
                                _ReloadData(false);
                            }
                        }
                    };
                }

                _ListForm.AddButton("全選", "edit", Keys.None, true, (sender, e) => {
                    _SelectAll(true);
                });
                _ListForm.AddButton("全不選", "edit", Keys.None, true, (sender, e) => {
                    _SelectAll(false);
                });
                // Temporarily filters the DataView to checked rows, exports the grid, then
                // restores the previous RowFilter. The grid's column filter still applies, so the
                // export holds rows that are both checked and visible.
                _ListForm.AddButton("匯出", "edit", Keys.None, true, (sender, e) => {
                    String _Filter = (_Grid.DataSource as DataView).RowFilter;
                    (_Grid.DataSource as DataView).RowFilter = " is_checked = true ";
                    Common.ExportExcel(_GridView);
                    (_Grid.DataSource as DataView).RowFilter = _Filter;
                }, null, Common.CheckUserKey("shipping-export"));

                // Loads the saved column widths under "shipping" and maximizes the window when it
                // is first shown.
                _ListForm.Shown += new EventHandler((object sender, EventArgs e) => {
                    Common.LoadColumnWidth(_GridView, "shipping", null);
                    _ListForm.WindowState = FormWindowState.Maximized;
                });
                // Removing the handler lets the static event drop this closed window. Column
                // widths are saved only for system users.
                _ListForm.FormClosed += new FormClosedEventHandler((object sender, FormClosedEventArgs e) => {
                    GridRefresh -= _GridRefreshHandler;
                    if (Common.LoginUser.IsSystem) Common.SaveColumnWidth(_GridView, "shipping");
                });

                // After Common.DeleteRecord removes the ShippingTran row, deletes its cargo,
                // detail and payment rows through their foreign key columns, then reloads. Nothing
                // happens when no row is focused or the delete reports false.
                _ListForm.AddButton("刪除", "delete", Keys.F4, true, (sender, e) => {
                    DataRow _DataRow = _GridView.GetDataRow(_GridView.FocusedRowHandle);
                    if (_DataRow != null) {
                        Int64 _AutoID = Convert.ToInt64(_DataRow["_auto_id"]);
                        if (Common.DeleteRecord("ShippingTran", _AutoID)) {
                            Boolean _Result = Common.DBController.ExecuteQuery(String.Format("delete from ShippingTranCargo where tranc_tran_auto_id = {0}", _AutoID));
                            _Result = Common.DBController.ExecuteQuery(String.Format("delete from ShippingTranDetails where trand_tran_auto_id = {0}", _AutoID));
                            _Result = Common.DBController.ExecuteQuery(String.Format("delete from ShippingTranPayment where tranp_tran_auto_id = {0}", _AutoID));
                            _ReloadData(false);
                        }
                    }
                }, null, Common.CheckUserKey("shipping-delete"));

                // Print and help buttons are added with shortcut keys and no handler here.
                _ListForm.AddButton("列印", "print", Keys.F11);
                _ListForm.AddButton("說明", "help", Keys.F1);
                Button _CloseButton = _ListForm.AddButton("關閉", "cancel", Keys.F12, true, (sender, e) => {
                    _ListForm.Close();
                });

                // F5 reloads from the search panel and refreshes the remark. Escape closes after
                // confirmation. Ctrl+P prints the screen. Ctrl+C copies the focused cell's text.
                _ListForm.KeyDown += (sender, e) => {
                    if (e.KeyCode == Keys.F5) {
                        _ReloadData(false);
                        _ReloadRemark();
                    } else if (e.KeyCode == Keys.Escape) {
                        if (Common.ShowMessage("是否確定關閉？", Message.MessageType.YesNo) == DialogResult.OK) {
                            _CloseButton.PerformClick();
                            e.Handled = true;
                        }
                    } else if (e.Control && e.KeyCode == Keys.P) {
                        Common.PrintScreen();
                    } else if (e.Control && e.KeyCode == Keys.C) {
                        if (_GridView.IsFocusedView) {
                            DataRow _Row = _GridView.GetFocusedDataRow();
                            if (_Row != null) {
                                String _Value = _Row[_GridView.FocusedColumn.FieldName].ToString();
                                Clipboard.SetText(_Value);
                                e.Handled = true;
                            }
                        }
                    }
                };
                
                _ListForm.FormBorderStyle = FormBorderStyle.Sizable;
                _ListForm.RefreshButton();
                _ListForm.AddContent(_Grid);
                _ListForm.AddSearch(_Search);
                _ListForm.AddFooter(_Label);

                // Three cell rules: Listings display columns take their item's colors unless those
                // are black on white; a non-null tran_transfer_date is highlighted yellow; a
                // release display equal to the literal "待放貨" shows white on dark red.
                _GridView.CustomDrawCell += (sender, e) => {
                    if (_ListFieldList.ContainsKey(e.Column.FieldName)) {
                        DataRow _Row = _GridView.GetDataRow(e.RowHandle);
                        if (_Row != null) {
                            String _FieldName = _ListFieldList[e.Column.FieldName];
                            // A null id falls back to -1, which no Listings row has, so the cell
                            // keeps its normal look.
                            Int64 _AutoID = Convert.ToInt64(memdb.main.GetValue(_Row, _FieldName, -1));
                            if (_ListInfo.ContainsKey(_AutoID)) {
                                if(_ListInfo[_AutoID].ForeColor.ToArgb() == Color.Black.ToArgb()
                                    && _ListInfo[_AutoID].BackColor.ToArgb() == Color.White.ToArgb()
                                ) {
                                } else {
                                    e.Appearance.ForeColor = _ListInfo[_AutoID].ForeColor;
                                    e.Appearance.BackColor = _ListInfo[_AutoID].BackColor;
                                    e.Appearance.Options.UseForeColor = true;
                                    e.Appearance.Options.UseBackColor = true;
                                }
                            }
                        }
                    }
                    
                    if (String.Compare("tran_transfer_date", e.Column.FieldName, true) == 0) {
                        DataRow _Row = _GridView.GetDataRow(e.RowHandle);
                        if (_Row != null) {
                            if (!_Row.IsNull(e.Column.FieldName)) {
                                e.Appearance.ForeColor = Color.Black;
                                e.Appearance.BackColor = Color.Yellow;
                                e.Appearance.Options.UseForeColor = true;
                                e.Appearance.Options.UseBackColor = true;
                            }
                        }

                    }
                    if (String.Compare("tran_out_stock_status_auto_id_display", e.Column.FieldName, true) == 0) {
                        DataRow _Row = _GridView.GetDataRow(e.RowHandle);
                        if (_Row != null) {
                            if (_Row[e.Column.FieldName].ToString() == "待放貨") {
                                e.Appearance.ForeColor = Color.White;
                                e.Appearance.BackColor = Color.FromArgb(192, 0, 0);
                                e.Appearance.Options.UseForeColor = true;
                                e.Appearance.Options.UseBackColor = true;
                            }
                        }
                    }
                };

                // Clicking the check column flips the flag directly in the DataRow; a missing
                // value counts as false. Then the footer count is refreshed.
                _GridView.RowCellClick += (sender, e) => {
                    if (String.Compare("is_checked", e.Column.FieldName, true) == 0) {
                        DataRow _DataRow = _GridView.GetDataRow(e.RowHandle);
                        if (_DataRow != null) {
                            _GridView.BeginDataUpdate();
                            _DataRow["is_checked"] = !Convert.ToBoolean(memdb.main.GetValue(_DataRow, "is_checked", false));
                            _GridView.EndDataUpdate();
                            _RefreshFooter();
                        }
                    } 
                };
                // Inserts a "Has Date" entry at the top of every date filter popup, using the
                // criteria "not [field] is null".
                _GridView.ShowFilterPopupDate += (sender, e) => {
                    DevExpress.Data.Filtering.CriteriaOperator _Testcri = DevExpress.Data.Filtering.CriteriaOperator.Parse(string.Format("not [{0}] is null", e.Column.FieldName));
                    DevExpress.XtraEditors.FilterDateElement _option1 = new DevExpress.XtraEditors.FilterDateElement("Has Date", "", _Testcri);
                    e.List.Insert(0, _option1);
                };

                _GridView.FocusedRowChanged += (sender, e) => {
                    _ReloadRemark();
                };
                _GridView.KeyDown += new KeyEventHandler((object sender, KeyEventArgs e) => {
                    if(e.Control && e.KeyCode == Keys.C) {
                        if(_GridView.FocusedValue != null) {
                            Clipboard.SetText(_GridView.FocusedValue.ToString());
                            e.Handled = true;
                        }
                    }
                });
                // Double-click opens the editor for the focused row, but not on the check column,
                // where clicks only toggle, and not without the shipping-edit key.
                _GridView.DoubleClick += new EventHandler((sender, e) => {
                    if (!Common.CheckUserKey("shipping-edit")) return;
                    if (_GridView.FocusedColumn != null && String.Compare("is_checked", _GridView.FocusedColumn.FieldName, true) == 0) {
                    } else {
                        if (_Grid.FindForm() != null) _Grid.FindForm().Cursor = Cursors.WaitCursor;
                        DataRow _DataRow = _GridView.GetDataRow(_GridView.FocusedRowHandle);
                        if (_DataRow != null) {
                            Int64 _AutoID = Convert.ToInt64(_DataRow["_auto_id"]);
                            Boolean _UpdateResult = ShowEditForm(_AutoID);
                            if (_UpdateResult) {
                                _ReloadData(false);
                            }
                        }
                        if (_Grid.FindForm() != null) _Grid.FindForm().Cursor = Cursors.Default;
                    }
                });

                // Colors the whole row pink when tran_fehd_request equals 1.
                FormatConditionRuleExpression _RejectFormatRule = new FormatConditionRuleExpression();
                _RejectFormatRule.Appearance.BackColor = Color.FromArgb(255, 182, 193);
                _RejectFormatRule.Appearance.Options.UseBackColor = true;
                _RejectFormatRule.Appearance.ForeColor = Color.Black;
                _RejectFormatRule.Appearance.Options.UseForeColor = true;
                _RejectFormatRule.Expression = "[tran_fehd_request]=1"; 
                GridFormatRule _RejectRule = new GridFormatRule();
                _RejectRule.Rule = _RejectFormatRule;
                _RejectRule.ApplyToRow = true;
                _GridView.FormatRules.Add(_RejectRule);

                _ListForm.Show();
            }

            return;
        }

        /// <summary>
        /// Counts the payment lines of the given shipments that have no invoice (tranp_inv_auto_id
        /// &lt;= 0) but do have a company. Asks once, then calls the single-shipment overload
        /// without a prompt for each distinct shipment. The inner joins leave out lines whose
        /// company or account row does not exist.
        /// </summary>
        public static Boolean GeneratePaymentInvoiceNo(List<Int64> pShippingAutoIDList, Int64 pCompanyAutoID = -1, Boolean pUseOldInvoice = true) {
            Boolean _Result = false;
            String _CompWhere = "";
            if (pCompanyAutoID > 0) _CompWhere = String.Format(" and ShippingTranPayment.tranp_comp_auto_id = {0} ", pCompanyAutoID);
            String _Sql = String.Format(@"select ShippingTranPayment._auto_id, ShippingTran._auto_id as tran_auto_id
                                                                            from ShippingTranPayment 
                                                                            inner join ShippingTran on ShippingTran._auto_id = ShippingTranPayment.tranp_tran_auto_id
                                                                            inner join Company on Company._auto_id = ShippingTranPayment.tranp_comp_auto_id
                                                                            inner join Account on Account._auto_id = ShippingTranPayment.tranp_acc_auto_id
                                                                            where ShippingTranPayment.tranp_inv_auto_id <= 0 
                                                                            and ShippingTranPayment.tranp_comp_auto_id > 0
                                                                            and ShippingTranPayment.tranp_tran_auto_id in ({0})
                                                                            {1}
                                                                            order by Company.comp_code
                                                                                    , ShippingTran.tran_customer_order
                                                                                    , ShippingTran.tran_tank_no
                                                                            ", String.Join(",", pShippingAutoIDList), _CompWhere);

            DataTable _DataTable = Common.DBController.Fill(_Sql);
            if (_DataTable.Rows.Count > 0) {
                if (Common.ShowMessage(String.Format("有 {0} 項「應收/應付」記錄沒有發票編號，是否自動新增發票？", _DataTable.Rows.Count), Message.MessageType.YesNo) == DialogResult.OK) {
                    var _AutoIDList = new List<Int64>();
                    foreach (DataRow _Row in _DataTable.Rows) {
                        Int64 _TranAutoID = Convert.ToInt64(_Row["tran_auto_id"]);
                        // Each shipment is processed once, in the order it first appears in the
                        // sorted result, even when it has several lines.
                        if (!_AutoIDList.Contains(_TranAutoID)) {
                            GeneratePaymentInvoiceNo(_TranAutoID, pCompanyAutoID, true, pUseOldInvoice);
                            _AutoIDList.Add(_TranAutoID);
                        }
                    }
                }
            }
            
            return _Result;
        }

        /// <summary>
        /// Creates invoices for a shipment's uninvoiced payment lines, one invoice per company and
        /// pay sign. Example: lines (company 5, sign -1), (5, -1), (7, 1) create two invoices, and
        /// the first two lines share one. With pUseOldInvoice, a pair that already has an invoice
        /// on this shipment reuses it.
        /// </summary>
        public static Boolean GeneratePaymentInvoiceNo(Int64 pShippingAutoID, Int64 pCompanyAutoID = -1, Boolean pNoMessage = false, Boolean pUseOldInvoice = true) {
            Boolean _Result = false;
            String _CompWhere = "";
            if (pCompanyAutoID > 0) _CompWhere = String.Format(" and ShippingTranPayment.tranp_comp_auto_id = {0} ", pCompanyAutoID);
            String _Sql = String.Format(@"select ShippingTranPayment.*, Company.comp_code 
                                                                            , ShippingTran.tran_customer_order
                                                                            , ShippingTran.tran_tank_no
                                                                            from ShippingTranPayment 
                                                                            inner join ShippingTran on ShippingTran._auto_id = ShippingTranPayment.tranp_tran_auto_id
                                                                            inner join Company on Company._auto_id = ShippingTranPayment.tranp_comp_auto_id
                                                                            inner join Account on Account._auto_id = ShippingTranPayment.tranp_acc_auto_id
                                                                            where ShippingTranPayment.tranp_inv_auto_id <= 0 
                                                                            and ShippingTranPayment.tranp_comp_auto_id > 0
                                                                            and ShippingTranPayment.tranp_tran_auto_id = {0}
                                                                            {1}
                                                                            order by Company.comp_code
                                                                                    , ShippingTran.tran_customer_order
                                                                                    , ShippingTran.tran_tank_no
                                                                            ", pShippingAutoID, _CompWhere);

            DataTable _DataTable = Common.DBController.Fill(_Sql);

            if (_DataTable.Rows.Count > 0) {
                
                if (pNoMessage || Common.ShowMessage(String.Format("有 {0} 項「應收/應付」記錄沒有發票編號，是否自動新增發票？", _DataTable.Rows.Count), Message.MessageType.YesNo) == DialogResult.OK) {
                    //發票如果一樣, 要相同號碼(同步 TranPayment: tranp_inv_auto_id 一樣)
                    Dictionary<String, Int64> _InvoiceList = new Dictionary<string, long>();

                    // Loads existing invoice ids for this shipment under the same "company.sign"
                    // key, so new lines join the invoice already used by that company and sign.
                    if (pUseOldInvoice) {
                        String _Sql2 = String.Format(@"select * from ShippingTranPayment 
                                                        where ShippingTranPayment.tranp_inv_auto_id > 0 
                                                        and ShippingTranPayment.tranp_tran_auto_id = {0}
                                                        {1}", pShippingAutoID, _CompWhere);
                        DataTable _DataTable2 = Common.DBController.Fill(_Sql2);
                        foreach (DataRow _Row2 in _DataTable2.Rows) {
                            Int64 _CompanyAutoID = Convert.ToInt64(_Row2["tranp_comp_auto_id"]);
                            Int32 _PaySign = Convert.ToInt32(_Row2["tranp_paysign"]);
                            Int64 _InvoiceAutoID = Convert.ToInt64(_Row2["tranp_inv_auto_id"]);
                            String _Code = String.Format("{0}.{1}", _CompanyAutoID, _PaySign);
                            _InvoiceList[_Code] = _InvoiceAutoID;
                        }
                    }
                    
                    // The invoice is inserted with placeholder values: -1 ids, empty strings,
                    // amount 0 and enabled 1. Its code comes from the server date and the pay
                    // sign, and its id is read from ResultAutoID after Execute.
                    String _Sql3 = @"INSERT INTO [Invoice]
                               ([inv_code]
                               ,[inv_date]
                               ,[inv_barcode]
                               ,[inv_flat_auto_id]
                               ,[inv_cus_auto_id]
                               ,[inv_grp_auto_id]
                               ,[inv_paydate]
                               ,[inv_payamount]
                               ,[inv_method_auto_id]
                               ,[inv_ref]
                               ,[inv_bankcode]
                               ,[inv_backnumber]
                               ,[inv_remark]
                               ,[inv_enabled]
                               ,[inv_usr_auto_id]
                               ,[inv_timestamp]
                                ,[inv_bank_auto_id]
                                ,[inv_paid])
                         VALUES
                               (@1
                               ,@2
                               ,@3
                               ,@4
                               ,@5
                               ,@6
                               ,@7
                               ,@8
                               ,@9
                               ,@10
                               ,@11
                               ,@12
                               ,@13
                               ,@14
                               ,@15
                               ,@16
                                ,@17
                                ,@18)";

                    foreach (DataRow _Row in _DataTable.Rows) {
                        Int64 _AutoID = Convert.ToInt64(_Row["_auto_id"]);
                        Int64 _CompanyAutoID = Convert.ToInt64(_Row["tranp_comp_auto_id"]);
                        Int32 _PaySign = Convert.ToInt32(_Row["tranp_paysign"]);
                        Int64 _InvoiceAutoID = -1;
                        String _Code = String.Format("{0}.{1}", _CompanyAutoID, _PaySign);
                        
                        
                        if (!_InvoiceList.ContainsKey(_Code)) {
                            // Each new invoice takes the server date at the time it is created.
                            DateTime _Today = Common.DBController.GetSystemDateTime();
                            String _InvoiceCode = Common.GetShippingInvoiceCode(_Today.Date, _PaySign);

                            CommandInfo _DataCmd = new CommandInfo(_Sql3, CommandType.Text, true);
                            _DataCmd.AddParameter("@0", DbType.Int64, _AutoID);
                            _DataCmd.AddParameter("@1", DbType.String, _InvoiceCode);
                            _DataCmd.AddParameter("@2", DbType.DateTime, _Today.Date);
                            _DataCmd.AddParameter("@3", DbType.String, "");
                            _DataCmd.AddParameter("@4", DbType.Int64, -1);
                            _DataCmd.AddParameter("@5", DbType.Int64, -1);
                            _DataCmd.AddParameter("@6", DbType.Int64, -1);
                            _DataCmd.AddParameter("@7", DbType.DateTime, _Today.Date);
                            _DataCmd.AddParameter("@8", DbType.Decimal, 0);
                            _DataCmd.AddParameter("@9", DbType.Int64, -1);
                            _DataCmd.AddParameter("@10", DbType.String, "");
                            _DataCmd.AddParameter("@11", DbType.String, "");
                            _DataCmd.AddParameter("@12", DbType.String, "");
                            _DataCmd.AddParameter("@13", DbType.String, "");
                            _DataCmd.AddParameter("@14", DbType.Int32, 1);
                            _DataCmd.AddParameter("@15", DbType.Int32, Common.LoginUser.ID);
                            _DataCmd.AddParameter("@16", DbType.DateTime, _Today);
                            _DataCmd.AddParameter("@17", DbType.Int64, -1);
                            _DataCmd.AddParameter("@18", DbType.Int32, -1);
                            _Result = Common.DBController.Execute(_DataCmd);
                            if (_Result) {
                                _InvoiceList[_Code] = _DataCmd.ResultAutoID;
                            }
                        }


                        // A line is linked only when its key resolved to an invoice. If the insert
                        // failed, the line stays uninvoiced and is found again on the next run.
                        if (_InvoiceList.ContainsKey(_Code)) {
                            _InvoiceAutoID = _InvoiceList[_Code];
                            Boolean _Result2 = Common.DBController.ExecuteQuery(String.Format(
                                @"update ShippingTranPayment 
                                                                                                set tranp_inv_auto_id = {1} 
                                                                                                where _auto_id = {0}", _AutoID, _InvoiceAutoID
                            ));
                        }

                    }

                }
            }

            return _Result;
        }

        /// <summary>
        /// Delete handler for the memdb grid button. It removes the same rows as the browse
        /// window's delete button, then reloads that grid.
        /// </summary>
        public static void OnDelete(object sender, memdb.controls.ButtonClickArgs e) {
            memdb.controls.grid _ListGrid = e.ContentControl as memdb.controls.grid;
            if (_ListGrid != null) {
                DataRow _DataRow = _ListGrid.GetDataRow();
                if (_DataRow != null) {
                    Int64 _AutoID = Convert.ToInt64(_DataRow["_auto_id"]);
                    if (Common.DeleteRecord("ShippingTran", _AutoID)) {
                        Boolean _Result = Common.DBController.ExecuteQuery(String.Format("delete from ShippingTranCargo where tranc_tran_auto_id = {0}", _AutoID));
                        _Result = Common.DBController.ExecuteQuery(String.Format("delete from ShippingTranDetails where trand_tran_auto_id = {0}", _AutoID));
                        _Result = Common.DBController.ExecuteQuery(String.Format("delete from ShippingTranPayment where tranp_tran_auto_id = {0}", _AutoID));
                        _ListGrid.ReloadData();
                    }
                }
            }
        }


        /// <summary>
        /// Opens an editor window keyed "shipping_tran_&lt;id&gt;", where id is -1 for new records
        /// and copies. It continues only when Common.ShowForm returns a form. The setup order is
        /// InitMapping, InitValue, LoadData, LoadGridWidth, then InitCopy for copies.
        /// </summary>
        public static Boolean ShowEditForm(String pCaption, DataRow pDataRow, DataTable pDataTable, Boolean pCopy = false) {
            Boolean _Result = false;

            Int64 _AutoID = -1;
            // A copy uses id -1, so it gets its own window instead of the source record's window.
            if (!pCopy && pDataRow != null) {
                _AutoID = Convert.ToInt64(pDataRow["_auto_id"]);
            }

            memdb.controls.editform _ListForm = Common.ShowForm(String.Format("shipping_tran_{0}", _AutoID), new memdb.controls.editform()) as memdb.controls.editform;
            if (_ListForm != null) {

                // Editor relocation is switched off during setup and switched back on in the Shown
                // handler.
                MappingGroupPanel.AllowRelocation = false;

                ShippingTranEdit _Edit = new ShippingTranEdit();
                _Edit.InitMapping();

                _Edit.InitValue();
                if (pDataRow != null) _Edit.LoadData(pDataRow);
                else _Edit.LoadData(null);


                
                TimeLog.CheckPoint("Start Load Width");
                _Edit.LoadGridWidth();
                TimeLog.CheckPoint("End Load Width");

                // InitCopy runs after LoadData, so the copy starts with all the source values and
                // then clears the identity fields and grid ids.
                if (pCopy) {
                    _Edit.InitCopy();
                }

                // Looks for the requested id first in the table the window came from, then with a
                // query. If neither finds it, the current record stays loaded.
                _Edit.OpenDataRequest += (sender, e) => {
                    DataView _DataView = new DataView(pDataTable);
                    _DataView.Sort = "_auto_id";
                    Int32 _Index = _DataView.Find(e.AutoID);
                    if (_Index >= 0) {
                        _Edit.LoadData(_DataView[_Index].Row);
                    } else {
                        DataTable _OldDataTable = GetDataTable(String.Format(" where ShippingTran._auto_id = {0} ", e.AutoID));
                        if (_OldDataTable.Rows.Count > 0) _Edit.LoadData(_OldDataTable.Rows[0]);
                    }
                };
                //GridRefresh
                EventHandler _ProductRefreshHandler = (sender, e) => {
                    _Edit.RefreshDetailsProductGrid();
                };
                ProductEdit.GridRefresh += _ProductRefreshHandler;

                _ListForm.ButtonPanelDockStyle = DockStyle.Bottom;
                _ListForm.FormBorderStyle = FormBorderStyle.Sizable;
                _ListForm.MinimumSize = new Size(800, 600);
                _ListForm.Text = pCaption;
                _ListForm.AddButton("說明", "help", Keys.F1);
                _ListForm.AddButton("貨品資料", "setup", Keys.F3, true, (sender, e) => {
                    ProductEdit.OnShowListing("貨品資料");
                });
                // Record-specific buttons appear only for an existing record, not for new records
                // or copies.
                if (!pCopy && pDataRow != null) {
                    _ListForm.AddButton("複製", "print", Keys.None, true, (sender, e) => {
                        DataRow _CurrentRow = pDataRow;
                        if (_CurrentRow != null) {
                            _ListForm.Cursor = Cursors.WaitCursor;
                            // The copy opens a separate window and passes the source row and its
                            // table; this window stays open.
                            Boolean _AddResult = ShowEditForm("物流項目 - 新增", _CurrentRow, _CurrentRow.Table, true);
                            if (_AddResult) {
                            }
                            _ListForm.Cursor = Cursors.Default;
                        }
                    }, null, Common.CheckUserKey("shipping-copy"));
                    if (Common.CheckUserKey("shipping-payment")) {
                        _ListForm.AddButton("發票", "print", Keys.None, true, (sender, e) => {
                            DataRow _CurrentRow = pDataRow;
                            if (_CurrentRow != null) {
                                _ListForm.Cursor = Cursors.WaitCursor;
                                Boolean _InvoiceResult = GeneratePaymentInvoiceNo(_AutoID);
                                InvoiceReport.ShowReport(_AutoID, "", 1, true);
                                _ListForm.Cursor = Cursors.Default;
                            }

                        }, null, Common.CheckUserKey("shipping-invoice"));

                        _ListForm.AddButton("發票(中文)", "print", Keys.None, true, (sender, e) => {
                            DataRow _CurrentRow = pDataRow;
                            if (_CurrentRow != null) {
                                _ListForm.Cursor = Cursors.WaitCursor;
                                Boolean _InvoiceResult = GeneratePaymentInvoiceNo(_AutoID);
                                InvoiceReport.ShowReport(_AutoID, "", 1, true, true, true);
                                _ListForm.Cursor = Cursors.Default;
                            }
                        }, null, Common.CheckUserKey("shipping-invoice"));
                    }

                    _ListForm.AddButton("交單通知", "print", Keys.None, true, (sender, e) => {
                        DataRow _CurrentRow = pDataRow;
                        if (_CurrentRow != null) {
                            _ListForm.Cursor = Cursors.WaitCursor;
                            Boolean _UseSubNo = false;
                            if (Common.ShowMessage("是否使用子單號？", Message.MessageType.YesNo) == DialogResult.OK) {
                                _UseSubNo = true;
                            }
                            TransportReport.ShowReport(-1, _AutoID, null, null, true, true, _UseSubNo);
                            _ListForm.Cursor = Cursors.Default;
                        }

                    }, null, Common.CheckUserKey("shipping-notice"));

                    _ListForm.AddButton("License", "print", Keys.None, true, (sender, e) => {
                        DataRow _CurrentRow = pDataRow;
                        if (_CurrentRow != null) {
                            _ListForm.Cursor = Cursors.WaitCursor;
                            ImportLicenseReport.ShowReport(_AutoID, false, true);
                            _ListForm.Cursor = Cursors.Default;
                        }
                    }, null, Common.CheckUserKey("shipping-license"));
                    _ListForm.AddButton("Lic(群組)", "print", Keys.None, true, (sender, e) => {
                        DataRow _CurrentRow = pDataRow;
                        if (_CurrentRow != null) {
                            _ListForm.Cursor = Cursors.WaitCursor;
                            ImportLicenseReport.ShowReport(_AutoID, true, true);
                            _ListForm.Cursor = Cursors.Default;
                        }
                    }, null, Common.CheckUserKey("shipping-license"));

                    // The customer report gets a one-item list with this shipment's id.
                    _ListForm.AddButton("客戶報表", "print", Keys.None, true, (sender, e) => {
                        CustomerOrderReport.ShowReport(
                            new List<Int64>() { _AutoID });
                    }, null, Common.CheckUserKey("shipping-operate"));

                    // Exports a clone of the details grid with four extra columns filled from the
                    // main panel on every row: customer, tank number, lading number and lading
                    // date. Each column is created once and placed at the front in order 0 to 3,
                    // and date editors get a date format.
                    _ListForm.AddButton("匯出", "print", Keys.None, true, (sender, e) => {
                        MappingGroupPanel _MainPanel = _Edit.GetMainPanel();
                        DevExpress.XtraGrid.Views.Grid.GridView _GridView = _Edit.GetProductGridView();
                        Common.ExportExcelClone(_GridView, (
                            DevExpress.XtraGrid.Views.Grid.GridView _NewGridView,
                            DataTable _NewDataTable
                        ) => {
                            _NewDataTable.Columns.Add("customer", typeof(String));
                            _NewDataTable.Columns.Add("no1", typeof(String));
                            _NewDataTable.Columns.Add("no2", typeof(String));
                            _NewDataTable.Columns.Add("shipdate", typeof(DateTime));
                            Int32 _Index = 0;
                            Action<String, String, DataRow> _SetValueAction = (_EditorFieldName, _GridFieldName, _DataRow) => {
                                MappingEdit _Edit2 = _MainPanel.GetMappingEdit(_EditorFieldName);
                                if (_Edit2 != null) {
                                    if (_NewGridView.Columns[_GridFieldName] == null) {
                                        if (_Edit2.Type == MappingType.Date || _Edit2.Type == MappingType.DateTime) {
                                            Common.AddNewColumn(_NewGridView, _Edit2.Caption, _GridFieldName, 100, FormatType.DateTime, "yyyy/MM/dd", HorzAlignment.Center, false, false);
                                        } else {
                                            Common.AddNewColumn(_NewGridView, _Edit2.Caption, _GridFieldName, 100, HorzAlignment.Near);
                                        }
                                        _NewGridView.Columns[_GridFieldName].VisibleIndex = _Index++;
                                    }
                                    // An empty editor becomes DBNull. AutoID editors export their
                                    // display text instead of the id.
                                    Object _Value = _Edit2.GetData(DBNull.Value);
                                    if (_Edit2.Type == MappingType.AutoID) _Value = _Edit2.Text;
                                    if (_Value == null || _Value == DBNull.Value) _DataRow[_GridFieldName] = DBNull.Value;
                                    else _DataRow[_GridFieldName] = _Value;
                                }
                            };
                            foreach (DataRow _Row in _NewDataTable.Rows) {
                                _SetValueAction("tran_cus_auto_id", "customer", _Row);
                                _SetValueAction("tran_tank_no", "no1", _Row);
                                _SetValueAction("tran_lading_no", "no2", _Row);
                                _SetValueAction("tran_lading_date", "shipdate", _Row);
                            }
                        });
                    }, null, Common.CheckUserKey("shipping-export"));
                }


                // Validates and saves. A new record (CurrentDataRow still null) closes the window
                // with OK; an existing one refreshes the title. The grids then reload, and
                // GridRefresh makes open browse windows reload with their saved search.
                Action _SaveAction = () => {
                    if (_Edit != null) {
                        if (_Edit.IsValid()) {
                            Int64 _NewAutoID = -1;
                            if (_Edit.SaveData(ref _NewAutoID)) {
                                Common.ShowMessage("資料已儲存。", Message.MessageType.Information);
                                if (_Edit.CurrentDataRow == null) {
                                    _ListForm.DialogResult = DialogResult.OK;
                                    _ListForm.Close();
                                } else {
                                    _Edit.RefreshTitle();
                                }

                                _Edit.RefreshAllGrid();
                                GridRefresh(_Edit, new EventArgs());
                            }
                        }
                    }
                };
                _ListForm.AddButton("儲存", "save", Keys.F4, false, (sender2, e2) => {
                    _SaveAction();
                });

                Button _CloseButton = _ListForm.AddButton("關閉", "cancel", Keys.F12, false, (sender2, e2) => {
                    _ListForm.Close();
                });
                // Ctrl+S saves, Escape closes after confirmation, and Ctrl+P prints the screen.
                _ListForm.KeyDown += (sender, e) => {
                    if (e.Control && e.KeyCode == Keys.S) {
                        _SaveAction();
                        e.Handled = true;
                    } else if (e.KeyCode == Keys.Escape) {
                        if (Common.ShowMessage("是否確定關閉？", Message.MessageType.YesNo) == DialogResult.OK) {
                            _CloseButton.PerformClick();
                            e.Handled = true;
                        }
                    } else if (e.Control && e.KeyCode == Keys.P) {
                        Common.PrintScreen();
                    }
                };
                _ListForm.RefreshButton();
                // The editor is added as the form's content after all buttons exist, and
                // RefreshButton runs before that.
                _ListForm.AddContent(_Edit, true);






                Screen _FromScreen = Screen.FromHandle(_ListForm.Handle);

                // The window opens at 1000 by 750, centered and not maximized; MinimumSize limits
                // how far it can shrink.
                _ListForm.Size = new Size(1000, 750);
                _ListForm.StartPosition = FormStartPosition.CenterScreen;
                _ListForm.WindowState = FormWindowState.Normal;

                _ListForm.SizeChanged += new EventHandler((sender, e) => {
                });

                // Defaults apply only to windows opened without a row, so copies keep the source
                // values. Relocation is then switched back on, and layout and title are refreshed
                // once the window is visible.
                _ListForm.Shown += new EventHandler((sender, e) => {
                    TimeLog.CheckPoint("Form Start Show");
                    if (pDataRow == null) {
                        _Edit.SetDefaultValue();
                    }

                    MappingGroupPanel.AllowRelocation = true;


                    TimeLog.CheckPoint("Form Before RefreshMappingLocation");
                    _Edit.RefreshMappingLocation();
                    _Edit.RefreshTitle();
                    TimeLog.CheckPoint("Form End Show");
                });

                // Removes the product handler. If design statements are queued, offers to run them
                // and reports how many succeeded. The queue is cleared even when the user
                // declines. Because the queue is static, whichever editor closes first flushes
                // statements queued from any editor.
                _ListForm.FormClosed += new FormClosedEventHandler((sender, e) => {
                    ProductEdit.GridRefresh -= _ProductRefreshHandler;
                    if (_UpdateSqlList.Count > 0) {
                        if (Common.ShowMessage(String.Format("Total {0} sql statements. Do you want to update the sql statements?", _UpdateSqlList.Count), Message.MessageType.YesNo) == DialogResult.OK) {
                            Int32 _UpdateCount = 0;
                            _UpdateSqlList.ForEach((_Sql) => {
                                Boolean _ExecResult = Common.DBController.ExecuteQuery(_Sql);
                                if(_ExecResult) {
                                    _UpdateCount++;
                                }
                            });
                            Common.ShowMessage(String.Format("Total " + _UpdateCount + " sql statements updated."), Message.MessageType.Information);
                        }

                        _UpdateSqlList.Clear();
                        _UpdateSqlIndex = 0;
                    }


                    _ListForm.Cursor = Cursors.WaitCursor;
                    // Column widths of all grids are stored when the window closes; LoadGridWidth
                    // reads them back the next time.
                    _Edit.SaveGridWidth();
                    _ListForm.Cursor = Cursors.Default;
                });
                TimeLog.CheckPoint("Form Init Show");
                _ListForm.Show();
            }



            return _Result;
        }


        /// <summary>
        /// Carries the row-form panel to InitFormEdit handlers so they can adjust its editors
        /// before the form is shown.
        /// </summary>
        public class InitFormEditArgs : EventArgs {
            public MappingGroupPanel Panel = null;
        }
        /// <summary>
        /// The same save flow as _SaveAction in ShowEditForm, for editforms whose content is this
        /// control and whose button passes ButtonClickArgs.
        /// </summary>
        public static void OnSaveData(object sender, memdb.controls.ButtonClickArgs e) {
            ShippingTranEdit _Edit = e.ContentControl as ShippingTranEdit;

            if (_Edit != null) {
                if (_Edit.IsValid()) {
                    Int64 _NewAutoID = -1;
                    if (_Edit.SaveData(ref _NewAutoID)) {
                        Common.ShowMessage("資料已儲存。", Message.MessageType.Information);
                        if (_Edit.CurrentDataRow == null) {
                            e.MainForm.DialogResult = DialogResult.OK;
                            e.MainForm.Close();
                        } else {
                            _Edit.RefreshTitle();
                        }

                        _Edit.RefreshAllGrid();
                        GridRefresh(_Edit, new EventArgs());
                    }
                }

            }
        }

        /// <summary>
        /// When an editor asks for its lookup settings, copies the display alias, picker function
        /// and combo Sql from AutoIDInfoList. Fields that are not registered are left untouched.
        /// </summary>
        private void OnFunctionRequest(object sender, MappingGroupPanel.OnButtonFunctionRequestArgs e) {
            if (AutoIDInfoList.ContainsKey(e.Edit.FieldName)) {
                e.Edit.SelectAutoIDDisplayField = AutoIDInfoList[e.Edit.FieldName].DisplayField;
                e.Edit.SelectAutoIDFunction = AutoIDInfoList[e.Edit.FieldName].Func;
                e.Edit.ComboSql = AutoIDInfoList[e.Edit.FieldName].Sql;
            }
        }

        /// <summary>
        /// Sets the splitter so the top area fits the main panel plus 30 pixels. Example: a fitted
        /// height of 300 gives a splitter position of 330.
        /// </summary>
        public void AdjustMainEditSize() {
            Size _DesireSize = aMappingGeneral.GetEditFitSize();
            aMainSplit.SplitterPosition = _DesireSize.Height + 30;
        }

        /// <summary>
        /// The control's Resize event recomputes the splitter from the panel's fitted size.
        /// </summary>
        private void ShippingTranEdit_Resize(object sender, EventArgs e) {
            AdjustMainEditSize();
        }

        /// <summary>
        /// Writes the details grid's trand_qty sum into tran_qty and its trand_total_weight sum
        /// into tran_net_weight. The on-screen totals therefore follow the grid, not the stored
        /// values.
        /// </summary>
        public void RefreshDetailTotal() {
            Decimal _QtyTotal = aShippingTranDetailsGrid.GetTotal("trand_qty");
            Decimal _WeightTotal = aShippingTranDetailsGrid.GetTotal("trand_total_weight");
            Decimal _TotalAmount = aShippingTranDetailsGrid.GetTotal("total_amount");

            aMappingGeneral.SetValue("tran_qty", _QtyTotal);
            aMappingGeneral.SetValue("tran_net_weight", _WeightTotal);
        }

        /// <summary>
        /// Applies the mapping default values to the main panel and every child panel. ShowEditForm
        /// calls it only for new records.
        /// </summary>
        public void SetDefaultValue() {
            aMappingGeneral.SetDefaultValue();
            _PanelList.ForEach((_Panel) => {
                _Panel.SetDefaultValue();
            });
        }

        /// <summary>
        /// Writes the payment grid's tranp_total sum into tran_pay_total. For users without the
        /// shipping-payment key the field is hidden again on every call.
        /// </summary>
        public void RefreshPaymentTotal() {
            Decimal _TotalAmount = aShippingTranPaymentGrid.GetTotal("tranp_total");
            aMappingGeneral.SetValue("tran_pay_total", _TotalAmount);

            if(!Common.CheckUserKey("shipping-payment")) aMappingGeneral.SetVisible("tran_pay_total", false);
        }

        /// <summary>
        /// Reloads every grid from the database for the current record. It does nothing for a new
        /// record whose CurrentDataRow is still null.
        /// </summary>
        public void RefreshAllGrid() {
            if (CurrentDataRow != null) {
                Int64 _ShipAutoID = Convert.ToInt64(CurrentDataRow["_auto_id"]);
                aShippingTranPaymentGrid.LoadData(_ShipAutoID);
                aShippingTranDetailsGrid.LoadData(_ShipAutoID);
                aShippingTranEditLogGrid.LoadData(_ShipAutoID);
                _GridList.ForEach((_Grid) => {
                    _Grid.LoadData(_ShipAutoID);
                });
            }
        }

        /// <summary>
        /// Reloads only the payment grid, and only when a record is loaded.
        /// </summary>
        public void RefreshPaymentData() {
            if (CurrentDataRow != null) {
                aShippingTranPaymentGrid.LoadData(Convert.ToInt64(CurrentDataRow["_auto_id"]));
            }
        }
        /// <summary>
        /// Any details change refreshes the totals. Only a changed trand_subno cell also pushes the
        /// new sub-number list to the payment grid; other event argument types skip that step.
        /// </summary>
        private void aShippingTranDetailsGrid_ValueChanged(object sender, EventArgs e) {
            RefreshDetailTotal();
            DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs _Event = e as DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs;
            if(_Event != null) {
                if (String.Compare(_Event.Column.FieldName, "trand_subno", true) == 0) RefreshSubNo();
            }

        }

        /// <summary>
        /// Gives the payment grid the sub-numbers now present in the details grid.
        /// </summary>
        public void RefreshSubNo() {
            aShippingTranPaymentGrid.SetSubNo(aShippingTranDetailsGrid.GetValueList("trand_subno"));
        }
        private void aShippingTranPaymentGrid_ValueChanged(object sender, EventArgs e) {
            RefreshPaymentTotal();
        }

        /// <summary>
        /// Shows a modal summary per customer over the given shipments. Nothing happens for an
        /// empty list.
        /// </summary>
        public static void ShowPaymentForm(List<Int64> pTranAutoIDList) {
            if (pTranAutoIDList.Count > 0) {

                String _TranAutoIDString = String.Join(",", pTranAutoIDList.ToArray());
                String _CommWhere = "";
                // Totals amount times quantity for payment lines with pay sign -1. A shipment with
                // no payment line still yields a row with total 0, because isnull turns its null
                // sign into -1.
                String _Sql = String.Format(@"select ShippingTran.tran_cus_auto_id, Company.comp_code, Company.comp_name, Company.comp_othername
                                                
                                                , isnull(sum(ShippingTranPayment.tranp_amount * ShippingTranPayment.tranp_qty),0) as total_amount 
                                                from ShippingTran
                                                left join Company on Company._auto_id = ShippingTran.tran_cus_auto_id
                                                left join ShippingTranPayment on ShippingTran._auto_id = ShippingTranPayment.tranp_tran_auto_id

                                                where isnull(ShippingTranPayment.tranp_paysign,-1) = -1
                                                and ShippingTran._auto_id in ({0})
                                                {1}
                                                group by ShippingTran.tran_cus_auto_id, Company.comp_code, Company.comp_name, Company.comp_othername
                                                order by ShippingTran.tran_cus_auto_id, Company.comp_code, Company.comp_name, Company.comp_othername
                                            ", _TranAutoIDString, _CommWhere);

                DataTable _DataTable = Common.DBController.Fill(_Sql);
                DataView _DataView = new DataView(_DataTable);

                // unpaid_amount is filled per row below. paid_amount is an expression column, so
                // total 300 with unpaid 100 shows paid 200.
                _DataTable.Columns.Add("unpaid_amount", typeof(decimal));
                _DataTable.Columns.Add("paid_amount", typeof(decimal), "total_amount - unpaid_amount");

                foreach (DataRow _Row in _DataTable.Rows) {
                    Int64 _CompanyAutoID = Convert.ToInt64(_Row["tran_cus_auto_id"]);

                    // Same sum, limited to lines whose tranp_paid is 0 or null and to this
                    // customer. ExecuteScalar falls back to 0.
                    String _Sql2 = String.Format(@"select isnull(sum(ShippingTranPayment.tranp_amount * ShippingTranPayment.tranp_qty),0) as unpaid_amount
                                                        from ShippingTran
                                                        left join Company on Company._auto_id = ShippingTran.tran_cus_auto_id
                                                        left join ShippingTranPayment on ShippingTran._auto_id = ShippingTranPayment.tranp_tran_auto_id
                                                    
                                                        where isnull(ShippingTranPayment.tranp_paysign,-1) = -1
                                                        and isnull(ShippingTranPayment.tranp_paid,0) = 0
                                                        and Company._auto_id = {1}
                                                        and ShippingTran._auto_id in ({0})

                                                    ", _TranAutoIDString, _CompanyAutoID);

                    decimal _Value = Common.DBController.ExecuteScalar<decimal>(_Sql2, 0);

                    _Row["unpaid_amount"] = _Value;
                }


                DevExpress.XtraGrid.GridControl _Grid = Common.GetNewGridControl(Common.GetFont(10, FontStyle.Regular), true);
                DevExpress.XtraGrid.Views.Grid.GridView _GridView = _Grid.MainView as DevExpress.XtraGrid.Views.Grid.GridView;
                _GridView.OptionsView.ShowFooter = true;
                _GridView.OptionsView.ColumnAutoWidth = true;
                // Multi-select lets the copy button select every row before copying.
                _GridView.OptionsSelection.MultiSelect = true;
                Common.SetApperance(_GridView, Common.GetFont(14, FontStyle.Regular));

                Common.AddNewColumn(_GridView, "客戶編號", "comp_code", 180, FormatType.None, "", HorzAlignment.Near, false, false);
                Common.AddNewColumn(_GridView, "中文名稱", "comp_name", 200, FormatType.None, "", HorzAlignment.Near, false, false);
                Common.AddNewColumn(_GridView, "英文名稱", "comp_othername", 200, FormatType.None, "", HorzAlignment.Near, false, false);
                Common.AddNewColumn(_GridView, "未付金額", "unpaid_amount", 150, FormatType.Numeric, "n2", HorzAlignment.Far, false, false)
                        .OptionsColumn.FixedWidth = true;
                Common.AddNewColumn(_GridView, "已付金額", "paid_amount", 150, FormatType.Numeric, "n2", HorzAlignment.Far, false, false)
                        .OptionsColumn.FixedWidth = true;
                Common.AddNewColumn(_GridView, "應付金額", "total_amount", 150, FormatType.Numeric, "n2", HorzAlignment.Far, false, false)
                        .OptionsColumn.FixedWidth = true;

                _Grid.DataSource = _DataView;
                // The form is shown modally and disposed when it closes.
                using (memdb.controls.editform _ListForm = new memdb.controls.editform()) {
                    _ListForm.ButtonPanelDockStyle = DockStyle.Bottom;
                    _ListForm.Width = 1000;
                    _ListForm.Height = 600;
                    _ListForm.Text = "客戶應付金額";

                    _ListForm.AddButton("複製", "edit", Keys.None, true, (sender2, e2) => {
                        _GridView.SelectAll();
                        _GridView.CopyToClipboard();
                        Common.ShowMessage("已複製到剪貼簿，可在 Excel 直接貼上。", Message.MessageType.Information);
                    }, null, true);
                    _ListForm.AddButton("關閉", "cancel", Keys.F12, false, (sender2, e2) => {
                        _ListForm.Close();
                    }, null, true);

                    _ListForm.RefreshButton();
                    _ListForm.AddContent(_Grid);

                    _ListForm.ShowDialog();
                }


            }
        }

        public static void CopyMappingFile(MappingEdit _Edit, Int64 pAutoID, String pCode, String pTableName) {
            try {
                Boolean _SaveFileResult = _Edit.GetFileEdit().SaveFile(pCode, pAutoID);
                if (_SaveFileResult) {
                    String _FileName = _Edit.GetFileEdit().FileName;
                    String _NewFileName = "";
                    if (!String.IsNullOrEmpty(_FileName)) {
                        FileInfo _OldFileInfo = new FileInfo(_FileName);
                        if (FileUpload.UseFileServer) {
                            _NewFileName = Path.Combine(String.Format("{0}_{1}", pCode, pAutoID), _OldFileInfo.Name);
                        } else {
                            _NewFileName = Path.Combine(_Edit.GetFileEdit().FileManager.FilePath, _OldFileInfo.Name);
                        }
                    }

                    String _Sql2 = String.Format("update {3} set [{1}] = '{2}' where _auto_id = {0}", Common.ReplaceSqlQuote(pAutoID, _Edit.FieldName, _NewFileName, pTableName));
                    _SaveFileResult = Common.DBController.ExecuteQuery(_Sql2);

                    // The editor's FileName changes to the stored name only when the database
                    // update succeeds.
                    if (_SaveFileResult) _Edit.FileName = _NewFileName;
                }
            } catch (Exception ex) {
                Common.ShowMessage(String.Format("發生錯誤！{0}", ex.Message), Message.MessageType.Error);
            }
        }

        /// <summary>
        /// Copies only file editors whose content changed (IsDirty), in the main panel and every
        /// child panel. SaveData calls it after the record's code is known.
        /// </summary>
        public void CopyFile(Int64 pAutoID, String pCode) {
            Action<MappingEdit> _CopyAction = (_Edit) => {
                CopyMappingFile(_Edit, pAutoID, pCode, "ShippingTran");
            };
            var _List1 = aMappingGeneral.MappingList.Where((_Item) => {
                return _Item.Value.Type == MappingType.File && _Item.Value.GetFileEdit().IsDirty;
            }).Select((_Item) => {
                return _Item.Value;
            });

            foreach (var _Edit in _List1) {
                _CopyAction(_Edit);
            }

            _PanelList.ForEach((_Panel) => {
                var _List2 = _Panel.MappingList.Where((_Item) => {
                    return _Item.Value.Type == MappingType.File && _Item.Value.GetFileEdit().IsDirty;
                }).Select((_Item) => {
                    return _Item.Value;
                });

                foreach (var _Edit in _List2) {
                    _CopyAction(_Edit);
                }
            });
        }

        /// <summary>
        /// Remark text at load time; SaveData logs it as the old value.
        /// </summary>
        private String _OriginalRemark = "";
        /// <summary>
        /// Set by aRemark's TextChanged handler and reset at the end of LoadData.
        /// </summary>
        private Boolean _RemarkChanged = false;
        /// <summary>
        /// A field holding a handler shared by every panel's DesignClicked. It queues an update
        /// that takes the field named by the clipboard text out of its group and gives it the next
        /// map_index. The statement runs only when an edit window closes and the user confirms.
        /// </summary>
        private Action<object, EventArgs> OnDesignClicked = new Action<object, EventArgs>((sender, e) => {
            String _Sql = String.Format("update ShippingMapping set map_group='', map_index={0} where map_field = '{1}'", Common.ReplaceSqlQuote(_UpdateSqlIndex++, Clipboard.GetText()));
            _UpdateSqlList.Add(_Sql);
        });
        private void aRemark_TextChanged(object sender, EventArgs e) {
            _RemarkChanged = true;
        }
        /// <summary>
        /// Stores the built-in grids' widths under fixed keys and lets each page grid store its
        /// own.
        /// </summary>
        public void SaveGridWidth() {
            Common.SaveColumnWidth(aShippingTranDetailsGrid.GetMainView(), "shipping_details", false);
            Common.SaveColumnWidth(aShippingTranPaymentGrid.GetMainView(), "shipping_payment", false);
            Common.SaveColumnWidth(aShippingTranEditLogGrid.GetMainView(), "shipping_log", false);
            _GridList.ForEach((_Grid) => {
                _Grid.SaveColumnWidth();
            });
            
        }
        /// <summary>
        /// Reads all "colwidth_" settings in one query and shares the view among the grids, instead
        /// of querying once per grid.
        /// </summary>
        public void LoadGridWidth() {
            DataTable _SettingDataTable = Common.DBController.Fill(String.Format("select * from [Settings] where SET_Key like 'colwidth_%'"));
            DataView _SettingDataView = new DataView(_SettingDataTable);
            Common.LoadColumnWidth(aShippingTranDetailsGrid.GetMainView(), "shipping_details", _SettingDataView, false);
            Common.LoadColumnWidth(aShippingTranPaymentGrid.GetMainView(), "shipping_payment",_SettingDataView, false);
            Common.LoadColumnWidth(aShippingTranEditLogGrid.GetMainView(), "shipping_log", _SettingDataView, false);
            _GridList.ForEach((_Grid) => {
                _Grid.LoadColumnWidth(_SettingDataView);
            });
        }


        /// <summary>
        /// Stores the main panel's editor positions.
        /// </summary>
        public void SaveEditorLocation() {
            aMappingGeneral.SaveEditorLocation(false);
        }
        /// <summary>
        /// Clears the main panel's stored editor positions.
        /// </summary>
        public void ClearEditorLocation() {
            aMappingGeneral.ClearEditorLocation();
        }
        /// <summary>
        /// Sets the window title to "&lt;lading no&gt; - &lt;tank no&gt;", or the literal
        /// new-record caption. It does nothing while the control is not on a form.
        /// </summary>
        public void RefreshTitle() {
            if (FindForm() != null) {
                String _Title = "";
                if (CurrentDataRow != null) {
                    _Title = String.Format("{0} - {1}", CurrentDataRow["tran_lading_no"].ToString(), CurrentDataRow["tran_tank_no"].ToString());
                } else {
                    _Title = "新增";
                }
                FindForm().Text = _Title;
            }
        }
        /// <summary>
        /// Turns the loaded record into a new one: the row is dropped, the code and tank and lading
        /// numbers are cleared, the date becomes the server date, and each grid's InitCopy runs.
        /// The next save then inserts.
        /// </summary>
        public void InitCopy() {
            CurrentDataRow = null;
            aMappingGeneral.SetValue("tran_code", "");
            aMappingGeneral.SetValue("tran_date", Common.DBController.GetSystemDateTime().Date);
            aMappingGeneral.SetValue("tran_tank_no", "");
            aMappingGeneral.SetValue("tran_lading_no", "");

            aShippingTranDetailsGrid.InitCopy();
            aShippingTranPaymentGrid.InitCopy();
            _GridList.ForEach((_Grid) => {
                _Grid.InitCopy();
            });
        }

        /// <summary>
        /// Loads the record, with its join columns, and opens it for editing. When no row has that
        /// id it returns false and opens nothing.
        /// </summary>
        public static Boolean ShowEditForm(Int64 pAutoID, Boolean pCopy = false) {
            Boolean _Result = false;
            DataTable _DataTable = GetDataTable(String.Format(" where ShippingTran._auto_id = {0} ", pAutoID));
            if (_DataTable.Rows.Count > 0) {
                _Result = ShowEditForm("物流項目 - 修改", _DataTable.Rows[0], _DataTable, pCopy);
            }
            return _Result;
        }

        /// <summary>
        /// Builds "select ShippingTran.*" plus every registered display alias and its left join,
        /// then appends pWhere as written (empty, or text starting with "where") and orders by
        /// tran_code. Example: the Currency entry adds ", Currency.lst_name as Currency_name" and
        /// its join. Left joins keep rows whose id matches nothing, with a null name.
        /// </summary>
        public static DataTable GetDataTable(String pWhere) {
            DataTable _DataTable = null;
            String _SelectJoinField = "";

            IEnumerable<String> _Query = AutoIDInfoList.Values.ToList().Where((_Item) => {
                return !String.IsNullOrEmpty(_Item.SelectJoinField);
            }).Select((_Item) => {
                return _Item.SelectJoinField;
            });

            // Entries with an empty SelectJoinField add nothing. The leading comma is added only
            // when at least one entry has one.
            if (_Query.Count() > 0) {
                _SelectJoinField = "," + String.Join(",", _Query.ToArray());
            }

            String _SelectJoinSql = "";
            IEnumerable<String> _Query2 = AutoIDInfoList.Values.ToList().Where((_Item) => {
                return !String.IsNullOrEmpty(_Item.SelectJoinSql);
            }).Select((_Item) => {
                return _Item.SelectJoinSql;
            });

            if (_Query2.Count() > 0) {
                _SelectJoinSql = String.Join(" ", _Query2.ToArray());
            }

            String _Sql = String.Format(@"select ShippingTran.*
                                                    {0}
                                                    from ShippingTran
                                                    {1}
                                                    {2}
                                                    order by ShippingTran.tran_code"
                    , _SelectJoinField, _SelectJoinSql, pWhere);

            _DataTable = Common.DBController.Fill(_Sql);
            return _DataTable;
        }

        /// <summary>
        /// Contract for the grid pages in _GridList. They load and save by shipment id. AddNewRow
        /// and RowDoubleClicked open row forms built from GetGroupPanel, and SaveRow writes the
        /// result. InitFormEdit lets the host adjust those forms. InitCopy and the column width
        /// methods follow the built-in grids.
        /// </summary>
        public interface IShippingGrid {

            void LoadData(Int64 pShippingAutoID);
            Boolean SaveData(Int64 pShippingAutoID);
            DataRow GetCurrentDataRow();
            List<Int64> GetDeletedAutoIDList();
            DataView GetDataView();
            General.MappingGroupPanel GetGroupPanel();
            /// <summary>
            /// A null pOldRow means the form's values make a new row; otherwise they update
            /// pOldRow.
            /// </summary>
            void SaveRow(MappingGroupPanel pPanel, DataRow pOldRow = null);

            void InitCopy();

            event EventHandler AddNewRow;
            event EventHandler RowDoubleClicked;

            event EventHandler<InitFormEditArgs> InitFormEdit;

            void SaveColumnWidth();
            void LoadColumnWidth(DataView pDataView);
        }

        /// <summary>
        /// Designer container, released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The main panel's OnButtonFunctionRequest is wired here, while child
        /// panels get theirs in AddNewTabPage. The remark TextChanged, the grid ValueChanged and
        /// Resize handlers keep the change flag, the totals and the splitter up to date.
        /// </summary>
        private void InitializeComponent() {
            this.aMainSplit = new DevExpress.XtraEditors.SplitContainerControl();
            this.aMappingGeneral = new rental.General.MappingGroupPanel();
            this.aRemarkPanel = new System.Windows.Forms.Panel();
            this.aRemark = new System.Windows.Forms.TextBox();
            this.aRemarkCaption = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.aDone = new System.Windows.Forms.CheckBox();
            this.aPaymentDone = new System.Windows.Forms.CheckBox();
            this.aMainTab = new DevExpress.XtraTab.XtraTabControl();
            this.aDetailTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.aShippingTranDetailsGrid = new ShippingTranDetailsGrid();
            this.aPaymentTabpage = new DevExpress.XtraTab.XtraTabPage();
            this.aShippingTranPaymentGrid = new ShippingTranPaymentGrid();
            this.aEditLogTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.aShippingTranEditLogGrid = new ShippingTranEditLogGrid();
            ((System.ComponentModel.ISupportInitialize)(this.aMainSplit)).BeginInit();
            this.aMainSplit.SuspendLayout();
            this.aRemarkPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aMainTab)).BeginInit();
            this.aMainTab.SuspendLayout();
            this.aDetailTabPage.SuspendLayout();
            this.aPaymentTabpage.SuspendLayout();
            this.aEditLogTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // aMainSplit
            // 
            this.aMainSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aMainSplit.Horizontal = false;
            this.aMainSplit.Location = new System.Drawing.Point(0, 0);
            this.aMainSplit.Name = "aMainSplit";
            this.aMainSplit.Panel1.AutoScroll = true;
            this.aMainSplit.Panel1.Controls.Add(this.aMappingGeneral);
            this.aMainSplit.Panel1.Controls.Add(this.aRemarkPanel);
            this.aMainSplit.Panel1.MinSize = 350;
            this.aMainSplit.Panel1.Padding = new System.Windows.Forms.Padding(5);
            this.aMainSplit.Panel1.Text = "Panel1";
            this.aMainSplit.Panel2.AutoScroll = true;
            this.aMainSplit.Panel2.Controls.Add(this.aMainTab);
            this.aMainSplit.Panel2.MinSize = 50;
            this.aMainSplit.Panel2.Padding = new System.Windows.Forms.Padding(5);
            this.aMainSplit.Panel2.Text = "Panel2";
            this.aMainSplit.Size = new System.Drawing.Size(1000, 600);
            this.aMainSplit.SplitterPosition = 238;
            this.aMainSplit.TabIndex = 1;
            this.aMainSplit.Text = "splitContainerControl1";
            // 
            // aMappingGeneral
            // 
            this.aMappingGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aMappingGeneral.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9.75F);
            this.aMappingGeneral.Location = new System.Drawing.Point(5, 5);
            this.aMappingGeneral.MappingGroup = "";
            this.aMappingGeneral.MappingTable = "ShippingTran";
            this.aMappingGeneral.Margin = new System.Windows.Forms.Padding(4);
            this.aMappingGeneral.Name = "aMappingGeneral";
            this.aMappingGeneral.PanelKey = "main";
            this.aMappingGeneral.Size = new System.Drawing.Size(767, 340);
            this.aMappingGeneral.TabIndex = 0;
            this.aMappingGeneral.OnButtonFunctionRequest += new System.EventHandler<rental.General.MappingGroupPanel.OnButtonFunctionRequestArgs>(this.OnFunctionRequest);
            // 
            // aRemarkPanel
            // 
            this.aRemarkPanel.Controls.Add(this.aRemark);
            this.aRemarkPanel.Controls.Add(this.aRemarkCaption);
            this.aRemarkPanel.Controls.Add(this.panel1);
            this.aRemarkPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.aRemarkPanel.Location = new System.Drawing.Point(772, 5);
            this.aRemarkPanel.Name = "aRemarkPanel";
            this.aRemarkPanel.Size = new System.Drawing.Size(223, 340);
            this.aRemarkPanel.TabIndex = 1;
            // 
            // aRemark
            // 
            this.aRemark.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aRemark.Location = new System.Drawing.Point(0, 60);
            this.aRemark.Multiline = true;
            this.aRemark.Name = "aRemark";
            this.aRemark.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.aRemark.Size = new System.Drawing.Size(223, 280);
            this.aRemark.TabIndex = 2;
            this.aRemark.TextChanged += new System.EventHandler(this.aRemark_TextChanged);
            // 
            // aRemarkCaption
            // 
            this.aRemarkCaption.BackColor = System.Drawing.Color.Transparent;
            this.aRemarkCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.aRemarkCaption.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9.75F);
            this.aRemarkCaption.Location = new System.Drawing.Point(0, 31);
            this.aRemarkCaption.Name = "aRemarkCaption";
            this.aRemarkCaption.Size = new System.Drawing.Size(223, 29);
            this.aRemarkCaption.TabIndex = 1;
            this.aRemarkCaption.Text = "備註";
            this.aRemarkCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.aDone);
            this.panel1.Controls.Add(this.aPaymentDone);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(223, 31);
            this.panel1.TabIndex = 0;
            // 
            // aDone
            // 
            this.aDone.Location = new System.Drawing.Point(3, 3);
            this.aDone.Name = "aDone";
            this.aDone.Padding = new System.Windows.Forms.Padding(5, 2, 0, 0);
            this.aDone.Size = new System.Drawing.Size(108, 23);
            this.aDone.TabIndex = 0;
            this.aDone.Text = "完成操作";
            this.aDone.UseVisualStyleBackColor = true;
            // 
            // aPaymentDone
            // 
            this.aPaymentDone.Location = new System.Drawing.Point(117, 3);
            this.aPaymentDone.Name = "aPaymentDone";
            this.aPaymentDone.Padding = new System.Windows.Forms.Padding(5, 2, 0, 0);
            this.aPaymentDone.Size = new System.Drawing.Size(104, 23);
            this.aPaymentDone.TabIndex = 1;
            this.aPaymentDone.Text = "財務完成";
            this.aPaymentDone.UseVisualStyleBackColor = true;
            // 
            // aMainTab
            // 
            this.aMainTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aMainTab.Location = new System.Drawing.Point(5, 5);
            this.aMainTab.Name = "aMainTab";
            this.aMainTab.SelectedTabPage = this.aDetailTabPage;
            this.aMainTab.Size = new System.Drawing.Size(990, 235);
            this.aMainTab.TabIndex = 0;
            this.aMainTab.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.aDetailTabPage,
            this.aPaymentTabpage,
            this.aEditLogTabPage});
            // 
            // aDetailTabPage
            // 
            this.aDetailTabPage.Controls.Add(this.aShippingTranDetailsGrid);
            this.aDetailTabPage.Name = "aDetailTabPage";
            this.aDetailTabPage.Size = new System.Drawing.Size(984, 206);
            this.aDetailTabPage.Text = "貨品資料";
            // 
            // aShippingTranDetailsGrid
            // 
            this.aShippingTranDetailsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aShippingTranDetailsGrid.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9.75F);
            this.aShippingTranDetailsGrid.Location = new System.Drawing.Point(0, 0);
            this.aShippingTranDetailsGrid.Margin = new System.Windows.Forms.Padding(4);
            this.aShippingTranDetailsGrid.Name = "aShippingTranDetailsGrid";
            this.aShippingTranDetailsGrid.Size = new System.Drawing.Size(984, 206);
            this.aShippingTranDetailsGrid.TabIndex = 0;
            this.aShippingTranDetailsGrid.ValueChanged += new System.EventHandler(this.aShippingTranDetailsGrid_ValueChanged);
            // 
            // aPaymentTabpage
            // 
            this.aPaymentTabpage.Controls.Add(this.aShippingTranPaymentGrid);
            this.aPaymentTabpage.Name = "aPaymentTabpage";
            this.aPaymentTabpage.Size = new System.Drawing.Size(984, 206);
            this.aPaymentTabpage.Text = "應付/應收";
            // 
            // aShippingTranPaymentGrid
            // 
            this.aShippingTranPaymentGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aShippingTranPaymentGrid.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aShippingTranPaymentGrid.Location = new System.Drawing.Point(0, 0);
            this.aShippingTranPaymentGrid.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.aShippingTranPaymentGrid.Name = "aShippingTranPaymentGrid";
            this.aShippingTranPaymentGrid.Size = new System.Drawing.Size(984, 206);
            this.aShippingTranPaymentGrid.TabIndex = 0;
            this.aShippingTranPaymentGrid.ValueChanged += new System.EventHandler(this.aShippingTranPaymentGrid_ValueChanged);
            // 
            // aEditLogTabPage
            // 
            this.aEditLogTabPage.Controls.Add(this.aShippingTranEditLogGrid);
            this.aEditLogTabPage.Name = "aEditLogTabPage";
            this.aEditLogTabPage.Size = new System.Drawing.Size(984, 206);
            this.aEditLogTabPage.Text = "修改記錄";
            // 
            // aShippingTranEditLogGrid
            // 
            this.aShippingTranEditLogGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aShippingTranEditLogGrid.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aShippingTranEditLogGrid.Location = new System.Drawing.Point(0, 0);
            this.aShippingTranEditLogGrid.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.aShippingTranEditLogGrid.Name = "aShippingTranEditLogGrid";
            this.aShippingTranEditLogGrid.Size = new System.Drawing.Size(984, 206);
            this.aShippingTranEditLogGrid.TabIndex = 0;
            // 
            // ShippingTranEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.aMainSplit);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ShippingTranEdit";
            this.Size = new System.Drawing.Size(1000, 600);
            this.Resize += new System.EventHandler(this.ShippingTranEdit_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.aMainSplit)).EndInit();
            this.aMainSplit.ResumeLayout(false);
            this.aRemarkPanel.ResumeLayout(false);
            this.aRemarkPanel.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.aMainTab)).EndInit();
            this.aMainTab.ResumeLayout(false);
            this.aDetailTabPage.ResumeLayout(false);
            this.aPaymentTabpage.ResumeLayout(false);
            this.aEditLogTabPage.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Main mapping panel for the ShippingTran table. Its MappingGroup is set in InitMapping,
        /// and CheckFieldEnabled looks controlling editors up in it first.
        /// </summary>
        private rental.General.MappingGroupPanel aMappingGeneral;
        private DevExpress.XtraEditors.SplitContainerControl aMainSplit;
        private DevExpress.XtraTab.XtraTabControl aMainTab;
        private DevExpress.XtraTab.XtraTabPage aDetailTabPage;
        private ShippingTranDetailsGrid aShippingTranDetailsGrid;
        private System.Windows.Forms.Panel aRemarkPanel;
        /// <summary>
        /// Remark text, saved to tran_remark by SaveData's separate update rather than through the
        /// mapping panels.
        /// </summary>
        private System.Windows.Forms.TextBox aRemark;
        private System.Windows.Forms.Label aRemarkCaption;
        private DevExpress.XtraTab.XtraTabPage aPaymentTabpage;
        private ShippingTranPaymentGrid aShippingTranPaymentGrid;
        private DevExpress.XtraTab.XtraTabPage aEditLogTabPage;
        private ShippingTranEditLogGrid aShippingTranEditLogGrid;
        /// <summary>
        /// Saved as tran_done: 1 when checked, 0 when not.
        /// </summary>
        private System.Windows.Forms.CheckBox aDone;
        /// <summary>
        /// Saved as tran_payment_done: 1 when checked, 0 when not.
        /// </summary>
        private System.Windows.Forms.CheckBox aPaymentDone;
        private System.Windows.Forms.Panel panel1;
    }
}
