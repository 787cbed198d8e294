// Stand-in for the GCM client library (namespace Gcm) and for Google's push service behind it: registering hands
// the app a registration id, and messages and unregistrations reach it, each as a broadcast to the app's
// receiver, which runs the app's GcmServiceBase.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;

namespace Gcm
{
	public abstract class GcmBroadcastReceiverBase<TService> : BroadcastReceiver where TService : GcmServiceBase, new()
	{
		public override void OnReceive (Context context, Intent intent)
		{
			new TService ().HandleIntent (context, intent);
		}
	}

	public abstract class GcmServiceBase : Service
	{
		protected GcmServiceBase (params string[] senderIds)
		{
		}

		protected abstract void OnRegistered (Context context, string registrationId);

		protected abstract void OnUnRegistered (Context context, string registrationId);

		protected abstract void OnMessage (Context context, Intent intent);

		protected virtual bool OnRecoverableError (Context context, string errorId)
		{
			return true;
		}

		protected abstract void OnError (Context context, string errorId);

		internal void HandleIntent (Context context, Intent intent)
		{
			if (intent.Action == GooglePushService.Receive)
				OnMessage (context, intent);
			else if (intent.Extras.GetString ("unregistered") != null)
				OnUnRegistered (context, intent.Extras.GetString ("unregistered"));
			else
				OnRegistered (context, intent.Extras.GetString ("registration_id"));
		}
	}

	public static class GcmClient
	{
		public static void Register (Context context, params string[] senderIds)
		{
			GooglePushService.Register (context);
		}
	}

	/// <summary>
	/// Google's push service: it holds the app's registration and delivers to it.
	/// </summary>
	public static class GooglePushService
	{
		internal const string Receive = "com.google.android.c2dm.intent.RECEIVE";
		const string Registration = "com.google.android.c2dm.intent.REGISTRATION";
		static Context app;
		static string registrationId;

		internal static void Register (Context context)
		{
			app = context.ApplicationContext;
			registrationId = Guid.NewGuid ().ToString ("N");
			app.SendBroadcast (new Intent (Registration).PutExtra ("registration_id", registrationId));
		}

		/// <summary>
		/// Delivers a message with the given data to the registered app.
		/// </summary>
		public static void Send (IDictionary<string, string> data)
		{
			var intent = new Intent (Receive);
			foreach (var item in data)
				intent.PutExtra (item.Key, item.Value);
			app.SendBroadcast (intent);
		}

		/// <summary>
		/// Tells the registered app that its registration is gone.
		/// </summary>
		public static void Unregister ()
		{
			app.SendBroadcast (new Intent (Registration).PutExtra ("unregistered", registrationId));
		}
	}
}
