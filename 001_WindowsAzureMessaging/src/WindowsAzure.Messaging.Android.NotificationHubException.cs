/*
 * Declares two managed exception types that stand for the Java notification hub exceptions with
 * the same names. Each one is registered against its Java class and derives from
 * NotificationHubException, so a catch for that base type also catches these two.
 */
using System;
using Android.Runtime;

namespace WindowsAzure.Messaging
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.microsoft.windowsazure.messaging']/class[@name='NotificationHubResourceNotFoundException']"
    [global::Android.Runtime.Register("com/microsoft/windowsazure/messaging/NotificationHubResourceNotFoundException", DoNotGenerateAcw=true)]
    public class NotificationHubResourceNotFoundException : global::WindowsAzure.Messaging.NotificationHubException {

        /// <summary>
        /// The Android runtime uses this constructor to wrap an existing Java exception instance,
        /// and transfer says how ownership of javaReference passes to the wrapper.
        /// </summary>
        protected NotificationHubResourceNotFoundException (IntPtr javaReference, JniHandleOwnership transfer)
            : base (javaReference, transfer)
        {
        }
    }

    // Metadata.xml XPath class reference: path="/api/package[@name='com.microsoft.windowsazure.messaging']/class[@name='NotificationHubUnauthorizedException']"
    [global::Android.Runtime.Register("com/microsoft/windowsazure/messaging/NotificationHubUnauthorizedException", DoNotGenerateAcw=true)]
    public class NotificationHubUnauthorizedException : global::WindowsAzure.Messaging.NotificationHubException {

        /// <summary>
        /// Same wrapping constructor as the one above, and it keeps no state of its own.
        /// </summary>
        protected NotificationHubUnauthorizedException (IntPtr javaReference, JniHandleOwnership transfer)
            : base (javaReference, transfer)
        {
        }
    }
}
