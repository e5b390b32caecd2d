/*
 * Keeps the payload after the command byte: the length byte at index 1 minus one bytes, copied
 * from index 3.
 */
using System;

namespace WifiC4Config.Command.Data
{
    /// <summary>
    /// 设备存储的数据
    /// </summary>
    public class StoreData : IData
    {
        public byte[] Data { get; private set; }

        public StoreData(byte[] contentData)
        {
            Data = new byte[contentData[1] - 1];
            Array.Copy(contentData, 3, Data, 0, Data.Length);
        }
    }
}
