/*
 * Plain data item pairing a table name with an attempt count, using auto-properties and no logic
 * of its own.
 */
using System.Runtime.CompilerServices;
namespace LANVEVEL.Models
{
    public class RetryTableItem
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RetryTableItem()
        {
        }

        public string TableName { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
        public int TryTimes { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }
    }
}
