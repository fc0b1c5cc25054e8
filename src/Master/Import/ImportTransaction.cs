/*
 * Imports a spreadsheet of shipping transactions into the ShippingTran table, one sheet row per
 * call, after wiping the transaction tables once at the start. ImportStart empties the tables and
 * loads the ShippingTran schema, and ImportRow then inserts a blank transaction and fills it with
 * an update built from header-to-column maps. Text cells for customers, lookups and similar
 * columns are turned into record IDs by the nested CodeName classes, which find a matching
 * Company, Naming or Listings row or insert a new one. Each imported row also gets one carrier
 * record in ShippingTranCargo, built from the saved transaction joined to its carrier company.
 * Across rows the class records the highest code suffix per company prefix, and ImportFinish uses
 * it to move the code counters past the imported codes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using System.Windows.Forms;
using rental.Master.DB;

namespace rental.Master.Import
{
    public class ImportTransaction : ImportBase
    {
        #region Mapping List

        /// <summary>
        /// Maps a sheet header (from the header row) to a ShippingTran column. An empty column name
        /// means ImportRow's loop skips the cell, though some of those cells are still read by name
        /// elsewhere, such as the carrier mailbox header in ImportCargo.
        /// </summary>
        public Dictionary<string, string> MainMappingList = new Dictionary<string, string>();

        /// <summary>
        /// Maps sheet headers to trand_ column names, the same way MainMappingList does for the
        /// main table.
        /// </summary>
        public Dictionary<string, string> ItemMappingList = new Dictionary<string, string>();

        /// <summary>
        /// Headers whose text is replaced by a record ID. Each key also appears in MainMappingList
        /// with a column ending in _auto_id. One CodeName instance is kept per header and reused
        /// for every row.
        /// </summary>
        public Dictionary<string, CodeName> CodeMappingList = new Dictionary<string, CodeName>();

        /// <summary>
        /// Per-transaction counter for the next ShippingTranCargo index. It starts at 1 the first
        /// time a transaction ID is seen and is not cleared by ImportStart, so it keeps its entries
        /// across imports on the same instance.
        /// </summary>
        public Dictionary<long, int> _AutoIDList = new Dictionary<long, int>();

        /// <summary>
        /// Company prefix (the first six characters of a transaction code) mapped to the largest
        /// remaining suffix seen so far. The comparison is textual, not numeric. ImportFinish reads
        /// it to set the code counters.
        /// </summary>
        public Dictionary<string, string> MaxTranCodeList = new Dictionary<string, string>();

        #endregion

        /// <summary>
        /// Fills the three maps. The header strings must match the sheet's header texts exactly,
        /// because ImportRow looks cells up by those keys.
        /// </summary>
        public ImportTransaction()
        {
            #region Main Table

            // Main Table
            MainMappingList["建檔日期"] = "tran_date";
            // This column is also read back after a successful row to work out the prefix and
            // number of the transaction code.
            MainMappingList["公司單號"] = "tran_code";
            // Entries marked auto are resolved to IDs through CodeMappingList, not stored as text.
            MainMappingList["客戶"] = "tran_cus_auto_id"; //auto
            MainMappingList["船公司名稱"] = "tran_com_auto_id"; //auto
            MainMappingList["貨櫃號碼"] = "tran_tank_no";
            MainMappingList["呎碼"] = "tran_tank_size_auto_id"; //auto
            MainMappingList["船公司提單號"] = "tran_lading_no";
            MainMappingList["船到日期"] = "tran_lading_date";
            MainMappingList["船到狀態"] = "tran_lading_status"; //auto
            MainMappingList["提單毛重KG"] = "tran_lading_kg";
            MainMappingList["重櫃尾期"] = "tran_tank_heavy_lastday";
            MainMappingList["免費吉期"] = "tran_tank_free_days";
            MainMappingList["吉櫃尾期"] = "tran_tank_empty_lastday";
            MainMappingList["產地英文"] = "tran_org_auto_id"; //auto
            // Mapped to empty, so the generic loop does not store this cell.
            MainMappingList["產地中文"] = "";
            MainMappingList["衛生証號1"] = "tran_clean_no1";
            MainMappingList["衛生証號2"] = "tran_clean_no2";
            MainMappingList["衛生証號3"] = "tran_clean_no3";
            MainMappingList["客戶訂單號"] = "tran_customer_order";
            MainMappingList["備註"] = "tran_remark";
            MainMappingList["LICENCE"] = "tran_license";
            MainMappingList["附件文件"] = "tran_attachment";
            MainMappingList["PREMINE"] = "tran_premine";
            MainMappingList["海關櫃"] = "tran_custom_tank";
            MainMappingList["海關扣留編號"] = "tran_custom_no";
            MainMappingList["食環要求入倉"] = "tran_fehd_request";
            MainMappingList["入倉日期"] = "tran_fehd_date";
            MainMappingList["倉庫"] = "tran_factory_auto_id"; //auto
            MainMappingList["入倉編號"] = "tran_fehd_in_no";
            MainMappingList["總件數"] = "tran_qty";
            MainMappingList["總凈重"] = "tran_net_weight";
            MainMappingList["交單運輸"] = "tran_car_auto_id"; //auto
            MainMappingList["運輸電話"] = "";
            MainMappingList["交單運輸負責人"] = "";
            MainMappingList["運輸傳真"] = "";
            MainMappingList["交單日期"] = "tran_car_date";
            // Not stored through the loop. ImportCargo reads this header's raw text into the cargo
            // record's P.O. box field.
            MainMappingList["運輸信箱_公司,號碼,牌頭_"] = "";
            MainMappingList["船公司THC"] = "tran_com_thc";
            MainMappingList["船公司DOC"] = "tran_com_doc";
            MainMappingList["船公司OCEANFREIGHT"] = "tran_com_freight";
            MainMappingList["入口船名"] = "tran_import_ship";
            MainMappingList["水份"] = "tran_import_water";
            MainMappingList["入口公司代理"] = "tran_img_auto_id"; //auto
            MainMappingList["外國發貨公司L"] = "tran_exc_auto_id"; //auto
            MainMappingList["真正貨值"] = "tran_real_amount";
            MainMappingList["外國發貨公司香港代理"] = "tran_exg_auto_id"; //auto
            MainMappingList["收單人"] = "tran_rec_order";
            MainMappingList["收貨人"] = "tran_rec_stock";
            MainMappingList["給運輸的備註"] = "tran_car_remark";
            MainMappingList["交單方式"] = "tran_car_type_auto_id"; //auto
            MainMappingList["UDR"] = "tran_udr";
            MainMappingList["報關日期"] = "tran_clearance_date";
            MainMappingList["食環放貨日期"] = "tran_fehd_out_date";
            MainMappingList["出倉日期"] = "tran_out_date";
            MainMappingList["存倉到期日"] = "tran_in_date";
            MainMappingList["副本入証"] = "tran_copy_in_date";
            MainMappingList["取回副本入証"] = "tran_copy_out_date";
            MainMappingList["正本入証"] = "tran_original_in_date";
            MainMappingList["取回正本入証"] = "tran_original_out_date";
            MainMappingList["到船公司轉單"] = "tran_transfer_date";
            MainMappingList["正本櫃紙"] = "tran_original_tank_date";
            MainMappingList["訂單"] = "tran_order_no1";
            MainMappingList["訂單2"] = "tran_order_no2";
            MainMappingList["訂單3"] = "tran_order_no3";
            MainMappingList["貨到通知"] = "tran_order_ready";
            MainMappingList["藍証副件"] = "tran_blue_copy";
            MainMappingList["運輸簽收"] = "tran_car_sign";
            MainMappingList["運輸欠數"] = "tran_car_outstanding";
            MainMappingList["海關文件"] = "tran_custom_doc";
            MainMappingList["入倉文件"] = "tran_in_doc";
            MainMappingList["船公司收據"] = "tran_com_receipt";
            MainMappingList["單位總件數"] = "tran_unit_auto_id"; //auto
            MainMappingList["單位總重量"] = "tran_weight_auto_id"; //auto
            MainMappingList["提單狀態"] = "tran_lading_status_auto_id"; //auto
            MainMappingList["電放或收到提單日期"] = "tran_lading_status_date";
            MainMappingList["完成操作"] = "tran_done";
            MainMappingList["收到衛生証"] = "tran_rec_fehd_date";
            MainMappingList["大陸收單人"] = "tran_china_rec";
            MainMappingList["大陸貨主"] = "tran_china_owner";
            MainMappingList["放貨狀態"] = "tran_out_stock_status_auto_id"; //auto

            #endregion

            #region Item Table

            // Item Table
            ItemMappingList["公司單號子"] = "trand_tran_auto_id"; //auto
            ItemMappingList["貨品編號"] = "trand_pro_auto_id";
            ItemMappingList["貨品_中文_"] = "trand_pro_name";
            ItemMappingList["貨品_英文_"] = "trand_pro_name2";
            ItemMappingList["件數"] = "trand_qty";
            ItemMappingList["包裝"] = "trand_pack_auto_id"; //auto
            ItemMappingList["件重"] = "trand_weight";
            // The same header also exists in MainMappingList, which is allowed because the two
            // dictionaries are separate.
            ItemMappingList["總凈重"] = "trand_total_weight";
            ItemMappingList["單位_KG或LBS_"] = "trand_unit_auto_id"; //auto
            ItemMappingList["編號"] = "";
            ItemMappingList["新增"] = "trand_new";
            ItemMappingList["貨值US"] = "trand_amount";
            ItemMappingList["廠號"] = "trand_factory";

            #endregion

            #region Code Mapping List

            //  auto
            CodeMappingList["客戶"] = new CompanyCodeName { Type = CompanyType.Customer };
            // Each CodeName subclass filters its lookups and inserts by its Type, so the same name
            // under two company types gives two separate records.
            CodeMappingList["船公司名稱"] = new CompanyCodeName { Type = CompanyType.Shipping };
            CodeMappingList["交單運輸"] = new CompanyCodeName { Type = CompanyType.Cargo };
            CodeMappingList["入口公司代理"] = new CompanyCodeName { Type = CompanyType.Import };
            CodeMappingList["外國發貨公司L"] = new CompanyCodeName { Type = CompanyType.Export };
            CodeMappingList["外國發貨公司香港代理"] = new CompanyCodeName { Type = CompanyType.Agent };
            CodeMappingList["產地英文"] = new NamingCodeName { Type = NamingType.Origin };
            CodeMappingList["倉庫"] = new NamingCodeName { Type = NamingType.Stock };
            CodeMappingList["船到狀態"] = new ListingCodeName { Type = ListingType.LadingStatus };
            CodeMappingList["交單方式"] = new ListingCodeName { Type = ListingType.HandOverMethod };
            CodeMappingList["單位總件數"] = new ListingCodeName { Type = ListingType.UnitCount };
            CodeMappingList["單位總重量"] = new ListingCodeName { Type = ListingType.UnitWeight };
            CodeMappingList["提單狀態"] = new ListingCodeName { Type = ListingType.LadingDocStatus };
            CodeMappingList["放貨狀態"] = new ListingCodeName { Type = ListingType.ReleaseStock };
            CodeMappingList["呎碼"] = new ListingCodeName { Type = ListingType.TankSize };

            #endregion
        }

        /// <summary>
        /// Empty table holding only the ShippingTran schema. ImportRow reads its column types to
        /// decide how to convert each cell, so ImportStart must run before any ImportRow call.
        /// </summary>
        public DataTable MainDataTable = null;
        /// <summary>
        /// Every later row is inserted into empty tables, because the import replaces all existing
        /// transactions along with their cargo, details and payment rows.
        /// </summary>
        public override void ImportStart()
        {
            // Delete data
            bool retval = Common.DBController.ExecuteQuery("truncate table [ShippingTran]");
            // The results of these truncates are assigned but never checked, so a failed truncate
            // does not stop the import.
            retval = Common.DBController.ExecuteQuery("truncate table [ShippingTranCargo]");
            retval = Common.DBController.ExecuteQuery("truncate table [ShippingTranDetails]");
            retval = Common.DBController.ExecuteQuery("truncate table [ShippingTranPayment]");

            // The "where 1=0" filter returns no rows but still gives the column definitions and
            // their .NET types.
            MainDataTable = Common.DBController.Fill("select * from ShippingTran where 1=0");
        }

        /// <summary>
        /// For each company prefix seen, moves the stored counter to one past the highest imported
        /// number. For example, a largest suffix of "0012" for prefix ABCDEF parses to 12, so the
        /// counter is set to 13. A suffix that is not a plain integer is skipped.
        /// </summary>
        public override void ImportFinish()
        {
            // Only prefixes from rows that imported successfully and had codes of at least 10
            // characters are in this list.
            foreach (string _CompID in MaxTranCodeList.Keys)
            {
                string _Code = MaxTranCodeList[_CompID];
                int _Number = 0;

                if (int.TryParse(_Code, out _Number))
                {
                    Common.SetTranFieldCode("tran_code", _CompID, _Number + 1);
                }
            }
        }

        /// <summary>
        /// Parses pNumber as an integer, passes it to Common.SetProductCode, and returns the code
        /// that Common.GetProductCode then produces. It returns an empty string when pNumber is not
        /// an integer.
        /// </summary>
        public string SetCode(string pNumber)
        {
            string result = "";
            int _Number = 0;
            if (int.TryParse(pNumber, out _Number))
            {
                Common.SetProductCode(_Number);
                result = Common.GetProductCode(false, false);
            }
            return result;
        }
        /// <summary>
        /// Imports one sheet row in stages: insert a blank ShippingTran row, update it with the
        /// converted mapped cells, write three derived text columns, add the carrier record, and
        /// finally record the transaction code's number. A failure at the insert or the main update
        /// is reported through RaiseError, and the later stages are skipped.
        /// </summary>
        public override void ImportRow(ImportArgs pArgs)
        {            
            bool retval = false;
            long _AutoID = -1;
            // The helper supplies an insert command; after a successful Execute, its ResultAutoID
            // holds the new row's _auto_id, which every later statement targets.
            var _Info = Helper.GetShippingInsertSql();
            retval = Common.DBController.Execute(_Info);
            if (retval)
            {
                _AutoID = _Info.ResultAutoID;
            }

            // The row is updated only if the insert returned a positive ID. Otherwise the error
            // branch at the end reports the insert failure.
            if (_AutoID > 0)
            {
                var _FieldList = new List<string>();
                // Created with empty command text; the update text is set once every mapped column
                // has added its parameter.
                var _NewInfo = new SeasonWorkshopCore.Database.CommandInfo("", SeasonWorkshopCore.Database.CommandType.Insert, true);
                for (int i = 0; i < pArgs.Row.ColumnCount; i++)
                {
                    string _Value = "";

                    // FirstColumnIndexList maps a column index to its header text. Columns without
                    // a known header are ignored.
                    if (FirstColumnIndexList.ContainsKey(i))
                    {
                        string _Key = FirstColumnIndexList[i];
                        if (MainMappingList.ContainsKey(_Key))
                        {
                            string _FieldName = MainMappingList[_Key];
                            string _DisplayText = pArgs.Row[i].DisplayText;
                            // Parameters are named after the column index, such as "@5" for column
                            // 5, so every parameter name is unique within the one update.
                            string _ParamName = "@" + i.ToString();
                            
                            if (!string.IsNullOrEmpty(_FieldName))
                            {
                                // Each fragment looks like " [tran_code] = @1 ". The fragments are
                                // joined with commas into the SET clause.
                                _FieldList.Add(string.Format(" [{0}] = {1} ", _FieldName, _ParamName));

                                if (CodeMappingList.ContainsKey(_Key))
                                {
                                    // Looks up the cell text in its table and inserts a new record
                                    // when none matches, so importing can add new companies or
                                    // lookup entries. A blank cell gives -1, which is stored as
                                    // is.
                                    long _ValueID = CodeMappingList[_Key].GetAutoID(_DisplayText);
                                    _NewInfo.AddParameter(_ParamName, System.Data.DbType.Int64, _ValueID);
                                }
                                else
                                {
                                    // The conversion below depends on the .NET type of the target
                                    // column, read from the schema loaded in ImportStart.
                                    var _Column = MainDataTable.Columns[_FieldName];
                                    if (_Column.DataType == typeof(string))
                                    {
                                        _NewInfo.AddParameter(_ParamName, System.Data.DbType.String, _DisplayText);
                                    }
                                    else if (_Column.DataType == typeof(short) || _Column.DataType == typeof(int) || _Column.DataType == typeof(long))
                                    {
                                        long _LongValue = 0;
                                        // A TRUE or FALSE cell (any case) in an integer column is
                                        // stored as 1 or 0.
                                        if (string.Compare(_DisplayText, "TRUE", true) == 0 || string.Compare(_DisplayText, "FALSE", true) == 0)
                                        {
                                            if (string.Compare(_DisplayText, "TRUE", true) == 0)
                                                _NewInfo.AddParameter(_ParamName, System.Data.DbType.Int64, 1);
                                            else
                                                _NewInfo.AddParameter(_ParamName, System.Data.DbType.Int64, 0);
                                        }                                        
                                        else
                                        {
                                            // NumberStyles.Any with the current culture accepts
                                            // thousands separators, currency symbols and sign, so
                                            // "1,234" becomes 1234. Text that still fails to parse
                                            // is stored as 0 rather than rejected.
                                            if (long.TryParse(_DisplayText, System.Globalization.NumberStyles.Any, null, out _LongValue))
                                                _NewInfo.AddParameter(_ParamName, System.Data.DbType.Int64, _LongValue);
                                            else
                                                _NewInfo.AddParameter(_ParamName, System.Data.DbType.Int64, 0);
                                        }
                                    }
                                    else if (_Column.DataType == typeof(decimal))
                                    {
                                        decimal _DecimalValue = 0;
                                        // Parses with the same loose rules as the integer case;
                                        // unparsable text becomes 0.
                                        if (decimal.TryParse(_DisplayText, System.Globalization.NumberStyles.Any, null, out _DecimalValue))
                                            _NewInfo.AddParameter(_ParamName, System.Data.DbType.Decimal, _DecimalValue);
                                        else
                                            _NewInfo.AddParameter(_ParamName, System.Data.DbType.Decimal, 0);
                                    }
                                    else if (_Column.DataType == typeof(bool))
                                    {
                                        bool _BoolValue = false;
                                        // bool.TryParse accepts only "true" or "false" in any
                                        // case, so a cell such as "1" or "Y" is stored as false.
                                        if (bool.TryParse(_DisplayText, out _BoolValue))
                                            _NewInfo.AddParameter(_ParamName, System.Data.DbType.Boolean, _BoolValue);
                                        else
                                            _NewInfo.AddParameter(_ParamName, System.Data.DbType.Boolean, false);
                                    }
                                    else if (_Column.DataType == typeof(DateTime))
                                    {
                                        DateTime _DateValue;
                                        // When the cell holds a real date value, its date part is
                                        // used and any time is dropped.
                                        if (pArgs.Row[i].Value.IsDateTime)
                                        {

                                            _NewInfo.AddParameter(_ParamName, System.Data.DbType.DateTime, pArgs.Row[i].Value.DateTimeValue.Date);

                                        }
                                        else
                                        {
                                            // Text dates are parsed with the current culture and
                                            // keep any time part. Unparsable text is stored as
                                            // NULL, not as a default date.
                                            if (DateTime.TryParse(_DisplayText, out _DateValue))
                                                _NewInfo.AddParameter(_ParamName, System.Data.DbType.DateTime, _DateValue);
                                            else
                                                _NewInfo.AddParameter(_ParamName, System.Data.DbType.DateTime, System.DBNull.Value);
                                        }
                                    }
                                    else
                                    {
                                        // Column types not handled above are passed as their
                                        // display text.
                                        _NewInfo.AddParameter(_ParamName, System.Data.DbType.String, _DisplayText);
                                    }
                                    
                                }
                            }
                        }
                    }
                }

                // When no mapped column produced a field, no update runs, and retval stays true
                // from the insert, so the code tracking below still happens for this row.
                if (_FieldList.Count > 0)
                {
                    // Example of the result: "update ShippingTran set [tran_date] = @0 ,
                    // [tran_code] = @1 where _auto_id = 57".
                    _NewInfo.CommandText = string.Format("update ShippingTran set {0} where _auto_id = {1}", string.Join(" , ", _FieldList), _AutoID);
                    retval = Common.DBController.Execute(_NewInfo);
                    if (retval)
                    {
                        {// car_detail
                            // Stores the raw carrier cell text as well, since the mapped column
                            // only keeps the resolved company ID. This and the next two updates
                            // are looked up by header name, so the sheet is expected to contain
                            // those headers. Their results are not checked and do not affect
                            // retval.
                            string _SqlText = string.Format("update ShippingTran set tran_car_details2 = @1 where _auto_id = {0}", _AutoID);
                            var _TmpInfo = new SeasonWorkshopCore.Database.CommandInfo(_SqlText, SeasonWorkshopCore.Database.CommandType.Insert, false);
                            _TmpInfo.AddParameter("@1", System.Data.DbType.String, pArgs.Row[FirstColumnList["交單運輸"]].DisplayText);
                            bool _TmpRetVal = Common.DBController.Execute(_TmpInfo);
                        }

                        {// clean_text
                            List<string> _TmpList = new List<string>();
                            // Collects only the non-empty certificate numbers, so blank cells do
                            // not leave empty lines in the joined text.
                            if (!string.IsNullOrEmpty(pArgs.Row[FirstColumnList["衛生証號1"]].DisplayText))
                                _TmpList.Add(pArgs.Row[FirstColumnList["衛生証號1"]].DisplayText);
                            if (!string.IsNullOrEmpty(pArgs.Row[FirstColumnList["衛生証號2"]].DisplayText))
                                _TmpList.Add(pArgs.Row[FirstColumnList["衛生証號2"]].DisplayText);
                            if (!string.IsNullOrEmpty(pArgs.Row[FirstColumnList["衛生証號3"]].DisplayText))
                                _TmpList.Add(pArgs.Row[FirstColumnList["衛生証號3"]].DisplayText);
                            // When all three certificate cells are blank, tran_clean_text is not
                            // written.
                            if (_TmpList.Count > 0)
                            {
                                string _SqlText = string.Format("update ShippingTran set tran_clean_text = @1 where _auto_id = {0}", _AutoID);
                                var _TmpInfo = new SeasonWorkshopCore.Database.CommandInfo(_SqlText, SeasonWorkshopCore.Database.CommandType.Insert, false);
                                _TmpInfo.AddParameter("@1", System.Data.DbType.String, string.Join("\r\n", _TmpList));
                                bool _TmpRetVal = Common.DBController.Execute(_TmpInfo);
                            }
                        }

                        {// fehd_no_in
                            string _SqlText = string.Format("update ShippingTran set tran_fehd_in_no_text = @1 where _auto_id = {0}", _AutoID);
                            var _TmpInfo = new SeasonWorkshopCore.Database.CommandInfo(_SqlText, SeasonWorkshopCore.Database.CommandType.Insert, false);
                            // Puts each slash-separated entry on its own line, so "A1/B2" is
                            // stored as "A1", a line break, then "B2".
                            _TmpInfo.AddParameter("@1", System.Data.DbType.String, pArgs.Row[FirstColumnList["入倉編號"]].DisplayText.Replace("/", "\r\n"));
                            bool _TmpRetVal = Common.DBController.Execute(_TmpInfo);
                        }

                        // 交單運輸資料
                        ImportCargo(_AutoID, pArgs);
                    }
                    else
                    {
                        // Reports a failed update. The blank row inserted above stays in
                        // ShippingTran.
                        RaiseError(new ImportErrorArgs()
                        {
                            Error = string.Format("Error: {0}", _NewInfo.ErrorMessage),
                            Args = pArgs
                        });
                    }
                }
            }
            else
            {
                RaiseError(new ImportErrorArgs()
                {
                    Error = string.Format("Fail to insert! Error: {0}", _Info.ErrorMessage),
                    Args = pArgs
                });
            }

            // Set data
            if (retval)
            {
                // Runs only when the insert and, if there was one, the main update succeeded. A
                // code such as "ABCDEF0012" splits into the prefix "ABCDEF" and the number "0012".
                // Codes shorter than 10 characters are not tracked.
                string _Code = pArgs.Row[FirstColumnList["公司單號"]].DisplayText.Trim();
                string _CompName = "";
                string _Number = "";
                int _NumberValue = 0;
                if (!string.IsNullOrEmpty(_Code) && _Code.Length >= 10)
                {
                    _CompName = _Code.Substring(0, 6);
                    _Number = _Code.Substring(6);

                    if (!MaxTranCodeList.ContainsKey(_CompName))
                    {
                        MaxTranCodeList[_CompName] = "";
                    }
                    // The comparison is a case-insensitive text comparison, so suffixes of equal
                    // length order like numbers, while "9" counts as larger than "10".
                    if (string.Compare(MaxTranCodeList[_CompName], _Number, true) < 0)
                    {
                        MaxTranCodeList[_CompName] = _Number;
                    }
                }
            }
        }

        /// <summary>
        /// Adds one ShippingTranCargo row for a transaction whose carrier resolved to a positive
        /// company ID. Contact details come from the carrier's Company record, and remarks, dates,
        /// status IDs and the sign and outstanding fields come from the saved transaction row.
        /// </summary>
        public void ImportCargo(long pTranAutoID, ImportArgs pArgs)
        {
            // The left join keeps the transaction row even when no company matches, but the insert
            // below still requires a positive carrier ID.
            var _Table = Common.DBController.Fill(string.Format(@"select ShippingTran.* 
                                                                            , Cargo.comp_code, Cargo.comp_name, Cargo.comp_othername
                                                                            , Cargo.comp_main_contact, Cargo.comp_tel, Cargo.comp_tel2, Cargo.comp_fax, Cargo.comp_email
                                                                            from ShippingTran 
                                                                            left join Company Cargo on Cargo._auto_id = ShippingTran.tran_car_auto_id
                                                                            where ShippingTran._auto_id = {0}",
                                            pTranAutoID));
            if (_Table.Rows.Count > 0)
            {
                var _Row = _Table.Rows[0];
                // -1 is passed as the default, so a carrier ID that cannot be read counts as no
                // carrier and no cargo row is written.
                long _CarrierAutoID = System.Convert.ToInt64(memdb.main.GetValue(_Row, "tran_car_auto_id", -1));
                if (_CarrierAutoID > 0)
                {
                    string _OtherTel = _Row["comp_tel"].ToString();
                    string _OtherTel2 = _Row["comp_tel2"].ToString();
                    string _Fax = _Row["comp_fax"].ToString();
                    string _Email = _Row["comp_email"].ToString();
                    string _Contact = _Row["comp_main_contact"].ToString();
                    string _Remark = _Row["tran_car_remark"].ToString();
                    DateTime? _HandOverDate = null;
                    if (!_Row.IsNull("tran_car_date"))
                    {
                        _HandOverDate = Convert.ToDateTime(_Row["tran_car_date"]);
                    }
                    long _HandOverTypeAutoID = System.Convert.ToInt64(memdb.main.GetValue(_Row, "tran_car_type_auto_id", -1));
                    long _ReleaseAutoID = System.Convert.ToInt64(memdb.main.GetValue(_Row, "tran_out_stock_status_auto_id", -1));
                    string _HandOverText = "";
                    string _ReleaseText = "";
                    // The mailbox cell has no ShippingTran column, so it is read from the sheet
                    // row itself.
                    string _Pobox = pArgs.Row[FirstColumnList["運輸信箱_公司,號碼,牌頭_"]].DisplayText;
                    string _MainContact = _Row["tran_china_rec"].ToString();
                    string _MainOwner = _Row["tran_china_owner"].ToString();
                    string _Sign = _Row["tran_car_sign"].ToString();
                    string _CarOutstanding = _Row["tran_car_outstanding"].ToString();
                    // The hand-over and release text, sub-number and checked flag are always
                    // written as empty strings or 0 on import.
                    string _SubNo = "";
                    int _IsChecked = 0;
                    var _CommandText = @"INSERT INTO [ShippingTranCargo]
                                           ([tranc_tran_auto_id]
                                           ,[tranc_comp_auto_id]
                                           ,[tranc_index]
                                           ,[tranc_comp_tel]
                                           ,[tranc_comp_tel2]
                                           ,[tranc_comp_fax]
                                           ,[tranc_comp_email]
                                           ,[tranc_comp_main_contact]
                                           ,[tranc_remark]
	                                        ,[tranc_date]
	                                        ,[tranc_handover_auto_id]
	                                        ,[tranc_release_auto_id]
	                                        ,[tranc_pobox]
	                                        ,[tranc_main_contact]
	                                        ,[tranc_main_owner]
                                            ,[tranc_handover_auto_id_text]
                                            ,[tranc_release_auto_id_text]
                                            ,[tranc_car_sign]
                                            ,[tranc_car_outstanding]
                                            ,[tranc_subno]
                                            ,[tranc_is_checked]
                                            )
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
                                            ,@18
                                            ,@19
                                            ,@20
                                            ,@21
                                            )";
                    var _Info = new SeasonWorkshopCore.Database.CommandInfo(_CommandText, SeasonWorkshopCore.Database.CommandType.Insert, true);

                    // The first cargo row for a transaction gets index 1. Since ImportRow calls
                    // this once per new transaction ID, every imported transaction gets index 1.
                    if (!_AutoIDList.ContainsKey(pTranAutoID))
                    {
                        _AutoIDList[pTranAutoID] = 1;
                    }

                    _Info.AddParameter("@1", System.Data.DbType.Int64, pTranAutoID);
                    _Info.AddParameter("@2", System.Data.DbType.Int64, _CarrierAutoID);
                    // Post-increment passes the current index and then advances the counter, so a
                    // second call for the same transaction would pass 2.
                    _Info.AddParameter("@3", System.Data.DbType.Int32, _AutoIDList[pTranAutoID]++);
                    _Info.AddParameter("@4", System.Data.DbType.String, _OtherTel);
                    _Info.AddParameter("@5", System.Data.DbType.String, _OtherTel2);
                    _Info.AddParameter("@6", System.Data.DbType.String, _Fax);
                    _Info.AddParameter("@7", System.Data.DbType.String, _Email);
                    _Info.AddParameter("@8", System.Data.DbType.String, _Contact);
                    _Info.AddParameter("@9", System.Data.DbType.String, _Remark);
                    // A missing hand-over date is written as NULL rather than a default date.
                    if (_HandOverDate.HasValue)
                        _Info.AddParameter("@10", System.Data.DbType.DateTime, _HandOverDate.Value);
                    else
                        _Info.AddParameter("@10", System.Data.DbType.DateTime, System.DBNull.Value);
                    _Info.AddParameter("@11", System.Data.DbType.Int64, _HandOverTypeAutoID);
                    _Info.AddParameter("@12", System.Data.DbType.Int64, _ReleaseAutoID);
                    _Info.AddParameter("@13", System.Data.DbType.String, _Pobox);
                    _Info.AddParameter("@14", System.Data.DbType.String, _MainContact);
                    _Info.AddParameter("@15", System.Data.DbType.String, _MainOwner);
                    _Info.AddParameter("@16", System.Data.DbType.String, _HandOverText);
                    _Info.AddParameter("@17", System.Data.DbType.String, _ReleaseText);
                    _Info.AddParameter("@18", System.Data.DbType.String, _Sign);
                    _Info.AddParameter("@19", System.Data.DbType.String, _CarOutstanding);
                    _Info.AddParameter("@20", System.Data.DbType.String, _SubNo);
                    _Info.AddParameter("@21", System.Data.DbType.Int32, _IsChecked);
                    bool _RetVal = Common.DBController.Execute(_Info);
                    if (_RetVal)
                    {
                    }
                    else
                    {
                        // A cargo failure is reported, but the transaction row written by
                        // ImportRow is kept.
                        RaiseError(new ImportErrorArgs()
                        {
                            Error = string.Format("Cargo Fail to insert! Error: {0}", _Info.ErrorMessage),
                            Args = pArgs
                        });
                    }
                }
            }
        }

        #region CodeName
        /// <summary>
        /// Resolves names to Company records of one company type, matching on either the main or
        /// the other name.
        /// </summary>
        public class CompanyCodeName : CodeName
        {
            public CompanyType Type = CompanyType.Customer;

            public CompanyCodeName()
            {
                TableName = "Company";
                FieldList.Add("comp_name");
                FieldList.Add("comp_othername");
            }

            /// <summary>
            /// Adds the company-type filter only when the base class built a query. With a blank
            /// name there is no query, and GetAutoID returns -1.
            /// </summary>
            public override string GetSelectStatement(string pKey)
            {
                string result = base.GetSelectStatement(pKey);

                if (!string.IsNullOrEmpty(result))
                {
                    result += string.Format(" and comp_type = {0} ", (int)Type);
                }

                return result;
            }

            /// <summary>
            /// Inserts a minimal company with the name in both name columns, a code generated for
            /// its type, the database server's current date, and blank contact fields. Returns the
            /// new ID, or -1 if the insert fails.
            /// </summary>
            public override long InsertData(string pName)
            {
                long _AutoID = -1;
                string _CommandText = @"INSERT INTO [Company]
                                   ([comp_code]
                                   ,[comp_name]
                                   ,[comp_othername]
                                   ,[comp_main_contact]
                                   ,[comp_tel]
                                   ,[comp_email]
                                   ,[comp_address]
                                   ,[comp_remark]
                                   ,[comp_register]
                                   ,[comp_fax]
                                   ,[comp_tel2]
                                   ,[comp_others]
                                   ,[comp_contact_name]
                                   ,[comp_contact_tel]
                                   ,[comp_datetime]
                                   ,[comp_type]
                                    ,[comp_creditlimit_auto_id]
                                    ,[comp_address2]
                                    )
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
                                    ,@18
                                    )";
                var _Info = new SeasonWorkshopCore.Database.CommandInfo(
                                        _CommandText
                                        , SeasonWorkshopCore.Database.CommandType.Insert, true);
                // A new code is requested for each inserted company, so each new company gets a
                // code of its own type.
                string _Code = Common.GetCompanyCode(Type, false, false);
                _Info.AddParameter("@1", System.Data.DbType.String, _Code);
                _Info.AddParameter("@2", System.Data.DbType.String, pName);
                _Info.AddParameter("@3", System.Data.DbType.String, pName);
                _Info.AddParameter("@4", System.Data.DbType.String, "");
                _Info.AddParameter("@5", System.Data.DbType.String, "");
                _Info.AddParameter("@6", System.Data.DbType.String, "");
                _Info.AddParameter("@7", System.Data.DbType.String, "");
                _Info.AddParameter("@8", System.Data.DbType.String, "");
                _Info.AddParameter("@9", System.Data.DbType.String, "");
                _Info.AddParameter("@10", System.Data.DbType.String, "");
                _Info.AddParameter("@11", System.Data.DbType.String, "");
                _Info.AddParameter("@12", System.Data.DbType.String, "");
                _Info.AddParameter("@13", System.Data.DbType.String, "");
                _Info.AddParameter("@14", System.Data.DbType.String, "");
                _Info.AddParameter("@15", System.Data.DbType.DateTime, Common.DBController.GetSystemDateTime().Date);
                _Info.AddParameter("@16", System.Data.DbType.Int32, (int)Type);
                // -1 is written as the credit limit ID for new companies.
                _Info.AddParameter("@17", System.Data.DbType.Int64, -1);
                _Info.AddParameter("@18", System.Data.DbType.String, "");
                if (Common.DBController.Execute(_Info))
                {
                    _AutoID = _Info.ResultAutoID;
                }
                return _AutoID;
            }
        }

        /// <summary>
        /// Resolves names to Naming records of one naming type, such as origin or warehouse,
        /// matching on either name column.
        /// </summary>
        public class NamingCodeName : CodeName
        {
            public NamingType Type = NamingType.Origin;
            public NamingCodeName()
            {
                TableName = "Naming";
                FieldList.Add("nam_name");
                FieldList.Add("nam_othername");
            }

            public override string GetSelectStatement(string pKey)
            {
                string result = base.GetSelectStatement(pKey);

                if (!string.IsNullOrEmpty(result))
                {
                    result += string.Format(" and nam_type = {0} ", (int)Type);
                }

                return result;
            }
            /// <summary>
            /// Inserts a Naming record with an empty code and group -1, using the name for both
            /// name columns. Returns the new ID, or -1 on failure.
            /// </summary>
            public override long InsertData(string pName)
            {
                long _AutoID = -1;
                string _CommandText = @"INSERT INTO [Naming]
                               ([nam_code]
                               ,[nam_name]
                               ,[nam_othername]
                               ,[nam_type]
                                ,[nam_group_auto_id])
                            VALUES
                                (@1
                                ,@2
                                ,@3
                                ,@4
                                ,@5
                                )";
                var _Info = new SeasonWorkshopCore.Database.CommandInfo(
                                        _CommandText
                                        , SeasonWorkshopCore.Database.CommandType.Insert, true);
                _Info.AddParameter("@1", System.Data.DbType.String, "");
                _Info.AddParameter("@2", System.Data.DbType.String, pName);
                _Info.AddParameter("@3", System.Data.DbType.String, pName);
                _Info.AddParameter("@4", System.Data.DbType.Int32, (int)Type);
                _Info.AddParameter("@5", System.Data.DbType.Int64, -1);
                if (Common.DBController.Execute(_Info))
                {
                    _AutoID = _Info.ResultAutoID;
                }
                return _AutoID;
            }
        }

        /// <summary>
        /// Resolves names to Listings entries of one listing type, such as statuses, units and tank
        /// sizes.
        /// </summary>
        public class ListingCodeName : CodeName
        {
            public ListingType Type = ListingType.ProductGroup;
            public ListingCodeName()
            {
                TableName = "Listings";
                FieldList.Add("lst_name");
                FieldList.Add("lst_othername");
            }

            public override string GetSelectStatement(string pKey)
            {
                string result = base.GetSelectStatement(pKey);

                if (!string.IsNullOrEmpty(result))
                {
                    result += string.Format(" and lst_type = {0} ", (int)Type);
                }

                return result;
            }
            /// <summary>
            /// Inserts through Helper.AddListing with the name for both name arguments, 0 as the
            /// third argument and the listing type.
            /// </summary>
            public override long InsertData(string pName)
            {
                return Helper.AddListing(pName, pName, 0, (int)Type);
            }
        }

        /// <summary>
        /// Base class for the name-to-ID lookup. Subclasses set TableName and FieldList in their
        /// constructors and override the query and insert steps.
        /// </summary>
        public class CodeName
        {
            public long ResultAutoID = -1;
            public string SearchColumnName = "";
            public string TableName = "";
            public List<string> FieldList = new List<string>();
            /// <summary>
            /// Returns the _auto_id of the first row whose name fields match pName, inserting a
            /// record through InsertData when no row matches. It returns -1 when no query can be
            /// built, meaning an empty pName or no fields, and nothing is inserted in that case.
            /// </summary>
            public long GetAutoID(string pName)
            {
                long _AutoID = -1;

                var _CommandText = GetSelectStatement(pName);
                if (!string.IsNullOrEmpty(_CommandText))
                {
                    var _Table = Common.DBController.Fill(_CommandText);
                    if (_Table.Rows.Count > 0)
                    {
                        // With several matching rows, the first one returned by the query is used.
                        _AutoID = System.Convert.ToInt64(_Table.Rows[0]["_auto_id"]);
                    }
                    else
                    {
                        _AutoID = InsertData(pName);
                    }
                }

                return _AutoID;
            }
            /// <summary>
            /// Inserts nothing and returns -1, so a subclass that does not override this never
            /// creates records.
            /// </summary>
            public virtual long InsertData(string pName)
            {
                long _AutoID = -1;
                return _AutoID;
            }

            /// <summary>
            /// Builds a query that matches pName against any of the FieldList columns, using an
            /// N'...' literal and Common.ReplaceSqlQuote for each comparison. Returns an empty
            /// string when there are no fields or pName is empty, and subclasses check for that
            /// before adding their type filter.
            /// </summary>
            public virtual string GetSelectStatement(string pName)
            {
                string result = "";
                if (FieldList.Count > 0 && !string.IsNullOrEmpty(pName))
                {
                    var _List = FieldList.Select(_Item => string.Format(" {0} = N'{1}' ", Common.ReplaceSqlQuote(_Item, pName)));
                    // Combines the conditions with OR, and the parentheses added below keep a
                    // subclass's appended "and ..." filter applying to the whole match.
                    string _Statement = string.Join(" or ", _List.ToList());

                    result = string.Format(@"select * from [{0}] where ({1}) ", TableName, _Statement);
                }
                return result;
            }
        }

        #endregion
    }
}
