// Stand-in for Xamarin.Forms.Platform.Android's Forms.Init: the platform services that Xamarin.Forms asks for.
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
	public static class Forms
	{
		public static void Init (Activity activity, Bundle bundle)
		{
			Device.PlatformServices = new AndroidPlatformServices ();
		}
	}

	/// <summary>
	/// Android as Xamarin.Forms sees it: the caller's thread is the main thread, DependencyService finds its
	/// implementations in the loaded assemblies, and sizes are Android's. What the app never asks for is not
	/// supported.
	/// </summary>
	class AndroidPlatformServices : IPlatformServices
	{
		public bool IsInvokeRequired => false;

		public string RuntimePlatform => Device.Android;

		public OSAppTheme RequestedTheme => OSAppTheme.Unspecified;

		public void BeginInvokeOnMainThread (Action action) => action ();

		public Assembly[] GetAssemblies () => AppDomain.CurrentDomain.GetAssemblies ();

		public double GetNamedSize (NamedSize size, Type targetElementType, bool useOldSizes)
		{
			switch (size) {
			case NamedSize.Micro:
				return 10;
			case NamedSize.Medium:
				return 17;
			case NamedSize.Large:
				return 22;
			default:
				return 14;
			}
		}

		public Ticker CreateTicker () => throw new NotSupportedException ();

		public string GetHash (string input) => throw new NotSupportedException ();

		public string GetMD5Hash (string input) => throw new NotSupportedException ();

		public Color GetNamedColor (string name) => throw new NotSupportedException ();

		public Task<Stream> GetStreamAsync (Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException ();

		public IIsolatedStorageFile GetUserStoreForApplication () => throw new NotSupportedException ();

		public void OpenUriAction (Uri uri) => throw new NotSupportedException ();

		public void StartTimer (TimeSpan interval, Func<bool> callback) => throw new NotSupportedException ();

		public void QuitApplication () => throw new NotSupportedException ();

		public SizeRequest GetNativeSize (VisualElement view, double widthConstraint, double heightConstraint) => throw new NotSupportedException ();
	}
}
