using System;
using System.Collections.Generic;
using System.Data;
using rental.Master;
using rental.Master.DB;
using Xunit;

namespace rental.Tests
{
    public class ShippingTests
    {
        [Fact]
        public void ShipmentIsSavedThenEditedWithTheChangeLogged()
        {
            var _Controller = TestDatabase.Create();
            long _ID = -1;
            using (ShippingTranEdit _Edit = new ShippingTranEdit())
            {
                _Edit.InitMapping();
                _Edit.InitValue();
                _Edit.GetMainPanel().SetValue("tran_tank_no", "TANK-1");
                Assert.True(_Edit.SaveData(ref _ID));
            }
            DataTable _Table = _Controller.Fill("select * from ShippingTran where _auto_id = " + _ID);
            Assert.Equal("TANK-1", _Table.Rows[0]["tran_tank_no"]);
            using (ShippingTranEdit _Edit = new ShippingTranEdit())
            {
                _Edit.InitMapping();
                _Edit.LoadData(_Table.Rows[0]);
                _Edit.GetMainPanel().SetValue("tran_tank_no", "TANK-2");
                long _Same = -1;
                Assert.True(_Edit.SaveData(ref _Same));
            }
            Assert.Equal("TANK-2", _Controller.ExecuteScalar<string>("select tran_tank_no from ShippingTran where _auto_id = " + _ID));
            Assert.Equal(1, _Controller.ExecuteScalar<int>("select count(*) from ShippingTran"));
            Assert.True(_Controller.ExecuteScalar<int>("select count(*) from ShippingFieldLog where slog_tran_auto_id = " + _ID) > 0);
        }

        [Fact]
        public void MappingGroupLinesBecomeTabs()
        {
            TestDatabase.Create();
            Common.SetSetting("mapping_groupsetting", "group2,船期資料,3,down,tran_premine\r\n# skipped\r\ngroup5,運輸,,left,,{cargo}\r\ngroup6");
            var _Tabs = new List<string>();
            Helper.GetMappingGroup(4, false, (pGroup, pCaption, pColumns, pDown, pEnable, pGrid) =>
                _Tabs.Add(string.Join("|", pGroup, pCaption, pColumns, pDown, pEnable, pGrid)));
            Assert.Equal(new[] { "group2|船期資料|3|True|tran_premine|", "group5|運輸|4|False||{cargo}", "group6|group6|4|False||" }, _Tabs);
        }

        [Fact]
        public void CargoStatusComesFromTheTickedCargoRow()
        {
            var _Controller = TestDatabase.Create();
            long _A = TestDatabase.Insert("insert into Company (comp_code, comp_name, comp_type) values ('A', 'Alpha', 1)");
            long _B = TestDatabase.Insert("insert into Company (comp_code, comp_name, comp_type) values ('B', 'Beta', 1)");
            long _Tran = TestDatabase.Insert("insert into ShippingTran (tran_code) values ('T1')");
            TestDatabase.Insert(string.Format("insert into ShippingTranCargo (tranc_tran_auto_id, tranc_index, tranc_comp_auto_id, tranc_is_checked, tranc_pobox) values ({0}, 1, {1}, 0, 'P1')", _Tran, _A));
            TestDatabase.Insert(string.Format("insert into ShippingTranCargo (tranc_tran_auto_id, tranc_index, tranc_comp_auto_id, tranc_is_checked, tranc_pobox) values ({0}, 2, {1}, 1, 'P2')", _Tran, _B));
            Assert.True(Helper.UpdateCargoStatus(_Tran));
            DataRow _Row = _Controller.Fill("select * from ShippingTran where _auto_id = " + _Tran).Rows[0];
            Assert.Equal(_B, Convert.ToInt64(_Row["tran_car_auto_id"]));
            Assert.Equal("P2", _Row["tran_car_pobox"]);
            Assert.Equal("Alpha\r\nBeta", _Row["tran_car_details"]);
        }

        [Fact]
        public void InvoicesAreNumberedOncePerCompanyAndSign()
        {
            var _Controller = TestDatabase.Create();
            long _Company = TestDatabase.Insert("insert into Company (comp_code, comp_name, comp_type) values ('A', 'Alpha', 5)");
            long _Account = TestDatabase.Insert("insert into Account (acc_name) values ('Freight')");
            long _Tran = TestDatabase.Insert("insert into ShippingTran (tran_code) values ('T1')");
            string _Payment = "insert into ShippingTranPayment (tranp_tran_auto_id, tranp_comp_auto_id, tranp_acc_auto_id, tranp_paysign, tranp_amount) values ({0}, {1}, {2}, {3}, 10)";
            TestDatabase.Insert(string.Format(_Payment, _Tran, _Company, _Account, 1));
            TestDatabase.Insert(string.Format(_Payment, _Tran, _Company, _Account, 1));
            TestDatabase.Insert(string.Format(_Payment, _Tran, _Company, _Account, -1));
            ShippingTranEdit.GeneratePaymentInvoiceNo(_Tran, -1, true, true);
            TestDatabase.Insert(string.Format(_Payment, _Tran, _Company, _Account, 1));
            ShippingTranEdit.GeneratePaymentInvoiceNo(_Tran, -1, true, true);
            string _Month = _Controller.GetSystemDateTime().ToString("yyyyMM");
            DataTable _Table = _Controller.Fill("select tranp_paysign, inv_code from ShippingTranPayment inner join Invoice on Invoice._auto_id = tranp_inv_auto_id order by ShippingTranPayment._auto_id");
            Assert.Equal(4, _Table.Rows.Count);
            Assert.Equal("C" + _Month + "-0001", _Table.Rows[0]["inv_code"]);
            Assert.Equal("C" + _Month + "-0001", _Table.Rows[1]["inv_code"]);
            Assert.Equal("P" + _Month + "-0001", _Table.Rows[2]["inv_code"]);
            Assert.Equal("C" + _Month + "-0001", _Table.Rows[3]["inv_code"]);
            Assert.Equal(2, _Controller.ExecuteScalar<int>("select count(*) from Invoice"));
        }
    }
}
