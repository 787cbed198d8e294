// Stand-in for Mono.Android's Android.App: activities, services and notifications, and AndroidSystem, the system
// side of the device stand-in that installs and launches the app and keeps what is on screen.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.OS;

namespace Android.App
{
	/// <summary>
	/// The system that runs the app: the installed package (its folder, with AndroidManifest.xml and Assets),
	/// the activities on screen, the top one last, and the notifications shown, by id.
	/// </summary>
	public static class AndroidSystem
	{
		public static readonly List<Activity> Activities = new List<Activity> ();
		public static readonly SortedDictionary<int, Notification> Notifications = new SortedDictionary<int, Notification> ();
		internal static string Folder;
		internal static XElement Manifest;
		internal static Assembly App;
		internal static readonly Application Application = new Application ();

		/// <summary>
		/// Installs the app in the folder and starts its MainLauncher activity, as tapping its icon does.
		/// </summary>
		public static void Launch (string folder)
		{
			Folder = folder;
			Manifest = XElement.Load (Path.Combine (folder, "AndroidManifest.xml"));
			var launcher = Directory.GetFiles (folder, "*.dll").Select (Assembly.LoadFrom)
				.Where (a => a.GetReferencedAssemblies ().Any (r => r.Name == "Mono.Android"))
				.SelectMany (a => a.GetTypes ())
				.First (t => t.GetCustomAttribute<ActivityAttribute> ()?.MainLauncher == true);
			App = launcher.Assembly;
			Application.StartActivity (launcher);
		}

		internal static void Start (Intent intent)
		{
			var top = Activities.LastOrDefault ();
			if (top != null && top.GetType ().GetCustomAttribute<ActivityAttribute> ()?.NoHistory == true)
				Activities.Remove (top);
			var activity = (Activity) Activator.CreateInstance (intent.Component);
			Activities.Add (activity);
			activity.Create ();
		}

		/// <summary>
		/// Taps a notification: its intent is sent, and an AutoCancel notification goes.
		/// </summary>
		public static void TapNotification (int id)
		{
			var notification = Notifications [id];
			if (notification.Flags.HasFlag (NotificationFlags.AutoCancel))
				Notifications.Remove (id);
			notification.ContentIntent.Send ();
		}
	}

	public class Application : Context
	{
	}

	[AttributeUsage (AttributeTargets.Class)]
	public sealed class ActivityAttribute : Attribute
	{
		public bool MainLauncher { get; set; }

		public bool NoHistory { get; set; }

		public string Theme { get; set; }
	}

	[AttributeUsage (AttributeTargets.Class)]
	public sealed class ServiceAttribute : Attribute
	{
	}

	public class Activity : Context
	{
		protected virtual void OnCreate (Bundle savedInstanceState)
		{
		}

		internal void Create ()
		{
			OnCreate (null);
		}

		public void Finish ()
		{
			AndroidSystem.Activities.Remove (this);
		}

		public virtual void OnBackPressed ()
		{
			Finish ();
		}
	}

	public class Service : Context
	{
	}

	[Flags]
	public enum NotificationFlags
	{
		AutoCancel = 16,
	}

	public class Notification : Java.Lang.Object
	{
		public Notification (int icon, string tickerText)
		{
		}

		public NotificationFlags Flags { get; set; }

		public string ContentTitle { get; private set; }

		public string ContentText { get; private set; }

		public PendingIntent ContentIntent { get; private set; }

		public void SetLatestEventInfo (Context context, string contentTitle, string contentText, PendingIntent contentIntent)
		{
			ContentTitle = contentTitle;
			ContentText = contentText;
			ContentIntent = contentIntent;
		}
	}

	public class NotificationManager : Java.Lang.Object
	{
		public void Notify (int id, Notification notification)
		{
			AndroidSystem.Notifications [id] = notification;
		}
	}

	public sealed class PendingIntent : Java.Lang.Object
	{
		Context context;
		Intent intent;

		public static PendingIntent GetActivity (Context context, int requestCode, Intent intent, int flags)
		{
			return new PendingIntent { context = context, intent = intent };
		}

		public void Send ()
		{
			context.StartActivity (intent);
		}
	}
}
