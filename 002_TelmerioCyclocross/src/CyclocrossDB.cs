/*
 * Wraps a SQLite.Net connection obtained through the platform's ISQLite service. The constructor
 * first runs the platform database check and then opens the connection. Every query runs under one
 * static lock. Most methods return a whole table as a list. A few filter by an id, and one finds
 * the season that contains the current time. ReleaseConnection only drops the reference, so the
 * instance must not be queried afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace Telmerio.Cyclocross
{
    public class CyclocrossDB
    {
        /// <summary>
        /// The lock is static, so all instances share it, including one created after
        /// App.ResetDatabase.
        /// </summary>
        static object locker = new object();
        SQLite.Net.SQLiteConnection database;

        public CyclocrossDB()
        {
            // The check runs before the connection is requested, so the connection only opens
            // after the platform has prepared the database file.
            DependencyService.Get<ISQLite>().CheckDatabase();
            database = DependencyService.Get<ISQLite>().GetConnection();
        }

        public void ReleaseConnection()
        {
            // Later calls on this instance would dereference null, so App.ResetDatabase discards
            // the instance right after calling this.
            this.database = null;
        }

        #region Version
        /// <summary>
        /// Version of this database
        /// </summary>
        public int Version()
        {
            lock (locker)
            {
                // First() takes the first row and throws InvalidOperationException if the table is
                // empty.
                return database.Table<DbVersion>().First().Version;
            }
        }

        /// <summary>
        /// Version of data
        /// </summary>
        public int DbVersion()
        {
            lock (locker)
            {
                // The value is stored as text. First() throws if no row has this key, and
                // Convert.ToInt32 throws FormatException if the text is not numeric.
                string val = database.Table<Parameter>().Where(p => p.Key == "DbVersion").First().Value;
                return Convert.ToInt32(val);
            }
        }
        #endregion

        #region Countries
        public List<Country> GetCountries()
        {
            lock (locker)
            {
                return database.Table<Country>().ToList<Country>();
            }
        }
        #endregion

        #region Riders
        public List<Rider> GetRiders()
        {
            lock (locker)
            {
                return database.Table<Rider>().ToList<Rider>();
            }
        }
        #endregion

        #region Season
        public List<Season> GetSeasons()
        {
            lock (locker)
            {
                return database.Table<Season>().ToList<Season>();
            }
        }
        #endregion

        #region Cross
        public List<Cross> GetCrosses()
        {
            lock (locker)
            {
                return database.Table<Cross>().ToList<Cross>();
            }
        }
        #endregion

        #region Trophy
        public List<Trophy> GetTrophies()
        {
            lock (locker)
            {
                return database.Table<Trophy>().ToList<Trophy>();
            }
        }
        #endregion

        #region TrophyDetail
        public List<TrophyDetail> GetTrophyDetails(int trophyId)
        {
            lock (locker)
            {
                // The Where filter on a SQLite.Net table query becomes a SQL WHERE, so only
                // matching rows are loaded.
                return database.Table<TrophyDetail>().Where(t => t.TrophyId == trophyId).ToList();
            }
        }
        #endregion

        #region TrophyStanding
        public List<TrophyStanding> GetTrophyStandings()
        {
            lock (locker)
            {
                return database.Table<TrophyStanding>().ToList();
            }
        }
        #endregion

        #region RiderDetail
        public List<RiderDetail> GetRiderDetails()
        {
            lock (locker)
            {
                return database.Table<RiderDetail>().ToList();
            }
        }
        #endregion

        #region CurrentSeason
        public Season GetCurrentSeason()
        {
            lock (locker)
            {
                // Both bounds are strict, so a season whose Start or End equals the current moment
                // is not matched. Find returns null when no season matches.
                return database.Find<Season>(s => s.Start < DateTime.Now && s.End > DateTime.Now);
            }
        }
        #endregion

        #region CrossDetail
        public List<CrossDetail> GetCrossDetails(int crossId)
        {
            lock (locker)
            {
                return database.Table<CrossDetail>().Where(cd => cd.CrossId == crossId).ToList();
            }
        }
        #endregion        
    }
}
