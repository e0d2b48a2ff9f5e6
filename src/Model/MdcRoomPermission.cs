namespace CalmeVik.GBMMS.Model
{
    /// <summary>
    /// 药房权限：调用方交给各查询窗体，决定价格列是否可见
    /// </summary>
    public class MdcRoomPermission
    {
        /// <summary>
        /// 可查看进价
        /// </summary>
        public bool ViewInPrice { get; set; }

        /// <summary>
        /// 可查看售价
        /// </summary>
        public bool ViewOutPrice { get; set; }
    }
}
