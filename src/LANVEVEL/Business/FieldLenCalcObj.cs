/*
 * Adds up a size for each field in a list of field definitions and returns the total. Fixed-size
 * types add a constant. Strings scale by their declared length. Text and Image fields count only
 * when asked for, and non-key fields can be skipped. The method is static and keeps no state
 * between calls.
 */
using System;
using System.Collections.Generic;
using RalleRex.DataBase;
using System.Runtime.CompilerServices;

namespace LANVEVEL.Business
{
    class FieldLenCalcObj
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int CalcFieldsTotalLen(List<DBTableCreateObj.FieldItemObj> FieldList, bool KeyOnly, bool IncludeTextAndImage, int ChartLength)
        {
            int RetCount = 0;
            foreach (DBTableCreateObj.FieldItemObj one in FieldList)
            {
                // When KeyOnly is true, fields whose IsKey is false add nothing. When it is false,
                // every field is considered.
                if (KeyOnly && (!(one.IsKey)))
                {
                    continue;
                }

                // Any field type without a case below falls through the switch and adds nothing to
                // the total.
                switch (one.FieldType)
                {
                    case FieldTypeEnum.Text:
                    case FieldTypeEnum.Image:
                        {
                            // Each Text or Image field adds 65535 only when IncludeTextAndImage is
                            // true, otherwise it adds 0.
                            if (IncludeTextAndImage)
                            {
                                RetCount += 65535;
                            }
                        }

                        break;

                    case FieldTypeEnum.AutoInc:
                    case FieldTypeEnum.Integer:
                        RetCount += 4;
                        break;

                    case FieldTypeEnum.BigInt:
                        RetCount += 8;
                        break;

                    case FieldTypeEnum.Boolean:
                        RetCount += 1;
                        break;

                    case FieldTypeEnum.Money:
                        RetCount += 8;
                        break;

                    case FieldTypeEnum.DateTime:
                        RetCount += 8;
                        break;

                    case FieldTypeEnum.String:
                        // String size is the declared length times ChartLength, e.g. FieldLen 50
                        // with ChartLength 2 adds 100.
                        RetCount += one.FieldLen * ChartLength;
                        break;
                }
            }

            // An empty list, or one where every field was skipped, returns 0.
            return RetCount;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FieldLenCalcObj()
        {
        }
    }
}
