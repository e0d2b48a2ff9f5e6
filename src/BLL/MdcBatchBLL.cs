/*
 * Lists current western stock: one row per MdcBatch batch, carrying its drug's Mdc columns and the
 * factory and supplier names looked up in ChsCode.
 */
using System.Data;
using CalmeVik.GBMMS.DAL;

namespace CalmeVik.GBMMS.BLL
{
    /// <summary>
    /// 药品库存
    /// </summary>
    public class MdcBatchBLL
    {
        /// <summary>
        /// 按窗体给出的条件（以 where 开头，或为空）查找药品当前库存
        /// </summary>
        public DataTable FindBatch(string sqlWhere)
        {
            // The inner join on BarCode drops any batch whose barcode has no Mdc row. The factory
            // comes from the drug, the supplier from the batch. sqlWhere follows the join and
            // needs a leading space.
            return DbHelper.Query("select Mdc.*, MdcBatch.BatchNumber, MdcBatch.ProductionDate, MdcBatch.EffectiveDate, MdcBatch.InStorageDate,"
                + " MdcBatch.InPrice, MdcBatch.Count,"
                + " (select ChsCode.Name from ChsCode where ChsCode.Code=Mdc.ProductionFactoryCode) as ProductionFactory,"
                + " (select ChsCode.Name from ChsCode where ChsCode.Code=MdcBatch.SupplyFactoryCode) as SupplyFactory"
                + " from MdcBatch inner join Mdc on MdcBatch.BarCode=Mdc.BarCode" + sqlWhere);
        }
    }
}
