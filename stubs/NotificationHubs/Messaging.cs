// Stand-in for the Java classes of Azure Notification Hubs' Android SDK (package
// com.microsoft.windowsazure.messaging) that the binding calls, with the hub service they talk to. They are the
// Java side: the binding reaches them only through the JNI stand-in, by their Java names.
using System.Collections.Generic;
using System.Linq;
using java.lang;

namespace com.microsoft.windowsazure.messaging
{
	public class NotificationHubException : Exception
	{
		public NotificationHubException (string message) : base (message)
		{
		}
	}

	public class NotificationHubResourceNotFoundException : NotificationHubException
	{
		public NotificationHubResourceNotFoundException (string message) : base (message)
		{
		}
	}

	public class NotificationHubUnauthorizedException : NotificationHubException
	{
		public NotificationHubUnauthorizedException (string message) : base (message)
		{
		}
	}

	public sealed class ConnectionString
	{
		public static string createUsingSharedAccessKeyWithListenAccess (Java.Net.URI endPoint, string keyValue)
		{
			return "Endpoint=" + endPoint + ";SharedAccessKeyName=DefaultListenSharedAccessSignature;SharedAccessKey=" + keyValue;
		}
	}

	public class Registration
	{
		internal readonly string notificationHubPath;
		internal string pnsHandle;
		internal string[] tags;

		public Registration (string notificationHubPath)
		{
			this.notificationHubPath = notificationHubPath;
		}

		public string getPNSHandle ()
		{
			return pnsHandle;
		}

		public string getNotificationHubPath ()
		{
			return notificationHubPath;
		}
	}

	public class TemplateRegistration : Registration
	{
		public TemplateRegistration (string notificationHubPath) : base (notificationHubPath)
		{
		}
	}

	public sealed class PnsSpecificRegistrationFactory
	{
		static readonly PnsSpecificRegistrationFactory instance = new PnsSpecificRegistrationFactory ();

		/// <summary>
		/// The push service that this device's registrations go through.
		/// </summary>
		readonly AndroidDeviceType deviceType = AndroidDeviceType.gcm;

		public static PnsSpecificRegistrationFactory getInstance ()
		{
			return instance;
		}

		/// <summary>
		/// Where registrations come from, as the hub records them: this SDK over the device's push service.
		/// </summary>
		public string getAPIOrigin ()
		{
			return "AndroidSdk" + deviceType.Title;
		}

		/// <summary>
		/// The field of a registration's description that holds the push service's handle.
		/// </summary>
		public string getPNSHandleFieldName ()
		{
			return deviceType.Title + "RegistrationId";
		}

		public Registration createNativeRegistration (string notificationHubPath)
		{
			return new Registration (notificationHubPath);
		}

		public TemplateRegistration createTemplateRegistration (string notificationHubPath)
		{
			return new TemplateRegistration (notificationHubPath);
		}

		/// <summary>
		/// Whether a registration's description, as the hub writes it, is one of a template registration.
		/// </summary>
		public bool isTemplateRegistration (string xml)
		{
			return xml.Contains ("<" + deviceType.Title + "TemplateRegistrationDescription");
		}

		public sealed class AndroidDeviceType
		{
			public static AndroidDeviceType adm = new AndroidDeviceType ("adm");
			public static AndroidDeviceType gcm = new AndroidDeviceType ("gcm");
			public static AndroidDeviceType nokiax = new AndroidDeviceType ("nokiax");
			readonly string name;

			AndroidDeviceType (string name)
			{
				this.name = name;
			}

			internal string Title => char.ToUpper (name [0]) + name.Substring (1);

			public static AndroidDeviceType valueOf (string name)
			{
				return values ().FirstOrDefault (t => t.name == name)
					?? throw new IllegalArgumentException ("No enum constant " + typeof (AndroidDeviceType).FullName.Replace ('+', '.') + "." + name);
			}

			public static AndroidDeviceType[] values ()
			{
				return new [] { adm, gcm, nokiax };
			}
		}
	}

	public class NotificationHub
	{
		readonly string notificationHubPath;
		readonly string connectionString;

		/// <summary>
		/// The id of the registration this hub made, as the SDK keeps it on the device.
		/// </summary>
		string registrationId;

		public NotificationHub (string notificationHubPath, string connectionString, Android.Content.Context context)
		{
			this.notificationHubPath = notificationHubPath;
			this.connectionString = connectionString;
		}

		public Registration register (string pnsHandle, string[] tags)
		{
			var registration = PnsSpecificRegistrationFactory.getInstance ().createNativeRegistration (notificationHubPath);
			registration.pnsHandle = pnsHandle;
			registration.tags = tags;
			registrationId = HubService.Save (connectionString, registration);
			return registration;
		}

		public void unregister ()
		{
			HubService.Delete (connectionString, notificationHubPath, registrationId);
			registrationId = null;
		}
	}

	/// <summary>
	/// The notification hub service: each hub's registrations, by id, kept in memory. It serves only connection
	/// strings that carry a shared access key.
	/// </summary>
	static class HubService
	{
		static readonly Dictionary<string, Registration> registrations = new Dictionary<string, Registration> ();
		static int lastId;

		internal static string Save (string connectionString, Registration registration)
		{
			Authorize (connectionString);
			lock (registrations) {
				string id = (++lastId).ToString ();
				registrations [registration.notificationHubPath + "/" + id] = registration;
				return id;
			}
		}

		internal static void Delete (string connectionString, string notificationHubPath, string registrationId)
		{
			Authorize (connectionString);
			lock (registrations) {
				if (registrationId == null || !registrations.Remove (notificationHubPath + "/" + registrationId))
					throw new NotificationHubResourceNotFoundException ("Hub " + notificationHubPath + " holds no registration of this device");
			}
		}

		static void Authorize (string connectionString)
		{
			if (!connectionString.Split (';').Any (part => part.StartsWith ("SharedAccessKey=") && part.Length > "SharedAccessKey=".Length))
				throw new NotificationHubUnauthorizedException ("The connection string carries no shared access key");
		}
	}
}
