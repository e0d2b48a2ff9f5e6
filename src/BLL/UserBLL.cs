using System.Data;
using CalmeVik.GBMMS.DAL;

namespace CalmeVik.GBMMS.BLL
{
    /// <summary>
    /// 用户
    /// </summary>
    public class UserBLL
    {
        /// <summary>
        /// 全部用户，每人一行，含 Name 列
        /// </summary>
        public DataTable GetUserInfo()
        {
            return DbHelper.Query("select Name from UserInfo");
        }
    }
}
