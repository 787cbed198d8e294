/*
 * Decides whether the local SQLite database must be replaced by comparing the DbVersion entry in
 * the Parameter table with RequiredDbVersion. A missing entry or a stored version below 10 yields
 * true. A version of 10 or higher yields false.
 */
using System;
using System.Linq;
using SQLite.Net;
using Xamarin.Forms;

namespace Telmerio.Cyclocross
{
    public class DatabaseChecker
    {
        public DatabaseChecker()
        {
        }
        
        public static int RequiredDbVersion
        {
            get { return 10; }
        }

        public static bool OverwriteDatabase()
        {
            bool returnbool = true;

            SQLiteConnection con = Xamarin.Forms.DependencyService.Get<ISQLite>().GetConnection();

            var tmpver = con.Table<Parameter>().Where(p => p.Key == "DbVersion").FirstOrDefault();

            // With no DbVersion row, the method keeps its starting value of true.
            if (tmpver == null)
            { }
            else
            {
                int dbVersion = Convert.ToInt32(tmpver.Value);

                if (dbVersion < RequiredDbVersion)
                {
                    returnbool = true;
                }
                else
                {
                    returnbool = false;
                }
            }

            return returnbool;
        }
    }
}
