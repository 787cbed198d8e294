/*
 * Runs Refresh against a local HTTP server that serves a pipe-separated update script and,
 * optionally, a whole database file. The tests check applied changes, the already-up-to-date case,
 * full downloads triggered by a MINDB line, an unreadable download, an unreachable server, and how
 * a failing script line stops the batch. UpdateServer owns a temp folder and a loopback listener,
 * and each test passes its Url to the Device.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace Telmerio.Cyclocross.Tests
{
    /// <summary>
    /// The update server, on 127.0.0.1: it serves the files that a test writes into its folder.
    /// </summary>
    sealed class UpdateServer : IDisposable
    {
        /// <summary>
        /// Port 0 lets the operating system pick a free port, which Url reads back after Start.
        /// </summary>
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);

        public UpdateServer(string updateLines)
        {
            // Folder is assigned by its property initializer before this body runs, so it already
            // holds the unique temp path here.
            Directory.CreateDirectory(Folder);
            File.WriteAllText(Path.Combine(Folder, "update.txt"), updateLines);
            listener.Start();
            // The accept loop runs in the background for the server's lifetime. Its task is not
            // awaited.
            Task.Run(Serve);
        }

        public string Folder { get; } = Path.Combine(Path.GetTempPath(), "cyclocross-server-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// This is valid only after listener.Start, because LocalEndpoint carries the chosen port
        /// only once the socket is bound.
        /// </summary>
        public string Url => "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/";

        async Task Serve()
        {
            while (true)
            {
                using (var client = await listener.AcceptTcpClientAsync())
                using (var stream = client.GetStream())
                {
                    var reader = new StreamReader(stream);
                    // For a request line such as "GET /update.txt HTTP/1.1", the second
                    // space-separated token is "/update.txt". Stripping the slash gives a file
                    // name relative to Folder.
                    string file = Path.Combine(Folder, reader.ReadLine().Split(' ')[1].TrimStart('/'));
                    // This skips the headers up to the blank line ending them. It also stops at
                    // end of stream, where ReadLine returns null.
                    while (!string.IsNullOrEmpty(reader.ReadLine()))
                    {
                    }
                    // A missing file gets an empty body and a 404. Content-Length plus Connection:
                    // close tell the client where the response ends before the connection is
                    // disposed.
                    byte[] body = File.Exists(file) ? File.ReadAllBytes(file) : new byte[0];
                    string head = File.Exists(file) ? "200 OK" : "404 Not Found";
                    stream.Write(Encoding.ASCII.GetBytes("HTTP/1.1 " + head + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n"));
                    stream.Write(body);
                }
            }
        }

        public void Dispose()
        {
            // Stopping the listener makes the pending accept in Serve fail, which ends its loop.
            // The refresh test relies on the port refusing connections after this.
            listener.Stop();
        }
    }

    public class UpdateTests
    {
        /// <summary>
        /// Each '|' separates one update line, and its first comma field names the action. The
        /// assertions in the first test show the effects: UV sets the version to 6, IR adds rider
        /// 70, UC adds Cross des Ardennes, and UTS gives Felix Wagner 50 pts in Superprestige.
        /// </summary>
        const string Lines = "UV,6|UTS,1,46,50 pts|UC,4,3,2,Cross des Ardennes,Charleville,,www.ardennes.example|IR,70,1,Arne,Wouters|UCD,9,1,70,64,3|ICD,38,1,1,2015,70,12,64";

        [Fact]
        public void Refresh_applies_the_update_lines_and_a_second_refresh_finds_nothing_new()
        {
            using (var server = new UpdateServer(Lines))
            using (var device = new Device(updateUrl: server.Url))
            {
                Assert.Contains("Current database version: 5", device.Do("tap 5"));
                // Refresh runs asynchronously, so the test waits for its result text instead of
                // taking the screen right after the tap.
                string result = device.WaitFor("The database");
                Assert.Contains("Progress: 1", result);
                Assert.Contains("The database has been updated. New version: 6", result);
                device.Do("back");
                Assert.Contains("Kasteelcross | ", device.Do("tap 2"));
                Assert.Contains("Last Winner: Arne Wouters", device.Screen);
                Assert.Contains("First winner (2015)", device.Tap("Duinencross"));
                device.Do("back");
                Assert.Contains("1) www.ardennes.example", device.Tap("Cross des Ardennes"));
                device.Do("back");
                device.Do("back");
                Assert.Contains("1 | [DEU.png] | Felix Wagner | 50 pts", device.Do("tap 3") + device.Tap("Superprestige"));
                device.Do("back");
                device.Do("back");
                // Refreshing again with the same script at version 6 must report that nothing is
                // new.
                device.Do("tap 5");
                Assert.Contains("The database is already up to date.", device.WaitFor("The database"));
            }
        }

        [Fact]
        public void Refresh_downloads_the_whole_database_when_its_MINDB_line_is_above_the_local_DbVersion()
        {
            using (var server = new UpdateServer("MINDB,11"))
            using (var device = new Device(updateUrl: server.Url))
            {
                // The download is expected under the same file name as the bundled asset, in the
                // folder the server serves.
                string newer = Path.Combine(server.Folder, "com.telmerio.cyclocross.sqlite");
                File.Copy(Path.Combine(Path.GetDirectoryName(Device.Path), "Assets", "com.telmerio.cyclocross.sqlite"), newer);
                using (var connection = new SQLite.SQLiteConnection(newer))
                {
                    // DbVersion.Version 7 and parameter 11 make the downloaded copy recognisable
                    // in the "7 (11)" message and the About line.
                    connection.Execute("UPDATE DbVersion SET Version = ?", 7);
                    connection.Execute("UPDATE Parameter SET Value = ? WHERE Key = 'DbVersion'", "11");
                }
                device.Do("tap 5");
                Assert.Contains("The database has been updated. New version: 7 (11).", device.WaitFor("The database"));
                device.Do("back");
                Assert.Contains("Database version: 7 (11)", device.Do("tap 6"));
            }
        }

        [Fact]
        public void A_downloaded_database_that_cannot_be_read_is_reported_and_the_next_start_installs_the_bundled_one()
        {
            using (var server = new UpdateServer("MINDB,11"))
            {
                // Text that is not SQLite lets the download succeed but makes the file unreadable
                // as a database.
                File.WriteAllText(Path.Combine(server.Folder, "com.telmerio.cyclocross.sqlite"), "not a database");
                string files;
                using (var device = new Device(updateUrl: server.Url))
                {
                    files = device.Files;
                    device.Do("tap 5");
                    Assert.Contains("Unable to download the new content.", device.WaitFor("Unable"));
                }
                // A new Device on the same files is the next start, which must install the bundled
                // "5 (10)" database again.
                using (var device = new Device(files))
                {
                    Assert.Contains("Database version: 5 (10)", device.Do("tap 6"));
                }
            }
        }

        [Fact]
        public void Refresh_without_a_server_asks_for_a_network_connection()
        {
            string url;
            // Disposing the server right after reading its Url leaves a loopback port with nothing
            // listening, so the refresh cannot connect.
            using (var server = new UpdateServer(Lines))
            {
                url = server.Url;
            }
            using (var device = new Device(updateUrl: url))
            {
                device.Do("tap 5");
                Assert.Contains("You need a network connection to update the database.", device.WaitFor("network"));
            }
        }

        [Fact]
        public void A_failing_line_is_shown_and_ends_the_batch_while_updates_touch_existing_rows_only_inserts_new_ids_only_and_unknown_actions_are_skipped()
        {
            // Seven lines: UV raises the version, UC targets the missing cross 999, IR repeats the
            // existing rider 1, XX is unknown, IR adds rider 71, UTS,2 fails, and IR 72 comes
            // after the failure.
            string lines = "UV,6|UC,999,1,1,Ghost Cross,Nowhere,None,www.ghost.example|IR,1,2,Other,Rider|XX,1,unknown|IR,71,2,Daan,Smit|UTS,2|IR,72,2,Kees,Smit";
            using (var server = new UpdateServer(lines))
            using (var device = new Device(updateUrl: server.Url))
            {
                device.Do("tap 5");
                string result = device.WaitFor("Update failed");
                Assert.Contains("Update failed (line 6 / 7)", result);
                Assert.Contains("UTS,2", result);
                Assert.Equal(6, device.Scalar<int>("SELECT Version FROM DbVersion"));
                Assert.Equal(0, device.Scalar<int>("SELECT COUNT(*) FROM \"Cross\" WHERE Id = ?", 999));
                // Rider 1 keeps the last name "Mertens", so an IR with an existing id changes
                // nothing.
                Assert.Equal("Mertens", device.Scalar<string>("SELECT LastName FROM Rider WHERE Id = ?", 1));
                Assert.Equal("Smit", device.Scalar<string>("SELECT LastName FROM Rider WHERE Id = ?", 71));
                Assert.Equal(0, device.Scalar<int>("SELECT COUNT(*) FROM Rider WHERE Id = ?", 72));
            }
        }
    }
}
