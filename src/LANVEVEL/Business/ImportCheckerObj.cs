/*
 * Picks a database checker from the destination database's type and hands it the source and
 * destination databases and table names, returning the checker's results.
 */
using RalleRex.DataBase;
using LANVEVEL.Business.Checker;
using LANVEVEL.Models;
using System.Collections.Generic;

namespace LANVEVEL.Business
{
    public class ImportCheckerObj
    {
        public List<DataBaseCheckResult> CheckDataBase(DataBaseObj SourceDB, DataBaseObj DestDB, List<string> TableList)
        {
            // Starts empty, so a destination type without a checker yields an empty list rather
            // than null.
            List<DataBaseCheckResult> _checkResult = new List<DataBaseCheckResult>();

            IDataBaseChecker _checker = null;

            // MySQL and Oracle targets get a checker; any other destination type leaves it null and
            // skips checking.
            switch (DestDB.DataBaseType)
            {
                case DataBaseTypes.MySQL:
                    _checker = new MySQLChecker();
                    break;
                case DataBaseTypes.Oracle:
                    _checker = new OracleChecker();
                    break;
                default:
                    break;
            }

            if (_checker != null)
            {
                // Replaces the empty list with the checker's own result list.
                _checkResult = _checker.CheckDataBase(SourceDB, DestDB, TableList);
            }

            return _checkResult;
        }
    }
}
