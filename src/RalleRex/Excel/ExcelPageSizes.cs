/*
 * Named print paper sizes for Excel page setup.
 */
namespace RalleRex.Excel
{
    /// <summary>
    /// 打印纸张大小
    /// </summary>
    public enum ExcelPageSizes
    {
        A4,
        A5,
        A3,
        A10X11,
    }
}
