namespace Us.Standard.BrateBex
{
    /// <summary>
    /// 接口返回结果
    /// Result of a call
    /// </summary>
    public class KAPIResult
    {
        /// <summary>
        /// 结果代码，0 为成功
        /// Result code, 0 is success
        /// </summary>
        public int result { get; set; }
        /// <summary>
        /// 消息
        /// Message
        /// </summary>
        public string msg { get; set; }
        /// <summary>
        /// 数据
        /// Data
        /// </summary>
        public object data { get; set; }
    }
}
