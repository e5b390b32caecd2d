using System.Collections.Generic;
using WifiC4Config.Command.Model;

namespace WifiC4Config.Command.Data
{
    /// <summary>
    /// 读取到的数据字典项
    /// </summary>
    public class DictData : IData
    {
        public List<DictItem> Items { get; private set; }

        /// <summary>
        /// The items start at offset 3, after the start, length and command bytes.
        /// </summary>
        public DictData(byte[] contentData)
        {
            Items = DictItemManager.Instance.ConvertToDicts(contentData, 3);
        }
    }
}
