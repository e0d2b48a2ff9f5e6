/*
 * Reads the two business switches from the SysDisposition table on every property access, with no
 * caching.
 */
using System;
using CalmeVik.GBMMS.DAL;

namespace CalmeVik.GBMMS.Facade
{
    /// <summary>
    /// 系统配置
    /// </summary>
    public class SysDispositionFCD
    {
        /// <summary>
        /// 是否经营西药
        /// </summary>
        public static bool Medicine
        {
            get { return Read("Medicine"); }
        }

        /// <summary>
        /// 是否经营中药
        /// </summary>
        public static bool MedicineChinese
        {
            get { return Read("MedicineChinese"); }
        }

        private static bool Read(string column)
        {
            // Only the first column of the first row is read; with no rows, Rows[0] throws.
            // Convert.ToBoolean maps 0 to false and any other number to true.
            return Convert.ToBoolean(DbHelper.Query("select " + column + " from SysDisposition").Rows[0][0]);
        }
    }
}
