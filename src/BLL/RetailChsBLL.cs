/*
 * Lists Chinese-medicine retail lines, each joined to its consumption record, drug and batch, with
 * area, supplier and payment-method names resolved through ChsCode.
 */
using System.Data;
using CalmeVik.GBMMS.DAL;

namespace CalmeVik.GBMMS.BLL
{
    /// <summary>
    /// 中药零售
    /// </summary>
    public class RetailChsBLL
    {
        /// <summary>
        /// 查找中药零售记录；条件接在连接条件之后，每项以 and 开头
        /// </summary>
        public DataTable FindRetailChs(string sqlWhere)
        {
            // ChsMdcID is matched to both MdcChs.ID and MdcChsBatch.ID, so the drug and the batch
            // rows share the same key. The implicit joins open the where clause, so sqlWhere must
            // be empty or start with a space and and. A line missing any joined row is left out.
            return DbHelper.Query("select MdcChs.Type, MdcChs.Name, MdcChs.Unit, MdcChs.Standards, RetailChs.IsPrescribe, RetailChs.ChsMdcID,"
                + " RetailChs.ConsumptionID, RetailChs.Count, RetailChs.InPrice0, RetailChs.OutPrice, RetailChs.Discount,"
                + " RetailChs.RetailDate, MdcChsBatch.InStorageDate, Consumption.Worker,"
                + " (select ChsCode.Name from ChsCode where ChsCode.Code=MdcChs.ProductionAreaCode) as ProductionArea,"
                + " (select ChsCode.Name from ChsCode where ChsCode.Code=MdcChsBatch.SupplyFactoryCode) as SupplyFactory,"
                + " (select ChsCode.Name from ChsCode where ChsCode.Code=Consumption.PayWay) as PayWayName"
                + " from RetailChs, Consumption, MdcChs, MdcChsBatch"
                + " where RetailChs.ConsumptionID=Consumption.ID and RetailChs.ChsMdcID=MdcChs.ID and RetailChs.ChsMdcID=MdcChsBatch.ID"
                + sqlWhere);
        }
    }
}
