/*
 * Builds a parameterless request made of command byte 35 alone, framed by
 * Extensions.CreateCommandMessage for sending through UsbHid.
 */
using System.Collections.Generic;
using WifiC4Config.Command.Model;

namespace WifiC4Config.Command
{
    public class ReadStoreData:UsbHid.IMesage
    {
        private byte[] _MessageData;

        public byte[] MessageData
        {
            get { return _MessageData; }
        }

        public ReadStoreData() {
            List<byte> bts = new List<byte>();
            bts.Add(35);
            _MessageData = Extensions.CreateCommandMessage(bts);
        }

    }
}
