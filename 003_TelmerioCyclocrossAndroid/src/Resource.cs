#pragma warning disable 1591

namespace Telmerio.Cyclocross.Android
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource
	{
		static Resource()
		{
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public static void UpdateIdValues()
		{
			global::SQLite.Net.Platform.XamarinAndroid.Resource.String.ApplicationName = global::Telmerio.Cyclocross.Android.Resource.String.ApplicationName;
			global::SQLite.Net.Platform.XamarinAndroid.Resource.String.Hello = global::Telmerio.Cyclocross.Android.Resource.String.Hello;
		}
		
		public partial class Attribute
		{
			
			static Attribute()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute()
			{
			}
		}
		
		public partial class Drawable
		{
			
			// aapt resource value: 0x7f020000
			public const int about = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int appIcon = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int appIcon_128R = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int ApplicationIcon = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int BEL = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int BELJersey = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int Bicycle = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int bpost = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int Calendar = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int CAN = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public const int CHE = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int cyclo_40R = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public const int CZE = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public const int CZEJersey = 2130837517;
			
			// aapt resource value: 0x7f02000e
			public const int DEU = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public const int DEUJersey = 2130837519;
			
			// aapt resource value: 0x7f020010
			public const int DNK = 2130837520;
			
			// aapt resource value: 0x7f020011
			public const int ESP = 2130837521;
			
			// aapt resource value: 0x7f020012
			public const int FRA = 2130837522;
			
			// aapt resource value: 0x7f020013
			public const int FRAJersey = 2130837523;
			
			// aapt resource value: 0x7f020014
			public const int GBR = 2130837524;
			
			// aapt resource value: 0x7f020015
			public const int Icon = 2130837525;
			
			// aapt resource value: 0x7f020016
			public const int ITA = 2130837526;
			
			// aapt resource value: 0x7f020017
			public const int ITAJersey = 2130837527;
			
			// aapt resource value: 0x7f020018
			public const int LUX = 2130837528;
			
			// aapt resource value: 0x7f020019
			public const int men = 2130837529;
			
			// aapt resource value: 0x7f02001a
			public const int NLD = 2130837530;
			
			// aapt resource value: 0x7f02001b
			public const int NLDJersey = 2130837531;
			
			// aapt resource value: 0x7f02001c
			public const int POL = 2130837532;
			
			// aapt resource value: 0x7f02001d
			public const int RainbowJersey = 2130837533;
			
			// aapt resource value: 0x7f02001e
			public const int refresh = 2130837534;
			
			// aapt resource value: 0x7f02001f
			public const int soudal = 2130837535;
			
			// aapt resource value: 0x7f020020
			public const int Splash2 = 2130837536;
			
			// aapt resource value: 0x7f020021
			public const int superprestige2 = 2130837537;
			
			// aapt resource value: 0x7f020022
			public const int SVK = 2130837538;
			
			// aapt resource value: 0x7f020023
			public const int Trophy_Silver = 2130837539;
			
			// aapt resource value: 0x7f020024
			public const int uci = 2130837540;
			
			// aapt resource value: 0x7f020025
			public const int Update = 2130837541;
			
			// aapt resource value: 0x7f020026
			public const int USA = 2130837542;
			
			// aapt resource value: 0x7f020027
			public const int USAJersey = 2130837543;
			
			static Drawable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable()
			{
			}
		}
		
		public partial class Id
		{
			
			// aapt resource value: 0x7f050000
			public const int myButton = 2131099648;
			
			static Id()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id()
			{
			}
		}
		
		public partial class Layout
		{
			
			// aapt resource value: 0x7f030000
			public const int Main = 2130903040;
			
			static Layout()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout()
			{
			}
		}
		
		public partial class String
		{
			
			// aapt resource value: 0x7f040001
			public const int ApplicationName = 2130968577;
			
			// aapt resource value: 0x7f040000
			public const int Hello = 2130968576;
			
			// aapt resource value: 0x7f040003
			public const int app_name = 2130968579;
			
			// aapt resource value: 0x7f040002
			public const int hello = 2130968578;
			
			static String()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String()
			{
			}
		}
		
		public partial class Style
		{
			
			// aapt resource value: 0x7f060000
			public const int Theme_Splash = 2131034112;
			
			static Style()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style()
			{
			}
		}
	}
}
#pragma warning restore 1591
