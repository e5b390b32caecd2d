/*
 * Value types of dictionary items; DictItemManager converts each between text and bytes in its own
 * way.
 */
namespace WifiC4Config.Command.Model
{
    /// <summary>
    /// 数据字典项的数据类型
    /// </summary>
    public enum DataTypes
    {
        INT8U,
        INT8S,
        INT16U,
        INT16S,
        INT32U,
        INT32S,
        FLOAT,
        CHAR,
        STRING,
        IP,
        BCD
    }
}
