namespace RalleRex.Web.OtherSource
{
    /// <summary>
    /// 请求返回的数据形式
    /// </summary>
    public enum ResultType
    {
        String,
        Byte,
    }
}
