namespace RalleRex.Algorithm
{
    /// <summary>
    /// GUID 算法类（DataBaseConnector 只创建实例，不调用其成员）
    /// </summary>
    public class GUIDObj
    {
    }
}
