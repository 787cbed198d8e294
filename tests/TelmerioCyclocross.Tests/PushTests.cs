/*
 * Covers push handling on a Device driven by text commands. A push with a message field raises a
 * notification that opens the main page when tapped, a push without one only logs its key/value
 * pairs, and unregistering a second time makes the hub throw.
 */
using Xunit;

namespace Telmerio.Cyclocross.Tests
{
    public class PushTests
    {
        [Fact]
        public void A_push_with_a_message_shows_the_notification_which_opens_the_main_page_and_a_push_without_one_is_only_logged()
        {
            using (var device = new Device())
            {
                string logged = device.Do("push other=1");
                Assert.Contains("Key: other, Value: 1", logged);
                Assert.DoesNotContain("Notification:", logged);
                Assert.Contains("Notification: Updated information available! - New results online", device.Do("push message=New results online"));
                // Moves to the About screen, entry 6 of the menu, so the main page seen afterwards
                // can only have come from opening the notification.
                device.Do("tap 6");
                string opened = device.Do("notification");
                Assert.Contains("== Cyclocross Free ==", opened);
                Assert.DoesNotContain("Notification:", opened);
            }
        }

        [Fact]
        public void An_unregistration_removes_the_hub_registration_so_the_hub_refuses_a_second_one()
        {
            using (var device = new Device())
            {
                Assert.Contains("== Cyclocross Free ==", device.Do("unregister"));
                Assert.Contains("FATAL EXCEPTION: WindowsAzure.Messaging.NotificationHubResourceNotFoundException", device.Do("unregister"));
            }
        }
    }
}
