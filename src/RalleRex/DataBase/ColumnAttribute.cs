using System;

namespace RalleRex.DataBase
{
    /// <summary>
    /// Marks a property as a column; Name is the column name when it differs from the property's.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ColumnAttribute : Attribute
    {
        public ColumnAttribute()
        {
        }

        public ColumnAttribute(string Name)
        {
            this.Name = Name;
        }

        public string Name { get; set; }
    }
}
