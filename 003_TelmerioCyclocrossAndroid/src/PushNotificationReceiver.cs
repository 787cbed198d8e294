using System;
using System.Text;
using Android.Content;
using Android.App;
using Android.OS;
using Gcm;
using WindowsAzure.Messaging;
using Java.Net;

namespace Telmerio.Cyclocross.Android
{
	// MyBroadcastReceiver must be public so that the Google service can access it
	// to send the intents it gets to the GcmService

	/// <summary>
	/// Receives Google client GCM/C2DM messages and redirects them to your HandleMessage override method
	/// </summary>
	[BroadcastReceiver(Permission = "com.google.android.c2dm.permission.SEND")]
	[IntentFilter(new string[] { "com.google.android.c2dm.intent.RECEIVE" }, Categories = new string[] { "com.telmerio.cyclocross.notificationHub" })]
	[IntentFilter(new string[] { "com.google.android.c2dm.intent.REGISTRATION" }, Categories = new string[] { "com.telmerio.cyclocross.notificationHub" })]
	[IntentFilter(new string[] { "com.google.android.gcm.intent.RETRY" }, Categories = new string[] { "com.telmerio.cyclocross.notificationHub" })]
	public class MyBroadcastReceiver : GcmBroadcastReceiverBase<GcmService>
	{
		public const string HUB_NAME = "telmerio";
		public const string HUB_LISTEN_SECRET = "<HUB_LISTEN_SECRET>";

		public static string [] SENDER_IDS = new string [] {"<GCM_SENDER_ID>"};
	}

	/// <summary>
	/// Service handles what should happen when various registration and part of the GCM contract are reached.
	/// 
	/// Main things for overriding are:
	///  - HandleMessage: this is where your notifications and what you want done when a notification is received should go
	/// 
	/// Everything else is just for aspects of handling the Google Cloud Messaging connection lifecycle
	/// </summary>
	[Service]
	public class GcmService : GcmServiceBase
	{
		public GcmService() : base(MyBroadcastReceiver.SENDER_IDS)
		{

		}
		
		/// <summary>
		/// Static so the GCM callbacks, which run on a separate service instance, can reach the hub
		/// made in Initialize.
		/// </summary>
		static NotificationHub hub { get; set; }

		/// <summary>
		/// Must run before Register, or OnRegistered finds no hub and the device is never added to
		/// the notification hub.
		/// </summary>
		public static void Initialize(Context context)
		{
			var cs = 
				ConnectionString.CreateUsingSharedAccessKeyWithListenAccess(
					new URI("sb://telmerio.servicebus.windows.net/"),
					MyBroadcastReceiver.HUB_LISTEN_SECRET);
			hub = new NotificationHub(MyBroadcastReceiver.HUB_NAME, cs, context);
		}

		public static void Register(Context context)
		{
			// Registration is asynchronous; the result comes back through OnRegistered or OnError.
			GcmClient.Register(context, MyBroadcastReceiver.SENDER_IDS);
		}

		protected override void OnRegistered(Context context, string registrationId)
		{
			if (hub != null) {
				// Every device registers under the single tag "TEST", so a send to that tag
				// reaches all installs.
				var reg = hub.Register(registrationId, new string[] {"TEST" });
				System.Console.WriteLine("Azure Registered: " + reg.PNSHandle + " -> " + reg.NotificationHubPath);
			}
		}

		protected override void OnMessage(Context context, Intent intent)
		{
			System.Console.WriteLine("Received Notification");

			StringBuilder message = new StringBuilder();
			if (intent != null && intent.Extras != null)
			{
				foreach (string key in intent.Extras.KeySet())
				{
					// Extras are logged for debugging only; a key with a null value throws here.
					message.AppendLine(key + "=" + intent.Extras.Get(key).ToString());
					System.Console.WriteLine("Key: {0}, Value: {1}", key, intent.Extras.GetString(key));
				}
			}

			// Only the "message" extra produces a notification; messages without it are logged and
			// dropped.
			string messageText = intent != null && intent.Extras != null ? intent.Extras.GetString("message") : null;
			if (!string.IsNullOrEmpty(messageText))
			{
				createNotification("Updated information available!", messageText);
				return;
			}
		}

		protected override void OnUnRegistered(Context context, string registrationId)
		{
			if (hub != null) {
				hub.Unregister();
			}
		}

		/// <summary>
		/// Returning true lets the GCM library retry after a recoverable error.
		/// </summary>
		protected override bool OnRecoverableError(Context context, string errorId)
		{
			return true;
		}
		
		protected override void OnError(Context context, string errorId)
		{
		}

		/// <summary>
		/// Tapping the notification opens MainActivity and AutoCancel removes it.
		/// </summary>
		void createNotification(string title, string desc)
		{
			var notificationManager = GetSystemService(Context.NotificationService) as NotificationManager;

			var uiIntent = new Intent(this, typeof(MainActivity));
			var notification = new Notification (Resource.Drawable.cyclo_40R, title);
			notification.Flags = NotificationFlags.AutoCancel;
			notification.SetLatestEventInfo (this, title, desc, PendingIntent.GetActivity (this, 0, uiIntent, 0));
			// The fixed id 1 makes each new notification replace the previous one instead of
			// stacking.
			notificationManager.Notify (1, notification);
		}
	}
}
