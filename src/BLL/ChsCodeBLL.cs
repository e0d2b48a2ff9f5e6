/*
 * Reads the code and name pairs of one kind of code from the ChsCode table and turns each row into
 * a Bind for drop-down lists.
 */
using System.Data;
using System.Linq;
using CalmeVik.GBMMS.DAL;
using CalmeVik.GBMMS.Model;
using Mono.Data.Sqlite;

namespace CalmeVik.GBMMS.BLL
{
    /// <summary>
    /// 编码（厂商、产地、付款方式）
    /// </summary>
    public class ChsCodeBLL
    {
        /// <summary>
        /// 某类编码的全部条目
        /// </summary>
        public Bind[] GetChsCode(string nodeType, char mdcType)
        {
            // MdcType is passed as one-character text, such as X or Z. A kind with no rows yields
            // an empty array, not null.
            DataTable dt = DbHelper.Query("select Code, Name from ChsCode where NodeType=@NodeType and MdcType=@MdcType",
                new SqliteParameter("@NodeType", nodeType), new SqliteParameter("@MdcType", mdcType.ToString()));
            return dt.Rows.Cast<DataRow>().Select(dr => new Bind { Code = dr["Code"].ToString(), Name = dr["Name"].ToString() }).ToArray();
        }
    }
}
