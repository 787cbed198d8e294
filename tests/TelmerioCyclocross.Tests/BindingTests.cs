using Java.Net;
using WindowsAzure.Messaging;
using Xunit;
using DeviceType = WindowsAzure.Messaging.PnsSpecificRegistrationFactory.AndroidDeviceType;

namespace Telmerio.Cyclocross.Tests
{
    public class BindingTests
    {
        [Fact]
        public void The_registration_factory_and_its_device_types_answer_from_the_Java_side()
        {
            // Instance must give back the same wrapper each time; the Java factory's device type
            // is gcm, so every name built from it starts with Gcm, as in AndroidSdkGcm.
            var factory = PnsSpecificRegistrationFactory.Instance;
            Assert.Same(factory, PnsSpecificRegistrationFactory.Instance);
            Assert.Equal("AndroidSdkGcm", factory.APIOrigin);
            Assert.Equal("GcmRegistrationId", factory.PNSHandleFieldName);
            Assert.Equal("telmerio", factory.CreateNativeRegistration("telmerio").NotificationHubPath);
            Assert.Equal("other", factory.CreateTemplateRegistration("other").NotificationHubPath);
            Assert.True(factory.IsTemplateRegistration("<GcmTemplateRegistrationDescription />"));
            Assert.False(factory.IsTemplateRegistration("<GcmRegistrationDescription />"));
            Assert.Equal(new[] { DeviceType.Adm, DeviceType.Gcm, DeviceType.Nokiax }, DeviceType.Values());
            Assert.Same(DeviceType.Nokiax, DeviceType.ValueOf("nokiax"));
        }

        [Fact]
        public void ValueOf_an_unknown_name_throws_the_Java_exception()
        {
            // ValueOf throws the Java IllegalArgumentException, whose message ends in the unknown
            // name; ThrowsAny also accepts a subclass of Java.Lang.Exception.
            var error = Assert.ThrowsAny<Java.Lang.Exception>(() => DeviceType.ValueOf("apns"));
            Assert.Contains("apns", error.Message);
        }

        [Fact]
        public void Hub_errors_arrive_as_their_managed_classes()
        {
            string listen = ConnectionString.CreateUsingSharedAccessKeyWithListenAccess(new URI("sb://telmerio.servicebus.windows.net/"), "secret");
            var hub = new NotificationHub("telmerio", listen, null);
            Assert.Equal("handle", hub.Register("handle", "TEST").PNSHandle);
            hub.Unregister();
            // The first Unregister cleared the kept registration id, so the second one finds
            // nothing to delete.
            Assert.Throws<NotificationHubResourceNotFoundException>(() => hub.Unregister());
            var keyless = new NotificationHub("telmerio", "Endpoint=sb://telmerio.servicebus.windows.net/", null);
            Assert.Throws<NotificationHubUnauthorizedException>(() => keyless.Register("handle", "TEST"));
        }
    }
}
