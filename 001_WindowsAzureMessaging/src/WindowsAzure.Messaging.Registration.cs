/*
 * Exposes two string getters of a Java Registration object. Each getter looks up its Java method
 * once and caches the ID in a static field shared by all instances. It then calls the method on
 * this wrapper's Handle, copies the Java string into a managed string and frees the Java
 * reference. The protected constructor only wraps a reference that already exists, such as the one
 * NotificationHub.Register gets back from Java.
 */
using System;
using Android.Runtime;

namespace WindowsAzure.Messaging
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.microsoft.windowsazure.messaging']/class[@name='Registration']"
	[global::Android.Runtime.Register ("com/microsoft/windowsazure/messaging/Registration", DoNotGenerateAcw=true)]
	public class Registration : global::Java.Lang.Object
	{
		internal static IntPtr java_class_handle;
		static IntPtr id_getNotificationHubPath;
		static IntPtr id_getPNSHandle;

		protected Registration (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/microsoft/windowsazure/messaging/Registration", ref java_class_handle);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.microsoft.windowsazure.messaging']/class[@name='Registration']/method[@name='getNotificationHubPath' and count(parameter)=0]"
		public string NotificationHubPath {
			[Register ("getNotificationHubPath", "()Ljava/lang/String;", "GetGetNotificationHubPathHandler")]
			get {
				if (id_getNotificationHubPath == IntPtr.Zero)
					id_getNotificationHubPath = JNIEnv.GetMethodID (class_ref, "getNotificationHubPath", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getNotificationHubPath), JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.microsoft.windowsazure.messaging']/class[@name='Registration']/method[@name='getPNSHandle' and count(parameter)=0]"
		public string PNSHandle {
			[Register ("getPNSHandle", "()Ljava/lang/String;", "GetGetPNSHandleHandler")]
			get {
				if (id_getPNSHandle == IntPtr.Zero)
					id_getPNSHandle = JNIEnv.GetMethodID (class_ref, "getPNSHandle", "()Ljava/lang/String;");
				// Follows the same pattern as NotificationHubPath: TransferLocalRef makes
				// GetString free the returned reference after copying it.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getPNSHandle), JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
