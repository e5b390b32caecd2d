/*
 * Builds the restart request: command byte 34 with no payload, framed by
 * Extensions.CreateCommandMessage. DeviceManager.Restart sends it and does not wait for a reply.
 */
using System.Collections.Generic;
using WifiC4Config.Command.Model;

namespace WifiC4Config.Command
{
    /// <summary>
    /// 重启设备指令
    /// </summary>
    public class RestartDevice:UsbHid.IMesage
    {
        private byte[] _MessageData;

        public byte[] MessageData
        {
            get { return _MessageData; }
        }

        public RestartDevice(params short[] dicId)
        {
            List<byte> bts = new List<byte>();
            bts.Add(34);
            _MessageData = Extensions.CreateCommandMessage(bts);
        }
    }
}
