/*
 * Gives selling code the payment-method codes (kind JS) for western (X) or Chinese (Z) medicine,
 * read through ChsCodeBLL.
 */
using CalmeVik.GBMMS.BLL;
using CalmeVik.GBMMS.Model;

namespace CalmeVik.GBMMS.Facade
{
    /// <summary>
    /// 药品销售
    /// </summary>
    public class SellMedicineFCD
    {
        private ChsCodeBLL chsCodeBLL = new ChsCodeBLL();

        /// <summary>
        /// 西药付款方式
        /// </summary>
        public Bind[] GetMdsJS()
        {
            // Each call queries the database again; nothing is cached.
            return chsCodeBLL.GetChsCode("JS", 'X');
        }

        /// <summary>
        /// 中药付款方式
        /// </summary>
        public Bind[] GetMdsChsJS()
        {
            return chsCodeBLL.GetChsCode("JS", 'Z');
        }
    }
}
