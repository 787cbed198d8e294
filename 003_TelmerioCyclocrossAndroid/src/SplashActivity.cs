/*
 * The launcher activity immediately starts MainActivity, and NoHistory keeps it off the back
 * stack, so Back never returns to the splash screen.
 */
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Android.App;
using Android.Content.PM;
using Android.Runtime;
using Android.OS;
using Android.Content;

namespace Telmerio.Cyclocross.Android
{
	[Activity(MainLauncher = true, Theme="@style/Theme.Splash", NoHistory = true)]
	public class SplashActivity : Activity
	{
		public SplashActivity() {}
		
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			StartActivity (typeof(MainActivity));
		}
	}
}
