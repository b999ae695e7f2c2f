/*
 * These are the portable column types that GetFieldType reads into and GetFieldSQL writes out per
 * database.
 */
namespace RalleRex.DataBase
{
    /// <summary>
    /// 字段类型
    /// </summary>
    public enum FieldTypeEnum
    {
        String,
        Text,
        Integer,
        BigInt,
        AutoInc,
        Boolean,
        Money,
        DateTime,
        Image,
    }
}
