using System;
using System.Data;
using System.Windows.Forms;
using rental.Master;
using Xunit;

namespace rental.Tests
{
    public class MasterTests
    {
        private static void SetText(Control pEdit, string pName, string pText)
        {
            pEdit.Controls.Find(pName, true)[0].Text = pText;
        }

        [Fact]
        public void CompanyIsAddedWithItsTypeCodeThenEdited()
        {
            var _Controller = TestDatabase.Create();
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
            Assert.Equal("AG00000001", _Row["comp_code"]);
            Assert.Equal((int)CompanyType.Agent, Convert.ToInt32(_Row["comp_type"]));
            using (CompanyEdit _Edit = new CompanyEdit())
            {
                _Edit.Type = CompanyType.Agent;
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
                SetText(_Edit, "aName", "白米");
                Assert.True(_Edit.IsValid());
                Assert.True(_Edit.SaveData(ref _ID));
            }
            Assert.Equal("00001", _Controller.ExecuteScalar<string>("select pro_code from Product where _auto_id = " + _ID));
            using (ProductEdit _Edit = new ProductEdit())
            {
                _Edit.ClearData();
                SetText(_Edit, "aName", "麵粉");
                SetText(_Edit, "aCode", "00001");
                Assert.False(_Edit.IsValid());
            }
        }
    }
}
