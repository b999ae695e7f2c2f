/*
 * A serializable pair of name and value strings for one macro variable.
 */
using System;
using System.Runtime.CompilerServices;
namespace LANVEVEL
{
	[Serializable]
	public class MacroObj
	{
		public string MacroName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._MacroName;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._MacroName = value;
			}
		}
		public string MacroValue
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._MacroValue;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._MacroValue = value;
			}
		}
		/// <summary>
		/// Both start empty, so a new object reads empty text, not null, until a setter stores
		/// another value.
		/// </summary>
		private string _MacroName = "";
		private string _MacroValue = "";
	}
}
