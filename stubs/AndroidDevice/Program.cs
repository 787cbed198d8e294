// Stand-in for an Android device with the app installed: it gives the app a files folder (a fresh one unless
// one is named), launches it, shows the screen as text after each step and takes commands from standard input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Gcm;
using Xamarin.Forms.Platform.Android;

class Program
{
	const string Commands = "Commands: tap N, tab N, back, push KEY=VALUE..., notification, unregister, show, quit";

	static int Main (string[] args)
	{
		string files = args.Length > 0 ? args [0] : Path.Combine (Path.GetTempPath (), "cyclocross-" + Guid.NewGuid ().ToString ("N"));
		Directory.CreateDirectory (files);
		// SpecialFolder.Personal is the app's files folder, as on Android.
		Environment.SetEnvironmentVariable ("XDG_DOCUMENTS_DIR", Path.GetFullPath (files));
		Console.WriteLine ("Files folder: " + files);
		Console.WriteLine (Commands);
		try {
			AndroidSystem.Launch (AppContext.BaseDirectory);
			Show ();
			for (string line; (line = Console.ReadLine ()) != null;) {
				string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
				var activity = AndroidSystem.Activities.LastOrDefault ();
				int.TryParse (words.ElementAtOrDefault (1), out int number);
				switch (words.FirstOrDefault ()) {
				case "tap":
					(activity as AndroidActivity)?.Tap (number);
					break;
				case "tab":
					(activity as AndroidActivity)?.Tab (number);
					break;
				case "back":
					activity?.OnBackPressed ();
					break;
				case "push":
					// A word without '=' belongs to the value before it, so a value may be a sentence.
					var data = new Dictionary<string, string> ();
					string key = null;
					foreach (string word in words.Skip (1)) {
						string[] pair = word.Split ('=', 2);
						if (pair.Length == 2)
							data [key = pair [0]] = pair [1];
						else if (key != null)
							data [key] += " " + word;
					}
					GooglePushService.Send (data);
					break;
				case "notification":
					if (AndroidSystem.Notifications.Count > 0)
						AndroidSystem.TapNotification (AndroidSystem.Notifications.Keys.Last ());
					break;
				case "unregister":
					GooglePushService.Unregister ();
					break;
				case "quit":
					return 0;
				case "show":
					break;
				default:
					Console.WriteLine (Commands);
					break;
				}
				Show ();
			}
			return 0;
		} catch (Exception e) {
			// An exception the app leaves uncaught ends it, as on Android.
			Console.WriteLine ("FATAL EXCEPTION: " + e.GetType ().FullName + ": " + e.Message);
			return 1;
		}
	}

	static void Show ()
	{
		foreach (var notification in AndroidSystem.Notifications.Values)
			Console.WriteLine ("Notification: " + notification.ContentTitle + " - " + notification.ContentText);
		var activity = AndroidSystem.Activities.LastOrDefault ();
		Console.WriteLine (activity == null ? "(home screen)" : activity is AndroidActivity forms ? forms.Draw () : "(" + activity.GetType ().Name + ")");
		Console.WriteLine (">");
	}
}
