/*
 * Hosts the Xamarin.Forms app. On creation it initializes Forms and stores the package version
 * name, plus whether the package name lacks "pro", for VersionProvider_Android. It then installs
 * the bundled SQLite database if needed, starts push registration and finally shows App's main
 * page.
 */
using System;
using Android.App;
using Android.Content.PM;
using Xamarin.Forms.Platform.Android;
using Android.OS;
using System.IO;
using Android.Content;

namespace Telmerio.Cyclocross.Android
{
    [Activity]
    public class MainActivity : AndroidActivity
    {
        public MainActivity()
        {
            
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            Xamarin.Forms.Forms.Init(this, bundle);

            var context = this.ApplicationContext;
            // These static fields are read later through IVersionProvider, so they must be set
            // before any page asks for them.
            VersionProvider_Android.AppVersion = context.PackageManager.GetPackageInfo(context.PackageName, 0).VersionName;
            VersionProvider_Android.Free = ! context.PackageName.Contains("pro");

            // Runs before SetPage, so the database file exists by the time App.GetMainPage is
            // called.
            HandleDatabase();
            
            GcmService.Initialize(this);
            GcmService.Register(this);
            
            SetPage(App.GetMainPage());
            
        }

		private void HandleDatabase()
		{
			string documentsPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
			string localDb = Path.Combine(documentsPath, App.SqliteFilename);
			// The asset is copied when the file is missing, or after deletion when
			// DatabaseChecker.OverwriteDatabase returns true.
			if (!File.Exists(localDb))
			{
				CopyDatabase (App.SqliteFilename);
			} 
			else if (DatabaseChecker.OverwriteDatabase())
			{
				File.Delete(localDb);
				CopyDatabase (App.SqliteFilename);
			}
		}

		/// <summary>
		/// Copies the asset of that name in 1024-byte chunks until Read returns 0, into the app's
		/// files directory, the folder that HandleDatabase checks as SpecialFolder.Personal.
		/// </summary>
		public void CopyDatabase(string sqliteFilename)
		{
			using (var br = Assets.Open(sqliteFilename))
			{
				using (var bw = OpenFileOutput(sqliteFilename, FileCreationMode.Private))
				{
					byte[] buffer = new byte[1024];
					int length;

					while ((length = br.Read(buffer, 0, buffer.Length)) > 0)
					{
						bw.Write(buffer, 0, length);
					}
					bw.Flush();
				}
			}
		}
    }
}
