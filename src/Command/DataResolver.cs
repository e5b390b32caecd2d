/*
 * Turns a raw report received from the USB HID device into a typed response object. It skips the
 * first byte, copies the next 64 bytes and chooses the response class by the command byte at
 * offset 2 of that copy.
 */
using System;
using WifiC4Config.Common;
using WifiC4Config.Command.Data;
using WifiC4Config.Command.Model;

namespace WifiC4Config.Command
{
    public class DataResolver
    {
        public static IData Resolver(byte[] data)
        {
            byte[] contentData = new byte[64];
            // Throws if data holds fewer than 65 bytes. Because the leading byte is skipped,
            // contentData[2] is data[3].
            Array.Copy(data, 1, contentData, 0, contentData.Length);
            byte cmd = contentData[2];
            switch (cmd)
            {
                case 32://读数据字典
                    return new DictData(contentData);

                case 33://写数据字典
                    return new AckData(contentData);

                case 34://重新启动设备
                    return new DictData(contentData);

                case 36:
                    return new StoreData(contentData);

                // Any other command code yields null, and DeviceManager then dispatches nothing.
                default:
                    return null;
            }
        }
    }
}
