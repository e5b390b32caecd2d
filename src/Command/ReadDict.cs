/*
 * Builds the read-dictionary request: command byte 32, a count byte, then each requested id as two
 * bytes with the high byte first. The whole request is framed by Extensions.CreateCommandMessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace WifiC4Config.Command
{
    public class ReadDict:UsbHid.IMesage
    {
        private byte[] _MessageData;

        public byte[] MessageData
        {
            get { return _MessageData; }
        }

        public static byte[] LastMessageData = new byte[256];

        public ReadDict(params short[] dictId)
        {
            List<byte> bts = new List<byte>();
            bts.Add(32);
            // The count is one byte. Example: ids 5006 and 1 give 32, 2, 0x13, 0x8E, 0x00, 0x01
            // before framing.
            bts.Add((byte)dictId.Length);
            foreach (short value in dictId)
            {
                byte[] intBytes = BitConverter.GetBytes(value);
                // On little-endian machines BitConverter puts the low byte first, so reversing it
                // sends the high byte first.
                Array.Reverse(intBytes);
                bts.AddRange(intBytes);
          
            }
            // LastMessageData is static, so it holds the most recent request built by any
            // ReadDict.
            LastMessageData = Extensions.CreateCommandMessage(bts);
            _MessageData = Extensions.CreateCommandMessage(bts);
        }

    }
}
