/*
 * Checks a list of tables for names of 30 characters or more: each table name, and the field names
 * read from the source database, yield a DataBaseCheckResult per offending name. Parallel.ForEach
 * is capped at one worker, so tables run one at a time while results go into a shared list under a
 * lock. ProcessIndex counts finished tables for progress display. A table whose own name fails is
 * reported once and its fields are skipped.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Data.OracleClient;
using System.Windows.Forms;


using RalleRex.DataBase;

using LANVEVEL.Models;

namespace LANVEVEL.Business.Checker
{
    /// <summary>
    /// Oracle 数据检查器
    /// </summary>
    class OracleChecker : IDataBaseChecker
    {
        /// <summary>
        /// 当前处理进度
        /// </summary>
        public object ProcessIndex { get; set; }

        /// <summary>
        /// 将数据库进行检查
        /// </summary>
        /// <param name="SourceDB">源数据库</param>
        /// <param name="DestDB">目标数据库</param>
        /// <param name="TableList">表列表</param>
        /// <returns></returns>
        public List<DataBaseCheckResult> CheckDataBase(DataBaseObj SourceDB, DataBaseObj DestDB, List<String> TableList)
        {
            // 生成 Task 的设置
            ParallelOptions ParaOption = new ParallelOptions();
            // A cap of one processes tables one after another, which the plain ProcessIndex
            // increment below relies on.
            ParaOption.MaxDegreeOfParallelism = 1;

            List<DataBaseCheckResult> Result = new List<DataBaseCheckResult>();

            // 多个任务执行
            ProcessIndex = 0;


            Parallel.ForEach(TableList, ParaOption, TableName =>
            {
                // 创建 表            
                DBTableCreateObj TableObj = new DBTableCreateObj(TableName);
                // Fields are read from the source database before the table name is checked, even
                // for tables whose name will fail.
                List<DBTableCreateObj.FieldItemObj> FieldList = TableObj.GetCurrentDataBaseFieldList(SourceDB);

                bool IsError = IsNameLenOutLimit(TableName);
                if (IsError)
                {
                    DataBaseCheckResult BadResult = new DataBaseCheckResult();
                    BadResult.TableName = TableName;
                    BadResult.IsError = true;
                    BadResult.ErrorInfo = "表名称超过 Oracle 标识符限制的少于 30 个字符长度（刚好30个字符也不行）";

                    lock (Result)
                    {
                        Result.Add(BadResult);
                    }
                }

                // Field names are checked only when the table name passed, and each offending
                // field adds its own result.
                if (!IsError)
                {
                    foreach (DBTableCreateObj.FieldItemObj FieldItem in FieldList)
                    {
                        IsError = IsNameLenOutLimit(FieldItem.FieldName);
                        if (IsError)
                        {
                            DataBaseCheckResult BadResult = new DataBaseCheckResult();
                            BadResult.TableName = TableName;
                            BadResult.IsError = true;
                            BadResult.ErrorInfo = "字段“" + FieldItem.FieldName + "”名称超过 Oracle 标识符限制的少于 30 个字符长度";

                            lock (Result)
                            {
                                Result.Add(BadResult);
                            }
                        }
                    }
                }

                // ProcessIndex holds a boxed int, so it is unboxed, incremented and reboxed;
                // DoEvents then pumps pending window messages so progress can repaint.
                ProcessIndex = (int)ProcessIndex + 1;
                Application.DoEvents();
            });


            return Result;
        }

        #region 检查模式相关

        /// <summary>
        /// 标识符名称是否超过长度
        /// </summary>
        /// <param name="Name"></param>
        /// <returns></returns>
        bool IsNameLenOutLimit(String Name)
        {
            // The limit is inclusive: a 30-character name gives 30 >= 30 and is flagged, while 29
            // characters passes.
            return Name.ToText().Length >= 30;
        }

        #endregion
    }
}
