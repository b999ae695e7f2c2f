namespace RalleRex.Web.OtherSource
{
    /// <summary>
    /// 请求提交的数据形式
    /// </summary>
    public enum PostDataType
    {
        String,
        Byte,
    }
}
