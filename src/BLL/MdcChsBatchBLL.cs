/*
 * Lists current Chinese-medicine stock: one row per MdcChsBatch batch, with its MdcChs columns and
 * the production area and supplier names from ChsCode.
 */
using System.Data;
using CalmeVik.GBMMS.DAL;

namespace CalmeVik.GBMMS.BLL
{
    /// <summary>
    /// 中药库存
    /// </summary>
    public class MdcChsBatchBLL
    {
        /// <summary>
        /// 按窗体给出的条件（以 where 开头，或为空）查找中药当前库存
        /// </summary>
        public DataTable FindChsBatch(string sqlWhere)
        {
            // The join on ID drops batches with no MdcChs row; the area comes from the drug, the
            // supplier from the batch, and sqlWhere needs a leading space.
            return DbHelper.Query("select MdcChs.*, MdcChsBatch.InStorageDate, MdcChsBatch.InPrice, MdcChsBatch.Count,"
                + " (select ChsCode.Name from ChsCode where ChsCode.Code=MdcChs.ProductionAreaCode) as ProductionArea,"
                + " (select ChsCode.Name from ChsCode where ChsCode.Code=MdcChsBatch.SupplyFactoryCode) as SupplyFactory"
                + " from MdcChsBatch inner join MdcChs on MdcChsBatch.ID=MdcChs.ID" + sqlWhere);
        }
    }
}
