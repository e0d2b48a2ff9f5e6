/*
 * Lists western retail lines, each joined to its consumption record, drug and batch, with factory,
 * supplier and payment-method names resolved through ChsCode.
 */
using System.Data;
using CalmeVik.GBMMS.DAL;

namespace CalmeVik.GBMMS.BLL
{
    /// <summary>
    /// 药品零售
    /// </summary>
    public class RetailBLL
    {
        /// <summary>
        /// 查找药品零售记录；条件接在连接条件之后，每项以 and 开头
        /// </summary>
        public DataTable FindSell(string sqlWhere)
        {
            // The implicit joins already open the where clause, so sqlWhere must be empty or begin
            // with a space and and; a clause starting with where would break the SQL. A retail
            // line missing its consumption, drug or batch row is left out. PayWayName resolves
            // Consumption.PayWay, which holds a JS code like those SellMedicineFCD reads.
            return DbHelper.Query("select Mdc.Type, Mdc.Name, Mdc.Unit, Mdc.LicenseTitle, Mdc.Standards, Consumption.ID, Retail.BarCode,"
                + " Retail.InPrice0, Retail.OutPrice, Retail.Count, Retail.Discount, Retail.RetailDate, MdcBatch.BatchNumber,"
                + " MdcBatch.ProductionDate, MdcBatch.EffectiveDate, MdcBatch.InStorageDate, Consumption.Worker,"
                + " (select ChsCode.Name from ChsCode where ChsCode.Code=Mdc.ProductionFactoryCode) as ProductionFactory,"
                + " (select ChsCode.Name from ChsCode where ChsCode.Code=MdcBatch.SupplyFactoryCode) as SupplyFactory,"
                + " (select ChsCode.Name from ChsCode where ChsCode.Code=Consumption.PayWay) as PayWayName"
                + " from Retail, Consumption, Mdc, MdcBatch"
                + " where Retail.ConsumptionID=Consumption.ID and Retail.BarCode=Mdc.BarCode and Retail.MdcBatchID=MdcBatch.ID"
                + sqlWhere);
        }
    }
}
