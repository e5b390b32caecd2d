/*
 * Builds the write request: command byte 33 followed by the bytes DictItemManager produces for the
 * given items, framed by Extensions.CreateCommandMessage. DeviceManager builds one such message
 * per item.
 */
using System.Collections.Generic;
using WifiC4Config.Command.Model;

namespace WifiC4Config.Command
{
    /// <summary>
    /// 写数据字典项（一条或多条）
    /// </summary>
    public class WriteDict:UsbHid.IMesage
    {
        private byte[] _MessageData;

        public byte[] MessageData
        {
            get { return _MessageData; }
        }

        public WriteDict(params DictItem[] dictItems)
        {
            List<byte> bts = new List<byte>();
            bts.Add(33);// 数据字典项
            bts.AddRange(DictItemManager.Instance.ConvertToBytes(dictItems));
            _MessageData = Extensions.CreateCommandMessage(bts);
        }
    }
}
