namespace LANVEVEL
{
    /// <summary>
    /// 软件版本：未注册版为默认值
    /// </summary>
    public enum RegVersions
    {
        UnRegistered,
        Enterprise,
    }
}
