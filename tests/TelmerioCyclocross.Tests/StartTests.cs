/*
 * Checks app start-up on a fresh Device: the hub registration, the copied database file and the
 * six main-menu entries. It also checks that a restart keeps or replaces the copied database
 * depending on its DbVersion parameter, and that About shows the version name read from the
 * AndroidManifest.xml next to the app.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;

namespace Telmerio.Cyclocross.Tests
{
    public class StartTests
    {
        [Fact]
        public void Start_registers_with_the_hub_copies_the_database_and_shows_the_menu()
        {
            using (var device = new Device())
            {
                Assert.Matches(@"Azure Registered: \S+ -> telmerio", device.Screen);
                Assert.True(File.Exists(device.Database));
                Assert.Contains("== Cyclocross Free ==", device.Screen);
                // Each menu line has the form "1) [icon] | title |". The capture takes the text
                // between the first two pipes and trims it, so the assertion checks the titles in
                // menu order.
                var entries = Regex.Matches(device.Screen, @"^\d\) \[\S+\] \| ([^|]+) \|", RegexOptions.Multiline).Select(m => m.Groups[1].Value.Trim());
                Assert.Equal(new[] { "Upcoming races", "Current season", "Trophies", "Top Riders", "Refresh", "About" }, entries);
            }
        }

        [Fact]
        public void A_restart_replaces_a_copied_database_below_DbVersion_10_and_keeps_one_at_10()
        {
            // The lambda sets the first run's DbVersion.Version to 99. Seeing "99 (10)" after the
            // restart proves the copy, whose DbVersion parameter is still 10, was kept rather than
            // replaced.
            using (var device = Device.Restarted(first => first.Execute("UPDATE DbVersion SET Version = ?", 99)))
            {
                Assert.Contains("Database version: 99 (10)", device.Do("tap 6"));
                // Lowering the DbVersion parameter to 9 and restarting on the same files brings
                // back the bundled database, which About shows as "5 (10)".
                device.Execute("UPDATE Parameter SET Value = ? WHERE Key = 'DbVersion'", "9");
                device.Do("quit");
                using (var restarted = new Device(device.Files))
                {
                    Assert.Contains("Database version: 5 (10)", restarted.Do("tap 6"));
                }
            }
        }

        [Fact]
        public void About_shows_the_free_text_the_manifest_version_and_the_database_versions()
        {
            string manifest = Path.Combine(Path.GetDirectoryName(Device.Path), "AndroidManifest.xml");
            // versionName is in the Android XML namespace, so a lookup by the bare attribute name
            // would not find it.
            string versionName = XElement.Load(manifest).Attribute(XName.Get("versionName", "http://schemas.android.com/apk/res/android")).Value;
            using (var device = new Device())
            {
                string about = device.Do("tap 6");
                Assert.Contains("== About ==", about);
                Assert.Contains("please buy the PRO version", about);
                Assert.Contains("Version: " + versionName, about);
                Assert.Contains("Database version: 5 (10)", about);
            }
        }
    }
}
