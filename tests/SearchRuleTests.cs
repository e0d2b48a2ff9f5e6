/*
 * Tests search rules shared by the forms: the three states of the chkScraps box, a one-day date
 * search against a range, the pay-way condition with and without a pick, tabs dropped by the
 * SysDisposition switches, and a start date after the end date stopping the search. Each test
 * first resets the database.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CalmeVik.GBMMS.Windows.Find.Tests
{
    public class SearchRuleTests
    {
        public SearchRuleTests()
        {
            TestHelper.ResetDb();
        }

        [Fact]
        public void SplitPackCheckedUncheckedAndIndeterminate()
        {
            using (FindStorageMange form = new FindStorageMange(true, TestHelper.AllRights))
            {
                CheckBox scraps = form.Get<CheckBox>("chkScraps");
                // Indeterminate is the starting state and adds no condition, so all three batches
                // return. Checked keeps only the barcode ending in *, and Unchecked keeps only
                // those without it.
                Assert.Equal(CheckState.Indeterminate, scraps.CheckState);
                Assert.Equal(new[] { "6901", "6901*", "6902" }, form.Find("dgvMdc", "BarCode"));
                scraps.CheckState = CheckState.Checked;
                Assert.Equal(new[] { "6901*" }, form.Find("dgvMdc", "BarCode"));
                scraps.CheckState = CheckState.Unchecked;
                Assert.Equal(new[] { "6901", "6902" }, form.Find("dgvMdc", "BarCode"));
            }
            using (FindSellFrm form = new FindSellFrm(false, TestHelper.AllRights))
            {
                // The Chinese sell page applies the same rule to IDs: with the name 当归, Checked
                // gives only Z001* and Unchecked only Z001.
                form.Tick("chkChsName", "txtChsName", "当归");
                form.Get<CheckBox>("chkChsScraps").CheckState = CheckState.Checked;
                Assert.Equal(new[] { "Z001*" }, form.Find("dgvChsMdc", "ChsMdcID"));
                form.Get<CheckBox>("chkChsScraps").CheckState = CheckState.Unchecked;
                Assert.Equal(new[] { "Z001" }, form.Find("dgvChsMdc", "ChsMdcID"));
            }
        }

        [Fact]
        public void OneDayAgainstRange()
        {
            using (FindInStorageFrm form = new FindInStorageFrm(true, TestHelper.AllRights))
            {
                form.Tick("chkInStorageDate");
                // Start and end fall on the same day at different times, and only batch B002 is
                // found.
                form.Dates(new DateTime(2026, 3, 5, 9, 30, 0), new DateTime(2026, 3, 5, 18, 0, 0));
                Assert.Equal(new[] { "B002" }, form.Find("dgvMdc", "BatchNumber"));
                // Moving the end to a later day, at an earlier time of day, adds B003.
                form.Dates(new DateTime(2026, 3, 5, 9, 30, 0), new DateTime(2026, 3, 10, 8, 0, 0));
                Assert.Equal(new[] { "B002", "B003" }, form.Find("dgvMdc", "BatchNumber"));
            }
        }

        [Fact]
        public void PayWayWithAndWithoutPick()
        {
            using (FindSellFrm form = new FindSellFrm(true, TestHelper.AllRights))
            {
                ComboBox payWay = form.Get<ComboBox>("cboPayWay");
                // The western pay-way box starts with its first item's code, JS1, in Tag.
                Assert.Equal("JS1", payWay.Tag);
                form.Tick("chkPayWay");
                // Ticking the box without a change searches JS1, which matches both lines of
                // consumption C001; picking the second item finds only C002.
                Assert.Equal(new[] { "C001", "C001" }, form.Find("dgvMdc", "ID"));
                payWay.SelectedIndex = 1;
                Assert.Equal(new[] { "C002" }, form.Find("dgvMdc", "ID"));
            }
            using (FindSellFrm form = new FindSellFrm(false, TestHelper.AllRights))
            {
                // The Chinese pay-way box starts with no code in Tag, and ticking it still returns
                // all three Chinese sell lines.
                Assert.Null(form.Get<ComboBox>("cboChsPayWay").Tag);
                form.Tick("chkChsPayWay");
                Assert.Equal(new[] { "C003", "C003", "C004" }, form.Find("dgvChsMdc", "ConsumptionID"));
            }
        }

        [Fact]
        public void ConfigurationDropsTab()
        {
            // With western switched off, a western form shows no tab, and a Chinese form keeps
            // only tbpChsMdc.
            TestHelper.Execute("update SysDisposition set Medicine = 0");
            using (FindInStorageFrm mdc = new FindInStorageFrm(true, TestHelper.AllRights))
            using (FindInStorageFrm chs = new FindInStorageFrm(false, TestHelper.AllRights))
            {
                Assert.Empty(mdc.Get<TabControl>("tbcFind").TabPages);
                Assert.Equal(new[] { "tbpChsMdc" }, chs.Get<TabControl>("tbcFind").TabPages.Cast<TabPage>().Select(page => page.Name));
            }
            // With Chinese off and western on, a Chinese form shows no tab, and a western form
            // keeps only tbpMdc.
            TestHelper.Execute("update SysDisposition set Medicine = 1, MedicineChinese = 0");
            using (FindSellFrm chs = new FindSellFrm(false, TestHelper.AllRights))
            using (FindStorageMange mdc = new FindStorageMange(true, TestHelper.AllRights))
            {
                Assert.Empty(chs.Get<TabControl>("tbcFind").TabPages);
                Assert.Equal(new[] { "tbpMdc" }, mdc.Get<TabControl>("tbcFind").TabPages.Cast<TabPage>().Select(page => page.Name));
            }
        }

        [Fact]
        public void StartAfterEndSearchesNothing()
        {
            using (FindStorageMange form = new FindStorageMange(true, TestHelper.AllRights))
            {
                form.Tick("chkInStorageDate");
                // The start is after the end: clicking find puts the error on the start picker,
                // leaves the grid unbound and the message at 记录.
                form.Dates(new DateTime(2026, 3, 5), new DateTime(2026, 3, 1));
                form.Handle("btnFind_Click");
                Assert.Equal("起始日期大于终止日期！", form.Get<ErrorProvider>("error").GetError(form.Get<DateTimePicker>("dtpStart")));
                Assert.Null(form.Get<DataGridView>("dgvMdc").DataSource);
                Assert.Equal("记录", form.Message());
            }
        }
    }
}
