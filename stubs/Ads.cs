// Stand-ins for the ad services (LeadBolt, AdMob) and the ad-network settings that the menu scripts call:
// each call is printed, and the settings hold plain placeholder values.
using System;

public static class LeadBoltWrapper
{
	public static void LoadAlert () { Console.WriteLine ("LeadBoltWrapper.LoadAlert"); }

	public static void LoadOfferWall () { Console.WriteLine ("LeadBoltWrapper.LoadOfferWall"); }
}

public static class AdMob
{
	public static void showInterstitial () { Console.WriteLine ("AdMob.showInterstitial"); }
}

public static class AdNetworkID_Android
{
	public const string PACKAGE_NAME = "com.example.cargame";
	public const string EMAIL_SUBJECT = "Car game feedback";
	public const string EMAIL_VERSION = "1.0";
	public const string EMAIL_ID = "feedback@example.com";
	public const string MORE_APPS_URL = "https://example.com/more-apps";

	public static void LoadAdNetworks () { Console.WriteLine ("AdNetworkID_Android.LoadAdNetworks"); }

	public static void loadMainMenu () { Console.WriteLine ("AdNetworkID_Android.loadMainMenu"); }
}
