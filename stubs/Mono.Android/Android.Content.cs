// Stand-in for Mono.Android's Android.Content (with .PM and .Res) and Android.OS: contexts, intents and
// broadcasts, the package manager and assets, and bundles.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;

namespace Android.Content
{
	public abstract class Context : Java.Lang.Object
	{
		public const string NotificationService = "notification";

		public Context ApplicationContext => AndroidSystem.Application;

		public string PackageName => AndroidSystem.Manifest.Attribute ("package").Value;

		public PackageManager PackageManager => new PackageManager ();

		public AssetManager Assets => new AssetManager ();

		/// <summary>
		/// The app's files folder is SpecialFolder.Personal, as on Android.
		/// </summary>
		public Stream OpenFileOutput (string name, FileCreationMode mode)
		{
			return File.Create (Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.Personal), name));
		}

		public Java.Lang.Object GetSystemService (string name)
		{
			// In this stub any other service name gives null; on Android, names such as alarm give
			// their own services.
			return name == NotificationService ? new NotificationManager () : null;
		}

		public void StartActivity (Type type)
		{
			StartActivity (new Intent (this, type));
		}

		public void StartActivity (Intent intent)
		{
			AndroidSystem.Start (intent);
		}

		/// <summary>
		/// Hands the intent to each receiver of the app whose intent filter names its action.
		/// </summary>
		public void SendBroadcast (Intent intent)
		{
			// Here each receiver runs in turn before SendBroadcast returns. On Android the
			// broadcast is asynchronous, and receivers run later on the main thread.
			foreach (var type in AndroidSystem.App.GetTypes ().Where (t => t.GetCustomAttributes<IntentFilterAttribute> ().Any (f => f.Actions.Contains (intent.Action))))
				((BroadcastReceiver) Activator.CreateInstance (type)).OnReceive (this, intent);
		}
	}

	public enum FileCreationMode
	{
		Private,
	}

	public class Intent : Java.Lang.Object
	{
		public Intent (Context packageContext, Type type)
		{
			Component = type;
		}

		public Intent (string action)
		{
			Action = action;
		}

		public string Action { get; }

		internal Type Component { get; }

		public Bundle Extras { get; private set; }

		public Intent PutExtra (string name, string value)
		{
			Extras = Extras ?? new Bundle ();
			Extras.PutString (name, value);
			return this;
		}
	}

	public abstract class BroadcastReceiver : Java.Lang.Object
	{
		public abstract void OnReceive (Context context, Intent intent);
	}

	[AttributeUsage (AttributeTargets.Class)]
	public sealed class BroadcastReceiverAttribute : Attribute
	{
		public string Permission { get; set; }
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public sealed class IntentFilterAttribute : Attribute
	{
		public IntentFilterAttribute (string[] actions)
		{
			Actions = actions;
		}

		public string[] Actions { get; }

		public string[] Categories { get; set; }
	}
}

namespace Android.Content.PM
{
	public class PackageManager : Java.Lang.Object
	{
		/// <summary>
		/// The installed package's version, from its manifest.
		/// </summary>
		public PackageInfo GetPackageInfo (string packageName, int flags)
		{
			XNamespace android = "http://schemas.android.com/apk/res/android";
			// This stub ignores packageName and flags. Android throws NameNotFoundException for a
			// package that is not installed.
			return new PackageInfo { VersionName = AndroidSystem.Manifest.Attribute (android + "versionName").Value };
		}
	}

	public class PackageInfo : Java.Lang.Object
	{
		public string VersionName;
	}
}

namespace Android.Content.Res
{
	public sealed class AssetManager : Java.Lang.Object
	{
		public Stream Open (string fileName)
		{
			return File.OpenRead (Path.Combine (AndroidSystem.Folder, "Assets", fileName));
		}
	}
}

namespace Android.OS
{
	public sealed class Bundle : Java.Lang.Object
	{
		readonly Dictionary<string, string> values = new Dictionary<string, string> ();

		public ICollection<string> KeySet ()
		{
			return values.Keys;
		}

		public Java.Lang.Object Get (string key)
		{
			return values.TryGetValue (key, out string value) && value != null ? new Java.Lang.String (value) : null;
		}

		public string GetString (string key)
		{
			return values.TryGetValue (key, out string value) ? value : null;
		}

		public void PutString (string key, string value)
		{
			values [key] = value;
		}
	}
}
