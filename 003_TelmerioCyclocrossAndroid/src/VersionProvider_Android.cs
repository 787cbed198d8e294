/*
 * Serves as the IVersionProvider dependency by returning the static fields that
 * MainActivity.OnCreate sets; values read before that call are null and false.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Telmerio.Cyclocross;

[assembly: Xamarin.Forms.Dependency(typeof(Telmerio.Cyclocross.Android.VersionProvider_Android))]

namespace Telmerio.Cyclocross.Android
{
	public class VersionProvider_Android : IVersionProvider
	{
		public static string AppVersion;
		public static bool Free;

		public VersionProvider_Android ()
		{
			
		}

		public string Version
		{
			get{ return AppVersion; }
		}

		public bool IsFree
		{
			get { return Free; }
		}
	}
}
