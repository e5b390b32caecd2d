using System;
using System.Collections.Generic;
using System.Linq;

namespace WifiC4Config.Command
{
    public static class Extensions
    {
        /// <summary>
        /// 帧起始字节
        /// </summary>
        public const byte StartByte = 0x68;

        /// <summary>
        /// The 65-byte report: byte 0 the report id 0, byte 1 the start byte, byte 2 the length of
        /// command and payload, then the command and its payload, padded with zeros.
        /// </summary>
        public static byte[] CreateCommandMessage(List<byte> bts)
        {
            byte[] message = new byte[65];
            message[1] = StartByte;
            message[2] = (byte)bts.Count;
            bts.CopyTo(message, 3);
            return message;
        }

        /// <summary>
        /// "20261214" gives 0x20, 0x26, 0x12, 0x14. Text that is not hex throws.
        /// </summary>
        public static byte[] ToHexBytes(string hex)
        {
            return Enumerable.Range(0, (hex.Length + 1) / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray();
        }
    }
}
