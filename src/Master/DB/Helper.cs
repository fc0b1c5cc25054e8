using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SeasonWorkshopCore.Database;
using CommandType = SeasonWorkshopCore.Database.CommandType;

namespace rental.Master.DB
{
    /// <summary>
    /// Shared reads and writes of the shipping tables: the ShippingMapping rows that define the
    /// shipping form, the blank ShippingTran insert, the field log, the transport status that the
    /// header takes from its cargo rows, and new Listings rows.
    /// </summary>
    public static class Helper
    {
        /// <summary>
        /// Every ShippingMapping row, read once. Set it to null after the mapping has been changed
        /// (MappingEditor), so the next read loads it again.
        /// </summary>
        public static DataTable MappingDataTable { get; set; }

        /// <summary>
        /// The integer columns of ShippingMapping. Callers unbox map_type as MappingType and call
        /// Convert.ToInt32 on the flags, so these are kept as Int32 and never null.
        /// </summary>
        private static readonly string[] _IntColumnList = new string[] {
            "map_type", "map_index", "map_column", "map_required", "map_newrow", "map_multiline", "map_grid",
            "map_check_duplicate", "map_readonly", "map_attach_next", "map_showeng", "map_search", "map_searchorder",
            "map_searchadvance", "map_browse", "map_batchupdate", "map_lettercase", "map_fixedwidth" };

        private static DataTable GetMappingDataTable()
        {
            if (MappingDataTable == null)
            {
                DataTable _DataTable = Common.DBController.Fill("select * from ShippingMapping order by map_group, map_index, _auto_id");
                DataTable _Result = _DataTable.Clone();
                foreach (string _Column in _IntColumnList)
                {
                    if (_Result.Columns.Contains(_Column)) _Result.Columns[_Column].DataType = typeof(int);
                }
                foreach (DataRow _Row in _DataTable.Rows)
                {
                    DataRow _NewRow = _Result.NewRow();
                    foreach (DataColumn _Column in _DataTable.Columns)
                    {
                        object _Value = _Row[_Column];
                        if (_Result.Columns[_Column.ColumnName].DataType == typeof(int))
                            _Value = _Value == DBNull.Value ? 0 : Convert.ToInt32(_Value);
                        _NewRow[_Column.ColumnName] = _Value;
                    }
                    _Result.Rows.Add(_NewRow);
                }
                _Result.AcceptChanges();
                MappingDataTable = _Result;
            }
            return MappingDataTable;
        }

        /// <summary>
        /// A copy of the mapping rows, so callers may add columns to it. An empty table name takes
        /// every row; rows with no table name belong to every table.
        /// </summary>
        private static DataTable GetMappingRows(string pTable, string pFilter, string pSort)
        {
            DataTable _DataTable = GetMappingDataTable();
            List<string> _FilterList = new List<string>();
            if (!string.IsNullOrEmpty(pTable) && _DataTable.Columns.Contains("map_table"))
            {
                _FilterList.Add(string.Format("(isnull(map_table,'') = '' or map_table = '{0}')", pTable.Replace("'", "''")));
            }
            if (!string.IsNullOrEmpty(pFilter)) _FilterList.Add(pFilter);

            DataView _DataView = new DataView(_DataTable);
            _DataView.RowFilter = string.Join(" and ", _FilterList.ToArray());
            _DataView.Sort = pSort;
            return _DataView.ToTable();
        }

        /// <summary>
        /// The mapping rows of one group in form order (map_index). With pAllGroups, or with no
        /// group given, the rows of every group.
        /// </summary>
        public static DataTable GetMappingColumn(string pTable, string pGroup = "", bool pAllGroups = false)
        {
            string _Filter = "";
            if (!pAllGroups && !string.IsNullOrEmpty(pGroup))
            {
                _Filter = string.Format("map_group = '{0}'", pGroup.Replace("'", "''"));
            }
            return GetMappingRows(pTable, _Filter, "map_group, map_index, _auto_id");
        }

        /// <summary>
        /// The fields ticked to show in the listing (map_browse = 1), in form order. An empty
        /// result tells the listing to show every field.
        /// </summary>
        public static DataTable GetMappingColumnByBrowse(string pTable)
        {
            return GetMappingRows(pTable, "map_browse = 1", "map_group, map_index, _auto_id");
        }

        /// <summary>
        /// The fields whose map_requirefield names the TrueFalse fields (comma list) that enable
        /// them.
        /// </summary>
        public static DataTable GetMappingColumnRequireField()
        {
            return GetMappingRows("", "isnull(map_requirefield,'') <> ''", "map_group, map_index, _auto_id");
        }

        /// <summary>
        /// Reads the extra tab pages from the setting mapping_groupsetting (edited in the mapping
        /// editor), one page a line:
        ///   group,caption,columns,left|down,enable fields (;-separated),grid name
        /// e.g. "group2,船期資料,3,left,tran_premine" or "group5,運輸,2,left,,{cargo}". Missing parts
        /// take the main panel's column count and layout. A {name} among the enable fields is the
        /// editor's example placeholder ({required_field}) or, when no grid name is given, the grid
        /// name. Empty lines and lines starting with # are skipped.
        /// </summary>
        public static void GetMappingGroup(int pColumnCount, bool pDownToLeft, Action<string, string, int, bool, string, string> pAddTab)
        {
            string _Setting = Common.GetSetting("mapping_groupsetting", "");
            string[] _LineList = _Setting.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string _Line in _LineList)
            {
                string _Text = _Line.Trim();
                if (string.IsNullOrEmpty(_Text) || _Text.StartsWith("#")) continue;

                string[] _PartList = _Text.Split(',').Select(_Item => _Item.Trim()).ToArray();
                string _Group = _PartList[0];
                if (string.IsNullOrEmpty(_Group)) continue;

                string _Caption = _PartList.Length > 1 && !string.IsNullOrEmpty(_PartList[1]) ? _PartList[1] : _Group;

                int _ColumnCount = pColumnCount;
                if (_PartList.Length > 2 && !int.TryParse(_PartList[2], out _ColumnCount)) _ColumnCount = pColumnCount;
                if (_ColumnCount <= 0) _ColumnCount = pColumnCount;

                bool _DownToLeft = pDownToLeft;
                if (_PartList.Length > 3)
                {
                    if (string.Compare(_PartList[3], "down", true) == 0) _DownToLeft = true;
                    else if (string.Compare(_PartList[3], "left", true) == 0) _DownToLeft = false;
                }

                string _GridName = _PartList.Length > 5 ? _PartList[5] : "";
                List<string> _EnableList = new List<string>();
                if (_PartList.Length > 4)
                {
                    foreach (string _Item in _PartList[4].Split(';'))
                    {
                        string _Field = _Item.Trim();
                        if (string.IsNullOrEmpty(_Field)) continue;
                        if (_Field.StartsWith("{") && _Field.EndsWith("}"))
                        {
                            if (string.IsNullOrEmpty(_GridName) && string.Compare(_Field, "{required_field}", true) != 0) _GridName = _Field;
                            continue;
                        }
                        _EnableList.Add(_Field);
                    }
                }

                pAddTab(_Group, _Caption, _ColumnCount, _DownToLeft, string.Join(";", _EnableList.ToArray()), _GridName);
            }
        }

        /// <summary>
        /// The insert of a blank shipment dated today. The caller executes it and reads ResultAutoID,
        /// then writes the fields with an update.
        /// </summary>
        public static CommandInfo GetShippingInsertSql()
        {
            string _Sql = @"INSERT INTO [ShippingTran]
                                   ([tran_date]
                                   ,[tran_code]
                                   ,[tran_remark]
                                   ,[tran_done]
                                   ,[tran_payment_done])
                             VALUES
                                   (@1
                                   ,@2
                                   ,@3
                                   ,@4
                                   ,@5)";
            CommandInfo _Info = new CommandInfo(_Sql, CommandType.Text, true);
            _Info.AddParameter("@1", DbType.DateTime, Common.DBController.GetSystemDateTime().Date);
            _Info.AddParameter("@2", DbType.String, "");
            _Info.AddParameter("@3", DbType.String, "");
            _Info.AddParameter("@4", DbType.Int32, 0);
            _Info.AddParameter("@5", DbType.Int32, 0);
            return _Info;
        }

        /// <summary>
        /// Records one changed field of a shipment, by the signed-in user.
        /// </summary>
        public static bool AddShippingFieldLog(long pTranAutoID, string pField, string pCaption, string pOldValue, string pNewValue, DateTime pDateTime)
        {
            string _Sql = @"INSERT INTO [ShippingFieldLog]
                                   ([slog_tran_auto_id]
                                   ,[slog_usr_auto_id]
                                   ,[slog_field]
                                   ,[slog_field_caption]
                                   ,[slog_old_value]
                                   ,[slog_new_value]
                                   ,[slog_datetime])
                             VALUES
                                   (@1
                                   ,@2
                                   ,@3
                                   ,@4
                                   ,@5
                                   ,@6
                                   ,@7)";
            CommandInfo _Info = new CommandInfo(_Sql, CommandType.Text, true);
            _Info.AddParameter("@1", DbType.Int64, pTranAutoID);
            _Info.AddParameter("@2", DbType.Int64, Common.LoginUser == null ? -1 : Common.LoginUser.ID);
            _Info.AddParameter("@3", DbType.String, pField ?? "");
            _Info.AddParameter("@4", DbType.String, pCaption ?? "");
            _Info.AddParameter("@5", DbType.String, pOldValue ?? "");
            _Info.AddParameter("@6", DbType.String, pNewValue ?? "");
            _Info.AddParameter("@7", DbType.DateTime, pDateTime);
            return Common.DBController.Execute(_Info);
        }

        /// <summary>
        /// Sets the transport and release fields of the shipment header from its cargo rows: the
        /// first ticked row by tranc_index (the first row when none is ticked) gives the transport
        /// company, date, handover method, P.O. box, release status, mainland receiver and owner,
        /// files and remark; the company lists of all rows give tran_car_details/2. A shipment with
        /// no cargo rows is left as it is. -1 updates every shipment.
        /// </summary>
        public static bool UpdateCargoStatus(long pTranAutoID)
        {
            List<long> _List = new List<long>();
            if (pTranAutoID == -1)
            {
                DataTable _DataTable = Common.DBController.Fill("select distinct tranc_tran_auto_id from ShippingTranCargo");
                foreach (DataRow _Row in _DataTable.Rows)
                {
                    if (_Row["tranc_tran_auto_id"] != DBNull.Value) _List.Add(Convert.ToInt64(_Row["tranc_tran_auto_id"]));
                }
            }
            else
            {
                _List.Add(pTranAutoID);
            }
            return UpdateCargoStatus(_List);
        }

        public static bool UpdateCargoStatus(List<long> pTranAutoIDList)
        {
            bool _Result = true;
            if (pTranAutoIDList == null || pTranAutoIDList.Count <= 0) return _Result;

            string _Sql = string.Format(@"select ShippingTranCargo.*, Company.comp_name, Company.comp_othername
                                            from ShippingTranCargo
                                            left join Company on Company._auto_id = ShippingTranCargo.tranc_comp_auto_id
                                            where ShippingTranCargo.tranc_tran_auto_id in ({0})
                                            order by ShippingTranCargo.tranc_tran_auto_id, ShippingTranCargo.tranc_index, ShippingTranCargo._auto_id",
                                            string.Join(",", pTranAutoIDList.Distinct().ToArray()));
            DataTable _CargoTable = Common.DBController.Fill(_Sql);

            string _Update = @"update ShippingTran
                                    set tran_car_auto_id = @1
                                        ,tran_car_date = @2
                                        ,tran_car_type_auto_id = @3
                                        ,tran_car_type_auto_id_text = @4
                                        ,tran_car_pobox = @5
                                        ,tran_out_stock_status_auto_id = @6
                                        ,tran_out_stock_status_auto_id_text = @7
                                        ,tran_china_rec = @8
                                        ,tran_china_owner = @9
                                        ,tran_car_sign = @10
                                        ,tran_car_outstanding = @11
                                        ,tran_car_remark = @12
                                        ,tran_car_details = @13
                                        ,tran_car_details2 = @14
                                    where _auto_id = @0";

            foreach (long _TranAutoID in pTranAutoIDList.Distinct())
            {
                List<DataRow> _RowList = _CargoTable.Rows.Cast<DataRow>()
                    .Where(_Row => Convert.ToInt64(_Row["tranc_tran_auto_id"]) == _TranAutoID).ToList();
                if (_RowList.Count <= 0) continue;

                DataRow _Main = _RowList.FirstOrDefault(_Row => Convert.ToInt32(memdb.main.GetValue(_Row, "tranc_is_checked", 0)) == 1);
                if (_Main == null) _Main = _RowList[0];

                CommandInfo _Info = new CommandInfo(_Update, CommandType.Text, false);
                _Info.AddParameter("@0", DbType.Int64, _TranAutoID);
                _Info.AddParameter("@1", DbType.Int64, Convert.ToInt64(memdb.main.GetValue(_Main, "tranc_comp_auto_id", -1)));
                _Info.AddParameter("@2", DbType.DateTime, _Main["tranc_date"]);
                _Info.AddParameter("@3", DbType.Int64, Convert.ToInt64(memdb.main.GetValue(_Main, "tranc_handover_auto_id", -1)));
                _Info.AddParameter("@4", DbType.String, _Main["tranc_handover_auto_id_text"].ToString());
                _Info.AddParameter("@5", DbType.String, _Main["tranc_pobox"].ToString());
                _Info.AddParameter("@6", DbType.Int64, Convert.ToInt64(memdb.main.GetValue(_Main, "tranc_release_auto_id", -1)));
                _Info.AddParameter("@7", DbType.String, _Main["tranc_release_auto_id_text"].ToString());
                _Info.AddParameter("@8", DbType.String, _Main["tranc_main_contact"].ToString());
                _Info.AddParameter("@9", DbType.String, _Main["tranc_main_owner"].ToString());
                _Info.AddParameter("@10", DbType.String, _Main["tranc_car_sign"].ToString());
                _Info.AddParameter("@11", DbType.String, _Main["tranc_car_outstanding"].ToString());
                _Info.AddParameter("@12", DbType.String, _Main["tranc_remark"].ToString());
                _Info.AddParameter("@13", DbType.String, string.Join("\r\n", _RowList.Select(_Row => _Row["comp_name"].ToString()).ToArray()));
                _Info.AddParameter("@14", DbType.String, string.Join("\r\n", _RowList.Select(_Row => _Row["comp_othername"].ToString()).ToArray()));

                if (!Common.DBController.Execute(_Info)) _Result = false;
            }
            return _Result;
        }

        /// <summary>
        /// Adds a Listings row of the given ListingType and returns its id (-1 when the insert fails).
        /// </summary>
        public static long AddListing(string pName, string pOtherName, int pIndex, int pType)
        {
            string _Sql = @"INSERT INTO [Listings]
                                   ([lst_type]
                                   ,[lst_index]
                                   ,[lst_name]
                                   ,[lst_othername])
                             VALUES
                                   (@1
                                   ,@2
                                   ,@3
                                   ,@4)";
            CommandInfo _Info = new CommandInfo(_Sql, CommandType.Text, true);
            _Info.AddParameter("@1", DbType.Int32, pType);
            _Info.AddParameter("@2", DbType.Int32, pIndex);
            _Info.AddParameter("@3", DbType.String, pName ?? "");
            _Info.AddParameter("@4", DbType.String, pOtherName ?? "");
            if (Common.DBController.Execute(_Info)) return _Info.ResultAutoID;
            return -1;
        }
    }
}
