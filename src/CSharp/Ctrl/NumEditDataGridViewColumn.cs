/*
 * Text column whose cells show numbers with a fixed count of decimals, set through DecimalLength.
 */
using System.Windows.Forms;

namespace CalmeVik.CSharp.Ctrl
{
    /// <summary>
    /// 数字列：按 DecimalLength 位小数显示
    /// </summary>
    public class NumEditDataGridViewColumn : DataGridViewTextBoxColumn
    {
        private int decimalLength;

        /// <summary>
        /// 小数位数
        /// </summary>
        public int DecimalLength
        {
            get { return decimalLength; }
            set
            {
                decimalLength = value;
                // F2 shows 5.1 as 5.10, and F4 shows four places. Each set replaces any earlier
                // Format.
                DefaultCellStyle.Format = "F" + value;
            }
        }
    }
}
