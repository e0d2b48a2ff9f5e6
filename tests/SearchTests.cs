/*
 * Runs each of the three search forms on both pages against the reset test data. Each first
 * searches with no condition, then with every condition ticked, all chosen for one record, so
 * exactly one row must satisfy them together. The found-count message is checked after the
 * narrowed search.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace CalmeVik.GBMMS.Windows.Find.Tests
{
    public class SearchTests
    {
        public SearchTests()
        {
            TestHelper.ResetDb();
        }

        [Fact]
        public void InStorageWesternSearch()
        {
            using (FindInStorageFrm form = new FindInStorageFrm(true, TestHelper.AllRights))
            {
                // With nothing ticked, the western stock-in history returns all three rows, and
                // the message reports that count.
                Assert.Equal(new[] { "6901", "6902", "6902" }, form.Find("dgvMdc", "BarCode"));
                Assert.Equal("找到3条记录！", form.Message());
                // Factory and supplier are given as codes, SC1 and GY1, rather than typed text;
                // the other conditions are typed values for the same record.
                form.Tick("chkInStorageDate");
                form.Dates(new DateTime(2026, 3, 1), new DateTime(2026, 3, 5));
                form.Tick("chkProductionFactory", "cboProductionFactory", code: "SC1");
                form.Tick("chkSupplyFactory", "cboSupplyFactory", code: "GY1");
                form.Tick("chkBarCode", "txtBarCode", "6901");
                form.Tick("chkName", "txtName", "阿莫西林");
                form.Tick("chkBatchNumber", "txtBatchNumber", "B001");
                form.Tick("chkWork", "txtWork", "张三");
                // Only one row meets every condition, and its factory name comes back through the
                // ChsCode lookup.
                Assert.Equal(new[] { "华北制药" }, form.Find("dgvMdc", "ProductionFactory"));
                Assert.Equal("找到1条记录！", form.Message());
            }
        }

        [Fact]
        public void InStorageChineseSearch()
        {
            using (FindInStorageFrm form = new FindInStorageFrm(false, TestHelper.AllRights))
            {
                // Chinese stock-in starts with one row for Z001 and two for Z002.
                Assert.Equal(new[] { "Z001", "Z002", "Z002" }, form.Find("dgvChsMdc", "ChsMdcID"));
                form.Tick("chkInStorageDate");
                // A one-day range, area CD1, supplier GY3, ID Z002, name 黄芪 and worker 李四 narrow
                // the two Z002 rows to one, whose area resolves to 四川.
                form.Dates(new DateTime(2026, 3, 5), new DateTime(2026, 3, 5));
                form.Tick("chkProductionArea", "cboProductionArea", code: "CD1");
                form.Tick("chkChsSupplyFactory", "cboChsSupplyFactory", code: "GY3");
                form.Tick("chkID", "txtID", "Z002");
                form.Tick("chkChsName", "txtChsName", "黄芪");
                form.Tick("chkChsWork", "txtChsWork", "李四");
                Assert.Equal(new[] { "四川" }, form.Find("dgvChsMdc", "ProductionArea"));
                Assert.Equal("找到1条记录！", form.Message());
            }
        }

        [Fact]
        public void SellWesternSearch()
        {
            using (FindSellFrm form = new FindSellFrm(true, TestHelper.AllRights))
            {
                // Western selling starts with three retail lines: 6901, 6901* and 6902.
                Assert.Equal(new[] { "6901", "6901*", "6902" }, form.Find("dgvMdc", "BarCode"));
                form.Tick("chkSellDate");
                form.Dates(new DateTime(2026, 3, 2), new DateTime(2026, 3, 2));
                form.Tick("chkProductionFactory", "cboProductionFactory", code: "SC1");
                form.Tick("chkSupplyFactory", "cboSupplyFactory", code: "GY1");
                form.Tick("chkBarCode", "txtBarCode", "6901");
                form.Tick("chkName", "txtName", "阿莫西林");
                form.Tick("chkBatchNumber", "txtBatchNumber", "B001");
                // chkPayWay is ticked without a pick, so it uses the JS1 code already in Tag; the
                // one line found shows the name 现金.
                form.Tick("chkPayWay");
                form.Tick("chkWork", "txtWork", "张三");
                // Narrows to consumption C001, which holds two lines before the other conditions
                // apply.
                form.Tick("chkConpID", "txtConpID", "C001");
                Assert.Equal(new[] { "现金" }, form.Find("dgvMdc", "PayWayName"));
                Assert.Equal("找到1条记录！", form.Message());
            }
        }

        [Fact]
        public void SellChineseSearch()
        {
            using (FindSellFrm form = new FindSellFrm(false, TestHelper.AllRights))
            {
                // Chinese selling starts with lines for Z001, Z001* and Z002.
                Assert.Equal(new[] { "Z001", "Z001*", "Z002" }, form.Find("dgvChsMdc", "ChsMdcID"));
                form.Tick("chkSellDate");
                form.Dates(new DateTime(2026, 3, 1), new DateTime(2026, 3, 3));
                form.Tick("chkProductionArea", "cboProductionArea", code: "CD2");
                form.Tick("chkChsSupplyFactory", "cboChsSupplyFactory", code: "GY3");
                form.Tick("chkID", "txtID", "Z001");
                form.Tick("chkChsName", "txtChsName", "当归");
                form.Tick("chkChsWork", "txtChsWork", "张三");
                // Narrows to consumption C003, which also holds a line for Z001*.
                form.Tick("chkConpChsID", "txtConpChsID", "C003");
                form.Tick("chkChsPayWay");
                // The Chinese pay-way box has no starting code, so its first item is picked by
                // index before the search.
                form.Get<ComboBox>("cboChsPayWay").SelectedIndex = 0;
                // Only one line of C003 meets every condition.
                Assert.Equal(new[] { "C003" }, form.Find("dgvChsMdc", "ConsumptionID"));
                Assert.Equal("找到1条记录！", form.Message());
            }
        }

        [Fact]
        public void StorageWesternSearch()
        {
            using (FindStorageMange form = new FindStorageMange(true, TestHelper.AllRights))
            {
                // Current western stock lists three batches: 6901, 6901* and 6902.
                Assert.Equal(new[] { "6901", "6901*", "6902" }, form.Find("dgvMdc", "BarCode"));
                form.Tick("chkInStorageDate");
                // A one-day range plus codes, barcode, name and batch B001 leave one batch, whose
                // supplier is 国药.
                form.Dates(new DateTime(2026, 3, 1), new DateTime(2026, 3, 1));
                form.Tick("chkProductionFactory", "cboProductionFactory", code: "SC1");
                form.Tick("chkSupplyFactory", "cboSupplyFactory", code: "GY1");
                form.Tick("chkBarCode", "txtBarCode", "6901");
                form.Tick("chkName", "txtName", "阿莫西林");
                form.Tick("chkBatchNumber", "txtBatchNumber", "B001");
                Assert.Equal(new[] { "国药" }, form.Find("dgvMdc", "SupplyFactory"));
                Assert.Equal("找到1条记录！", form.Message());
            }
        }

        [Fact]
        public void StorageChineseSearch()
        {
            using (FindStorageMange form = new FindStorageMange(false, TestHelper.AllRights))
            {
                // Current Chinese stock lists Z001, Z001* and Z002.
                Assert.Equal(new[] { "Z001", "Z001*", "Z002" }, form.Find("dgvChsMdc", "ID"));
                form.Tick("chkInStorageDate");
                // A three-day range with area CD1, supplier GY3, ID and name leaves only Z002.
                form.Dates(new DateTime(2026, 3, 4), new DateTime(2026, 3, 6));
                form.Tick("chkProductionArea", "cboProductionArea", code: "CD1");
                form.Tick("chkChsSupplyFactory", "cboChsSupplyFactory", code: "GY3");
                form.Tick("chkID", "txtID", "Z002");
                form.Tick("chkChsName", "txtChsName", "黄芪");
                Assert.Equal(new[] { "Z002" }, form.Find("dgvChsMdc", "ID"));
                Assert.Equal("找到1条记录！", form.Message());
            }
        }
    }
}
