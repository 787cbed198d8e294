// Stand-in for Mono.Android's Java.Lang and Java.Net classes that the app and the binding use, and, in the
// lower-case java.lang namespace, the Java side of the JVM's exceptions that the stand-in Java classes throw.
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Java.Lang
{
	public class Object : IJavaObject
	{
		/// <summary>
		/// The wrapper made for each Java object, so that one Java object keeps one managed wrapper.
		/// </summary>
		static readonly ConditionalWeakTable<object, Object> peers = new ConditionalWeakTable<object, Object> ();

		/// <summary>
		/// A managed subclass (an activity, a context) is its own Java object.
		/// </summary>
		public Object ()
		{
			Handle = JNIEnv.NewRef (this);
		}

		public Object (IntPtr handle, JniHandleOwnership transfer)
		{
			SetHandle (handle, transfer);
		}

		public IntPtr Handle { get; private set; }

		protected virtual IntPtr ThresholdClass {
			get { return JNIEnv.NewRef (JNIEnv.Deref (Handle).GetType ()); }
		}

		protected virtual Type ThresholdType {
			get { return GetType (); }
		}

		protected void SetHandle (IntPtr value, JniHandleOwnership transfer)
		{
			if (value == IntPtr.Zero)
				return;
			Handle = JNIEnv.NewGlobalRef (value);
			JNIEnv.Release (value, transfer);
		}

		public static T GetObject<T> (IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
		{
			return (T) GetObject (handle, transfer, typeof (T));
		}

		internal static IJavaObject GetObject (IntPtr handle, JniHandleOwnership transfer, Type type)
		{
			object target = JNIEnv.Deref (handle);
			if (target is IJavaObject || target == null) {
				JNIEnv.Release (handle, transfer);
				return (IJavaObject) target;
			}
			lock (peers) {
				if (!peers.TryGetValue (target, out Object peer)) {
					peer = (Object) JNIEnv.Wrap (type, handle, transfer);
					peers.Add (target, peer);
					return peer;
				}
				JNIEnv.Release (handle, transfer);
				return peer;
			}
		}
	}

	public abstract class Enum : Object
	{
		protected Enum (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	public sealed class String : Object
	{
		readonly string value;

		public String (string value)
		{
			this.value = value;
		}

		public override string ToString ()
		{
			return value;
		}
	}

	[Register ("java/lang/Exception")]
	public class Exception : System.Exception, IJavaObject
	{
		/// <summary>
		/// The message is the Java exception's own.
		/// </summary>
		protected Exception (IntPtr javaReference, JniHandleOwnership transfer)
			: base (((System.Exception) JNIEnv.Deref (javaReference)).Message)
		{
			Handle = JNIEnv.NewGlobalRef (javaReference);
			JNIEnv.Release (javaReference, transfer);
		}

		public IntPtr Handle { get; }
	}
}

namespace Java.Net
{
	public class URI : Java.Lang.Object
	{
		readonly string uri;

		public URI (string str)
		{
			uri = str;
		}

		public override string ToString ()
		{
			return uri;
		}
	}
}

namespace java.lang
{
	public class Exception : System.Exception
	{
		public Exception (string message) : base (message)
		{
		}
	}

	public class IllegalArgumentException : Exception
	{
		public IllegalArgumentException (string message) : base (message)
		{
		}
	}
}
