/*
 * Adds nothing to Registration except its Java class name, so a Java TemplateRegistration can be
 * wrapped as this type and still offers NotificationHubPath and PNSHandle.
 */
using System;
using Android.Runtime;

namespace WindowsAzure.Messaging
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.microsoft.windowsazure.messaging']/class[@name='TemplateRegistration']"
	[global::Android.Runtime.Register ("com/microsoft/windowsazure/messaging/TemplateRegistration", DoNotGenerateAcw=true)]
	public class TemplateRegistration : global::WindowsAzure.Messaging.Registration
	{
		protected TemplateRegistration (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
