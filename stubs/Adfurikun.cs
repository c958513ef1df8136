// Stand-ins for the Adfurikun ad SDK's utilities (not the SDK). Each logs its call with
// Debug.Log; the reward movie and the native ad call back as the SDK does, with SendMessage to
// the registered object and an ArrayList of the result code, the media name and a detail.
using System.Collections;
using UnityEngine;

public class AdfurikunMovieRewardUtility : ServiceStandIn {
	public const int RESULTCODE_PREPACRE_NG = 0;
	public const int RESULTCODE_PREPACRE_OK = 1;
	public const int RESULTCODE_PLAY_START = 2;
	public const int RESULTCODE_PLAY_FINISH = 3;
	public const int RESULTCODE_PLAY_FAILED = 4;
	public const int RESULTCODE_CLOSE = 5;

	GameObject srcObject;

	public void setMovieRewardSrcObject (GameObject obj) {
		log ("setMovieRewardSrcObject", obj.name);
		srcObject = obj;
	}

	public bool isPreparedMovieReward () {
		log ("isPreparedMovieReward");
		return true;
	}

	// The movie starts now and ends on the next frame.
	public void playMovieReward () {
		log ("playMovieReward");
		srcObject.SendMessage ("MovieRewardCallback", new ArrayList { RESULTCODE_PLAY_START, "StandIn", string.Empty });
		Invoke ("finishMovieReward", 0);
	}

	void finishMovieReward () {
		srcObject.SendMessage ("MovieRewardCallback", new ArrayList { RESULTCODE_PLAY_FINISH, "StandIn", string.Empty });
	}
}

public class AdfurikunMovieNativeAdViewUtility : ServiceStandIn {
	public const int ADF_NATIVEAD_RES_OK = 0;
	public const int ADF_NATIVEAD_RES_ERROR = 1;

	GameObject srcObject;

	public void setMovieNativeAdViewSrcObject (GameObject obj) {
		log ("setMovieNativeAdViewSrcObject", obj.name);
		srcObject = obj;
	}

	// The ad is loaded on the next frame.
	public void loadMovieNativeAdView () {
		log ("loadMovieNativeAdView");
		Invoke ("loadedMovieNativeAdView", 0);
	}

	void loadedMovieNativeAdView () {
		srcObject.SendMessage ("MovieNativeAdViewCallback", new ArrayList { ADF_NATIVEAD_RES_OK, "StandIn", string.Empty });
	}

	public void setMovieNativeAdView (float x, float y, float width, float height) { log ("setMovieNativeAdView", x, y, width, height); }
	public void playMovieNativeAdView () { log ("playMovieNativeAdView"); }
	public void hideMovieNativeAdView () { log ("hideMovieNativeAdView"); }
}

public class AdfurikunMovieInterstitialUtility : MonoBehaviour {
}
