/*
 * Managed type for a Java exception class. Its only constructor is protected and wraps an existing
 * Java reference, so instances come from subclasses or wrapping code, not from new.
 */
using System;
using Android.Runtime;

namespace WindowsAzure.Messaging
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.microsoft.windowsazure.messaging']/class[@name='NotificationHubException']"
	[global::Android.Runtime.Register ("com/microsoft/windowsazure/messaging/NotificationHubException", DoNotGenerateAcw=true)]
	public class NotificationHubException : global::Java.Lang.Exception
	{
		protected NotificationHubException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
