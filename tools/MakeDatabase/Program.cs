// Makes a SQLite database from SQL scripts: MakeDatabase OUTPUT SCRIPT...
using System;
using System.IO;
using System.Linq;
using SQLite;
using SQLitePCL;

File.Delete (args [0]);
using var database = new SQLiteConnection (args [0]);
foreach (string script in args.Skip (1)) {
	if (raw.sqlite3_exec (database.Handle, File.ReadAllText (script), out string error) != raw.SQLITE_OK) {
		Console.Error.WriteLine (script + ": " + error);
		return 1;
	}
}
return 0;
