/*
 * A DataGridView that writes the cells it shows into an .xlsx workbook through EPPlus
 * (OfficeOpenXml), after asking for a file name in a save dialog, and reports progress through
 * ExcelCompelete. The dialog is shown through the static ShowSaveDialog delegate, which tests
 * replace to answer it and redirect the file. The rows are written first, then the file is saved,
 * then 100 is reported.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using OfficeOpenXml;

namespace CalmeVik.CSharp.Ctrl
{
    /// <summary>
    /// 可导出 Excel 的表格
    /// </summary>
    public class DataGridExtend : DataGridView
    {
        /// <summary>
        /// 导出进度（完成的百分比）
        /// </summary>
        public delegate void ToExcelHandler(int present);

        /// <summary>
        /// 导出时报告进度，最后一次为 100
        /// </summary>
        public event ToExcelHandler ExcelCompelete;

        /// <summary>
        /// 显示保存对话框；测试用它绕开对话框
        /// </summary>
        internal static Func<SaveFileDialog, IWin32Window, DialogResult> ShowSaveDialog =
            (dialog, owner) => dialog.ShowDialog(owner);

        /// <summary>
        /// Adding the grid to the designer's container makes it disposed together with that
        /// container.
        /// </summary>
        public DataGridExtend(IContainer container)
        {
            container.Add(this);
        }

        /// <summary>
        /// 把表格显示的内容（可见列按显示顺序，首行为列头）保存为 .xlsx 文件
        /// </summary>
        public void ToExcel(string fileName, Form owner)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.FileName = fileName + ".xlsx";
                dialog.DefaultExt = "xlsx";
                dialog.Filter = "Excel 文件 (*.xlsx)|*.xlsx";
                // Any answer but OK returns before a file is written or any progress is reported.
                if (ShowSaveDialog(dialog, owner) != DialogResult.OK)
                {
                    return;
                }
                // Hidden columns, such as price columns a permission turns off, are skipped.
                // Ordering by DisplayIndex keeps the sheet in the order the user sees, even after
                // columns are moved.
                DataGridViewColumn[] columns = Columns.Cast<DataGridViewColumn>()
                    .Where(column => column.Visible).OrderBy(column => column.DisplayIndex).ToArray();
                using (ExcelPackage package = new ExcelPackage())
                {
                    // The sheet is named after fileName. Cells are 1-based: row 1 holds the
                    // headers, and grid row r goes to sheet row r + 2.
                    ExcelWorksheet sheet = package.Workbook.Worksheets.Add(fileName);
                    for (int c = 0; c < columns.Length; c++)
                    {
                        sheet.Cells[1, c + 1].Value = columns[c].HeaderText;
                    }
                    for (int r = 0; r < Rows.Count; r++)
                    {
                        for (int c = 0; c < columns.Length; c++)
                        {
                            // FormattedValue is stored, so each cell holds the text as displayed,
                            // for instance the string 12.50 rather than a number.
                            sheet.Cells[r + 2, c + 1].Value = Rows[r].Cells[columns[c].Index].FormattedValue;
                        }
                        // The report uses the number of rows done before this one, rounded down: 3
                        // rows give 0, 33 and 66. With zero rows the loop never runs, so there is
                        // no division by zero.
                        ExcelCompelete?.Invoke(r * 100 / Rows.Count);
                    }
                    package.SaveAs(new FileInfo(dialog.FileName));
                }
                // Sent only after SaveAs returns; if saving throws, 100 is never reported.
                ExcelCompelete?.Invoke(100);
            }
        }
    }
}
