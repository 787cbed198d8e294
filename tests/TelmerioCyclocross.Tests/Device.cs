using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace Telmerio.Cyclocross.Tests
{
    /// <summary>
    /// The app on the device stand-in, in a process of its own, driven through the device's console.
    /// </summary>
    sealed class Device : IDisposable
    {
        public static readonly string Path = typeof(Device).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().First(a => a.Key == "AndroidDevice").Value;
        readonly Process process;
        bool ended;

        /// <summary>
        /// Launches the app on a fresh files folder, or on the one given, as a restart does.
        /// </summary>
        public Device(string files = null, string updateUrl = null)
        {
            Files = files ?? System.IO.Path.Combine(System.IO.Path.GetTempPath(), "cyclocross-test-" + Guid.NewGuid().ToString("N"));
            var start = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true };
            start.ArgumentList.Add(Path);
            start.ArgumentList.Add(Files);
            if (updateUrl != null)
            {
                start.Environment["CYCLOCROSS_UPDATE_URL"] = updateUrl;
            }
            process = Process.Start(start);
            Screen = Read();
        }

        /// <summary>
        /// Launches the app once, to install its database, changes that database, and starts the app again on it.
        /// </summary>
        public static Device Restarted(Action<Device> change, string updateUrl = null)
        {
            using (var first = new Device())
            {
                change(first);
                return new Device(first.Files, updateUrl);
            }
        }

        public string Files { get; }

        public string Database => System.IO.Path.Combine(Files, "com.telmerio.cyclocross.sqlite");

        /// <summary>
        /// All that the device printed for the last step: the app's console lines and the screen.
        /// </summary>
        public string Screen { get; private set; }

        /// <summary>
        /// Runs SQL, with its values as parameters, on the app's database in its files folder.
        /// </summary>
        public void Execute(string sql, params object[] values)
        {
            using (var connection = new SQLite.SQLiteConnection(Database))
            {
                connection.Execute(sql, values);
            }
        }

        public T Scalar<T>(string sql, params object[] values)
        {
            using (var connection = new SQLite.SQLiteConnection(Database))
            {
                return connection.ExecuteScalar<T>(sql, values);
            }
        }

        public string Do(string command)
        {
            process.StandardInput.WriteLine(command);
            return Screen = Read();
        }

        /// <summary>
        /// Taps the numbered row or label that shows the text.
        /// </summary>
        public string Tap(string text)
        {
            string line = Screen.Split('\n').First(l => l.Contains(text) && Regex.IsMatch(l, @"^\d+\) "));
            return Do("tap " + line.Substring(0, line.IndexOf(')')));
        }

        /// <summary>
        /// Shows the screen again until it holds the text, as a user waits for a download to end.
        /// </summary>
        public string WaitFor(string text)
        {
            for (int i = 0; i < 100 && !Do("show").Contains(text); i++)
            {
                Thread.Sleep(100);
            }
            return Screen;
        }

        string Read()
        {
            var output = new StringBuilder();
            string line;
            while ((line = process.StandardOutput.ReadLine()) != null && line != ">")
            {
                output.AppendLine(line);
            }
            ended = line == null;
            return output.ToString();
        }

        public void Dispose()
        {
            if (!ended)
            {
                process.StandardInput.WriteLine("quit");
            }
            process.WaitForExit();
            process.Dispose();
        }
    }
}
