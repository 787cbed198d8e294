/*
 * Wraps a Java NotificationHub object. The constructor creates the Java object from two strings
 * and a Context and takes its reference as this wrapper's handle. Register sends a string and a
 * string array to that object and wraps the Java Registration it returns, and Unregister calls it
 * with no arguments. The class handle and each method ID are looked up on first use and cached in
 * static fields that all instances share, so only the first call of each member pays for the
 * lookup.
 */
using System;
using Android.Runtime;

namespace WindowsAzure.Messaging
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.microsoft.windowsazure.messaging']/class[@name='NotificationHub']"
	[global::Android.Runtime.Register ("com/microsoft/windowsazure/messaging/NotificationHub", DoNotGenerateAcw=true)]
	public class NotificationHub : global::Java.Lang.Object
	{
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Each method ID stays zero until its member first runs, and is then reused by every
		/// instance.
		/// </summary>
		static IntPtr id_ctor_Ljava_lang_String_Ljava_lang_String_Landroid_content_Context_;
		static IntPtr id_register_Ljava_lang_String_arrayLjava_lang_String_;
		static IntPtr id_unregister;

		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/microsoft/windowsazure/messaging/NotificationHub", ref java_class_handle);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.microsoft.windowsazure.messaging']/class[@name='NotificationHub']/constructor[@name='NotificationHub' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='android.content.Context']]"
		[Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Landroid/content/Context;)V", "")]
		public unsafe NotificationHub (string p0, string p1, global::Android.Content.Context p2)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base was built with no handle; SetHandle below gives it one once the Java object
			// exists, so Handle is valid only after the constructor finishes.
			if (id_ctor_Ljava_lang_String_Ljava_lang_String_Landroid_content_Context_ == IntPtr.Zero)
				id_ctor_Ljava_lang_String_Ljava_lang_String_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;Ljava/lang/String;Landroid/content/Context;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			// The new Java object's local reference becomes this wrapper's handle.
			SetHandle (JNIEnv.NewObject (class_ref, id_ctor_Ljava_lang_String_Ljava_lang_String_Landroid_content_Context_, new JValue (native_p0), new JValue (native_p1), new JValue (p2)), JniHandleOwnership.TransferLocalRef);
			// The two Java strings are needed only while the Java constructor runs, so they are
			// freed after NewObject. The Context p2 is passed by its own handle and is not freed
			// here.
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.microsoft.windowsazure.messaging']/class[@name='NotificationHub']/method[@name='register' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String...']]"
		[Register ("register", "(Ljava/lang/String;[Ljava/lang/String;)Lcom/microsoft/windowsazure/messaging/Registration;", "")]
		public unsafe global::WindowsAzure.Messaging.Registration Register (string p0, params string[] p1)
		{
			if (id_register_Ljava_lang_String_arrayLjava_lang_String_ == IntPtr.Zero)
				id_register_Ljava_lang_String_arrayLjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "register", "(Ljava/lang/String;[Ljava/lang/String;)Lcom/microsoft/windowsazure/messaging/Registration;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The params array becomes a single Java string array, so Register ("handle", "TEST")
			// passes an array whose one element is TEST.
			IntPtr native_p1 = JNIEnv.NewArray (p1);
			// GetObject takes over the returned local reference because of TransferLocalRef, so
			// this method does not free that reference itself.
			global::WindowsAzure.Messaging.Registration __ret = global::Java.Lang.Object.GetObject<global::WindowsAzure.Messaging.Registration> (JNIEnv.CallObjectMethod  (Handle, id_register_Ljava_lang_String_arrayLjava_lang_String_, new JValue (native_p0), new JValue (native_p1)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.microsoft.windowsazure.messaging']/class[@name='NotificationHub']/method[@name='unregister' and count(parameter)=0]"
		[Register ("unregister", "()V", "")]
		public unsafe void Unregister ()
		{
			if (id_unregister == IntPtr.Zero)
				id_unregister = JNIEnv.GetMethodID (class_ref, "unregister", "()V");
			JNIEnv.CallVoidMethod  (Handle, id_unregister);
		}
	}
}
