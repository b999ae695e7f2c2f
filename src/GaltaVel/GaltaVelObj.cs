/*
 * Hands out one shared InnerGaltaVelObj, created on the first GetSQLiteObj call and returned on
 * every later call.
 */
namespace GaltaVel
{

    /// <summary>
    /// SQLite数据连接对象
    /// </summary>
    public class GaltaVelObj
    {
        private static bool isInitSQLiteObjSeeting = false;

        private static InnerGaltaVelObj enSQLiteObj = null ;
        public static InnerGaltaVelObj GetSQLiteObj()
        {
            if (!isInitSQLiteObjSeeting)
            {
                isInitSQLiteObjSeeting = true;
            }
            // Creating only when null makes later calls reuse the first instance.
            if (enSQLiteObj == null)
            {
                enSQLiteObj = new InnerGaltaVelObj();
            }
            return enSQLiteObj;
        }
    }
}
