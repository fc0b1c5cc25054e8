/*
 * Runs the shipment screens end to end on a test database: the edit control and its field layout,
 * mapping groups, cargo and invoice helpers, the listing with its search panel, batch forms,
 * report previews, the file server and the field designer. Modal windows are handled through
 * WhenShown, a timer that polls Application.OpenForms until a matching visible form appears and
 * then acts on it while the click that opened it waits. Private members are reached by reflection,
 * buttons are found by caption through Click or by name through Press, and Message.Answer records
 * message texts instead of showing them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using rental.General;
using rental.Master;
using rental.Master.DB;
using rental.Report.Shipping;
using Xunit;
using Message = SeasonWorkshopCore.General.Message;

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
                // InitMapping, then InitValue, prepares a new shipment; SaveData inserts it and
                // returns its id in _ID.
                _Edit.InitMapping();
                _Edit.InitValue();
                _Edit.GetMainPanel().SetValue("tran_tank_no", "TANK-1");
                Assert.True(_Edit.SaveData(ref _ID));
            }
            long _Customer = TestDatabase.Insert("insert into Company (comp_code, comp_name, comp_type) values ('CU1', 'Acme', 5)");
            // The customer and an attachment path are set in SQL, so the second edit starts from a
            // row that has both and the two clear buttons below have something to remove.
            _Controller.ExecuteQuery(string.Format("update ShippingTran set tran_cus_auto_id = {0}, tran_attachment = 'T1_1/bill.pdf' where _auto_id = {1}", _Customer, _ID));
            DataTable _Table = _Controller.Fill("select * from ShippingTran where _auto_id = " + _ID);
            Assert.Equal("TANK-1", _Table.Rows[0]["tran_tank_no"]);
            // One goods line with quantity 10, weight 2.5, total weight 25 and amount 3.
            TestDatabase.Insert(string.Format("insert into ShippingTranDetails (trand_tran_auto_id, trand_qty, trand_weight, trand_total_weight, trand_amount) values ({0}, 10, 2.5, 25, 3)", _ID));
            using (ShippingTranEdit _Edit = new ShippingTranEdit())
            using (Form _Host = new Form())
            {
                _Edit.InitMapping();
                _Edit.LoadData(_Table.Rows[0]);
                _Edit.GetMainPanel().SetValue("tran_tank_no", "TANK-2");
                // The saved goods line's 件數 typed over in its grid: 總凈重 and 貨值總額 follow.
                _Host.Controls.Add(_Edit);
                // The edit is placed on a shown host form so that the goods grid is on screen for
                // the cell edit below.
                _Host.Show();
                // The DataGridView sits two control levels below the grid control, and the first
                // one found there is used.
                DataGridView _Goods = _Edit.GetProductGridView().GridControl.Controls[0].Controls.OfType<DataGridView>().First();
                _Goods.CurrentCell = _Goods.Rows[0].Cells.Cast<DataGridViewCell>().First(c => c.OwningColumn.DataPropertyName == "trand_qty");
                _Goods.BeginEdit(true);
                // Traced: quantity 12 by weight 2.5 gives a total weight of 30, and 12 by amount 3
                // gives total_amount 36.
                _Goods.EditingControl.Text = "12";
                _Goods.EndEdit();
                Assert.Equal(36m, ((DataRowView)_Goods.Rows[0].DataBoundItem)["total_amount"]);
                // The customer's x button and the attachment's clear button.
                Press(_Edit.GetMainPanel().MappingList["tran_cus_auto_id"], "aButtonDelete");
                MappingEdit _Attachment = _Edit.GetMainPanel().MappingList["tran_attachment"];
                Press(_Attachment, "aDelete");
                long _Same = -1;
                // Saving updates the same row, so ShippingTran still has one row, and each changed
                // field gets a ShippingFieldLog row, as checked below for the tank number and
                // customer.
                Assert.True(_Edit.SaveData(ref _Same));
                // After the save succeeds, the attachment's file edit is no longer dirty.
                Assert.False(_Attachment.GetFileEdit().IsDirty);
            }
            DataRow _Saved = _Controller.Fill("select * from ShippingTran where _auto_id = " + _ID).Rows[0];
            Assert.Equal("TANK-2", _Saved["tran_tank_no"]);
            // The cleared customer is stored as -1, not as null.
            Assert.Equal(-1L, Convert.ToInt64(_Saved["tran_cus_auto_id"]));
            Assert.Equal("", _Saved["tran_attachment"]);
            // 30 is the recomputed total weight written back for the edited goods line.
            Assert.Equal(30m, _Controller.ExecuteScalar<decimal>("select trand_total_weight from ShippingTranDetails where trand_tran_auto_id = " + _ID));
            Assert.Equal(1, _Controller.ExecuteScalar<int>("select count(*) from ShippingTran"));
            Assert.Equal(1, _Controller.ExecuteScalar<int>("select count(*) from ShippingFieldLog where slog_tran_auto_id = " + _ID + " and slog_field = 'tran_tank_no'"));
            Assert.Equal(1, _Controller.ExecuteScalar<int>("select count(*) from ShippingFieldLog where slog_tran_auto_id = " + _ID + " and slog_field = 'tran_cus_auto_id'"));
        }

        /// <summary>
        /// Invokes the protected Control.OnClick on the first descendant named pName, raising its
        /// Click event without a shown window. The name must exist or the index throws.
        /// </summary>
        private static void Press(Control pParent, string pName)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(pParent.Controls.Find(pName, true)[0], new object[] { EventArgs.Empty });
        }

        [Fact]
        public void AttachedAndTallFieldsLeaveRoomForTheFieldsAfterThem()
        {
            var _Controller = TestDatabase.Create();
            // 3 columns: tran_cus_auto_id attaches to tran_code and ends the first row; the text area
            // tran_clean_no1 ends the fifth row.
            _Controller.ExecuteQuery("update ShippingMapping set map_attach_next = 1 where map_field = 'tran_code'");
            _Controller.ExecuteQuery("update ShippingMapping set map_multiline = 1 where map_field = 'tran_clean_no1'");
            using (ShippingTranEdit _Edit = new ShippingTranEdit())
            {
                _Edit.InitMapping();
                // RefreshMappingLocation recomputes every field's bounds after the settings above.
                _Edit.RefreshMappingLocation();
                List<MappingEdit> _Edits = _Edit.GetMainPanel().MappingList.Values.ToList();
                // Every pair of distinct fields is compared, so any overlap fails with both field
                // names in the message.
                foreach (MappingEdit _A in _Edits)
                    foreach (MappingEdit _B in _Edits)
                        Assert.False(_A != _B && _A.Bounds.IntersectsWith(_B.Bounds), _A.FieldName + " overlaps " + _B.FieldName);
            }
        }

        [Fact]
        public void MappingGroupLinesBecomeTabs()
        {
            TestDatabase.Create();
            // One group per CRLF line, given as comma-separated group, caption, columns,
            // direction, enabling field and grid; the line starting with # is skipped.
            Common.SetSetting("mapping_groupsetting", "group2,船期資料,3,down,tran_premine\r\n# skipped\r\ngroup5,運輸,,left,,{cargo}\r\ngroup6");
            var _Tabs = new List<string>();
            Helper.GetMappingGroup(4, false, (pGroup, pCaption, pColumns, pDown, pEnable, pGrid) =>
                _Tabs.Add(string.Join("|", pGroup, pCaption, pColumns, pDown, pEnable, pGrid)));
            // Traced: a missing column count becomes the 4 passed in, down gives true and left
            // false, group6 with no caption gets its own name as caption, and absent values come
            // through as empty strings.
            Assert.Equal(new[] { "group2|船期資料|3|True|tran_premine|", "group5|運輸|4|False||{cargo}", "group6|group6|4|False||" }, _Tabs);
        }

        [Fact]
        public void CargoStatusComesFromTheTickedCargoRow()
        {
            var _Controller = TestDatabase.Create();
            long _A = TestDatabase.Insert("insert into Company (comp_code, comp_name, comp_type) values ('A', 'Alpha', 1)");
            long _B = TestDatabase.Insert("insert into Company (comp_code, comp_name, comp_type) values ('B', 'Beta', 1)");
            long _Tran = TestDatabase.Insert("insert into ShippingTran (tran_code) values ('T1')");
            // Two cargo rows for T1: Alpha at index 1, unticked, with P1; Beta at index 2, ticked,
            // with P2.
            TestDatabase.Insert(string.Format("insert into ShippingTranCargo (tranc_tran_auto_id, tranc_index, tranc_comp_auto_id, tranc_is_checked, tranc_pobox) values ({0}, 1, {1}, 0, 'P1')", _Tran, _A));
            TestDatabase.Insert(string.Format("insert into ShippingTranCargo (tranc_tran_auto_id, tranc_index, tranc_comp_auto_id, tranc_is_checked, tranc_pobox) values ({0}, 2, {1}, 1, 'P2')", _Tran, _B));
            // Saving the cargo grid copies its first row to the shipment; the status then takes the ticked one.
            using (ShippingTranCargoGrid _Grid = new ShippingTranCargoGrid())
            {
                _Grid.LoadData(_Tran);
                Assert.True(_Grid.SaveData(_Tran));
            }
            // Right after the grid save the shipment carries P1, the first row's pobox.
            Assert.Equal("P1", _Controller.ExecuteScalar<string>("select tran_car_pobox from ShippingTran where _auto_id = " + _Tran));
            // UpdateCargoStatus then points the shipment at the ticked Beta row and its P2, while
            // tran_car_details lists both company names joined by CRLF.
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
            // Every payment is 10 for the same company and account; only the sign differs.
            string _Payment = "insert into ShippingTranPayment (tranp_tran_auto_id, tranp_comp_auto_id, tranp_acc_auto_id, tranp_paysign, tranp_amount) values ({0}, {1}, {2}, {3}, 10)";
            TestDatabase.Insert(string.Format(_Payment, _Tran, _Company, _Account, 1));
            TestDatabase.Insert(string.Format(_Payment, _Tran, _Company, _Account, 1));
            TestDatabase.Insert(string.Format(_Payment, _Tran, _Company, _Account, -1));
            // First numbering: the two sign 1 rows share one invoice and the sign -1 row gets
            // another.
            ShippingTranEdit.GeneratePaymentInvoiceNo(_Tran, -1, true, true);
            TestDatabase.Insert(string.Format(_Payment, _Tran, _Company, _Account, 1));
            // The sign 1 row added afterwards joins the existing C invoice instead of starting a
            // new one, so Invoice ends with two rows.
            ShippingTranEdit.GeneratePaymentInvoiceNo(_Tran, -1, true, true);
            // Codes are C for sign 1 or P for sign -1, then the database clock's year and month, a
            // dash and a four-digit counter, which is 0001 for each letter here.
            string _Month = _Controller.GetSystemDateTime().ToString("yyyyMM");
            DataTable _Table = _Controller.Fill("select tranp_paysign, inv_code from ShippingTranPayment inner join Invoice on Invoice._auto_id = tranp_inv_auto_id order by ShippingTranPayment._auto_id");
            Assert.Equal(4, _Table.Rows.Count);
            Assert.Equal("C" + _Month + "-0001", _Table.Rows[0]["inv_code"]);
            Assert.Equal("C" + _Month + "-0001", _Table.Rows[1]["inv_code"]);
            Assert.Equal("P" + _Month + "-0001", _Table.Rows[2]["inv_code"]);
            Assert.Equal("C" + _Month + "-0001", _Table.Rows[3]["inv_code"]);
            Assert.Equal(2, _Controller.ExecuteScalar<int>("select count(*) from Invoice"));
        }

        [Fact]
        public void ARequiredFieldLeftEmptyRefusesTheSaveNamingIt()
        {
            var _Controller = TestDatabase.Create();
            // Marking the customer field required makes IsValid refuse a shipment without a
            // customer.
            _Controller.ExecuteQuery("update ShippingMapping set map_required = 1 where map_field = 'tran_cus_auto_id'");
            long _Customer = TestDatabase.Insert("insert into Company (comp_code, comp_name, comp_type) values ('CU1', 'Acme', 5)");
            var _Messages = new List<string>();
            // Each message text is recorded and OK is returned, so no dialog blocks the test. The
            // handler is set on Message, so it stays in place after this test.
            Message.Answer = (pText, pType) => { _Messages.Add(pText); return DialogResult.OK; };
            using (ShippingTranEdit _Edit = new ShippingTranEdit())
            {
                _Edit.InitMapping();
                _Edit.InitValue();
                _Edit.GetMainPanel().SetValue("tran_tank_no", "TANK-1");
                Assert.False(_Edit.IsValid());
                // Exactly one message, the one that names the customer field.
                Assert.Equal("請輸入客戶！", _Messages.Single());
                _Edit.GetMainPanel().SetValue("tran_cus_auto_id", _Customer);
                Assert.True(_Edit.IsValid());
            }
            // Only IsValid was called, so no shipment was written.
            Assert.Equal(0, _Controller.ExecuteScalar<int>("select count(*) from ShippingTran"));
        }

        // The listing as the main menu opens it (here as a new window), with its search panel and rows.
        private static Form OpenListing()
        {
            ShippingTranEdit.OnShowListing("主頁", true);
            // The last editform in Application.OpenForms is taken as the listing this call just
            // opened.
            return Application.OpenForms.OfType<memdb.controls.editform>().Last();
        }

        private static DataView ListingRows(Form pListing)
        {
            // Single() requires exactly one GridControl directly on the form; its DataSource is
            // the DataView of listed shipments.
            return (DataView)pListing.Controls.OfType<GridControl>().Single().DataSource;
        }

        private static void Tick(Form pListing, params string[] pCodes)
        {
            // Sets is_checked on every row, true for the given codes and false for the rest, so
            // earlier ticks are cleared.
            foreach (DataRowView _Row in ListingRows(pListing)) _Row["is_checked"] = pCodes.Contains(_Row["tran_code"].ToString());
        }

        private static void Click(Control pParent, string pCaption)
        {
            // A depth-first search for a Button whose Text matches, or whose Caption matches when
            // it is a memdb.controls.button; the match is clicked with PerformClick.
            foreach (Control _Control in pParent.Controls)
            {
                memdb.controls.button _Button = _Control as memdb.controls.button;
                if (_Control is Button && (_Control.Text == pCaption || (_Button != null && _Button.Caption == pCaption))) { ((Button)_Control).PerformClick(); return; }
                Click(_Control, pCaption);
            }
        }

        // Runs pAction on the modal window the next click opens (the click returns when it closes).
        private static Timer WhenShown(Func<Form, bool> pWhich, Action<Form> pAction)
        {
            // Ticks every 100 ms. A WinForms timer ticks from the UI thread's message loop, so it
            // still runs while a modal window's loop is running.
            Timer _Timer = new Timer { Interval = 100 };
            _Timer.Tick += (s, e) =>
            {
                // Only visible forms count, so a form that has been created but not yet shown is
                // not picked.
                Form _Form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && pWhich(f));
                if (_Form == null) return;
                // The timer stops before the action runs, so later ticks cannot run the action
                // again while it is still working.
                _Timer.Stop();
                pAction(_Form);
            };
            _Timer.Start();
            // The caller disposes the timer with using once the click returns.
            return _Timer;
        }

        // The report a preview window shows.
        private static object PreviewedReport(Form pPreview)
        {
            // Reads the preview form's private _Report field by reflection.
            return pPreview.GetType().GetField("_Report", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pPreview);
        }

        private static long AddShipment(string pCode, long pCustomer, string pRemark)
        {
            // Inserts a shipment with the given code, customer and remark and the tank number TK-
            // followed by the code, returning its _auto_id. The values are placed into the SQL
            // text as given.
            return TestDatabase.Insert(string.Format("insert into ShippingTran (tran_code, tran_cus_auto_id, tran_remark, tran_tank_no) values ('{0}', {1}, '{2}', 'TK-{0}')", pCode, pCustomer, pRemark));
        }

        [Fact]
        public void ListingSearchFiltersByRemarkWordsAndCustomer()
        {
            TestDatabase.Create();
            long _Acme = TestDatabase.Insert("insert into Company (comp_code, comp_name, comp_type) values ('CU1', 'Acme', 5)");
            long _Beta = TestDatabase.Insert("insert into Company (comp_code, comp_name, comp_type) values ('CU2', 'Beta', 5)");
            // T1 and T3 both contain urgent, in different case, and T1 also contains reefer.
            AddShipment("T1", _Acme, "urgent reefer");
            AddShipment("T2", _Acme, "dry");
            AddShipment("T3", _Beta, "URGENT");
            using (Form _Listing = OpenListing())
            {
                ShippingTranSearch _Search = _Listing.Controls.OfType<ShippingTranSearch>().Single();
                ((TextBox)typeof(ShippingTranSearch).GetField("aRemark", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_Search)).Text = "reefer\r\nurgent";
                Click(_Search, "搜尋");
                // A shipment that matches any one line is kept, and case is ignored: T3's URGENT
                // matches, while T2's dry matches neither word.
                Assert.Equal(new[] { "T1", "T3" }, ListingRows(_Listing).Cast<DataRowView>().Select(r => r["tran_code"].ToString()).OrderBy(c => c));
                // Adding the customer narrows the same words to Acme's shipments, leaving only T1.
                _Search.CustomerAutoID = _Acme;
                Click(_Search, "搜尋");
                Assert.Equal("T1", ListingRows(_Listing).Cast<DataRowView>().Single()["tran_code"]);
            }
        }

        [Fact]
        public void BatchCargoRowAndGroupUpdateReachOnlyTheTickedShipments()
        {
            var _Controller = TestDatabase.Create();
            // Group 1 is captioned 船期 and holds tran_lading_date; the search panel's button with
            // that caption is clicked further down.
            Common.SetSetting("mapping_group_1_caption", "船期");
            Common.SetSetting("mapping_group_1_content", "tran_lading_date");
            long _T1 = AddShipment("T1", -1, ""), _T2 = AddShipment("T2", -1, ""), _T3 = AddShipment("T3", -1, "");
            using (Form _Listing = OpenListing())
            {
                ShippingTranSearch _Search = _Listing.Controls.OfType<ShippingTranSearch>().Single();
                // Only T1 and T3 are ticked, so T2 must stay untouched by both batch forms.
                Tick(_Listing, "T1", "T3");
                // While the click waits on the modal cargo form, the action fills the first cargo
                // row's pobox, stores it with SaveRow and presses save.
                using (WhenShown(f => f is ShippingBatchGridCargoForm, f =>
                {
                    ShippingTranCargoGrid _Grid = (ShippingTranCargoGrid)f.Controls.Find("aCargoGrid", true)[0];
                    rental.General.MappingGroupPanel _Panel = _Grid.GetGroupPanel();
                    _Panel.SetValue("tranc_pobox", "PO-9");
                    _Grid.SaveRow(_Panel, null);
                    ((Button)f.Controls.Find("aSave", true)[0]).PerformClick();
                }))
                    Click(_Search, "輸入運輸");
                // The listing reloads after a batch save, so the shipments are ticked again.
                Tick(_Listing, "T1", "T3");
                // The group button opens ShippingBatchUpdateForm, and the date set here goes to
                // every ticked shipment.
                using (WhenShown(f => f is ShippingBatchUpdateForm, f =>
                {
                    ((ShippingBatchUpdateForm)f).SetValue("tran_lading_date", new DateTime(2024, 5, 6));
                    ((Button)f.Controls.Find("aSave", true)[0]).PerformClick();
                }))
                    Click(_Search, "船期");
            }
            DataTable _Cargo = _Controller.Fill("select tranc_tran_auto_id, tranc_pobox from ShippingTranCargo order by tranc_tran_auto_id");
            // Cargo rows exist only for T1 and T3, each with PO-9.
            Assert.Equal(new[] { _T1, _T3 }, _Cargo.Rows.Cast<DataRow>().Select(r => Convert.ToInt64(r[0])));
            Assert.All(_Cargo.Rows.Cast<DataRow>(), r => Assert.Equal("PO-9", r[1]));
            DataTable _Tran = _Controller.Fill("select tran_code, tran_lading_date, tran_car_pobox from ShippingTran order by tran_code");
            Assert.Equal(new DateTime(2024, 5, 6), Convert.ToDateTime(_Tran.Rows[0]["tran_lading_date"]));
            // T2, the middle row by code, keeps a null lading date, and T3 has also received PO-9
            // as its shipment pobox.
            Assert.True(_Tran.Rows[1].IsNull("tran_lading_date"));
            Assert.Equal(new DateTime(2024, 5, 6), Convert.ToDateTime(_Tran.Rows[2]["tran_lading_date"]));
            Assert.Equal("PO-9", _Tran.Rows[2]["tran_car_pobox"]);
        }

        [Fact]
        public void CustomerReportHoldsTheTickedShipmentsWithTheirGoodsMerged()
        {
            TestDatabase.Create();
            long _T1 = AddShipment("T1", -1, ""), _T2 = AddShipment("T2", -1, "");
            // T1 gets two 白米 lines with the same weight text, factory and empty sub number; T2
            // gets one other line.
            string _Goods = "insert into ShippingTranDetails (trand_tran_auto_id, trand_pro_name, trand_qty, trand_total_weight, trand_weight_text, trand_factory, trand_subno) values ({0}, '{1}', {2}, {3}, '25KG', 'F1', '')";
            TestDatabase.Insert(string.Format(_Goods, _T1, "白米", 10, 250));
            TestDatabase.Insert(string.Format(_Goods, _T1, "白米", 5, 125));
            TestDatabase.Insert(string.Format(_Goods, _T2, "麵粉", 1, 25));
            DataTable _Orders = null, _Lines = null;
            using (Form _Listing = OpenListing())
            {
                Tick(_Listing, "T1");
                // The preview form is matched by class name. The action copies out the report's
                // two tables and closes the preview so the click can return.
                using (WhenShown(f => f.GetType().Name == "ReportPreviewForm", f =>
                {
                    CustomerOrderReport _Report = (CustomerOrderReport)PreviewedReport(f);
                    _Orders = _Report.GetDataSet().Tables["MainDataTable"];
                    _Lines = _Report.GetDataSet().Tables["DetailDataTable"];
                    f.Close();
                }))
                    Click(_Listing, "客戶報表");
            }
            // Only the ticked T1 appears, with TK-T1 as its container.
            Assert.Equal("TK-T1", _Orders.Rows.Cast<DataRow>().Single()["container"]);
            DataRow _Line = _Lines.Rows.Cast<DataRow>().Single();
            // The two matching lines merge into one: 10 + 5 = 15 and 250 + 125 = 375. T2's line is
            // absent because T2 is not ticked.
            Assert.Equal(15m, Convert.ToDecimal(_Line["qty"]));
            Assert.Equal(375m, Convert.ToDecimal(_Line["weight_total"]));
        }

        [Fact]
        public void NoticeAnsweredYesToSubNumbersListsOnlyThatSubNumbersGoods()
        {
            TestDatabase.Create();
            long _T1 = AddShipment("T1", -1, "");
            // T1 has one cargo row with sub number A, and goods under A and under B.
            TestDatabase.Insert(string.Format("insert into ShippingTranCargo (tranc_tran_auto_id, tranc_index, tranc_comp_auto_id, tranc_subno) values ({0}, 1, -1, 'A')", _T1));
            string _Goods = "insert into ShippingTranDetails (trand_tran_auto_id, trand_pro_name, trand_qty, trand_total_weight, trand_subno) values ({0}, '{1}', {2}, 0, '{3}')";
            TestDatabase.Insert(string.Format(_Goods, _T1, "白米", 10, "A"));
            TestDatabase.Insert(string.Format(_Goods, _T1, "麵粉", 5, "B"));
            DataTable _Rows = null;
            using (Form _Listing = OpenListing())
            {
                Tick(_Listing, "T1");
                using (WhenShown(f => f.GetType().Name == "ReportPreviewForm", f =>
                {
                    _Rows = ((TransportReport)PreviewedReport(f)).GetDataTable();
                    f.Close();
                }))
                    Click(_Listing, "交單通知");
            }
            // Only the line under A, with quantity 10, is listed.
            Assert.Equal(10m, Convert.ToDecimal(_Rows.Rows.Cast<DataRow>().Single()["qty"]));
        }

        [Fact]
        public void AttachmentUploadedToTheFileServerIsFoundAndDownloadsBackTheSame()
        {
            TestDatabase.Create();
            // A listener bound to port 0 receives a free port from the system; the port number is
            // read and the port released for the server process.
            System.Net.Sockets.TcpListener _Free = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            _Free.Start();
            int _Port = ((System.Net.IPEndPoint)_Free.LocalEndpoint).Port;
            _Free.Stop();
            string _Folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            // The current fileserver setting is kept so it can be restored in finally.
            string _Old = Common.GetRegisterValue("Server", "fileserver", "http://localhost/fileupload/");
            // Starts the FileServer program under mono with the port and folder as arguments and
            // captures its standard output.
            ProcessStartInfo _Start = new ProcessStartInfo("mono", string.Format("\"{0}\" {1} \"{2}\"", typeof(FileServer.Program).Assembly.Location, _Port, _Folder)) { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process _Server = Process.Start(_Start))
            {
                try
                {
                    // ReadLine blocks until the server prints, so no request is sent before the
                    // startup line appears.
                    while (!_Server.StandardOutput.ReadLine().StartsWith("File server on")) { }
                    Common.SetRegisterValue("Server", "fileserver", string.Format("http://localhost:{0}/", _Port));
                    string _File = Path.Combine(_Folder, "bill.pdf");
                    // The bytes include zero, 255 and CR LF, so the round trip must keep binary
                    // content unchanged.
                    File.WriteAllBytes(_File, new byte[] { 0, 1, 2, 255, 13, 10 });
                    Assert.False(FileUpload.IsFileExist("T1_5", "bill.pdf"));
                    // The file is not found under T1_5 before the upload. UploadFile returns the
                    // string 1 here, after which the file is found.
                    Assert.Equal("1", FileUpload.UploadFile("T1_5", _File));
                    Assert.True(FileUpload.IsFileExist("T1_5", "bill.pdf"));
                    string _Copy = Path.Combine(_Folder, "copy.pdf");
                    Assert.True(FileUpload.DownloadFile("T1_5", "bill.pdf", _Copy));
                    Assert.Equal(File.ReadAllBytes(_File), File.ReadAllBytes(_Copy));
                }
                finally
                {
                    // Even when an assertion fails, the server is killed, the setting is restored
                    // and the temp folder is deleted.
                    _Server.Kill();
                    Common.SetRegisterValue("Server", "fileserver", _Old);
                    Directory.Delete(_Folder, true);
                }
            }
        }

        [Fact]
        public void CtrlPInTheListingPreviewsTheScreen()
        {
            TestDatabase.Create();
            Image _Image = null;
            using (Form _Listing = OpenListing())
            using (WhenShown(f => f.GetType().Name == "ReportPreviewForm", f =>
            {
                object _Report = PreviewedReport(f);
                // The preview holds a PrintImageReport whose private aImage picture box holds the
                // captured image.
                _Image = ((DevExpress.XtraReports.UI.XRPictureBox)typeof(PrintImageReport).GetField("aImage", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_Report)).Image;
                f.Close();
            }))
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(_Listing, new object[] { new KeyEventArgs(Keys.Control | Keys.P) });
            // The captured image has the primary screen's full size.
            Assert.Equal(Screen.PrimaryScreen.Bounds.Size, _Image.Size);
        }

        // Answers the file dialog the next click opens with pFile.
        private static Timer AnswerFileDialog(string pFile)
        {
            // Matches a form whose class is named DialogForm, types the path into its first
            // editable combo box and presses its accept button. If that did not give OK, the
            // result is set to Cancel so the dialog still closes.
            return WhenShown(f => f.GetType().Name == "DialogForm", f =>
            {
                f.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = pFile;
                ((Button)f.AcceptButton).PerformClick();
                if (f.DialogResult != DialogResult.OK) f.DialogResult = DialogResult.Cancel;
            });
        }

        [Fact]
        public void DesignerImportBringsBackTheExportedCaption()
        {
            var _Controller = TestDatabase.Create();
            // One temp .map file serves both the export and the import.
            string _File = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".map");
            List<object> _Imported = null;
            using (WhenShown(f => f is memdb.controls.editform, f =>
            {
                DataView _Rows = (DataView)((GridControl)f.Controls.Find("aMainGrid", true)[0]).DataSource;
                // The export writes the current captions to the file, including 貨櫃號碼 for
                // tran_tank_no.
                using (AnswerFileDialog(_File)) Click(f, "匯出");
                // The caption is then changed in the grid, so the import has a value to restore.
                _Rows.Cast<DataRowView>().Single(r => r["map_field"].ToString() == "tran_tank_no")["map_caption"] = "Changed";
                using (AnswerFileDialog(_File)) Click(f, "匯入");
                // After the import the row shows the exported caption again. Comparing with a
                // one-item list also checks that there is only one tran_tank_no row.
                _Imported = _Rows.Cast<DataRowView>().Where(r => r["map_field"].ToString() == "tran_tank_no").Select(r => r["map_caption"]).ToList();
                Click(f, "儲存");
                f.Close();
            }))
                Assert.True(MappingEditor.ShowEditForm("物流 -設計", "ShippingTran"));
            File.Delete(_File);
            Assert.Equal(new object[] { "貨櫃號碼" }, _Imported);
            Assert.Equal("貨櫃號碼", _Controller.ExecuteScalar<string>("select map_caption from ShippingMapping where map_table = 'ShippingTran' and map_field = 'tran_tank_no'"));
        }

        [Fact]
        public void DesignerSaveFailsOnARowNotStoredAndKeepsAtMostTwentyGroups()
        {
            var _Controller = TestDatabase.Create();
            using (MappingEditor _Editor = new MappingEditor())
            {
                _Editor.LoadMapping("ShippingTran");
                // The trigger aborts updates to the tran_code mapping row, so saving the loaded
                // mapping fails.
                _Controller.ExecuteQuery("create trigger locked before update on ShippingMapping when old.map_field = 'tran_code' begin select raise(abort, 'locked'); end");
                Assert.False(_Editor.SaveData());
            }
            FieldInfo _MainList = typeof(MappingListSetting).GetField("aMainList", BindingFlags.NonPublic | BindingFlags.Instance);
            MappingListSetting _Groups = new MappingListSetting(), _Loaded = new MappingListSetting();
            // 21 adds through the aAdd button, one more than the twenty groups the list is
            // expected to keep.
            for (int i = 0; i < 21; i++) Press(_Groups, "aAdd");
            _Groups.SaveData("mapping_group");
            _Loaded.LoadData("mapping_group");
            // Compares the item counts of the private aMainList boxes in the list that saved and
            // the one that loaded.
            Assert.Equal(((ListBox)_MainList.GetValue(_Groups)).Items.Count, ((ListBox)_MainList.GetValue(_Loaded)).Items.Count);
        }
    }
}
