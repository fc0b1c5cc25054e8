/*
 * Imports products from a spreadsheet into the Product table. ImportStart deletes every existing
 * product row. ImportRow then takes one row at a time: it builds a product code from column A
 * through Common and inserts a parameterized record from columns B to E plus fixed values.
 * ImportFinish does nothing.
 */
using DevExpress.Spreadsheet;
using System.Data;

namespace rental.Master.Import {
    public class ImportProduct : ImportBase {
        public override void ImportStart() {
            // Every existing product is removed before any row is inserted, so the import replaces
            // the table's contents rather than merging with them.
            bool result = Common.DBController.ExecuteQuery("delete from [Product]");
        }
        public override void ImportFinish() { }
        /// <summary>
        /// Returns an empty code when the text is not an integer. For example, "abc" fails TryParse
        /// and yields "". Numeric text such as "12" is passed to Common.SetProductCode, and the
        /// code is then read back with GetProductCode.
        /// </summary>
        public string SetCode(string pNumber) {
            string result = "";
            int number = 0;
            if (int.TryParse(pNumber, out number)) {
                Common.SetProductCode(number);
                result = Common.GetProductCode(false, false);
            }
            return result;
        }
        public override void ImportRow(ImportBase.ImportArgs pArgs) {
            bool result = false;
            string pro_code = "";
            string pro_name = "";
            string pro_name2 = "";
            decimal pro_price;
            pro_price = 0;
            decimal pro_percent;
            pro_percent = 0;
            // Column A is read as display text, so the code comes from the text shown in the cell.
            pro_code = SetCode(pArgs.Row["A"].DisplayText);
            pro_name = pArgs.Row["B"].DisplayText;
            pro_name2 = pArgs.Row["C"].DisplayText;
            // Columns D and E are read as the cell's numeric value and converted from double to
            // decimal.
            pro_price = System.Convert.ToDecimal(pArgs.Row["D"].Value.NumericValue);
            pro_percent = System.Convert.ToDecimal(pArgs.Row["E"].Value.NumericValue);
            string strSQL = @"INSERT INTO [Product]
                               ([pro_code]
                               ,[pro_name]
                               ,[pro_remark]
                               ,[pro_price]
                               ,[pro_percent]
                               ,[pro_percent_type]
                               ,[pro_percent_min]
                               ,[pro_percent_max]
                               ,[pro_autorefresh]
                               ,[pro_enabled]
                                ,[pro_percent_times]
                                ,[pro_name2]
                                ,[pro_group_auto_id])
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
                                ,@13)";
            var cmd = new SeasonWorkshopCore.Database.CommandInfo(strSQL, SeasonWorkshopCore.Database.CommandType.Text, true);
            cmd.AddParameter("@1", DbType.String, pro_code);
            cmd.AddParameter("@2", DbType.String, pro_name);
            // The remark column is always stored as an empty string.
            cmd.AddParameter("@3", DbType.String, "");
            cmd.AddParameter("@4", DbType.Decimal, pro_price);
            cmd.AddParameter("@5", DbType.Decimal, pro_percent);
            // Parameters @6 through @11 and @13 always get these fixed values. Only @12 carries
            // spreadsheet data, from column C.
            cmd.AddParameter("@6", DbType.Int32, -1);
            cmd.AddParameter("@7", DbType.Decimal, 0);
            cmd.AddParameter("@8", DbType.Decimal, 0);
            cmd.AddParameter("@9", DbType.Int32, 0);
            cmd.AddParameter("@10", DbType.Int32, 1);
            cmd.AddParameter("@11", DbType.Decimal, 0);
            cmd.AddParameter("@12", DbType.String, pro_name2);
            cmd.AddParameter("@13", DbType.Int64, -1);
            result = Common.DBController.Execute(cmd);
        }
    }
}
