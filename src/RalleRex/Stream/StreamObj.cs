namespace RalleRex.Stream
{
    /// <summary>
    /// 流操作类（DataBaseConnector 只创建实例，不调用其成员）
    /// </summary>
    public class StreamObj
    {
    }
}
