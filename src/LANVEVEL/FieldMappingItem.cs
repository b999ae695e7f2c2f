/*
 * Holds the settings for mapping one source field to one destination field. These are a sync flag
 * that defaults to true, names, a type and a value, plus a mode that defaults to Direct (0)
 * instead of CustomSQL (1).
 */
namespace LANVEVEL
{
    /// <summary>
    /// Single Firld Maping Definition 
    /// </summary>
    [System.Serializable()]
    public class FieldMappingItem
    {
        public bool IsSynchron { get; set; } = true;
        public string SourceFieldName { get; set; } = "";
        public string DestFieldName { get; set; } = "";
        public string DestFieldType { get; set; } = "";
        public string FieldValue { get; set; } = "";
        public FieldValueSyncroModes FieldValueSyncroMode { get; set; } = FieldValueSyncroModes.Direct;
    }

    public enum FieldValueSyncroModes
    {
        Direct = 0,
        CustomSQL = 1,
    }
}
