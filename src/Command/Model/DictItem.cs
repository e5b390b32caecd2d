/*
 * Describes one entry of the device's data dictionary: its id, its type, its value as text and the
 * limits used to check user input. Verify parses candidate text according to DataType and then
 * applies MinValue/MaxValue or Length. Clone produces a separate item that can be edited on its
 * own. ValueDescription carries XmlIgnore, so it is left out whenever the type goes through
 * XmlSerializer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace WifiC4Config.Command.Model
{
    public class DictItem
    {
        public short DictId { get; set; }

        public string Description { get; set; }

        public DataTypes DataType { get; set; }

        /// <summary>
        /// Held as text for every DataType. Verify is given candidate text separately and neither
        /// reads nor changes this value.
        /// </summary>
        public string DictValue { get; set; }

        /// <summary>
        /// Defaults to 1, including for items read by XmlSerializer that lack this element. Verify
        /// does not use it.
        /// </summary>
        public float Multiple { get; set; }=1f;

        public int Sort { get; set; }

        /// <summary>
        /// Limit in UTF-8 bytes for STRING values; 0 means no limit.
        /// </summary>
        public int Length { get; set; }

        /// <summary>
        /// MinValue and MaxValue are inclusive bounds compared with the parsed value. Because they
        /// are int, an INT32U value is compared after both sides are promoted to long, so values
        /// above int.MaxValue still compare correctly.
        /// </summary>
        public int MinValue { get; set; }

        public int MaxValue { get; set; }

        /// <summary>
        /// Nothing initialises this, so an item built by XmlSerializer has it null.
        /// </summary>
        [XmlIgnore]
        public Dictionary<string,string> ValueDescription { get; set; }

        /// <summary>
        /// 只读
        /// </summary>
        public bool ReadOnly { get; set; }

        /// <summary>
        /// 产测
        /// </summary>
        public bool ProductOnly { get; set; }

        /// <summary>
        /// Checks text against DataType before it is written. When MinValue and MaxValue are both
        /// 0, no range is checked. A STRING's length is checked unless Length is 0. On success msg
        /// is empty. Convert parses a null string as zero for the numeric types.
        /// </summary>
        public bool Verify(string strValue,out string msg)
        {
            msg = "";
            switch (this.DataType)
            {
                case DataTypes.INT8U:
                case DataTypes.INT8S:
                    try
                    {
                        // Text outside 0-255 (-128-127 for INT8S) throws an overflow and reports a
                        // format error, not the range message. The same applies to each numeric
                        // type's own limits below.
                        int value = DataType == DataTypes.INT8S ? Convert.ToSByte(strValue, 10) : Convert.ToByte(strValue, 10);
                        // Example with MinValue 1 and MaxValue 100: "0" gets the range message and
                        // "100" passes, since both bounds are inclusive.
                        if (MinValue == 0 && MaxValue == 0)
                            return true;
                        else if(value>=MinValue && value<= MaxValue) 
                            return true;
                        else
                        {
                            msg = string.Format("取值范围在{0}和{1}之间", MinValue, MaxValue);
                            return false;
                        }
                    }
                    catch
                    {
                        msg = "输入格式错误";
                        return false;
                    }

                case DataTypes.INT16U:
                    try
                    {
                        // Convert.ToUInt16 uses the current culture and accepts surrounding
                        // whitespace. A negative number such as "-1" throws and is reported as a
                        // format error.
                        ushort value = Convert.ToUInt16(strValue);
                        if (MinValue == 0 && MaxValue == 0)
                            return true;
                        else if (value >= MinValue && value <= MaxValue)
                            return true;
                        else
                        {
                            msg = string.Format("取值范围在{0}和{1}之间", MinValue, MaxValue);
                            return false;
                        }
                    }
                    catch
                    {
                        msg = "输入格式错误";
                        return false;
                    }

                case DataTypes.INT16S:
                    try
                    {
                        short value = Convert.ToInt16(strValue);
                        if (MinValue == 0 && MaxValue == 0)
                            return true;
                        else if (value >= MinValue && value <= MaxValue)
                            return true;
                        else
                        {
                            msg = string.Format("取值范围在{0}和{1}之间", MinValue, MaxValue);
                            return false;
                        }
                    }
                    catch
                    {
                        msg = "输入格式错误";
                        return false;
                    }

                case DataTypes.INT32U:
                    try
                    {
                        // Example: with MinValue 0 and MaxValue 1000, "4000000000" parses as a
                        // uint and then fails the range check with the range message.
                        uint value = Convert.ToUInt32(strValue);
                        if (MinValue == 0 && MaxValue == 0)
                            return true;
                        else if (value >= MinValue && value <= MaxValue)
                            return true;
                        else
                        {
                            msg = string.Format("取值范围在{0}和{1}之间", MinValue, MaxValue);
                            return false;
                        }
                    }
                    catch
                    {
                        msg = "输入格式错误";
                        return false;
                    }

                case DataTypes.INT32S:
                    try
                    {
                        int value = Convert.ToInt32(strValue);
                        if (MinValue == 0 && MaxValue == 0)
                            return true;
                        else if (value >= MinValue && value <= MaxValue)
                            return true;
                        else
                        {
                            msg = string.Format("取值范围在{0}和{1}之间", MinValue, MaxValue);
                            return false;
                        }
                    }
                    catch
                    {
                        msg = "输入格式错误";
                        return false;
                    }

                case DataTypes.FLOAT:
                    try
                    {
                        // Parsed with the current culture, so whether "2.5" or "2,5" is accepted
                        // depends on system settings. The bounds are whole numbers, but the
                        // comparison is done in float: "2.5" passes with MinValue 0 and MaxValue
                        // 3.
                        float value = Convert.ToSingle(strValue);
                        if (MinValue == 0 && MaxValue == 0)
                            return true;
                        else if (value >= MinValue && value <= MaxValue)
                            return true;
                        else
                        {
                            msg = string.Format("取值范围在{0}和{1}之间", MinValue, MaxValue);
                            return false;
                        }
                    }
                    catch
                    {
                        msg = "输入格式错误";
                        return false;
                    }

                 case DataTypes.CHAR:
                    try
                    {
                        // Convert.ToChar needs exactly one character, so "ab" or "" reports a
                        // format error. The bounds are compared with the character code, so "A"
                        // counts as 65.
                        char value = Convert.ToChar(strValue);
                        if (MinValue == 0 && MaxValue == 0)
                            return true;
                        else if (value >= MinValue && value <= MaxValue)
                            return true;
                        else
                        {
                            msg = string.Format("取值范围在{0}和{1}之间", MinValue, MaxValue);
                            return false;
                        }
                    }
                    catch
                    {
                        msg = "输入格式错误";
                        return false;
                    }
                 case DataTypes.STRING:
                    try
                    {
                        // Length is counted in UTF-8 bytes, where a Chinese character usually
                        // takes 3. With Length 10, three such characters (9 bytes) pass and four
                        // (12 bytes) fail. Null text throws in GetBytes and reports a format
                        // error.
                        byte[] bytes = Encoding.UTF8.GetBytes(strValue);
                        if (Length == 0)
                            return true;
                        else if (bytes.Length <= Length)
                            return true;
                        else
                        {
                            msg = "长度溢出";
                            return false;
                        }
                    }
                    catch
                    {
                        msg = "输入格式错误";
                        return false;
                    }
                 case DataTypes.IP:
                    try
                    {
                        List<byte> data = new List<byte>();
                        // Four dot-separated parts, each 0-255, otherwise a format error is
                        // returned.
                        string[] ipArray=strValue.Split('.');
                        foreach (var ip in ipArray)
                        {
                            data.Add(byte.Parse(ip));
                        }
                        if (data.Count == 4)
                            return true;
                        msg = "输入格式错误";
                        return false;
                    }
                    catch
                    {
                        msg = "输入格式错误";
                        return false;
                    }

                 case DataTypes.BCD:
                    try
                    {
                        // Only checks that Extensions.ToHexBytes accepts the text without
                        // throwing. Its result is discarded, and neither length nor range is
                        // checked.
                        Extensions.ToHexBytes(strValue);
                        return true;
                    }
                    catch
                    {
                        msg = "输入格式错误";
                        return false;
                    }
                // Any DataType without its own case here is accepted without a check.
                default:
                    msg = "";
                    return true;
            }
        }

        public DictItem Clone()
        {
            // Shallow copy: ValueDescription is the same dictionary object, so a change made
            // through either item is seen by both. Every other member is a value or an immutable
            // string.
            return new DictItem()
            {
                 DataType=this.DataType,
                 Description=this.Description,
                  DictValue=this.DictValue,
                   DictId=this.DictId,
                    ReadOnly=this.ReadOnly,
                     Sort=this.Sort,
                     ProductOnly=this.ProductOnly,
                      Length=this.Length,
                      Multiple=this.Multiple,
                       MinValue=this.MinValue,
                       MaxValue=this.MaxValue,
                        ValueDescription=this.ValueDescription
            };
        }

    }
}
