/*
 * Fetches an update instruction text from the update server and either applies it to the local
 * database through DatabaseUpdater or, when it names a minimum database version above the loaded
 * model's, downloads a whole replacement database file. Download starts the chain.
 * DownloadComplete handles the text and may call DownloadDatabase, whose completion handler,
 * DownloadDatabaseComplete, copies the file over the app's database and reloads App.Model.
 * Progress goes out as MessagingCenter "update" fractions and outcomes as "result" strings, both
 * sent as IDownloader.
 */
using System;
using System.Net;
using System.Text;
using System.IO;
using System.Linq;
using Xamarin.Forms;

[assembly: Xamarin.Forms.Dependency(typeof(Telmerio.Cyclocross.Android.Downloader_Android))]

namespace Telmerio.Cyclocross.Android
{
	public class Downloader_Android : IDownloader
	{
		/// <summary>
		/// The update server's address; the environment variable CYCLOCROSS_UPDATE_URL, when set, names another.
		/// </summary>
		static readonly string updateUrl = System.Environment.GetEnvironmentVariable ("CYCLOCROSS_UPDATE_URL") ?? "https://www.raceupdates.example/cyclocross/";
		/// <summary>
		/// All paths are built once in the constructor under the personal folder. localFilePath
		/// holds the fetched instruction text, and localDbPath holds a downloaded database before
		/// it is copied over the live one.
		/// </summary>
		private string documentsPath;
		private string localFileName;
		private string localFilePath;
		private string localDbName;
		private string localDbPath;

		public Downloader_Android ()
		{
			documentsPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
			localFileName = "downloaded.txt";
			localFilePath = Path.Combine (documentsPath, localFileName);
			localDbName = "localDb.sqlite";
			localDbPath = Path.Combine (documentsPath, localDbName);
		}

		public void Download()
		{
			// Deleting both temporary files first keeps a leftover from an earlier run from being
			// taken for this run's download, since DownloadDatabaseComplete only proceeds when
			// localDbPath exists.
			if (File.Exists(localFilePath))
			{
				File.Delete(localFilePath);
			}
			if (File.Exists (localDbPath)) {
				File.Delete (localDbPath);
			}

			// updateUrl is joined by plain concatenation, so a value from the environment variable
			// must end with a slash.
			var uri = new Uri(updateUrl + "update.txt");
			var client = new WebClient ();
			client.DownloadStringCompleted += new DownloadStringCompletedEventHandler (DownloadComplete);
			client.Encoding = Encoding.UTF8;
			// Returns at once; the work continues in DownloadComplete when the text arrives.
			client.DownloadStringAsync (uri);
		}

		private void DownloadDatabase()
		{
			// The remote file has the live database's name, but it is saved to localDbPath rather
			// than over the live database.
			var uri = new Uri (updateUrl + App.SqliteFilename);
			var client = new WebClient ();
			client.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler (DownloadDatabaseComplete);
			client.DownloadFileAsync (uri, localDbPath);
		}

		public void DownloadDatabaseComplete(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
		{
			// A cancelled download sends only this progress value.
			MessagingCenter.Send<IDownloader, float> (this, "update", 0.7f);
			if (!e.Cancelled)
			{
				if (e.Error != null) {
					MessagingCenter.Send<IDownloader, string> (this, "result", "Unable to download the new content. Please try again.");
				} else {
					if (File.Exists (localDbPath)) {
						MessagingCenter.Send<IDownloader, float> (this, "update", 0.8f);
						// This is the live database path, the same folder and name that
						// MainActivity.HandleDatabase installs into.
						string localDb = Path.Combine (documentsPath, App.SqliteFilename);
						try {
							if (File.Exists (localDb)) {
								File.Delete (localDb);
							}
							File.Copy (localDbPath, localDb);
							MessagingCenter.Send<IDownloader, float> (this, "update", 0.9f);
							// The database is reset before the model is reloaded, and App.Model is
							// replaced only after loading succeeds; any exception from the copy
							// onward lands in the catch.
							App.ResetDatabase ();
							var cyclo = CycloModel.LoadFromDatabase ();
							App.Model = cyclo;
							MessagingCenter.Send<IDownloader, float> (this, "update", 1.0f);
							string res = string.Format(
								"The database has been updated. New version: {0} ({1}).", 
								App.Model.Version.ToString(),
								App.Model.DbVersion.ToString());
							MessagingCenter.Send<IDownloader, string> (this, "result", res);
						} catch (Exception ex) {
							// The old database may be gone and its copy unreadable by now; removing the
							// file makes the next start install the bundled database again.
							File.Delete (localDb);
							MessagingCenter.Send<IDownloader, string> (this, "result", "Unable to download the new content. Please try again.\r\n Error: " + ex.Message);
						}
					}
				}
			}
		}

		public void DownloadComplete(object sender, DownloadStringCompletedEventArgs e)
		{
			try {
				// Reading e.Result throws when the download failed, so network errors end in the
				// catch below.
				var content = e.Result;
				File.WriteAllText(localFilePath, content);
				MessagingCenter.Send<IDownloader, float>(this, "update", 0.3f);

				using (StreamReader sr = new StreamReader (localFilePath)) 
				{
					//read and split file content per instruction:
					string line = sr.ReadToEnd ();
					// Empty pieces are dropped, so "A|MINDB,5||B" gives three instructions: "A",
					// "MINDB,5" and "B".
					string[] instructions = line.Split (new String[]{ "|" }, StringSplitOptions.RemoveEmptyEntries);

					//check if new database is available:
					var dbLine = instructions.ToList ()
						.Where (c => c.Contains ("MINDB")).FirstOrDefault ();
					// Only the first instruction containing MINDB counts. For "MINDB,5" with a
					// loaded DbVersion of 4, 4 < 5 triggers the full download and no instruction
					// is applied; with DbVersion 5 or more, every instruction, MINDB included,
					// goes to UpdateModel.
					if (!string.IsNullOrEmpty (dbLine))
					{
						var args = dbLine.Split (new String[]{ "," }, StringSplitOptions.RemoveEmptyEntries);
						// A missing or non-numeric second field throws into the catch below.
						var minDbVersion = Convert.ToInt32(args[1]);
						if (App.Model.DbVersion < minDbVersion) {
							DownloadDatabase ();
							return;
						}
					}

					string res = DatabaseUpdater.UpdateModel (instructions);
					// Only a result starting with "Done!" reloads the model; a failure is sent as the
					// result as it is.
					if (res.StartsWith ("Done!"))
					{
						MessagingCenter.Send<IDownloader, float> (this, "update", 0.8f);
						var cyclo = CycloModel.LoadFromDatabase ();

						// The reloaded model replaces App.Model only when its Version is higher;
						// otherwise the current model stays and the app is reported as up to date.
						if (App.Model.Version < cyclo.Version)
						{
							App.Model = cyclo;
							MessagingCenter.Send<IDownloader, float> (this, "update", 1.0f);
							MessagingCenter.Send<IDownloader, string> (this, "result", "The database has been updated. New version: " + App.Model.Version.ToString());
						}
						else
						{
							MessagingCenter.Send<IDownloader, float> (this, "update", 1.0f);
							MessagingCenter.Send<IDownloader, string> (this, "result", "The database is already up to date.");
						}
					}
					else
					{
						MessagingCenter.Send<IDownloader, string> (this, "result", res);
					}
				}

			} catch (Exception ex) {
				// Exceptions from parsing, UpdateModel or the reload also arrive here and get this
				// connection message with their own text.
				MessagingCenter.Send<IDownloader, string>(this, "result", "You need a network connection to update the database. Please try again later.\r\n Error: " + ex.Message);
			}
		}
	}
}
