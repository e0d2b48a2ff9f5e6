/*
 * Tests what the grid shows and exports. The Excel export writes only the visible columns, in
 * display order, as displayed text, reports progress, and writes nothing on cancel. Price, count
 * and date columns format as expected. The save dialog is replaced through
 * DataGridExtend.ShowSaveDialog and put back afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CalmeVik.CSharp.Ctrl;
using CalmeVik.GBMMS.Model;
using OfficeOpenXml;
using Xunit;

namespace CalmeVik.GBMMS.Windows.Find.Tests
{
    public class GridTests
    {
        public GridTests()
        {
            TestHelper.ResetDb();
        }

        [Fact]
        public void ExportSavesVisibleColumnsAndRowsAsShown()
        {
            string file = Path.Combine(Path.GetTempPath(), "当前药品库存.xlsx");
            // Deleted first so the later File.Exists check cannot see a file left by an earlier
            // run; File.Delete does nothing if the file is absent.
            File.Delete(file);
            string proposed = null;
            DialogResult answer = DialogResult.Cancel;
            List<int> progress = new List<int>();
            string[] shown = null;
            Func<SaveFileDialog, IWin32Window, DialogResult> showSaveDialog = DataGridExtend.ShowSaveDialog;
            // Records the proposed name, sends saving to the temp file, and returns the current
            // answer, which starts as Cancel.
            DataGridExtend.ShowSaveDialog = (dialog, owner) =>
            {
                proposed = dialog.FileName;
                dialog.FileName = file;
                return answer;
            };
            try
            {
                // Only the sell price is permitted, so the purchase-price column is hidden and
                // must be missing from the sheet.
                using (FindStorageMange form = new FindStorageMange(true, new MdcRoomPermission { ViewOutPrice = true }))
                {
                    form.Completed += progress.Add;
                    form.Find("dgvMdc", "BarCode");
                    // The first export is cancelled, so no file may appear and no progress is
                    // reported for it.
                    form.Handle("btnExcel_Click");
                    Assert.False(File.Exists(file));
                    answer = DialogResult.OK;
                    form.Handle("btnExcel_Click");
                    // Header texts of the visible columns in display order, read from the grid to
                    // compare with the sheet.
                    shown = form.Get<DataGridView>("dgvMdc").Columns.Cast<DataGridViewColumn>()
                        .Where(column => column.Visible).OrderBy(column => column.DisplayIndex).Select(column => column.HeaderText).ToArray();
                }
            }
            finally
            {
                // Put back in finally so a failing assertion does not leave later tests with the
                // replaced dialog.
                DataGridExtend.ShowSaveDialog = showSaveDialog;
            }
            // The form's name plus today's date as yyMMdd, with .xlsx appended by the grid.
            Assert.Equal("当前药品库存" + DateTime.Now.ToString("yyMMdd") + ".xlsx", proposed);
            // Three rows give 0, 33 and 66 as each row is written, then 100 after saving; the
            // cancelled export added nothing.
            Assert.Equal(new[] { 0, 33, 66, 100 }, progress);
            using (ExcelPackage package = new ExcelPackage(new FileInfo(file)))
            {
                ExcelWorksheet sheet = package.Workbook.Worksheets[1];
                object[] headers = Enumerable.Range(1, sheet.Dimension.End.Column).Select(c => sheet.Cells[1, c].Value).ToArray();
                Assert.Equal(shown, headers);
                // With the purchase price hidden, 21 columns remain visible.
                Assert.Equal(21, headers.Length);
                Assert.DoesNotContain("进价", headers);
                // Row 1 holds the headers, so four rows mean three data rows, in the grid's order.
                Assert.Equal(4, sheet.Dimension.End.Row);
                // Finds a cell by its header text, so the checks do not depend on column
                // positions.
                Func<int, string, object> cell = (row, header) => sheet.Cells[row, Array.IndexOf(headers, header) + 1].Value;
                Assert.Equal(new object[] { "6901", "6901*", "6902" }, new[] { 2, 3, 4 }.Select(row => cell(row, "条形码")));
                // Cells hold formatted text, so the price is the string 12.50 and a date is the
                // culture's short date, as CalendarColumn's format d shows it.
                Assert.Equal("12.50", cell(2, "售价"));
                Assert.Equal("国药", cell(2, "供应厂商"));
                Assert.Equal(new DateTime(2026, 3, 1).ToString("d"), cell(2, "入库时间"));
            }
        }

        [Fact]
        public void PricesCountsAndDatesDisplay()
        {
            // Western and Chinese stock-in forms, both with all rights.
            using (FindInStorageFrm mdc = new FindInStorageFrm(true, TestHelper.AllRights))
            using (FindInStorageFrm chs = new FindInStorageFrm(false, TestHelper.AllRights))
            {
                mdc.Find("dgvMdc", "Price");
                chs.Find("dgvChsMdc", "Price");
                DataGridViewRow row = mdc.Get<DataGridView>("dgvMdc").Rows[2];
                // Western prices show two decimals, counts none, and dates only the short date;
                // the Chinese price column shows four decimals.
                Assert.Equal("5.10", row.Cells["Price"].FormattedValue);
                Assert.Equal("10", row.Cells["Count"].FormattedValue);
                Assert.Equal(new DateTime(2026, 3, 10).ToString("d"), row.Cells["InStorageDate"].FormattedValue);
                Assert.Equal("0.1100", chs.Get<DataGridView>("dgvChsMdc").Rows[2].Cells["Price"].FormattedValue);
            }
        }
    }
}
