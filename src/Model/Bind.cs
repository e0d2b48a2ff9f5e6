namespace CalmeVik.GBMMS.Model
{
    /// <summary>
    /// 下拉框绑定项：编码和名称
    /// </summary>
    public class Bind
    {
        /// <summary>
        /// 编码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }
    }
}
