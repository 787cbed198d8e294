// Stand-in for Mono.Android's Android.Runtime: the JNI layer that binding code calls. In place of a Java VM it
// keeps a handle table of objects. A Java class is a C# class named as in Java (its package as the namespace,
// '$' as a nested class), found in the loaded assemblies or in the assembly named as its package; methods and
// fields are matched by their JNI name and signature.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace Android.Runtime
{
	[AttributeUsage (AttributeTargets.All)]
	public sealed class RegisterAttribute : Attribute
	{
		public RegisterAttribute (string name)
		{
			Name = name;
		}

		public RegisterAttribute (string name, string signature, string connector) : this (name)
		{
		}

		public string Name { get; }

		public bool DoNotGenerateAcw { get; set; }
	}

	public enum JniHandleOwnership
	{
		DoNotTransfer,
		TransferLocalRef,
	}

	public interface IJavaObject
	{
		IntPtr Handle { get; }
	}

	public struct JValue
	{
		internal readonly IntPtr l;

		public JValue (IntPtr handle)
		{
			l = handle;
		}

		public JValue (IJavaObject value)
		{
			l = value == null ? IntPtr.Zero : value.Handle;
		}
	}

	public static class ResourceIdManager
	{
		/// <summary>
		/// The app's Resource class already holds its final ids, so there is nothing to rewrite.
		/// </summary>
		public static void UpdateIdValues ()
		{
		}
	}

	public static class JNIEnv
	{
		static readonly Dictionary<IntPtr, object> refs = new Dictionary<IntPtr, object> ();
		static long lastRef;

		internal static IntPtr NewRef (object value)
		{
			if (value == null)
				return IntPtr.Zero;
			var handle = (IntPtr) Interlocked.Increment (ref lastRef);
			lock (refs)
				refs [handle] = value;
			return handle;
		}

		internal static object Deref (IntPtr handle)
		{
			if (handle == IntPtr.Zero)
				return null;
			lock (refs)
				return refs [handle];
		}

		internal static void Release (IntPtr handle, JniHandleOwnership transfer)
		{
			if (transfer != JniHandleOwnership.DoNotTransfer)
				DeleteLocalRef (handle);
		}

		public static IntPtr NewGlobalRef (IntPtr handle) => NewRef (Deref (handle));

		public static void DeleteLocalRef (IntPtr handle)
		{
			lock (refs)
				refs.Remove (handle);
		}

		public static IntPtr ToLocalJniHandle (IJavaObject value) => value == null ? IntPtr.Zero : NewGlobalRef (value.Handle);

		public static IntPtr NewString (string value) => NewRef (value);

		public static string GetString (IntPtr handle, JniHandleOwnership transfer)
		{
			var value = (string) Deref (handle);
			Release (handle, transfer);
			return value;
		}

		public static IntPtr NewArray (string[] values) => NewRef (values?.Clone ());

		/// <summary>
		/// Copies a Java array into a managed array, each element wrapped as elementType.
		/// </summary>
		public static Array GetArray (IntPtr handle, JniHandleOwnership transfer, Type elementType)
		{
			var items = (Array) Deref (handle);
			Release (handle, transfer);
			if (items == null)
				return null;
			var result = Array.CreateInstance (elementType, items.Length);
			for (int i = 0; i < items.Length; i++)
				result.SetValue (Java.Lang.Object.GetObject (NewRef (items.GetValue (i)), JniHandleOwnership.TransferLocalRef, elementType), i);
			return result;
		}

		public static IntPtr FindClass (string className, ref IntPtr cachedJniClassHandle)
		{
			if (cachedJniClassHandle == IntPtr.Zero)
				cachedJniClassHandle = NewRef (FindType (className));
			return cachedJniClassHandle;
		}

		static Type FindType (string className)
		{
			string name = className.Replace ('/', '.').Replace ('$', '+');
			var type = AppDomain.CurrentDomain.GetAssemblies ().Select (a => a.GetType (name)).FirstOrDefault (t => t != null);
			if (type == null) {
				try {
					type = Assembly.Load (name.Substring (0, name.LastIndexOf ('.'))).GetType (name);
				} catch (FileNotFoundException) {
				}
			}
			return type ?? throw new TypeLoadException ("NoClassDefFoundError: " + className);
		}

		public static IntPtr GetMethodID (IntPtr jclass, string name, string sig) => NewRef (FindMethod ((Type) Deref (jclass), name, sig, BindingFlags.Instance));

		public static IntPtr GetStaticMethodID (IntPtr jclass, string name, string sig) => NewRef (FindMethod ((Type) Deref (jclass), name, sig, BindingFlags.Static));

		public static IntPtr GetStaticFieldID (IntPtr jclass, string name, string sig)
		{
			var field = ((Type) Deref (jclass)).GetField (name, BindingFlags.Public | BindingFlags.Static);
			if (field == null || field.FieldType.Name != TypeName (sig))
				throw new MissingFieldException ("NoSuchFieldError: " + name + " " + sig);
			return NewRef (field);
		}

		static MethodBase FindMethod (Type type, string name, string sig, BindingFlags binding)
		{
			string[] parts = sig.Substring (1).Split (')');
			var parameters = TypeNames (parts [0]).ToList ();
			IEnumerable<MethodBase> candidates = name == "<init>"
				? type.GetConstructors ()
				: type.GetMethods (BindingFlags.Public | binding).Where (m => m.Name == name && m.ReturnType.Name == TypeName (parts [1]));
			return candidates.FirstOrDefault (m => m.GetParameters ().Select (p => p.ParameterType.Name).SequenceEqual (parameters))
				?? throw new MissingMethodException ("NoSuchMethodError: " + name + sig);
		}

		/// <summary>
		/// The simple type names of a run of JNI descriptors: "Ljava/lang/String;[Ljava/lang/String;Z" gives
		/// String, String[] and Boolean.
		/// </summary>
		static IEnumerable<string> TypeNames (string descriptors)
		{
			for (int i = 0; i < descriptors.Length; i++) {
				int start = i;
				while (descriptors [i] == '[')
					i++;
				if (descriptors [i] == 'L')
					i = descriptors.IndexOf (';', i);
				yield return TypeName (descriptors.Substring (start, i - start + 1));
			}
		}

		static string TypeName (string descriptor)
		{
			switch (descriptor [0]) {
			case '[':
				return TypeName (descriptor.Substring (1)) + "[]";
			case 'L':
				return descriptor.Substring (descriptor.LastIndexOfAny (new [] { '/', '$' }) + 1).TrimEnd (';');
			case 'Z':
				return "Boolean";
			case 'V':
				return "Void";
			default:
				throw new NotSupportedException ("JNI type " + descriptor);
			}
		}

		public static IntPtr NewObject (IntPtr jclass, IntPtr jmethod, params JValue[] parms) => NewRef (Invoke (IntPtr.Zero, jmethod, parms));

		public static IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod, params JValue[] parms) => NewRef (Invoke (jobject, jmethod, parms));

		public static bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod, params JValue[] parms) => (bool) Invoke (jobject, jmethod, parms);

		public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod, params JValue[] parms) => Invoke (jobject, jmethod, parms);

		public static IntPtr CallStaticObjectMethod (IntPtr jclass, IntPtr jmethod, params JValue[] parms) => NewRef (Invoke (IntPtr.Zero, jmethod, parms));

		public static IntPtr GetStaticObjectField (IntPtr jclass, IntPtr jfieldID) => NewRef (((FieldInfo) Deref (jfieldID)).GetValue (null));

		public static void SetStaticField (IntPtr jclass, IntPtr jfieldID, IntPtr val) => ((FieldInfo) Deref (jfieldID)).SetValue (null, Deref (val));

		static object Invoke (IntPtr jobject, IntPtr jmethod, JValue[] parms)
		{
			var method = (MethodBase) Deref (jmethod);
			var args = parms.Select (p => Deref (p.l)).ToArray ();
			try {
				return method is ConstructorInfo ctor ? ctor.Invoke (args) : method.Invoke (Deref (jobject), args);
			} catch (TargetInvocationException e) when (e.InnerException is java.lang.Exception thrown) {
				throw ToManaged (thrown);
			}
		}

		/// <summary>
		/// A Java exception reaches managed code as the managed class registered under its Java name, or else
		/// under the name of its nearest Java superclass that has one.
		/// </summary>
		static Exception ToManaged (java.lang.Exception thrown)
		{
			for (var type = thrown.GetType (); ; type = type.BaseType) {
				string javaName = type.FullName.Replace ('.', '/').Replace ('+', '$');
				var managed = AppDomain.CurrentDomain.GetAssemblies ()
					.Where (a => a == typeof (JNIEnv).Assembly || a.GetReferencedAssemblies ().Any (r => r.Name == "Mono.Android"))
					.SelectMany (a => a.GetTypes ())
					.FirstOrDefault (t => t.GetCustomAttribute<RegisterAttribute> (false)?.Name == javaName);
				if (managed != null)
					return (Exception) Wrap (managed, NewRef (thrown), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Makes the managed class's wrapper of a handle through its (IntPtr, JniHandleOwnership) constructor,
		/// which may be protected or internal.
		/// </summary>
		internal static object Wrap (Type type, IntPtr handle, JniHandleOwnership transfer)
		{
			return Activator.CreateInstance (type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
				null, new object [] { handle, transfer }, null);
		}
	}
}
