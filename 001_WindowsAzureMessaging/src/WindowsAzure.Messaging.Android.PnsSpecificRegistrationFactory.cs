/*
 * Exposes a Java registration factory and its nested device-type enum to managed code through JNI.
 * Every member first gets the Java class handle from class_ref. On first use it looks up a method
 * or field ID and caches it in a static field, then calls into Java and wraps the reference that
 * comes back. Managed string arguments are copied into Java strings just before each call, and
 * their local references are freed right after it. Returned references are handed to a wrapper
 * with TransferLocalRef, so the wrapper owns and releases them. A caller gets a factory from the
 * static Instance property, and the instance members then call on that object's Handle.
 */
using System;
using Android.Runtime;

namespace WindowsAzure.Messaging
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.microsoft.windowsazure.messaging']/class[@name='PnsSpecificRegistrationFactory']"
	[global::Android.Runtime.Register("com/microsoft/windowsazure/messaging/PnsSpecificRegistrationFactory", DoNotGenerateAcw=true)]
	public sealed class PnsSpecificRegistrationFactory : global::Java.Lang.Object
	{
		/// <summary>
		/// Holds the global class reference that JNIEnv.FindClass stores on the first use of
		/// class_ref; it stays IntPtr.Zero until then.
		/// </summary>
		internal static IntPtr java_class_handle;
		/// <summary>
		/// These are cached JNI method IDs, one per bound Java method. Each stays IntPtr.Zero until
		/// the first call that needs it resolves it with GetMethodID or GetStaticMethodID.
		/// </summary>
		static IntPtr id_getAPIOrigin;
		static IntPtr id_getInstance;
		static IntPtr id_getPNSHandleFieldName;
		static IntPtr id_createNativeRegistration_Ljava_lang_String_;
		static IntPtr id_createTemplateRegistration_Ljava_lang_String_;
		static IntPtr id_isTemplateRegistration_Ljava_lang_String_;

		/// <summary>
		/// Wraps an existing Java object, where transfer says how ownership of javaReference passes
		/// to this wrapper.
		/// </summary>
		internal PnsSpecificRegistrationFactory (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		internal static IntPtr class_ref {
			get {
				// Passing java_class_handle by ref lets FindClass store the resolved class once
				// and return that cached handle on later calls. Because of this, every lookup in
				// this class shares one class reference.
				return JNIEnv.FindClass ("com/microsoft/windowsazure/messaging/PnsSpecificRegistrationFactory", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and
		/// which managed type this binding stands for.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (PnsSpecificRegistrationFactory); }
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.microsoft.windowsazure.messaging']/class[@name='PnsSpecificRegistrationFactory']/method[@name='getAPIOrigin' and count(parameter)=0]"
		public string APIOrigin {
			// The JNI signature ()Ljava/lang/String; means no parameters and a java.lang.String
			// result. It must match the Java method exactly, or the ID lookup fails.
			[Register ("getAPIOrigin", "()Ljava/lang/String;", "GetGetAPIOriginHandler")]
			get {
				// A zero value means the ID has not been looked up yet; after the first call the
				// cached ID is reused.
				if (id_getAPIOrigin == IntPtr.Zero)
					id_getAPIOrigin = JNIEnv.GetMethodID (class_ref, "getAPIOrigin", "()Ljava/lang/String;");
				// CallObjectMethod returns a local reference to the Java string. GetString turns
				// it into a managed string and, because of TransferLocalRef, releases that local
				// reference.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getAPIOrigin), JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.microsoft.windowsazure.messaging']/class[@name='PnsSpecificRegistrationFactory']/method[@name='getInstance' and count(parameter)=0]"
		public static global::WindowsAzure.Messaging.PnsSpecificRegistrationFactory Instance {
			// getInstance is a static method, so its ID comes from GetStaticMethodID and the call
			// goes against class_ref instead of an instance Handle.
			[Register ("getInstance", "()Lcom/microsoft/windowsazure/messaging/PnsSpecificRegistrationFactory;", "GetGetInstanceHandler")]
			get {
				if (id_getInstance == IntPtr.Zero)
					id_getInstance = JNIEnv.GetStaticMethodID (class_ref, "getInstance", "()Lcom/microsoft/windowsazure/messaging/PnsSpecificRegistrationFactory;");
				// GetObject gives back a managed PnsSpecificRegistrationFactory wrapper for the
				// returned Java object and takes over its local reference.
				return global::Java.Lang.Object.GetObject<global::WindowsAzure.Messaging.PnsSpecificRegistrationFactory> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getInstance), JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.microsoft.windowsazure.messaging']/class[@name='PnsSpecificRegistrationFactory']/method[@name='getPNSHandleFieldName' and count(parameter)=0]"
		public string PNSHandleFieldName {
			[Register ("getPNSHandleFieldName", "()Ljava/lang/String;", "GetGetPNSHandleFieldNameHandler")]
			get {
				// Uses the same lookup-then-call pattern as APIOrigin, applied to
				// getPNSHandleFieldName.
				if (id_getPNSHandleFieldName == IntPtr.Zero)
					id_getPNSHandleFieldName = JNIEnv.GetMethodID (class_ref, "getPNSHandleFieldName", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, id_getPNSHandleFieldName), JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.microsoft.windowsazure.messaging']/class[@name='PnsSpecificRegistrationFactory']/method[@name='createNativeRegistration' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("createNativeRegistration", "(Ljava/lang/String;)Lcom/microsoft/windowsazure/messaging/Registration;", "")]
		public unsafe global::WindowsAzure.Messaging.Registration CreateNativeRegistration (string p0)
		{
			// The signature (Ljava/lang/String;)Lcom/.../Registration; means one String argument
			// and a Registration object as the result.
			if (id_createNativeRegistration_Ljava_lang_String_ == IntPtr.Zero)
				id_createNativeRegistration_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "createNativeRegistration", "(Ljava/lang/String;)Lcom/microsoft/windowsazure/messaging/Registration;");
			// Copies the managed p0 into a new Java string whose local reference this method owns
			// until it is deleted below.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The Java string is passed as a JValue, and GetObject wraps the returned Registration
			// reference and takes ownership of it.
			global::WindowsAzure.Messaging.Registration __ret = global::Java.Lang.Object.GetObject<global::WindowsAzure.Messaging.Registration> (JNIEnv.CallObjectMethod  (Handle, id_createNativeRegistration_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			// Frees the local reference made by NewString once the Java method has returned.
			// Without this, each call would leave one more local reference alive in the current
			// native frame.
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.microsoft.windowsazure.messaging']/class[@name='PnsSpecificRegistrationFactory']/method[@name='createTemplateRegistration' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("createTemplateRegistration", "(Ljava/lang/String;)Lcom/microsoft/windowsazure/messaging/TemplateRegistration;", "")]
		public unsafe global::WindowsAzure.Messaging.TemplateRegistration CreateTemplateRegistration (string p0)
		{
			// Follows the same steps as CreateNativeRegistration, except that the Java method
			// returns a TemplateRegistration, so the signature and the GetObject type differ.
			if (id_createTemplateRegistration_Ljava_lang_String_ == IntPtr.Zero)
				id_createTemplateRegistration_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "createTemplateRegistration", "(Ljava/lang/String;)Lcom/microsoft/windowsazure/messaging/TemplateRegistration;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			global::WindowsAzure.Messaging.TemplateRegistration __ret = global::Java.Lang.Object.GetObject<global::WindowsAzure.Messaging.TemplateRegistration> (JNIEnv.CallObjectMethod  (Handle, id_createTemplateRegistration_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.microsoft.windowsazure.messaging']/class[@name='PnsSpecificRegistrationFactory']/method[@name='isTemplateRegistration' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("isTemplateRegistration", "(Ljava/lang/String;)Z", "")]
		public unsafe bool IsTemplateRegistration (string p0)
		{
			// The signature (Ljava/lang/String;)Z takes one String and returns a Java boolean.
			if (id_isTemplateRegistration_Ljava_lang_String_ == IntPtr.Zero)
				id_isTemplateRegistration_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "isTemplateRegistration", "(Ljava/lang/String;)Z");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// CallBooleanMethod returns a plain bool, so there is no result reference to wrap or
			// release, and only the argument string needs freeing.
			bool __ret = JNIEnv.CallBooleanMethod  (Handle, id_isTemplateRegistration_Ljava_lang_String_, new JValue (native_p0));
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.microsoft.windowsazure.messaging']/class[@name='PnsSpecificRegistrationFactory.AndroidDeviceType']"
		[Register ("com/microsoft/windowsazure/messaging/PnsSpecificRegistrationFactory$AndroidDeviceType", DoNotGenerateAcw=true)]
		public sealed class AndroidDeviceType : global::Java.Lang.Enum
		{
			/// <summary>
			/// Field IDs for the three Java enum constants are resolved lazily, in the same way as
			/// the outer class's method IDs.
			/// </summary>
			static IntPtr adm_jfieldId;
			static IntPtr gcm_jfieldId;
			static IntPtr nokiax_jfieldId;
			/// <summary>
			/// The nested enum keeps its own class handle and class_ref, separate from the outer
			/// factory's, because it is a distinct Java class.
			/// </summary>
			internal static IntPtr java_class_handle;
			static IntPtr id_valueOf_Ljava_lang_String_;
			static IntPtr id_values;

			/// <summary>
			/// Wraps an existing reference to one of the Java enum constants.
			/// </summary>
			internal AndroidDeviceType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			[Register ("adm")]
			public static global::WindowsAzure.Messaging.PnsSpecificRegistrationFactory.AndroidDeviceType Adm {
				get {
					// A static field ID lookup needs both the field name and its JNI type, which
					// here is the enum's own class descriptor.
					if (adm_jfieldId == IntPtr.Zero)
						adm_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "adm", "Lcom/microsoft/windowsazure/messaging/PnsSpecificRegistrationFactory$AndroidDeviceType;");
					// GetStaticObjectField returns a local reference to the constant, and
					// GetObject wraps it and takes that reference over.
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, adm_jfieldId);
					return global::Java.Lang.Object.GetObject<global::WindowsAzure.Messaging.PnsSpecificRegistrationFactory.AndroidDeviceType> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (adm_jfieldId == IntPtr.Zero)
						adm_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "adm", "Lcom/microsoft/windowsazure/messaging/PnsSpecificRegistrationFactory$AndroidDeviceType;");
					// ToLocalJniHandle makes a temporary local reference to the Java object behind
					// value. SetStaticField stores it into the static field, and the temporary
					// reference is then deleted.
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, adm_jfieldId, native_value);
					JNIEnv.DeleteLocalRef (native_value);
				}
			}

			[Register ("gcm")]
			public static global::WindowsAzure.Messaging.PnsSpecificRegistrationFactory.AndroidDeviceType Gcm {
				get {
					// Uses the same lazy field lookup and wrapping as Adm, this time for the gcm
					// constant.
					if (gcm_jfieldId == IntPtr.Zero)
						gcm_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "gcm", "Lcom/microsoft/windowsazure/messaging/PnsSpecificRegistrationFactory$AndroidDeviceType;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, gcm_jfieldId);
					return global::Java.Lang.Object.GetObject<global::WindowsAzure.Messaging.PnsSpecificRegistrationFactory.AndroidDeviceType> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (gcm_jfieldId == IntPtr.Zero)
						gcm_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "gcm", "Lcom/microsoft/windowsazure/messaging/PnsSpecificRegistrationFactory$AndroidDeviceType;");
					// The setter follows the same store-then-free steps as the Adm setter.
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, gcm_jfieldId, native_value);
					JNIEnv.DeleteLocalRef (native_value);
				}
			}

			[Register ("nokiax")]
			public static global::WindowsAzure.Messaging.PnsSpecificRegistrationFactory.AndroidDeviceType Nokiax {
				get {
					// Uses the same lazy field lookup and wrapping as Adm, this time for the
					// nokiax constant.
					if (nokiax_jfieldId == IntPtr.Zero)
						nokiax_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "nokiax", "Lcom/microsoft/windowsazure/messaging/PnsSpecificRegistrationFactory$AndroidDeviceType;");
					IntPtr __ret = JNIEnv.GetStaticObjectField (class_ref, nokiax_jfieldId);
					return global::Java.Lang.Object.GetObject<global::WindowsAzure.Messaging.PnsSpecificRegistrationFactory.AndroidDeviceType> (__ret, JniHandleOwnership.TransferLocalRef);
				}
				set {
					if (nokiax_jfieldId == IntPtr.Zero)
						nokiax_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "nokiax", "Lcom/microsoft/windowsazure/messaging/PnsSpecificRegistrationFactory$AndroidDeviceType;");
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					JNIEnv.SetStaticField (class_ref, nokiax_jfieldId, native_value);
					JNIEnv.DeleteLocalRef (native_value);
				}
			}

			internal static IntPtr class_ref {
				get {
					// JNI names a nested class by its binary name, which joins the outer and inner
					// class names with $.
					return JNIEnv.FindClass ("com/microsoft/windowsazure/messaging/PnsSpecificRegistrationFactory$AndroidDeviceType", ref java_class_handle);
				}
			}

			/// <summary>
			/// Reports the nested enum's class and managed type to the Java.Lang.Object base, in
			/// the same way as the outer class does.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (global::WindowsAzure.Messaging.PnsSpecificRegistrationFactory.AndroidDeviceType); }
			}

			[Register ("valueOf", "(Ljava/lang/String;)Lcom/microsoft/windowsazure/messaging/PnsSpecificRegistrationFactory$AndroidDeviceType;", "")]
			public static unsafe global::WindowsAzure.Messaging.PnsSpecificRegistrationFactory.AndroidDeviceType ValueOf (string p0)
			{
				// valueOf is static, so its ID comes from GetStaticMethodID on the enum's
				// class_ref.
				if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
					id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/microsoft/windowsazure/messaging/PnsSpecificRegistrationFactory$AndroidDeviceType;");
				// Java's enum valueOf throws IllegalArgumentException when p0 names no constant.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				// When the name matches, GetObject wraps the returned constant and takes over its
				// local reference.
				global::WindowsAzure.Messaging.PnsSpecificRegistrationFactory.AndroidDeviceType __ret = global::Java.Lang.Object.GetObject<global::WindowsAzure.Messaging.PnsSpecificRegistrationFactory.AndroidDeviceType> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
				// Releases the Java string made for the argument after the lookup has finished.
				JNIEnv.DeleteLocalRef (native_p0);
				return __ret;
			}

			[Register ("values", "()[Lcom/microsoft/windowsazure/messaging/PnsSpecificRegistrationFactory$AndroidDeviceType;", "")]
			public static unsafe global::WindowsAzure.Messaging.PnsSpecificRegistrationFactory.AndroidDeviceType[] Values ()
			{
				// The signature ()[L...AndroidDeviceType; means no arguments and an array of the
				// enum type as the result.
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/microsoft/windowsazure/messaging/PnsSpecificRegistrationFactory$AndroidDeviceType;");
				// CallStaticObjectMethod returns a Java array, and GetArray builds a managed array
				// with elements of the given type. The cast is needed because GetArray returns an
				// untyped Array.
				return (global::WindowsAzure.Messaging.PnsSpecificRegistrationFactory.AndroidDeviceType[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::WindowsAzure.Messaging.PnsSpecificRegistrationFactory.AndroidDeviceType));
			}
		}
	}
}
