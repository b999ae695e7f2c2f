/*
 * Declares the attributes that tag ORM classes and properties. Most carry no data, so only their
 * presence on a class or property matters. FieldLookupAttribute turns its optional filter string
 * into a dictionary when it is constructed. TableDescriptionAttribute holds a description string,
 * and ResultColumnAttribute passes an optional column name to its ColumnAttribute base.
 */
using System;
using System.Collections.Generic;

namespace RalleRex.DataBase
{
	[AttributeUsage(AttributeTargets.Class)]
	public class ExplicitColumnsAttribute : Attribute
	{

	}

	[AttributeUsage(AttributeTargets.Property)]
	public class IgnoreAttribute : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Property)]
	public class ResultColumnAttribute : ColumnAttribute
	{
		/// <summary>
		/// With no name, the base ColumnAttribute is built without a column name.
		/// </summary>
		public ResultColumnAttribute()
			: base()
		{
		}
		/// <summary>
		/// Define the actual column name if different from the Property name
		/// </summary>
		/// <param name="name"></param>
		public ResultColumnAttribute(string name)
			: base( name )
        {
		}
	}

    [AttributeUsage(AttributeTargets.Property)]
    public class FieldLookupAttribute : Attribute
    {
        /// <summary>
        /// The lookup type and field name are stored as given, without checks.
        /// </summary>
        public FieldLookupAttribute(Type LookupORMClass, string LookupFieldName, string WhereDictStr = "")
        {
            this.LookupType = LookupORMClass;
            this.LookupFieldName = LookupFieldName; 

            // WhereDict is created before the string is checked, so it is empty, never null, when
            // no filter is given.
            this.WhereDict = new Dictionary<string, object>();
            if (WhereDictStr.IsNotEmpty(true))
            {
                // The filter is a list of name=value pairs separated by ";", for example
                // "Status=1;Kind=A", which gives the entries Status and Kind.
                List<string> WhereArr = WhereDictStr.StrToList(";");
                string _FieldName, _FieldValue;
                foreach (string Where in WhereArr)
                {
                    _FieldName = Where.CharLeft("=").Trim();
                    // Values stay strings even though the dictionary holds objects, so "1" is
                    // stored as text, not as a number.
                    _FieldValue = Where.CharRight("=").Trim();

                    // Dictionary.Add throws ArgumentException if the same field name appears twice
                    // in the filter.
                    this.WhereDict.Add(_FieldName, _FieldValue);
                }
            }
        }
        public Type LookupType { get; set; }
        public string LookupFieldName { get; set; }
        public Dictionary<string, object> WhereDict { get; set; }
    }

	[AttributeUsage(AttributeTargets.Class)]
	public class TableDescriptionAttribute : Attribute
	{
		public TableDescriptionAttribute()
			: base()
		{
			// An empty description is used instead of null, so readers can use it without a null
			// check.
			Description = "";
		}
		public TableDescriptionAttribute(string Description)
			: base()
		{
			this.Description = Description;
		}
		public string Description { get; set; }
	}

	[AttributeUsage(AttributeTargets.Property)]
	public class TextFieldAttribute : Attribute
	{
		//当一个属性定义为TextFieldAttribute时，其他地方代码会将该属性作为SQLServer的text/varchar(max)/nvarchar(max)通用类型来处理
	}

	[AttributeUsage(AttributeTargets.Property)]
	public class ImageFieldAttribute : Attribute
	{
		//当一个属性定义为ImageFieldAttribute时，其他地方代码会判断将该属性代码的SQLServer类型中的image/varbinary(max)通用类型
	}

	[AttributeUsage(AttributeTargets.Property)]
	public class IsKeyAttribute : Attribute
	{
		//当一个属性定义为IsKeyAttribute时，会被ORM系统处理为一个在数据表的主键
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class NotCreateTableAttribute : Attribute
	{
		//当一个ORM类定义为NotCreateTableAttribute时，其他地方代码会认为这个类不需要在数据库创建对应的数据表 
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class IsViewModelAttribute : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class MongoDBTableAttribute : Attribute
	{
		//当一个ORM类定义为MongoDBTableAttribute时
		//其他地方代码会认为将该ORM类生成的数据表映射成MongoDB的一个表/集合（collection）
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class CacheOnLocalAttribute : Attribute
	{
		//当一个ORM类定义为CacheOnLocalAttribute时，其他地方代码会将该ORM类的数据在使用时进行缓存
		//将来进行查询时会从缓存中获取
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class CacheOnRedisAttribute : Attribute
	{
		//当一个ORM类定义为CacheOnRedis时，其他地方代码会将该ORM类的数据在使用时进行缓存到Redis
		//将来进行查询时会从Redis中获取
	}

	[AttributeUsage(AttributeTargets.Property)]
	public class AutoJoinAttribute : Attribute
	{
		//当一个属性定义为AutoJoinAttribute时，其他地方代码会将使用这个属性与从关联表来创建JOIN语句
	}
}//RalleRex.DataBase
