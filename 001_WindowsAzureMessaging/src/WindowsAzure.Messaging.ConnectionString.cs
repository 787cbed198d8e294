/*
 * Binds one static Java method that takes a URI and a string and returns a string. The class
 * handle and the method ID are each looked up on first use and kept in static fields, so every
 * later call skips the lookup. The string argument is copied into a Java string for the call only,
 * and the Java result is copied back into a managed string.
 */
using System;
using Android.Runtime;

namespace WindowsAzure.Messaging
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.microsoft.windowsazure.messaging']/class[@name='ConnectionString']"
	[global::Android.Runtime.Register ("com/microsoft/windowsazure/messaging/ConnectionString", DoNotGenerateAcw=true)]
	public sealed class ConnectionString : global::Java.Lang.Object
	{
		/// <summary>
		/// Zero until class_ref first runs; FindClass fills it through the ref argument and returns
		/// the stored value afterwards.
		/// </summary>
		internal static IntPtr java_class_handle;
		static IntPtr id_createUsingSharedAccessKeyWithListenAccess_Ljava_net_URI_Ljava_lang_String_;

		internal ConnectionString (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/microsoft/windowsazure/messaging/ConnectionString", ref java_class_handle);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.microsoft.windowsazure.messaging']/class[@name='ConnectionString']/method[@name='createUsingSharedAccessKeyWithListenAccess' and count(parameter)=2 and parameter[1][@type='java.net.URI'] and parameter[2][@type='java.lang.String']]"
		[Register ("createUsingSharedAccessKeyWithListenAccess", "(Ljava/net/URI;Ljava/lang/String;)Ljava/lang/String;", "")]
		public static unsafe string CreateUsingSharedAccessKeyWithListenAccess (global::Java.Net.URI p0, string p1)
		{
			if (id_createUsingSharedAccessKeyWithListenAccess_Ljava_net_URI_Ljava_lang_String_ == IntPtr.Zero)
				id_createUsingSharedAccessKeyWithListenAccess_Ljava_net_URI_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "createUsingSharedAccessKeyWithListenAccess", "(Ljava/net/URI;Ljava/lang/String;)Ljava/lang/String;");
			IntPtr native_p1 = JNIEnv.NewString (p1);
			string __ret = JNIEnv.GetString (JNIEnv.CallStaticObjectMethod  (class_ref, id_createUsingSharedAccessKeyWithListenAccess_Ljava_net_URI_Ljava_lang_String_, new JValue (p0), new JValue (native_p1)), JniHandleOwnership.TransferLocalRef);
			// Freed only after the call, because the Java method reads this string during the
			// call; GetString has already freed the result's reference through TransferLocalRef.
			JNIEnv.DeleteLocalRef (native_p1);
			return __ret;
		}
	}
}
