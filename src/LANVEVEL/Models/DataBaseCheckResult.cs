namespace LANVEVEL.Models
{
    /// <summary>
    /// 一个数据表的一项检查结果
    /// </summary>
    public class DataBaseCheckResult
    {
        public string TableName { get; set; }
        public bool IsError { get; set; }
        public string ErrorInfo { get; set; }
    }
}
