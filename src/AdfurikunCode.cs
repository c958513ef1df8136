/*
 * Connects the scene to the scene objects "AdfurikunMovieRewardUtility" and
 * "AdfurikunMovieNativeAdViewUtility". On its first Update it finds both by name and hands them
 * this GameObject. Three callback methods take an ArrayList of result code, media name and detail
 * text. They turn reward and native-ad results into integer status fields, which other code reads
 * with checkPlayMovieStatus and checkNativeAdStatus. Each callback event is also prepended to a
 * timestamped log string. Separately, Update runs a small quit sequence, and the native-ad methods
 * place the ad by projecting fixed world points through the main camera.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class AdfurikunCode : MonoBehaviour
{
	//-------------------------------------------------
	// 動画インセンティブの再生ステータス
	//-------------------------------------------------

	//!	ステータス:null
	[NonSerialized]
	public const int      STATUS_NULL				= 0;
	//!	ステータス:再生中
	[NonSerialized]
	public const int      STATUS_PLAYING			= 1000;
	//!	ステータス:再生完了
	[NonSerialized]
	public const int      STATUS_COMPLETE			= 2000;
	//!	ステータス:再生失敗
	[NonSerialized]
	public const int      STATUS_FAILED				= 3000;
	//!	ステータス:クローズ
	[NonSerialized]
	public const int      STATUS_CLOSE				= 4000;

	//-------------------------------------------------
	// ネイティブ広告のステータス
	//-------------------------------------------------

	//!	ステータス:null
	[NonSerialized]
	public const int      STATUS_NATIVE_AD_NULL		= 0;
	//!	ステータス:表示中
	[NonSerialized]
	public const int      STATUS_NATIVE_AD_COMPLETE	= 1000;
	//!	ステータス:エラー
	[NonSerialized]
	public const int      STATUS_NATIVE_AD_ERROR	= 2000;
	//!	ステータス:読み込み中
	[NonSerialized]
	public const int      STATUS_NATIVE_AD_LOADING	= 3000;
	//!	Y座標（Unity）
	[NonSerialized]
	public const float    NATIVE_AD_TL_Y			= (3.1927f);
	//!	X座標（Unity）
	[NonSerialized]
	public static readonly float NATIVE_AD_TL_X  = ( -2.3854f );
	//!	X座標（Unity）
	[NonSerialized]
	public static readonly float NATIVE_AD_UR_X  = ( -1);
	//!	Y座標（Unity）
	[NonSerialized]
	public static readonly float NATIVE_AD_UR_Y  = ( -2.5f);
	/// <summary>
	/// Static, so every instance shares it. playMovieReward writes it before starting playback, and
	/// it keeps that value until the next call.
	/// </summary>
	[NonSerialized]
	public static int incentive_type;

	/// <summary>
	/// MAIN and END are idle states. Once this becomes QUIT_WAIT, Update moves it to QUIT on the
	/// next frame and calls Application.Quit one frame after that.
	/// </summary>
	private SCENE_STATE sceneState = SCENE_STATE.MAIN;
	private bool        initialized;
	/// <summary>
	/// Rich-text log, newest line first, built only by addLog.
	/// </summary>
	private string      logText = string.Empty;
	[System.NonSerialized]
	public static float getx;
	[System.NonSerialized]
	public static float gety;

	/// <summary>
	/// The playback codes (0 to 4000) and the native-ad codes (0 to 3000) reuse the same numbers;
	/// for example, 1000 is both STATUS_PLAYING and STATUS_NATIVE_AD_COMPLETE. Each field must be
	/// compared only with its own group of constants. Both fields keep their last value until a
	/// setter is called again.
	/// </summary>
	private int playStatus = AdfurikunCode.STATUS_NULL;
	private int nativeAdStatus = STATUS_NATIVE_AD_NULL;
	//　個々変える！！
	[System.NonSerialized]
	public static int paramx = 82;
	[System.NonSerialized]
	public static int paramy = 347;

	[System.NonSerialized]
	public static int setting_point_x = 12;
	[System.NonSerialized]
	public static int setting_point_y = 94;
	[System.NonSerialized]
	public static int setting_width = 96;
	[System.NonSerialized]
	public static int setting_height = 54;

	/// <summary>
	/// Scales the IMGUI matrix so coordinates laid out for a reference resolution fill the real
	/// screen. For example, a 640x960 reference on a 1280x1920 screen gives a scale of (2, 2), and
	/// the z scale stays 1.
	/// </summary>
	public virtual void AutoResize(int screenWidth, int screenHeight)
	{
		float scaleWidth = (float)(UnityEngine.Screen.width) / (float)(screenWidth);
		float scaleHeight = (float)(UnityEngine.Screen.height) / (float)(screenHeight);
		UnityEngine.Vector2 scale= new UnityEngine.Vector2 (scaleWidth, scaleHeight);
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (scale.x, scale.y, 1.0f));
	}

	public virtual void Update()
	{	
		// Registration is lazy, on the first frame. The flag is set before the lookups, so this
		// block runs at most once even if a lookup fails. Both utility objects must already be in
		// the scene, because GameObject.Find returns null when they are not.
		if (!initialized) {
			initialized = true;
			GameObject obj_reward = GameObject.Find("AdfurikunMovieRewardUtility");
			GameObject obj_nativead = GameObject.Find("AdfurikunMovieNativeAdViewUtility");
			AdfurikunMovieRewardUtility movie = obj_reward.GetComponent<AdfurikunMovieRewardUtility>();
			AdfurikunMovieNativeAdViewUtility movie_nativead = obj_nativead.GetComponent<AdfurikunMovieNativeAdViewUtility>();
			movie.setMovieRewardSrcObject (this.gameObject);
			movie_nativead.setMovieNativeAdViewSrcObject (this.gameObject);
			this.addLog ("読込開始");
		}
		// QUIT_WAIT takes two more frames to reach Application.Quit. Switching to END before the
		// quit call means Quit is issued only once.
		switch (this.sceneState)
		{
		case SCENE_STATE.MAIN:
			break;
		case SCENE_STATE.QUIT_WAIT:
			this.sceneState = SCENE_STATE.QUIT;
			break;
		case SCENE_STATE.QUIT:
			this.sceneState = SCENE_STATE.END;
			Application.Quit();
			break;
		case SCENE_STATE.END:
			break;
		}
	}

	//---------------------
	// 動画広告
	//---------------------
	/// <summary>
	/// 動画インセンティブの再生ステータスをチェック.
	/// </summary>
	/// <returns><c>true</c>, 再生可能, <c>false</c> 再生不可能.</returns>
	public virtual bool checkMovieRewardIsPlay(){

		// Looks the utility up by name on every call instead of caching it, so the object must
		// still be in the scene. Readiness comes entirely from isPreparedMovieReward.
		GameObject obj = GameObject.Find("AdfurikunMovieRewardUtility");
		AdfurikunMovieRewardUtility movie = obj.GetComponent<AdfurikunMovieRewardUtility>();
		return movie.isPreparedMovieReward();
	}
	/// <summary>
	/// 動画インセンティブを再生.
	/// </summary>
	public virtual void playMovieReward(int type){
		incentive_type = type;
		GameObject obj = GameObject.Find("AdfurikunMovieRewardUtility");
		AdfurikunMovieRewardUtility movie = obj.GetComponent<AdfurikunMovieRewardUtility>();
		movie.playMovieReward();
	}
	/// <summary>
	/// 動画インセンティブの再生ステータスをチェック.
	/// </summary>
	/// <returns>再生ステータス.</returns>
	public virtual int checkPlayMovieStatus(){
		return this.playStatus;
	}

	/// <summary>
	/// 動画インセンティブの再生ステータスを設定
	/// </summary>
	public virtual void setPlayMovieStatus(int status){
		this.playStatus = status;
	}

	/// <summary>
	/// 動画インセンティブのコールバック.
	/// </summary>
	/// <param name="vars">Vars.</param>
	public virtual void MovieRewardCallback (System.Collections.ArrayList vars)
	{
		// Expected layout: [0] a boxed int result code, [1] the media name string, [2] detail
		// text. A different element type makes these casts throw InvalidCastException.
		int res_ID = (int)vars[0];
		String media = (String)vars[1];
		String str = (String)vars[2];
		GameObject obj = GameObject.Find("AdfurikunMovieRewardUtility");
		AdfurikunMovieRewardUtility movie = obj.GetComponent<AdfurikunMovieRewardUtility>();

		// The two preparation results only write a log line. The play start, finish, failure and
		// close results also overwrite playStatus. Codes not listed here are ignored.
		switch( res_ID )
		{
		case AdfurikunMovieRewardUtility.RESULTCODE_PREPACRE_NG:
			this.addLog(String.Empty + media + ":準備が未完了");
			break;

		case AdfurikunMovieRewardUtility.RESULTCODE_PREPACRE_OK:
			this.addLog(String.Empty + media + ":準備完了");
			break;

		case AdfurikunMovieRewardUtility.RESULTCODE_PLAY_START:
			this.addLog(String.Empty + media + ":再生開始(" + str + ")");
			//----------------------------
			// 再生開始
			//----------------------------
			setPlayMovieStatus(AdfurikunCode.STATUS_PLAYING);

			break;

		case AdfurikunMovieRewardUtility.RESULTCODE_PLAY_FINISH:
			this.addLog(String.Empty + media + ":再生完了");
			//----------------------------
			// 再生完了（インセンティブをあげる）
			//----------------------------
			setPlayMovieStatus(AdfurikunCode.STATUS_COMPLETE);
			break;

		case AdfurikunMovieRewardUtility.RESULTCODE_PLAY_FAILED:
			this.addLog(String.Empty + media + ":再生失敗");
			//----------------------------
			// 再生失敗
			//----------------------------
			setPlayMovieStatus(AdfurikunCode.STATUS_FAILED);

			break;

		case AdfurikunMovieRewardUtility.RESULTCODE_CLOSE:
			this.addLog(String.Empty + media + ":動画を閉じた");
			//----------------------------
			// 動画を閉じた（インセンティブは与えない）
			//----------------------------
			setPlayMovieStatus(AdfurikunCode.STATUS_CLOSE);
			break;
		}
	}
	/// <summary>
	/// ネイティブ広告の表示ステータスをチェック.
	/// </summary>
	/// <returns>再生ステータス.</returns>
	public virtual int checkNativeAdStatus(){
		return this.nativeAdStatus;
	}

	/// <summary>
	/// ネイティブ広告のステータスを設定
	/// </summary>
	public virtual void setNativeAdStatus(int status){
		this.nativeAdStatus = status;
	}

	/// <summary>
	/// ネイティブ広告を読み込む
	/// </summary>
	public virtual void loadNativeAd(){
		GameObject obj = GameObject.Find ("AdfurikunMovieNativeAdViewUtility");
		AdfurikunMovieNativeAdViewUtility nativead = obj.GetComponent<AdfurikunMovieNativeAdViewUtility> ();
		// The status is set to LOADING before the request. MovieNativeAdViewCallback later
		// replaces it with COMPLETE or ERROR.
		this.setNativeAdStatus (STATUS_NATIVE_AD_LOADING);
		nativead.loadMovieNativeAdView ();

		((TextMesh)GameObject.Find("DebugText2").GetComponent(typeof(TextMesh))).text = "[load] sw:"+UnityEngine.Screen.width+"/sh:"+UnityEngine.Screen.height;
	}

	/// <summary>
	/// ネイティブ広告を設定
	/// </summary>
	public virtual void setNativeAd(){
		GameObject obj = GameObject.Find ("AdfurikunMovieNativeAdViewUtility");
		AdfurikunMovieNativeAdViewUtility nativead = obj.GetComponent<AdfurikunMovieNativeAdViewUtility> ();
		//! カメラでVector2を変換し、位置からネイティブ広告の拡大率を求める
		Camera set_cam = GameObject.Find ("System/Main Camera").GetComponent<Camera> ();
		//! Screenに変換
		// 位置を計算 左上
		Vector2 swpos_tl = set_cam.WorldToScreenPoint (new Vector2 (-2.579f, -3.318f));
		// 右下
		Vector2 swpos_ur = set_cam.WorldToScreenPoint (new Vector2 (-0.939f, -3.318f));

		//ボタン位置 
		Vector2 swpos_bl = set_cam.WorldToScreenPoint (new Vector2 (-2.579f, -2.437f));

		// Screen y grows upward, and swpos_bl sits higher in world y (-2.437 against -3.318), so
		// height comes out positive with an unrotated camera. The world span is 1.64 units wide
		// and 0.881 units high. At 100 pixels per unit, that gives width 164 and height 88.1.
		float width = swpos_ur.x - swpos_tl.x;
		float height = swpos_bl.y - swpos_tl.y;

		// The origin is passed as is, while both sizes are divided by 3. With the figures above,
		// that is 164 / 3 ≈ 54.67 and 88.1 / 3 ≈ 29.37.
		nativead.setMovieNativeAdView (swpos_tl.x, swpos_tl.y, width / 3.0f, height /3.0f);
		((TextMesh)GameObject.Find("DebugText2").GetComponent(typeof(TextMesh))).text = "[seet] "+swpos_tl.x +"/"+ swpos_tl.y +"/"+ (width / 3.0f) + " / " + (height / 3.0f);
	}
	/// <summary>
	/// ネイティブ広告を再生.
	/// </summary>
	public virtual void playNativeAd(){
		GameObject obj = GameObject.Find("AdfurikunMovieNativeAdViewUtility");
		AdfurikunMovieNativeAdViewUtility nativead = obj.GetComponent<AdfurikunMovieNativeAdViewUtility>();
		nativead.playMovieNativeAdView();
	}

	/// <summary>
	/// ネイティブ広告を隠す.
	/// </summary>
	public virtual void hideNativeAd(){
		GameObject obj = GameObject.Find("AdfurikunMovieNativeAdViewUtility");
		AdfurikunMovieNativeAdViewUtility nativead = obj.GetComponent<AdfurikunMovieNativeAdViewUtility>();
		nativead.hideMovieNativeAdView();
		((TextMesh)GameObject.Find("DebugText2").GetComponent(typeof(TextMesh))).text = "[hide]";
	}

	/// <summary>
	/// ネイティブ広告のコールバック.
	/// </summary>
	/// <param name="vars">Vars.</param>
	public virtual void MovieNativeAdViewCallback (System.Collections.ArrayList vars)
	{
		int res_ID = (int)vars[0];
		String media = (String)vars[1];
		String str = (String)vars[2];
		GameObject obj = GameObject.Find("AdfurikunMovieNativeAdViewUtility");
		AdfurikunMovieNativeAdViewUtility nativead = obj.GetComponent<AdfurikunMovieNativeAdViewUtility>();

		switch( res_ID )
		{
		// Only OK and ERROR change the status. Any other code leaves it at whatever loadNativeAd
		// set, normally LOADING.
		case AdfurikunMovieNativeAdViewUtility.ADF_NATIVEAD_RES_OK:
			setNativeAdStatus (STATUS_NATIVE_AD_COMPLETE);
			this.addLog(String.Empty + media + ":ネイティブ広告の読み込み成功");
			break;
		case AdfurikunMovieNativeAdViewUtility.ADF_NATIVEAD_RES_ERROR:
			setNativeAdStatus (STATUS_NATIVE_AD_ERROR);
			this.addLog(String.Empty + media + ":ネイティブ広告の読み込み失敗" + str);
			break;
		}
	}

	/// <summary>
	/// Interstitial results only produce log lines for codes 0 to 5 and change no status field.
	/// Media and detail are kept as object, so no cast can fail on them.
	/// </summary>
	public virtual void MovieInterstitialCallback (System.Collections.ArrayList vars){
		int res_ID = (int)vars[0];
		object media = vars[1];
		object str = vars[2];
		GameObject obj = GameObject.Find("AdfurikunMovieInterstitialUtility");
		AdfurikunMovieInterstitialUtility movie = obj.GetComponent<AdfurikunMovieInterstitialUtility>();

		switch( res_ID )
		{
		case 0:
			this.addLog(String.Empty + media + ":インタースティシャル準備が未完了");
			break;
		case 1:
			this.addLog(String.Empty + media + ":インタースティシャル準備完了");
			break;
		case 2:
			this.addLog(String.Empty + media + ":インタースティシャル再生開始(" + str + ")");
			break;
		case 3:
			this.addLog(String.Empty + media + ":インタースティシャル再生完了");
			break;
		case 4:
			this.addLog(String.Empty + media + ":インタースティシャル再生失敗");
			break;
		case 5:
			this.addLog(String.Empty + media + ":インタースティシャル動画を閉じた");
			break;
		}

	}


	private void addLog(System.Object str)
	{
		// Prepends the entry, so the newest line is on top. Each entry is wrapped in a size-18
		// rich-text tag and starts with the local time formatted HH:mm:ss followed by a colon.
		this.logText = "<size=18>"+DateTime.Now.ToString("HH:mm:ss: ")+str+"</size>\n"+ this.logText;
	}

	/// <summary>
	/// SCENE STATE
	/// </summary>
	public enum SCENE_STATE
	{
		MAIN,
		QUIT_WAIT,
		QUIT,
		END
	}
}
