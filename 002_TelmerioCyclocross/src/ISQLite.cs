/*
 * Resolved through DependencyService by DatabaseChecker to get a SQLite connection.
 */
using SQLite.Net;

namespace Telmerio.Cyclocross
{
    public interface ISQLite
    {
        void CheckDatabase();
        SQLiteConnection GetConnection();
    }
}
