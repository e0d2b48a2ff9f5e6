/*
 * Returns every column of the western stock-in history, plus the production factory and supplier
 * names looked up in ChsCode, filtered by a clause the caller builds.
 */
using System.Data;
using CalmeVik.GBMMS.DAL;

namespace CalmeVik.GBMMS.BLL
{
    /// <summary>
    /// 药品入库历史
    /// </summary>
    public class InStorageHistoryBLL
    {
        /// <summary>
        /// 按窗体给出的条件（以 where 开头）查找药品入库历史
        /// </summary>
        public DataTable FindInStorage(string sqlWhere)
        {
            // sqlWhere is appended right after the table name, so it must start with a space
            // before where, or be empty; an unmatched code gives a null name.
            return DbHelper.Query("select *,"
                + " (select ChsCode.Name from ChsCode where ChsCode.Code=InStorageHistory.ProductionFactoryCode) as ProductionFactory,"
                + " (select ChsCode.Name from ChsCode where ChsCode.Code=InStorageHistory.SupplyFactoryCode) as SupplyFactory"
                + " from InStorageHistory" + sqlWhere);
        }
    }
}
