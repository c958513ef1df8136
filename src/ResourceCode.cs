/*
 * Runs the loading screen as a small state machine on MainProcessCode.sub_state. MAIN starts the
 * data table coroutine and moves to CONNECTING. CONNECTING watches
 * ConnectionCode.connection_status until it reports success or error. NEXT copies the DataCode
 * tables into MainProcessCode, chooses between a review prompt and an ad load, and hands off to
 * the menu. ERROR waits for RETRY, which goes back to MAIN.
 */
using UnityEngine;

public class ResourceCode : MonoBehaviour {
	public static MainProcessCode mainProcessCode;
	public static ConnectionCode connectionCode;

	public static GameObject objectResourceBase;

	/// <summary>
	/// Looks up the shared controllers by path. init and process depend on them being set first.
	/// </summary>
	public virtual void Start () {
		mainProcessCode = (MainProcessCode)GameObject.Find("System/MainProcessCode").GetComponent (typeof(MainProcessCode));
		connectionCode = (ConnectionCode)GameObject.Find("System/ConnectionCode").GetComponent (typeof(ConnectionCode));
	}

	/// <summary>
	// 初期化処理
	// </summary>
	public virtual void init () {
		int i;

		mainProcessCode.destroyAll ();

		//状態変更
		MainProcessCode.main_state = MainProcessCode.STATE_RESOURCE;
		MainProcessCode.sub_state = MainProcessCode.MAINPROCESS_1000_RESOURCE_MAIN;

		MainProcessCode.wait_timer = 0;

		//オブジェクト再生成
		objectResourceBase = Instantiate (Resources.Load ("Prefabs/prefabResourceBase")) as GameObject;
	}

	/// <summary>
	// 破棄処理
	// </summary>
	public virtual void destroy () {
		Destroy (objectResourceBase); objectResourceBase = null;
		Resources.UnloadAsset(objectResourceBase);
	}

	/// <summary>
	// 処理
	// </summary>
	public virtual void process () {
		bool buttonFlag = false;
		buttonFlag = true;

		int i = 0;
		int j = 0;
		bool loadFlag = false;
		int fballFlag = 0;

		switch (MainProcessCode.sub_state) {
		case MainProcessCode.MAINPROCESS_1000_RESOURCE_MAIN :
			//テーブル取得
			StartCoroutine(connectionCode.connectionDataTable());
			MainProcessCode.sub_state = MainProcessCode.MAINPROCESS_1000_RESOURCE_CONNECTING;
			break;
		case MainProcessCode.MAINPROCESS_1000_RESOURCE_CONNECTING:
			//テーブル取得
			if (ConnectionCode.connection_status == ConnectionCode.CONNECTION_STATUS_2000_CONNECTION_SUCCESS) {
				MainProcessCode.sub_state = MainProcessCode.MAINPROCESS_1000_RESOURCE_NEXT;
				MainProcessCode.wait_timer = 0;
				connectionCode.connectionNull();
			}
			else if (ConnectionCode.connection_status == ConnectionCode.CONNECTION_STATUS_3000_CONNECTION_ERROR) {
				MainProcessCode.sub_state = MainProcessCode.MAINPROCESS_1000_RESOURCE_ERROR;
				connectionCode.connectionNull();

				//エラー表示
				mainProcessCode.setAnimation ((Animation)objectResourceBase.transform.FindChild ("popupError/anim").GetComponent (typeof(Animation)), "popup_in");
			}
			break;

		case MainProcessCode.MAINPROCESS_1000_RESOURCE_NEXT :
			//トラップ回数
			MainProcessCode.trap_counts[0] = DataCode.TRAP_COUNT0;
			MainProcessCode.trap_counts[1] = DataCode.TRAP_COUNT1;
			MainProcessCode.trap_counts[2] = DataCode.TRAP_COUNT2;
			MainProcessCode.trap_counts[3] = DataCode.TRAP_COUNT3;
			MainProcessCode.trap_counts[4] = DataCode.TRAP_COUNT4;

			//インタースティシャル回数テーブル
			MainProcessCode.interstitial_counts[0] = DataCode.INTERSTITIAL_COUNT0;
			MainProcessCode.interstitial_counts[1] = DataCode.INTERSTITIAL_COUNT1;
			MainProcessCode.interstitial_counts[2] = DataCode.INTERSTITIAL_COUNT2;
			MainProcessCode.interstitial_counts[3] = DataCode.INTERSTITIAL_COUNT3;
			MainProcessCode.interstitial_counts[4] = DataCode.INTERSTITIAL_COUNT4;

			//初回のみ追加
			if (MainProcessCode.firebase_launch_count == 1) {
				MainProcessCode.data_coin = DataCode.FIRST_COIN;
			}

			//AD取得
			loadFlag = false;
			// The review prompt is considered only while data_is_review is 0. The first ten
			// entries of DIALOG_REVIEW_SHOWS are scanned for the current launch count. If launch 5
			// is listed, for example, loadFlag becomes true and show_review is set instead of an
			// ad being loaded. On any launch either the ad load or the review flag happens, never
			// both.
			if (MainProcessCode.data_is_review == 0) {
				for (i = 0; i < 10; i++) {
					if (DataCode.DIALOG_REVIEW_SHOWS [i] == MainProcessCode.firebase_launch_count) {
						loadFlag = true;
					}
				}
			}
			if (loadFlag == false) {
				GameObject.Find ("TTADCode").SendMessage ("LoadTTAD");
			} else if (loadFlag == true) {
				MainProcessCode.show_review = true;
			}
			// MenuCode.init decrements this counter on every menu entry, so it starts full on each
			// launch.
			MainProcessCode.qa_show_count = DataCode.QA_SHOW_COUNT;

			//状態変更
			mainProcessCode.setChangeState (MainProcessCode.STATE_MENU, MainProcessCode.MAINPROCESS_2000_MENU_MAIN);
			break;

		case MainProcessCode.MAINPROCESS_1000_RESOURCE_ERROR :
			// Retry only resets the sub_state; the next process call in MAIN starts the coroutine
			// again.
			if (buttonFlag == mainProcessCode.checkInput (InputCode.INPUT_BUTTON_RETRY)) {
				SoundCode.playSE (SoundCode.SE_ID0, true);
				MainProcessCode.sub_state = MainProcessCode.MAINPROCESS_1000_RESOURCE_MAIN;

				//エラー非表示
				mainProcessCode.setAnimation ((Animation)objectResourceBase.transform.FindChild ("popupError/anim").GetComponent (typeof(Animation)), "popup_out");
			}
			break;
		}
	}

	/// <summary>
	// エラー
	// </summary>
	public virtual void error_RESET_BUTTONS () {
		// Shrinks the retry button to zero scale, while error_INPUT_BUTTON_RETRY brings it back
		// with its "button_in" animation.
		objectResourceBase.transform.FindChild ("popupError/anim/base/INPUT_BUTTON_RETRY").transform.localScale = Vector2.zero;
	}
	public virtual void error_INPUT_BUTTON_RETRY () {
		mainProcessCode.setAnimation ((Animation)objectResourceBase.transform.FindChild ("popupError/anim/base/INPUT_BUTTON_RETRY").GetComponent (typeof(Animation)), "button_in");
	}
}
