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
            using (FileStream _Stream = File.Create(_File)) _Book.Write(_Stream);
            return _File;
        }

        [Fact]
        public void ProductSheetRowsBecomeProductsAndABadRowIsReported()
        {
            var _Controller = TestDatabase.Create();
            TestDatabase.Insert("insert into Product (pro_code, pro_name) values ('OLD', 'Old')");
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
            Assert.Equal(15.5m, Convert.ToDecimal(_Table.Rows[0]["pro_price"]));
            Assert.Equal("Flour", _Table.Rows[1]["pro_name2"]);
            Assert.Equal("", _Table.Rows[1]["pro_code"]);
            Assert.Equal("00013", Common.GetProductCode(true));
        }
    }
}
