/*
 * Checks the shipping grid reports against hand-made data: companies, shipments and
 * ShippingTranPayment rows are inserted directly. Each report gets InitGrid once, then LoadData
 * runs with a date range, a numeric filter and the date column to use, and MainDataView holds the
 * summed rows. Each test loads the same report twice, so the second result must replace the first.
 */
using System;
using System.Data;
using rental.Report.Shipping;
using Xunit;

namespace rental.Tests
{
    public class ReportTests
    {
        [Fact]
        public void ProfitLossSumsEachCustomersMonthWithTheLastDayIncluded()
        {
            TestDatabase.Create();
            long _Customer = TestDatabase.Insert("insert into Company (comp_code, comp_name, comp_type) values ('CU1', 'Acme', 5)");
            // T1 falls on the last day of March at midnight and T2 on the first of April, so a
            // range that ends 2024-03-31 must include T1 and leave out T2.
            long _March = TestDatabase.Insert(string.Format("insert into ShippingTran (tran_code, tran_cus_auto_id, tran_date) values ('T1', {0}, '2024-03-31 00:00:00')", _Customer));
            long _April = TestDatabase.Insert(string.Format("insert into ShippingTran (tran_code, tran_cus_auto_id, tran_date) values ('T2', {0}, '2024-04-01 00:00:00')", _Customer));
            // The March balance traced: sign 1, 100 by 2 adds 200; sign -1, 30 by 3 subtracts 90;
            // together 110.
            TestDatabase.Insert(string.Format("insert into ShippingTranPayment (tranp_tran_auto_id, tranp_paysign, tranp_amount, tranp_qty) values ({0}, 1, 100, 2)", _March));
            TestDatabase.Insert(string.Format("insert into ShippingTranPayment (tranp_tran_auto_id, tranp_paysign, tranp_amount, tranp_qty) values ({0}, -1, 30, 3)", _March));
            // The April payment is the only one marked paid.
            TestDatabase.Insert(string.Format("insert into ShippingTranPayment (tranp_tran_auto_id, tranp_paysign, tranp_amount, tranp_qty, tranp_paid) values ({0}, 1, 50, 1, 1)", _April));
            // A second customer's sum with cents, after the first customer's whole one.
            long _Beta = TestDatabase.Insert(string.Format("insert into ShippingTran (tran_code, tran_cus_auto_id, tran_date) values ('T3', {0}, '2024-03-15 00:00:00')", TestDatabase.Insert("insert into Company (comp_code, comp_name, comp_type) values ('CU2', 'Beta', 5)")));
            // Beta's March balance is 45.50 by 1, so 45.50, and the cents must be kept.
            TestDatabase.Insert(string.Format("insert into ShippingTranPayment (tranp_tran_auto_id, tranp_paysign, tranp_amount, tranp_qty) values ({0}, 1, 45.50, 1)", _Beta));
            using (ProfitLossGridReport _Report = new ProfitLossGridReport())
            {
                _Report.InitGrid();
                // With -1, unpaid payments count as well. The result has one row for each customer
                // and month: Acme in March, then Beta in March.
                _Report.LoadData("損益", new DateTime(2024, 3, 1), new DateTime(2024, 3, 31), -1, "yyyy/MM", "ShippingTran.tran_date");
                Assert.Equal(2, _Report.MainDataView.Table.Rows.Count);
                DataRow _Row = _Report.MainDataView.Table.Rows[0];
                Assert.Equal("2024/03", _Row["yearmonth"]);
                Assert.Equal(110m, Convert.ToDecimal(_Row["balance"]));
                Assert.Equal(45.50m, Convert.ToDecimal(_Report.MainDataView.Table.Rows[1]["balance"]));

                // With 1, only the paid April payment counts, so March drops out and one row
                // remains although the range covers both months.
                _Report.LoadData("損益", new DateTime(2024, 3, 1), new DateTime(2024, 4, 30), 1, "yyyy/MM", "ShippingTran.tran_date");
                Assert.Single(_Report.MainDataView.Table.Rows);
                Assert.Equal("2024/04", _Report.MainDataView.Table.Rows[0]["yearmonth"]);
            }
        }

        [Fact]
        public void CompanyReportSumsPayablesAndReceivablesWithTheirUnpaidParts()
        {
            TestDatabase.Create();
            long _Agent = TestDatabase.Insert("insert into Company (comp_code, comp_name, comp_type) values ('AG1', 'Agent', 4)");
            long _Customer = TestDatabase.Insert("insert into Company (comp_code, comp_name, comp_type) values ('CU1', 'Acme', 5)");
            long _Tran = TestDatabase.Insert("insert into ShippingTran (tran_code, tran_date) values ('T1', '2024-03-31 00:00:00')");
            string _Payment = "insert into ShippingTranPayment (tranp_tran_auto_id, tranp_comp_auto_id, tranp_paysign, tranp_amount, tranp_qty, tranp_paid) values ({0}, {1}, {2}, {3}, {4}, {5})";
            // The agent's rows have sign -1 and the customer's have sign 1. Traced: 100 by 2
            // unpaid plus 50 paid gives pay_all 250 and pay_non 200; 300 unpaid plus 40 paid gives
            // receive_all 340 and receive_non 300.
            TestDatabase.Insert(string.Format(_Payment, _Tran, _Agent, -1, 100, 2, 0));
            TestDatabase.Insert(string.Format(_Payment, _Tran, _Agent, -1, 50, 1, 1));
            TestDatabase.Insert(string.Format(_Payment, _Tran, _Customer, 1, 300, 1, 0));
            TestDatabase.Insert(string.Format(_Payment, _Tran, _Customer, 1, 40, 1, 1));
            using (PaymentGridReport _Report = new PaymentGridReport())
            {
                _Report.InitGrid();
                _Report.LoadData("應收應付", new DateTime(2024, 3, 1), new DateTime(2024, 3, 31), -1, CompanyType.All, 0, "ShippingTran.tran_date");
                DataView _View = _Report.MainDataView;
                // Sorting by code puts AG1 first and CU1 second, fixing which company each index
                // below refers to.
                _View.Sort = "paycomp_code";
                Assert.Equal(2, _View.Count);
                Assert.Equal(250m, Convert.ToDecimal(_View[0]["pay_all"]));
                Assert.Equal(200m, Convert.ToDecimal(_View[0]["pay_non"]));
                Assert.Equal(340m, Convert.ToDecimal(_View[1]["receive_all"]));
                Assert.Equal(300m, Convert.ToDecimal(_View[1]["receive_non"]));

                // The two numeric filters become 0 and -1. The single row left has pay_all 200,
                // the agent's unpaid 100 by 2, so the paid payment and the customer's receivables
                // are both left out.
                _Report.LoadData("應付", new DateTime(2024, 3, 1), new DateTime(2024, 3, 31), 0, CompanyType.All, -1, "ShippingTran.tran_date");
                Assert.Single(_Report.MainDataView.Table.Rows);
                Assert.Equal(200m, Convert.ToDecimal(_Report.MainDataView[0]["pay_all"]));
            }
        }
    }
}
