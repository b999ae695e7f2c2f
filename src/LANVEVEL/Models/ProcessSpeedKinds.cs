namespace LANVEVEL.Models
{
    /// <summary>
    /// Data Processing Rate of
    /// </summary>
    public enum ProcessSpeedKinds
    {
        /// <summary>
        /// The values run 0 to 2, so Min is 2 and the numeric order does not follow speed.
        /// </summary>
        Normal = 0,
        Max = 1,
        Min = 2
    }
}
