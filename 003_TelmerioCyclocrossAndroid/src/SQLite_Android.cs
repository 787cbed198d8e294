/*
 * Supplies the ISQLite dependency for Xamarin.Forms. GetConnection opens a connection to a fixed
 * filename in the personal folder, and CheckDatabase does nothing.
 */
using System;
using SQLite.Net;
using System.IO;
using SQLite.Net.Platform.XamarinAndroid;

[assembly: Xamarin.Forms.Dependency(typeof(Telmerio.Cyclocross.Android.SQLite_Android))]

namespace Telmerio.Cyclocross.Android
{
	public class SQLite_Android : ISQLite
	{
		public SQLite_Android ()
		{
		}
		/// <summary>
		/// Each call opens a new connection, which the caller then owns.
		/// </summary>
		public SQLiteConnection GetConnection ()
		{
			var sqliteFilename = "com.telmerio.cyclocross.sqlite";
			string documentsPath = System.Environment.GetFolderPath (System.Environment.SpecialFolder.Personal); // Documents folder
			var path = Path.Combine(documentsPath, sqliteFilename);

			// Create the connection
			var platform = new SQLitePlatformAndroid();
			var conn = new SQLiteConnection(platform, path, true, null);
			// Return the database connection 
			return conn;
		}

		public void CheckDatabase()
		{
		}
	}
}
