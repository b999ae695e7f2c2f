/*
 * Checks each named table against MySQL size limits and returns one error entry for every check
 * that fails. For each table, the field list is read from the source database and then tested
 * twice: whether any single field on its own exceeds 767, and whether all fields together exceed
 * 65535. CalcFieldsTotalLen receives 3 when the destination is MySQL and 1 otherwise, in line with
 * the message's note about three bytes per UTF-8 character. ProcessIndex counts finished tables
 * for progress display.
 */
using RalleRex.DataBase;
using LANVEVEL;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using LANVEVEL.Models;
using LANVEVEL.Business.Checker;
using RalleRex.Stream;
using System.Runtime.CompilerServices;

namespace LANVEVEL.Business.Checker
{
    /// <summary>
    /// Its only state is the progress counter, which is reset at the start of every CheckDataBase
    /// call.
    /// </summary>
    class MySQLChecker : IDataBaseChecker
    {
        /// <summary>
        /// Holds a boxed int once a check has started and stays null before the first call.
        /// </summary>
        private Object processIndex = null;
        public object ProcessIndex
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.processIndex; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.processIndex = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<DataBaseCheckResult> CheckDataBase(DataBaseObj SourceDB, DataBaseObj DestDB, List<string> TableList)
        {
            List<DataBaseCheckResult> Result = new List<DataBaseCheckResult>();

            ParallelOptions Options = new ParallelOptions();
            // A limit of 1 makes the tables run one at a time, so the counter update and DoEvents
            // calls do not overlap.
            Options.MaxDegreeOfParallelism = 1;
            this.ProcessIndex = 0;

            Parallel.ForEach(TableList, Options, TableName =>
            {
				List<RalleRex.DataBase.DBTableCreateObj.FieldItemObj> FieldList = 
					new RalleRex.DataBase.DBTableCreateObj(TableName).GetCurrentDataBaseFieldList(SourceDB);

                // The two checks are independent, so one table can add two results.
                if (this.DataBaseIsMySQL(FieldList, DestDB))
                {
                    DataBaseCheckResult CheckResult = new DataBaseCheckResult();
                    CheckResult.TableName = TableName;
                    CheckResult.IsError = true;
                    CheckResult.ErrorInfo = "主键字段长度超过 MySQL 限制的 767 字节";
                    lock (Result) { Result.Add(CheckResult); }
                }

                if (this.DataBaseTableSizeIsMySQL(FieldList, DestDB))
                {
                    DataBaseCheckResult CheckResult = new DataBaseCheckResult();
                    CheckResult.TableName = TableName;
                    CheckResult.IsError = true;
                    CheckResult.ErrorInfo = "所有字段长度累加超过了 MySQL 限制的 65535 字节长度（注意 UTF-8 下一个字符串包含 3 个字节长度）";
                    lock (Result) { Result.Add(CheckResult); }
                }

                // Unboxes the count, adds one and boxes it again; after three tables ProcessIndex
                // holds 3.
                this.ProcessIndex = (int)this.ProcessIndex + 1;
                // Lets the Windows Forms message loop handle pending messages between tables so
                // progress can be redrawn.
                Application.DoEvents();
            });

            return Result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool DataBaseIsMySQL(List<RalleRex.DataBase.DBTableCreateObj.FieldItemObj> FieldList, DataBaseObj DestDB)
        {
			foreach (RalleRex.DataBase.DBTableCreateObj.FieldItemObj FieldItem in FieldList)
			{
				List<RalleRex.DataBase.DBTableCreateObj.FieldItemObj> TempList =
					new List<RalleRex.DataBase.DBTableCreateObj.FieldItemObj>() { FieldItem };

				// Each field is measured alone in a one-item list, so this check fails only when a
				// single field by itself exceeds 767; the flags passed here differ from those in
				// the whole-table check.
				Int32 IndexMaxSize = FieldLenCalcObj.CalcFieldsTotalLen(TempList, true, true, DestDB.DataBaseType == DataBaseTypes.MySQL ? 3 : 1);

				if (IndexMaxSize > 767)
					return true;
			}
			return false;
        }        

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool DataBaseTableSizeIsMySQL(List<RalleRex.DataBase.DBTableCreateObj.FieldItemObj> FieldList, DataBaseObj DestDB)
        {
			// Sums the whole field list at once; a total above 65535 reports the table.
			Int32 MaxSize = FieldLenCalcObj.CalcFieldsTotalLen(FieldList, false, false, DestDB.DataBaseType == DataBaseTypes.MySQL ? 3 : 1);

			if (MaxSize > 65535)
				return true;

            return false;
        }
    }
}
