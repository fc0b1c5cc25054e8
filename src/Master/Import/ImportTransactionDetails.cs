/*
 * Loads source rows, whose cells are addressed by column letters A to M, into the
 * ShippingTranDetails table. ImportStart must run before any ImportRow: it empties the target and
 * caches ShippingTran, Product and Listings in DataViews sorted on the code column that each
 * lookup searches. ImportRow turns the row's transaction and product codes into their _auto_id
 * values, numbers lines per transaction through _IndexList, and inserts one record with sixteen
 * positional parameters. Rows whose codes cannot be found, and inserts that fail, are reported
 * through RaiseError instead.
 */
using SeasonWorkshopCore.Database;
using SeasonWorkshopCore.General;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace rental.Master.Import {
    public class ImportTransactionDetails : ImportBase {
        public DataTable _MasterDataTable = null;
        public DataView _MasterDataView = null;
        public DataTable _ProductDataTable = null;
        public DataView _ProductDataView = null;
        public DataTable _ListingDataTable = null;
        public DataView _ListingDataView = null;

        /// <summary>
        /// Holds the next line number for each transaction _auto_id; ImportRow fills it lazily and
        /// it is kept across all rows, so the lines of one transaction get 1, 2, 3 in the order
        /// they arrive.
        /// </summary>
        public Dictionary<long, int> _IndexList = new Dictionary<long, int>();

        /// <summary>
        /// Find searches the tran_code sort key set in ImportStart and returns -1 when no row
        /// matches, in which case the result stays -1.
        /// </summary>
        public long FindTranCode(string pCode) {
            long _Result = -1;
            int index = _MasterDataView.Find(pCode);
            if (index >= 0) {
                _Result = Convert.ToInt64(_MasterDataView[index]["_auto_id"]);
            }
            return _Result;
        }

        /// <summary>
        /// Returns the product's _auto_id and writes its pro_percent into pWeightPrice; when the
        /// code is not found, the result is -1 and pWeightPrice keeps the caller's value.
        /// </summary>
        public long FindProductCode(string pCode, ref decimal pWeightPrice) {
            long _Result = -1;
            int index = _ProductDataView.Find(pCode);
            if (index >= 0) {
                _Result = Convert.ToInt64(_ProductDataView[index]["_auto_id"]);
                pWeightPrice = Convert.ToDecimal(_ProductDataView[index]["pro_percent"]);
            }
            return _Result;
        }

        public long FindListing(string pCode, ListingType pType) {
            // The filter is replaced on every call, so Find only sees listings of the requested
            // type; the search key is lst_name, from the Sort set in ImportStart.
            _ListingDataView.RowFilter = string.Format("lst_type = {0}", (int)pType);
            long _Result = -1;
            int index = _ListingDataView.Find(pCode);
            if (index >= 0) {
                _Result = Convert.ToInt64(_ListingDataView[index]["_auto_id"]);
            }
            return _Result;
        }

        /// <summary>
        /// Parses with the current culture and falls back to pDefault on any failure; with a period
        /// as the decimal separator, "12.5" gives 12.5, and an empty cell gives 0.
        /// </summary>
        public decimal GetNumber(string pNumber, decimal pDefault = 0) {            
            decimal _Number = 0;
            if (decimal.TryParse(pNumber, out _Number)) return _Number;
            return pDefault;
        }

        public override void ImportStart() {
            // The target table is emptied before any row is imported, so each run replaces all
            // existing detail lines.
            var success = Common.DBController.ExecuteQuery("truncate table [ShippingTranDetails]");

            _MasterDataTable = Common.DBController.Fill("select * from ShippingTran");
            _MasterDataView = new DataView(_MasterDataTable);
            _MasterDataView.Sort = "tran_code";
            
            _ProductDataTable = Common.DBController.Fill("select * from Product");
            _ProductDataView = new DataView(_ProductDataTable);
            _ProductDataView.Sort = "pro_code";

            _ListingDataTable = Common.DBController.Fill("select * from Listings");
            _ListingDataView = new DataView(_ListingDataTable);
            _ListingDataView.Sort = "lst_name";
        }

        public override void ImportFinish() {
        }

        public override void ImportRow(ImportArgs pArgs) {
            bool success = false;

            string query = @"INSERT INTO [ShippingTranDetails]
                                               ([trand_tran_auto_id]
                                               ,[trand_index]
                                               ,[trand_pro_auto_id]
                                               ,[trand_pro_name]
                                               ,[trand_pro_name2]
                                               ,[trand_qty]
                                               ,[trand_weight]
                                               ,[trand_total_weight]
                                               ,[trand_amount]
                                               ,[trand_unit_auto_id]
                                               ,[trand_weight_auto_id]
                                               ,[trand_new]
                                               ,[trand_factory_auto_id]
                                                ,[trand_subno]
                                                ,[trand_weight_text]
                                                ,[trand_factory]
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
                                                )";
            string code = pArgs.Row["A"].DisplayText;
            long _TranID = FindTranCode(code);

            // Product codes are left-padded with zeros to five characters before the lookup, so 42
            // becomes 00042; longer codes are unchanged.
            string proCode = pArgs.Row["B"].DisplayText.PadLeft(5, '0');
            
            string name = pArgs.Row["C"].DisplayText;
            string name2 = pArgs.Row["D"].DisplayText;
            decimal _WeightPrice = 0;
            long _ProductID = FindProductCode(proCode, ref _WeightPrice);
            // A transaction id of 0 is accepted, but a product id must be positive; if either
            // lookup fails, the row goes to the error branch.
            if (_TranID > -1 && _ProductID > 0) {
                if (!_IndexList.ContainsKey(_TranID)) {
                    _IndexList[_TranID] = 1;    //起始陣列
                }

                decimal qty = GetNumber(pArgs.Row["E"].DisplayText);
                // The unit and weight-unit results are stored as returned, so an unknown listing
                // name is written as -1.
                long unit = FindListing(pArgs.Row["F"].DisplayText, ListingType.UnitCount);
                string barcode = pArgs.Row["G"].DisplayText;
                decimal weight = GetNumber(pArgs.Row["H"].DisplayText);
                long weight_unit = FindListing(pArgs.Row["I"].DisplayText, ListingType.UnitWeight);
                // Column K counts as new only for TRUE in any letter case; any other text gives 0.
                int _IsNew = string.Compare(pArgs.Row["K"].DisplayText, "TRUE", true) == 0 ? 1 : 0;
                string _Factory = pArgs.Row["M"].DisplayText;
                long _FactoryID = -1;
                
                decimal total_weight = GetNumber(pArgs.Row["L"].DisplayText);
                // The amount is the product's pro_percent found above, not a value from the row.
                decimal amount = _WeightPrice;

                string _SubNo = "";

                CommandInfo _Info = new CommandInfo(query, SeasonWorkshopCore.Database.CommandType.Query, true);
                _Info.AddParameter("@1", DbType.Int64, _TranID);
                // The post-increment stores the current line number and advances the counter for
                // the next line of the same transaction.
                _Info.AddParameter("@2", DbType.Int32, _IndexList[_TranID]++);
                _Info.AddParameter("@3", DbType.Int64, _ProductID);
                _Info.AddParameter("@4", DbType.String, name);
                _Info.AddParameter("@5", DbType.String, name2);
                _Info.AddParameter("@6", DbType.Decimal, qty);
                _Info.AddParameter("@7", DbType.Decimal, weight);
                _Info.AddParameter("@8", DbType.Decimal, total_weight);
                _Info.AddParameter("@9", DbType.Decimal, amount);
                _Info.AddParameter("@10", DbType.Int64, unit);
                _Info.AddParameter("@11", DbType.Int64, weight_unit);
                _Info.AddParameter("@12", DbType.Int32, _IsNew);
                _Info.AddParameter("@13", DbType.Int64, _FactoryID);
                _Info.AddParameter("@14", DbType.String, _SubNo);
                _Info.AddParameter("@15", DbType.String, barcode);
                _Info.AddParameter("@16", DbType.String, _Factory);

                success = Common.DBController.Execute(_Info);
                if (!success) {
                    RaiseError(new ImportErrorArgs() {
                        Error = string.Format("Error: {0}", _Info.ErrorMessage),
                        Args = pArgs
                    });
                }
            } else {
                RaiseError(new ImportErrorArgs() {
                    Error = string.Format("No Tran Code: {0} or Product Code: {1}", code, proCode),
                    Args = pArgs
                });
            }
        }
    }
}
