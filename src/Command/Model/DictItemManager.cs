/*
 * Loads the item definitions once from DictItems.xml in the program directory and converts item
 * lists to and from the byte layout of device messages. CreateDict finds a definition by id and
 * sets a value on its clone, and ConvertToDicts uses it to rebuild items from bytes in
 * ConvertToBytes' layout. ValueToBytes and BytesToValue turn each value between text and bytes by
 * its DataTypes entry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using WifiC4Config.Common;

namespace WifiC4Config.Command.Model
{
    /// <summary>
    /// 数据字典项定义，来自程序目录下的 DictItems.xml
    /// </summary>
    public class DictItemManager
    {
        private static DictItemManager _instance;
        /// <summary>
        /// Created on first access; every caller then shares the same Items list.
        /// </summary>
        public static DictItemManager Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new DictItemManager();

                return _instance;
            }
        }

        public List<DictItem> Items { get; private set; }

        private DictItemManager()
        {
            // The serializer test shows a missing file deserializes to null, which would leave
            // Items null.
            Items = new XMLSerializeOpt<List<DictItem>>().Deserialize(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DictItems.xml"));
        }

        /// <summary>
        /// 创建数据字典项. Returns null for an id with no definition.
        /// </summary>
        public DictItem CreateDict(short dictId, string value)
        {
            // With duplicate ids in the XML the first definition wins.
            DictItem define = Items.Find(a => a.DictId == dictId);
            if (define == null)
                return null;
            // The value is set on what Clone returns rather than on the entry in Items.
            DictItem item = define.Clone();
            item.DictValue = value;
            return item;
        }

        /// <summary>
        /// A count byte, then each item as its id (high byte first), a length byte and its value.
        /// </summary>
        public byte[] ConvertToBytes(DictItem[] dictItems)
        {
            List<byte> bts = new List<byte>();
            // The cast keeps only the low 8 bits, so the count must stay below 256.
            bts.Add((byte)dictItems.Length);
            foreach (DictItem item in dictItems)
            {
                byte[] value = ValueToBytes(item.DataType, item.DictValue);
                // Id 5006 (0x138E) is written as 0x13 then 0x8E.
                bts.Add((byte)(item.DictId >> 8));
                bts.Add((byte)item.DictId);
                // Counts value bytes only, so a value must fit in 255 bytes.
                bts.Add((byte)value.Length);
                bts.AddRange(value);
            }
            return bts.ToArray();
        }

        /// <summary>
        /// The reverse of ConvertToBytes, from offset. Items without a definition are skipped, and
        /// an item with no bytes has no value.
        /// </summary>
        public List<DictItem> ConvertToDicts(byte[] data, int offset)
        {
            List<DictItem> items = new List<DictItem>();
            // Reads the count byte and moves offset to the first item.
            int count = data[offset++];
            for (int i = 0; i < count; i++)
            {
                short dictId = (short)(data[offset] << 8 | data[offset + 1]);
                byte[] value = new byte[data[offset + 2]];
                Array.Copy(data, offset + 3, value, 0, value.Length);
                // Offset advances before the definition check, so a skipped item still moves past
                // its bytes and the next id is read in the right place.
                offset += 3 + value.Length;
                DictItem item = CreateDict(dictId, null);
                if (item == null)
                    continue;
                // An empty value leaves DictValue null, as passed to CreateDict above.
                if (value.Length > 0)
                    item.DictValue = BytesToValue(item.DataType, value);
                items.Add(item);
            }
            return items;
        }

        /// <summary>
        /// Integers and FLOAT go high byte first in their own width. Each value is read as Verify
        /// reads it.
        /// </summary>
        private static byte[] ValueToBytes(DataTypes dataType, string value)
        {
            byte[] bytes;
            switch (dataType)
            {
                case DataTypes.INT8U:
                case DataTypes.INT8S:
                    // INT8S keeps the two's-complement byte: "-2" becomes 0xFE.
                    return new byte[] { dataType == DataTypes.INT8S ? (byte)sbyte.Parse(value) : byte.Parse(value) };
                case DataTypes.CHAR:
                    return new byte[] { (byte)char.Parse(value) };
                case DataTypes.STRING:
                    return Encoding.UTF8.GetBytes(value);
                case DataTypes.IP:
                    return value.Split('.').Select(a => byte.Parse(a)).ToArray();
                case DataTypes.BCD:
                    // "20261214" gives 0x20, 0x26, 0x12, 0x14.
                    return Extensions.ToHexBytes(value);
                case DataTypes.INT16U:
                    bytes = BitConverter.GetBytes(ushort.Parse(value));
                    break;
                case DataTypes.INT16S:
                    bytes = BitConverter.GetBytes(short.Parse(value));
                    break;
                case DataTypes.INT32U:
                    bytes = BitConverter.GetBytes(uint.Parse(value));
                    break;
                case DataTypes.INT32S:
                    bytes = BitConverter.GetBytes(int.Parse(value));
                    break;
                // Every other type has its own case, so only FLOAT reaches here.
                default:
                    bytes = BitConverter.GetBytes(float.Parse(value));
                    break;
            }
            // BitConverter uses the machine's byte order; on a little-endian machine reversing
            // puts the high byte first, so int "-2" goes from FE FF FF FF to FF FF FF FE and float
            // 1.5 becomes 3F C0 00 00.
            Array.Reverse(bytes);
            return bytes;
        }

        /// <summary>
        /// Undoes ValueToBytes: single bytes, text, IP and BCD are read in order, and wider numbers
        /// from the reversed bytes to undo the high-byte-first order.
        /// </summary>
        private static string BytesToValue(DataTypes dataType, byte[] bytes)
        {
            byte[] reversed = bytes.Reverse().ToArray();
            switch (dataType)
            {
                case DataTypes.INT8U:
                case DataTypes.INT8S:
                    return dataType == DataTypes.INT8S ? ((sbyte)bytes[0]).ToString() : bytes[0].ToString();
                case DataTypes.CHAR:
                    return ((char)bytes[0]).ToString();
                case DataTypes.STRING:
                    return Encoding.UTF8.GetString(bytes);
                case DataTypes.IP:
                    return string.Join(".", bytes);
                case DataTypes.BCD:
                    // BitConverter.ToString gives "20-26-12-14"; removing the dashes yields
                    // "20261214", hex letters in upper case.
                    return BitConverter.ToString(bytes).Replace("-", "");
                case DataTypes.INT16U:
                    return BitConverter.ToUInt16(reversed, 0).ToString();
                case DataTypes.INT16S:
                    return BitConverter.ToInt16(reversed, 0).ToString();
                case DataTypes.INT32U:
                    return BitConverter.ToUInt32(reversed, 0).ToString();
                case DataTypes.INT32S:
                    return BitConverter.ToInt32(reversed, 0).ToString();
                default:
                    return BitConverter.ToSingle(reversed, 0).ToString();
            }
        }
    }
}
