/*
 * Text column whose cells show only the date part.
 */
using System.Windows.Forms;

namespace CalmeVik.CSharp.Ctrl
{
    /// <summary>
    /// 日期列：只显示日期，不显示时间
    /// </summary>
    public class CalendarColumn : DataGridViewTextBoxColumn
    {
        public CalendarColumn()
        {
            // Format d is the current culture's short date pattern.
            DefaultCellStyle.Format = "d";
        }
    }
}
