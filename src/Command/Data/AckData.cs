namespace WifiC4Config.Command.Data
{
    /// <summary>
    /// 写数据字典应答
    /// </summary>
    public class AckData : IData
    {
        public short DictId { get; private set; }

        public bool IsSuccess { get; private set; }

        /// <summary>
        /// The id written, high byte first, then 1 when the device took it.
        /// </summary>
        public AckData(byte[] contentData)
        {
            DictId = (short)(contentData[3] << 8 | contentData[4]);
            IsSuccess = contentData[5] == 1;
        }
    }
}
