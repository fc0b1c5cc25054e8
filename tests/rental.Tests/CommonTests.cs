/*
 * Runs the shared helpers against a new database from TestDatabase.Create: the seeded admin user
 * and shipping field mapping, code counters, duplicate-code checks, guarded deletes, user keys,
 * settings and a mortgage schedule. Each test starts with TestDatabase.Create. The Common calls
 * are given no controller. Common.LoginUser and Message.Answer are set just before the calls that
 * follow them, so the order of those statements matters.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SeasonWorkshopCore.Security;
using Xunit;
using Message = SeasonWorkshopCore.General.Message;

namespace rental.Tests
{
    public class CommonTests
    {
        [Fact]
        public void StartCreatesTheDatabaseWithTheAdminUserAndShippingFields()
        {
            var _Controller = TestDatabase.Create();
            Assert.Equal("admin", _Controller.Fill("select usr_login from [User]").Rows[0][0]);
            // The count must be above zero, or the field loop below would pass with nothing to
            // check.
            Assert.True(_Controller.ExecuteScalar<int>("select count(*) from ShippingMapping where map_table = 'ShippingTran'") > 0);
            // Every mapped field is a column of ShippingTran.
            DataTable _Tran = _Controller.Fill("select * from ShippingTran where 1=0");
            // The where 1=0 query gives no rows but still the columns, which Columns.Contains
            // checks. The field name is passed as the assertion message, so a failure names it.
            foreach (DataRow _Row in _Controller.Fill("select map_field from ShippingMapping where map_table = 'ShippingTran'").Rows)
                Assert.True(_Tran.Columns.Contains(_Row[0].ToString()), _Row[0].ToString());
        }

        [Fact]
        public void CodeCountersIssueInTurnAndPeekLeavesThem()
        {
            TestDatabase.Create();
            // With true the code is only peeked: this call and the next plain one both give 00001,
            // so a peek must not advance the counter.
            Assert.Equal("00001", Common.GetProductCode(true));
            Assert.Equal("00001", Common.GetProductCode());
            Assert.Equal("00002", Common.GetProductCode());
            // Shipping and Cargo each start at 1, so each company type has its own counter and
            // prefix with eight digits.
            Assert.Equal("SH00000001", Common.GetCompanyCode(CompanyType.Shipping));
            Assert.Equal("CA00000001", Common.GetCompanyCode(CompanyType.Cargo));
            // Invoice numbers: one counter per month and sign, C for sign 1, wrapping after 9999.
            DateTime _March = new DateTime(2024, 3, 5);
            // The code is the letter, the year and month as yyyyMM, a hyphen and four digits:
            // March 2024 gives C202403-0001.
            Assert.Equal("C202403-0001", Common.GetShippingInvoiceCode(_March, 1));
            Assert.Equal("P202403-0001", Common.GetShippingInvoiceCode(_March, -1));
            // AddMonths(1) on 5 March gives 5 April, so 202404, starting again at 0001.
            Assert.Equal("C202404-0001", Common.GetShippingInvoiceCode(_March.AddMonths(1), 1));
            // The next assertion expects 9999, so the value set is the number the next call hands
            // out.
            Common.SetShippingInvoiceCode(_March, 1, 9999);
            Assert.Equal("C202403-9999", Common.GetShippingInvoiceCode(_March, 1));
            Assert.Equal("C202403-0001", Common.GetShippingInvoiceCode(_March, 1));
        }

        [Fact]
        public void DuplicateCodeExcludesTheRecordItself()
        {
            TestDatabase.Create();
            long _ID = TestDatabase.Insert("insert into Product (pro_code, pro_name) values ('00007', 'Rice')");
            // With -1 no row is left out, so the inserted 00007 counts as a duplicate.
            Assert.True(Common.CheckProductCodeDuplicate("00007", -1, false));
            // Passing the row's own id leaves it out, so a record being edited may keep its code.
            Assert.False(Common.CheckProductCodeDuplicate("00007", _ID, false));
            Assert.False(Common.CheckProductCodeDuplicate("00008", -1, false));
        }

        [Fact]
        public void DeleteIsRefusedWhileInUseAndNeedsConfirmation()
        {
            var _Controller = TestDatabase.Create();
            long _Company = TestDatabase.Insert("insert into Company (comp_code, comp_name, comp_type) values ('CU1', 'Acme', 5)");
            // The ShippingTran row refers to the company through tran_cus_auto_id, which is what
            // the checks from GetExistCheckSql are expected to find.
            long _Tran = TestDatabase.Insert(string.Format("insert into ShippingTran (tran_code, tran_cus_auto_id) values ('T1', {0})", _Company));
            string[] _Check = rental.Master.CompanyEdit.GetExistCheckSql(_Company);
            Assert.False(Common.DeleteRecord("Company", _Company, _Check));
            // Removing the referencing row clears the in-use check, so the next calls reach the
            // confirmation.
            _Controller.ExecuteQuery("delete from ShippingTran where _auto_id = " + _Tran);
            // Message.Answer gives the confirmation's answer; Cancel must leave the company in
            // place.
            Message.Answer = (pText, pType) => DialogResult.Cancel;
            Assert.False(Common.DeleteRecord("Company", _Company, _Check));
            Message.Answer = (pText, pType) => DialogResult.OK;
            Assert.True(Common.DeleteRecord("Company", _Company, _Check));
            Assert.Equal(0, _Controller.ExecuteScalar<int>("select count(*) from Company"));
        }

        [Fact]
        public void UserPassesOnlyTheKeysGivenToHim()
        {
            TestDatabase.Create();
            long _User = TestDatabase.Insert("insert into [User] (usr_login, usr_password, usr_name) values ('amy', 'pw', 'Amy')");
            TestDatabase.Insert(string.Format("insert into UserSecurity (uss_usr_auto_id, uss_key) values ({0}, 'setup-product')", _User));
            // LoginUser is set before RefreshUserSecurity, so the keys checked belong to this
            // user.
            Common.LoginUser = new User { ID = _User, Login = "amy", Name = "Amy" };
            Common.RefreshUserSecurity();
            Assert.True(Common.CheckUserKey("setup-product"));
            // 'setup' is refused though it begins 'setup-product', so keys must match whole, not
            // by prefix.
            Assert.False(Common.CheckUserKey("setup"));
            // The user with ID 1 is expected to pass 'setup' though this test grants it no
            // UserSecurity row.
            Common.LoginUser = new User { ID = 1, Login = "Admin", Name = "admin" };
            Common.RefreshUserSecurity();
            Assert.True(Common.CheckUserKey("setup"));
        }

        [Fact]
        public void SettingsAreStoredOnceAndReadBackTyped()
        {
            var _Controller = TestDatabase.Create();
            Assert.Equal("x", Common.GetSetting("comp_name", "x"));
            // The apostrophe tests that the value is stored as given. The second call must replace
            // the row, which the count of 1 below checks.
            Common.SetSetting("comp_name", "O'Neil Ltd");
            Common.SetSetting("comp_name", "O'Neil Shipping");
            Assert.Equal("O'Neil Shipping", Common.GetSetting("comp_name", ""));
            Assert.Equal(1, _Controller.ExecuteScalar<int>("select count(*) from [Settings] where SET_Key = 'comp_name'"));
            // A value that does not parse as int gives back the default passed in, 3.
            Common.SetSetting("passyears", "abc");
            Assert.Equal(3, Common.GetSetting<int>("passyears", 3));
        }

        [Fact]
        public void MortgageInstalmentsArePaidUpToADayAndSummedByState()
        {
            TestDatabase.Create();
            Common.SetSetting("coa_mortgage", "7");
            Mortgage _Mortgage = new Mortgage(0.12, 3, 1200, 2);
            DataTable _Schedule = _Mortgage.GenerateMortgageDataTable(5, new DateTime(2024, 1, 31));
            // The second date is 29 February: a month after 31 January falls on the last day of
            // the shorter month, 2024 being a leap year.
            Assert.Equal(new DateTime(2024, 2, 29), _Schedule.Rows[1]["flp_date"]);
            foreach (DataRow _Row in _Schedule.Rows)
                Assert.True(Mortgage.InsertMortgage(5, _Mortgage.COAAutoID, -1, -1, (DateTime)_Row["flp_date"], Convert.ToDecimal(_Row["flp_amount"]), Convert.ToDecimal(_Row["flp_interest"]), Convert.ToDecimal(_Row["flp_total"])));
            // Nothing paid yet: the paid half sums to whole zeros, the outstanding half to cents.
            Assert.Equal(2, _Mortgage.GetMortgageSummary(5).Rows.Count);
            // Two instalments are expected to be settled, so one dated on 29 February itself
            // counts as paid.
            Assert.Equal(2, _Mortgage.UpdateMortgage(new DateTime(2024, 2, 29)));
            DataTable _Summary = _Mortgage.GetMortgageSummary(5);
            Assert.Equal(1, Convert.ToInt32(_Summary.Select("sumtype = 0")[0]["totalcount"]));
            // The expected total is twice Amount, a double, rounded to cents after the cast to
            // decimal.
            Assert.Equal(Math.Round((decimal)_Mortgage.Amount * 2, 2), Convert.ToDecimal(_Summary.Select("sumtype = 1")[0]["total"]));
            // The first outstanding date is 31 March, not 29 March. Each date must come from the
            // start date plus whole months, not from the previous instalment.
            Assert.Equal(new DateTime(2024, 3, 31), Convert.ToDateTime(_Mortgage.GetMortgageLastDate(5, Mortgage.MortgageDateType.FirstOutstanding)["flp_date"]));
        }
    }
}
