namespace WifiC4Config.Command.Data
{
    /// <summary>
    /// 设备上报的数据
    /// </summary>
    public interface IData
    {
    }
}
