// Stand-in for SQLite.Net-PCL (SQLite.Net, SQLite.Net.Attributes, SQLite.Net.Interop) and
// SQLite.Net.Platform.XamarinAndroid: the members the app calls, reading and writing the real SQLite file
// through sqlite-net-pcl.
using System;
using System.Linq.Expressions;
using SQLite;
using SQLite.Net.Interop;

namespace SQLite.Net
{
	public interface IBlobSerializer
	{
	}

	public class SQLiteConnection
	{
		readonly SQLite.SQLiteConnection connection;

		public SQLiteConnection (ISQLitePlatform sqlitePlatform, string databasePath, bool storeDateTimeAsTicks, IBlobSerializer serializer)
		{
			connection = new SQLite.SQLiteConnection (databasePath, storeDateTimeAsTicks);
		}

		public TableQuery<T> Table<T> () where T : new()
		{
			Map (typeof (T));
			return connection.Table<T> ();
		}

		public T Find<T> (Expression<Func<T, bool>> predicate) where T : new()
		{
			return Table<T> ().Where (predicate).FirstOrDefault ();
		}

		public int Insert (object obj)
		{
			Map (obj.GetType ());
			return connection.Insert (obj);
		}

		public int Update (object obj)
		{
			Map (obj.GetType ());
			return connection.Update (obj);
		}

		public void RunInTransaction (Action action)
		{
			connection.RunInTransaction (action);
		}

		/// <summary>
		/// sqlite-net sees only its own key attributes, so a key on the property Id is handed on as its
		/// implicit key.
		/// </summary>
		void Map (Type type)
		{
			var id = type.GetProperty ("Id");
			var flags = CreateFlags.None;
			if (id != null && id.IsDefined (typeof (Attributes.PrimaryKeyAttribute), true))
				flags |= CreateFlags.ImplicitPK;
			if (id != null && id.IsDefined (typeof (Attributes.AutoIncrementAttribute), true))
				flags |= CreateFlags.AutoIncPK;
			connection.GetMapping (type, flags);
		}
	}
}

namespace SQLite.Net.Interop
{
	public interface ISQLitePlatform
	{
	}
}

namespace SQLite.Net.Attributes
{
	[AttributeUsage (AttributeTargets.Property)]
	public class PrimaryKeyAttribute : Attribute
	{
	}

	[AttributeUsage (AttributeTargets.Property)]
	public class AutoIncrementAttribute : Attribute
	{
	}

	/// <summary>
	/// sqlite-net leaves out a property that carries its own IgnoreAttribute or a subclass.
	/// </summary>
	[AttributeUsage (AttributeTargets.Property)]
	public class IgnoreAttribute : SQLite.IgnoreAttribute
	{
	}
}

namespace SQLite.Net.Platform.XamarinAndroid
{
	public class SQLitePlatformAndroid : ISQLitePlatform
	{
	}

	public partial class Resource
	{
		public partial class String
		{
			public static int ApplicationName;
			public static int Hello;
		}
	}
}
