/*
 * Returns every column of the Chinese-medicine stock-in history, plus the production area and
 * supplier names looked up in ChsCode, filtered by a clause the caller builds.
 */
using System.Data;
using CalmeVik.GBMMS.DAL;

namespace CalmeVik.GBMMS.BLL
{
    /// <summary>
    /// 中药入库历史
    /// </summary>
    public class InChsStorageHistoryBLL
    {
        /// <summary>
        /// 按窗体给出的条件（以 where 开头）查找中药入库历史
        /// </summary>
        public DataTable FindInChsStorage(string sqlWhere)
        {
            // sqlWhere is appended right after the table name, so it must start with a space
            // before where, or be empty to return all rows; a code with no ChsCode match gives a
            // null name.
            return DbHelper.Query("select *,"
                + " (select ChsCode.Name from ChsCode where ChsCode.Code=InChsStorageHistory.ProductionAreaCode) as ProductionArea,"
                + " (select ChsCode.Name from ChsCode where ChsCode.Code=InChsStorageHistory.SupplyFactoryCode) as SupplyFactory"
                + " from InChsStorageHistory" + sqlWhere);
        }
    }
}
