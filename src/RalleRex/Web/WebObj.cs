namespace RalleRex.Web
{
    /// <summary>
    /// 网络操作类（DataBaseConnector 只创建实例，不调用其成员）
    /// </summary>
    public class WebObj
    {
    }
}
