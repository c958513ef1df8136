// Stand-ins for the ad, share, notification and analytics services that the game reaches by
// name (GameObject.Find(...).SendMessage(...)) or by type: AdMob (banner, rectangles,
// interstitial), TTAD, Simple Android Notifications, IGAWorks, Sap2Tcp2Share, Firebase Analytics
// and SocialConnector. They are not the SDKs: each logs its call and arguments with Debug.Log and
// does nothing else.
using UnityEngine;

public class ServiceStandIn : MonoBehaviour {
	protected void log (string call, params object[] args) {
		Debug.Log (GetType ().Name + "." + call + (args.Length == 0 ? string.Empty : " " + string.Join (" ", args)));
	}
}

public class AdMobBannerCode : ServiceStandIn {
	public void ShowBanner () { log ("ShowBanner"); }
	public void HideBanner () { log ("HideBanner"); }
}

public class AdMobMediumRectangleCode : ServiceStandIn {
	public void ShowMediumRectangle (int type) { log ("ShowMediumRectangle", type); }
	public void HideMediumRectangle (int type) { log ("HideMediumRectangle", type); }
	public void DestroyMediumRectangle (int type) { log ("DestroyMediumRectangle", type); }
	public void SetMediumRectangle (int type) { log ("SetMediumRectangle", type); }
}

public class AdMobInterstitialCode : ServiceStandIn {
	public void ShowInterstitial () { log ("ShowInterstitial"); }
	public void LoadInterstitial () { log ("LoadInterstitial"); }
	public void DestroyInterstitial () { log ("DestroyInterstitial"); }
}

public class TTADCode : ServiceStandIn {
	public void LoadTTAD () { log ("LoadTTAD"); }
}

public class SimpleAndroidNotificationsCode : ServiceStandIn {
	public void CancelAll () { log ("CancelAll"); }
	public void ScheduleNormal_short (int seconds) { log ("ScheduleNormal_short", seconds); }
	public void ScheduleNormal_long (int seconds) { log ("ScheduleNormal_long", seconds); }
}

public class IgaworksAndroidInit : ServiceStandIn {
	public void suspend () { log ("suspend"); }
}

public class Sap2Tcp2Share : ServiceStandIn {
	public void setText (string text) { log ("setText", text); }
	public void setName (string name) { log ("setName", name); }
	public void share () { log ("share"); }
}

public class FirebaseAnalyticsCode : ServiceStandIn {
	public void AnalyticsSend (string data) { log ("AnalyticsSend", data); }
}

public static class SocialConnector {
	public static void Share (string text, string url) {
		Debug.Log ("SocialConnector.Share " + text + " " + url);
	}

	public static void Share (string text, string url, string textureUrl) {
		Debug.Log ("SocialConnector.Share " + text + " " + url + " " + textureUrl);
	}
}
