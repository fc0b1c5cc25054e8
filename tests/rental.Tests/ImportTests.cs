/*
 * Runs the spreadsheet importers and the database converter against a new test database in each
 * test. MakeSheet writes the given rows into a temporary .xlsx file, and an importer's LoadExcel
 * reads it back with true as its second argument. The tests then read the resulting tables through
 * the controller that TestDatabase.Create returns, and count the errors raised through
 * ImportErrorEvent. The converter test instead builds the single database file with
 * Program.CreateDatabase and checks what ImportDataTable copies into the main test database,
 * deleting that file before and after.
 */
using System;
using System.Data;
using System.IO;
using NPOI.XSSF.UserModel;
using rental.Master.Import;
using Xunit;

namespace rental.Tests
{
    public class ImportTests
    {
        /// <summary>
        /// Builds a one-sheet workbook where row r, cell c holds pRows[r][c]. Doubles become
        /// numeric cells and any other value is written as its ToString text, so a test picks the
        /// cell type by passing 12.0 rather than "12". The file gets a new GUID name in the temp
        /// folder, its path is returned, and nothing here deletes it.
        /// </summary>
        private static string MakeSheet(params object[][] pRows)
        {
            string _File = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xlsx");
            XSSFWorkbook _Book = new XSSFWorkbook();
            var _Sheet = _Book.CreateSheet("Sheet1");
            for (int r = 0; r < pRows.Length; r++)
            {
                var _Row = _Sheet.CreateRow(r);
                for (int c = 0; c < pRows[r].Length; c++)
                {
                    if (pRows[r][c] is double) _Row.CreateCell(c).SetCellValue((double)pRows[r][c]);
                    else _Row.CreateCell(c).SetCellValue(pRows[r][c].ToString());
                }
            }
            // The using block closes the stream before the path is returned, so the workbook is
            // fully written when the importer opens it.
            using (FileStream _Stream = File.Create(_File)) _Book.Write(_Stream);
            return _File;
        }

        [Fact]
        public void ProductSheetReplacesTheProductsAndABadCodeIsLeftBlank()
        {
            var _Controller = TestDatabase.Create();
            // The product OLD exists before the import; the count of two rows afterwards shows
            // that LoadExcel with true removed it rather than adding to it.
            TestDatabase.Insert("insert into Product (pro_code, pro_name) values ('OLD', 'Old')");
            // A header row, then two products. The text code "12" is stored padded to five digits
            // as 00012, while "x" is not a number and is stored as an empty code without raising
            // ImportErrorEvent.
            string _File = MakeSheet(new object[] { "編號", "名稱", "英文名稱", "價錢", "百分比" },
                new object[] { "12", "白米", "Rice", 15.5, 2.0 },
                new object[] { "x", "麵粉", "Flour", 8.0, 0.0 });
            int _Errors = 0;
            ImportProduct _Import = new ImportProduct();
            _Import.ImportErrorEvent += (s, e) => _Errors++;
            _Import.LoadExcel(_File, true);
            DataTable _Table = _Controller.Fill("select * from Product order by _auto_id");
            Assert.Equal(0, _Errors);
            Assert.Equal(2, _Table.Rows.Count);
            Assert.Equal("00012", _Table.Rows[0]["pro_code"]);
            // The numeric cell 15.5 reads back from the price column as the decimal 15.5.
            Assert.Equal(15.5m, Convert.ToDecimal(_Table.Rows[0]["pro_price"]));
            Assert.Equal("Flour", _Table.Rows[1]["pro_name2"]);
            Assert.Equal("", _Table.Rows[1]["pro_code"]);
            // With 00012 as the highest code, GetProductCode(true) yields 00013, so generated
            // codes continue after the imported ones.
            Assert.Equal("00013", Common.GetProductCode(true));
        }

        [Fact]
        public void ShipmentSheetRowMapsFieldsCodesAndItsCargoRow()
        {
            var _Controller = TestDatabase.Create();
            // Eleven headers, then one data row. Its total count is the numeric cell 12.0, its
            // done column is the text TRUE, and of its three numbered 衛生証號 cells the middle one is
            // empty.
            string _File = MakeSheet(new object[] { "公司單號", "客戶", "貨櫃號碼", "總件數", "交單運輸", "運輸信箱(公司,號碼,牌頭)", "入倉編號", "衛生証號1", "衛生証號2", "衛生証號3", "完成操作" },
                new object[] { "TR24050012", "Acme Foods", "TANK-9", 12.0, "Swift Trucks", "PO 88", "A1/A2", "H1", "", "H3", "TRUE" });
            var _Errors = new System.Collections.Generic.List<string>();
            ImportTransaction _Import = new ImportTransaction();
            _Import.ImportErrorEvent += (s, e) => _Errors.Add(e.Error);
            _Import.LoadExcel(_File, true);
            Assert.Empty(_Errors);
            DataRow _Tran = _Controller.Fill("select * from ShippingTran").Rows[0];
            Assert.Equal("TANK-9", _Tran["tran_tank_no"]);
            Assert.Equal(12m, Convert.ToDecimal(_Tran["tran_qty"]));
            // The text TRUE is stored as 1.
            Assert.Equal(1, Convert.ToInt32(_Tran["tran_done"]));
            // The empty certificate is dropped and the others are joined with CRLF: H1, "", H3
            // become H1\r\nH3. The 入倉編號 cell A1/A2 is split at the slash and joined the same way.
            Assert.Equal("H1\r\nH3", _Tran["tran_clean_text"]);
            Assert.Equal("A1\r\nA2", _Tran["tran_fehd_in_no_text"]);
            // The customer named in the sheet is stored as a Company row whose comp_type is
            // Customer, and the shipment refers to it by _auto_id.
            long _Customer = Convert.ToInt64(_Tran["tran_cus_auto_id"]);
            Assert.Equal((int)CompanyType.Customer, _Controller.ExecuteScalar<int>("select comp_type from Company where _auto_id = " + _Customer));
            // One cargo row is made for the shipment. It carries the same transport company as
            // tran_car_auto_id and the PO box from the 運輸信箱 cell.
            DataRow _Cargo = _Controller.Fill("select * from ShippingTranCargo").Rows[0];
            Assert.Equal(Convert.ToInt64(_Tran["_auto_id"]), Convert.ToInt64(_Cargo["tranc_tran_auto_id"]));
            Assert.Equal(Convert.ToInt64(_Tran["tran_car_auto_id"]), Convert.ToInt64(_Cargo["tranc_comp_auto_id"]));
            Assert.Equal("PO 88", _Cargo["tranc_pobox"]);
            // The sheet's code TR24050012 is kept as given, and the next code for prefix TR2405
            // with a four-digit pattern is TR24050013, so numbering continues after imported
            // codes.
            Assert.Equal("TR24050013", Common.GetTranFieldCode("tran_code", "TR2405", "0000", true));
        }

        [Fact]
        public void GoodsRowFillsEachColumnFromItsSheetColumn()
        {
            var _Controller = TestDatabase.Create();
            // The shipment S100 and product 00012 exist beforehand. The sheet's 公司單號 S100 finds
            // the shipment, and the numeric code 12.0 is expected to match product 00012.
            long _Tran = TestDatabase.Insert("insert into ShippingTran (tran_code) values ('S100')");
            TestDatabase.Insert("insert into Product (pro_code, pro_name, pro_percent) values ('00012', '白米', 2)");
            // Thirteen columns, including one with an empty header between 重量單位 and 新. Each value
            // sits under its own header, so a column mix-up shows as a wrong field.
            string _File = MakeSheet(new object[] { "公司單號", "編號", "名稱", "英文名稱", "件數", "單位", "條碼", "件重", "重量單位", "", "新", "總凈重", "廠" },
                new object[] { "S100", 12.0, "白米", "Rice", 10.0, "包", "BC1", 25.0, "KG", "", "TRUE", 250.0, "F1" });
            new ImportTransactionDetails().LoadExcel(_File, true);
            DataRow _Row = _Controller.Fill("select * from ShippingTranDetails").Rows[0];
            Assert.Equal(_Tran, Convert.ToInt64(_Row["trand_tran_auto_id"]));
            Assert.Equal(10m, Convert.ToDecimal(_Row["trand_qty"]));
            Assert.Equal(25m, Convert.ToDecimal(_Row["trand_weight"]));
            Assert.Equal(250m, Convert.ToDecimal(_Row["trand_total_weight"]));
            // No sheet cell holds 2; trand_amount comes from the product's pro_percent of 2.
            Assert.Equal(2m, Convert.ToDecimal(_Row["trand_amount"]));
            Assert.Equal(1, Convert.ToInt32(_Row["trand_new"]));
            Assert.Equal("F1", _Row["trand_factory"]);
        }

        [Fact]
        public void ConverterCopiesTheSingleDatabaseIntoTheMainOne()
        {
            // The single database is the file beside the running program (tests run in the test host's domain).
            SeasonWorkshopCore.Database.DatabaseInfo _Single = Common.GetSingleDatabaseInfo();
            // A leftover file is removed first so that CreateDatabase builds it from scratch. The
            // finally block removes it again even when an assertion fails.
            if (File.Exists(_Single.Server)) File.Delete(_Single.Server);
            try
            {
                // CreateDatabase builds the schema in the single file, so Product exists there for
                // the insert below.
                Program.CreateDatabase(_Single);
                var _Source = new SeasonWorkshopCore.Database.DBController();
                _Source.Init(_Single);
                _Source.ExecuteQuery("insert into Product (pro_code, pro_name, pro_price) values ('00005', 'Tea', 3.5)");
                // A table with a double column.
                _Source.ExecuteQuery("create table Gauge (_auto_id integer primary key autoincrement, gau_value real)");
                _Source.ExecuteQuery("insert into Gauge (gau_value) values (2.5)");
                // The main test database gets the same Gauge table and two products that the copy
                // is expected to discard.
                var _Target = TestDatabase.Create();
                _Target.ExecuteQuery("create table Gauge (_auto_id integer primary key autoincrement, gau_value real)");
                _Target.ExecuteQuery("insert into Product (pro_code, pro_name) values ('GONE', 'Gone')");
                _Target.ExecuteQuery("insert into Product (pro_code, pro_name) values ('GONE2', 'Gone')");
                new rental.Master.DB.Converter().ImportDataTable();
                DataTable _Table = _Target.Fill("select * from Product");
                // Only the copied product remains, and it has _auto_id 1, so both earlier target
                // rows are gone rather than appended to.
                Assert.Single(_Table.Rows);
                Assert.Equal("Tea", _Table.Rows[0]["pro_name"]);
                Assert.Equal(1L, Convert.ToInt64(_Table.Rows[0]["_auto_id"]));
                // ExecuteScalar reads the first row, so the first User row in the target must have
                // the login admin after the copy.
                Assert.Equal("admin", _Target.ExecuteScalar<string>("select usr_login from [User]"));
                // The real value 2.5 reads back unchanged, so a table that only this test creates,
                // with a double column, is copied too.
                Assert.Equal(2.5, _Target.ExecuteScalar<double>("select gau_value from Gauge"));
            }
            finally
            {
                File.Delete(_Single.Server);
            }
        }
    }
}
