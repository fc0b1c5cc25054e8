/*
 * Drives the master data editors as a form would: text is set on named child controls, IsValid is
 * checked, and SaveData writes to the test database, which is then queried for codes and counts.
 * The editors are never shown, and each sits in a using block so it is disposed before the next
 * one is made. The last test covers the company extra-field grid and the design form that edits
 * the extra field list, including a save that a database trigger makes fail.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using rental.Master;
using Xunit;

namespace rental.Tests
{
    public class MasterTests
    {
        /// <summary>
        /// Controls.Find with true searches every descendant and [0] takes the first match, so the
        /// name must exist somewhere under pEdit or the index throws.
        /// </summary>
        private static void SetText(Control pEdit, string pName, string pText)
        {
            pEdit.Controls.Find(pName, true)[0].Text = pText;
        }

        [Fact]
        public void CompanyIsAddedWithItsTypeCodeThenEdited()
        {
            var _Controller = TestDatabase.Create();
            // _ID starts at -1 and SaveData sets it by ref to the new row's _auto_id, which is
            // used below to read the row back.
            long _ID = -1;
            using (CompanyEdit _Edit = new CompanyEdit())
            {
                _Edit.Type = CompanyType.Agent;
                _Edit.ClearData();
                SetText(_Edit, "aCustomerName", "Harbour Agency");
                Assert.True(_Edit.IsValid());
                Assert.True(_Edit.SaveData(ref _ID));
            }
            DataRow _Row = _Controller.Fill("select * from Company where _auto_id = " + _ID).Rows[0];
            // The agent code is AG followed by an eight-digit number that starts at 00000001 in an
            // empty table.
            Assert.Equal("AG00000001", _Row["comp_code"]);
            Assert.Equal((int)CompanyType.Agent, Convert.ToInt32(_Row["comp_type"]));
            using (CompanyEdit _Edit = new CompanyEdit())
            {
                _Edit.Type = CompanyType.Agent;
                // Loading the saved row makes the second SaveData an update: the name changes
                // while the company count stays at 1.
                _Edit.LoadData(_Row);
                SetText(_Edit, "aCustomerName", "Harbour Agency Ltd");
                Assert.True(_Edit.IsValid());
                long _Same = -1;
                Assert.True(_Edit.SaveData(ref _Same));
            }
            Assert.Equal("Harbour Agency Ltd", _Controller.ExecuteScalar<string>("select comp_name from Company where _auto_id = " + _ID));
            Assert.Equal(1, _Controller.ExecuteScalar<int>("select count(*) from Company"));
        }

        [Fact]
        public void ProductIsAddedWithTheNextCodeAndADuplicateIsRefused()
        {
            var _Controller = TestDatabase.Create();
            long _ID = -1;
            using (ProductEdit _Edit = new ProductEdit())
            {
                _Edit.ClearData();
                // No code is typed, so saving assigns the next product code, which is 00001 in an
                // empty table.
                SetText(_Edit, "aName", "白米");
                Assert.True(_Edit.IsValid());
                Assert.True(_Edit.SaveData(ref _ID));
            }
            Assert.Equal("00001", _Controller.ExecuteScalar<string>("select pro_code from Product where _auto_id = " + _ID));
            using (ProductEdit _Edit = new ProductEdit())
            {
                _Edit.ClearData();
                SetText(_Edit, "aName", "麵粉");
                // Typing a code that is already in use makes IsValid false, so the duplicate is
                // refused before any save.
                SetText(_Edit, "aCode", "00001");
                Assert.False(_Edit.IsValid());
            }
        }

        [Fact]
        public void ExtraFieldsAreSavedOncePerCompanyAndAFailedDesignSaveKeepsTheOldList()
        {
            var _Controller = TestDatabase.Create();
            // Two extra fields, k1 and k2, for company type 1. Alpha already has a value for k2
            // and Beta has none.
            TestDatabase.Insert("insert into CompanyExtraList (cel_comp_type, cel_key, cel_index, cel_caption, cel_type) values (1, 'k1', 1, 'One', 0)");
            TestDatabase.Insert("insert into CompanyExtraList (cel_comp_type, cel_key, cel_index, cel_caption, cel_type) values (1, 'k2', 2, 'Two', 0)");
            long _A = TestDatabase.Insert("insert into Company (comp_code, comp_name, comp_type) values ('CA1', 'Alpha', 1)");
            long _B = TestDatabase.Insert("insert into Company (comp_code, comp_name, comp_type) values ('CA2', 'Beta', 1)");
            TestDatabase.Insert(string.Format("insert into CompanyExtra (cex_comp_auto_id, cex_cel_key, cex_cel_value) values ({0}, 'k2', 'a2')", _A));
            using (CompanyExtraGrid _Grid = new CompanyExtraGrid())
            {
                _Grid.InitExtra(CompanyType.Cargo);
                // Alpha is loaded and then Beta, leaving Beta in the grid. The two SaveData calls
                // below must not add duplicate rows.
                _Grid.LoadData(_A);
                _Grid.LoadData(_B);
                // Only the value column takes typing; the caption cannot take focus.
                DataGridView _Rows = ((DevExpress.XtraGrid.GridControl)_Grid.Controls.Find("aMainGrid", true)[0]).Controls[0].Controls.OfType<DataGridView>().First();
                Assert.Equal(new[] { "value" }, _Rows.Columns.Cast<DataGridViewColumn>().Where(c => !c.ReadOnly).Select(c => c.DataPropertyName));
                Assert.True(_Grid.SaveData());
                Assert.True(_Grid.SaveData());
            }
            // Alpha still has its single k2 row, so loading another company did not write Alpha's
            // values again.
            Assert.Equal(1, _Controller.ExecuteScalar<int>("select count(*) from CompanyExtra where cex_comp_auto_id = " + _A));
            DataTable _Extra = _Controller.Fill("select cex_cel_key, cex_cel_value from CompanyExtra where cex_comp_auto_id = " + _B + " order by cex_cel_key");
            // Beta gets one row for each list entry. Ordered by key, k2 is row 1 and has an empty
            // value.
            Assert.Equal(2, _Extra.Rows.Count);
            Assert.Equal("", _Extra.Rows[1]["cex_cel_value"]);
            // The trigger aborts any insert of a list row keyed bad, so a design save that writes
            // such a row fails partway.
            _Controller.ExecuteQuery("create trigger refused before insert on CompanyExtraList when new.cel_key = 'bad' begin select raise(abort, 'refused'); end");
            using (CompanyExtraDesignForm _Form = new CompanyExtraDesignForm())
            {
                _Form.LoadData(CompanyType.Cargo);
                ((DataView)((DevExpress.XtraGrid.GridControl)_Form.Controls.Find("aMainGrid", true)[0]).DataSource)[0]["cel_key"] = "bad";
                Assert.False(_Form.SaveData());
            }
            // Two Cargo list rows remain after the failed save, so the earlier list is kept rather
            // than left half replaced.
            Assert.Equal(2, _Controller.ExecuteScalar<int>("select count(*) from CompanyExtraList where cel_comp_type = 1"));
        }
    }
}
