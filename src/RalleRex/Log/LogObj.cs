namespace RalleRex.Log
{
    /// <summary>
    /// 日志类（DataBaseConnector 只创建实例，不调用其成员）
    /// </summary>
    public class LogObj
    {
    }
}
