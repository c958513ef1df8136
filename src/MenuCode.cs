/*
 * Runs the menu screen. init clears the current screen, loads the menu prefab, shows the coin and
 * completion totals, and pays the daily login bonus. process then routes taps: it checks the popup
 * flags in a fixed order, and only when none is set does it handle the main menu buttons. The
 * questionnaire alternates between the popupQA and popupQANext popups, counting answers in
 * qa_count until DataCode.QA_USE_MAX, and then awards DataCode.QA_COIN. Delayed popups are opened
 * through Invoke, which calls the invoke_ methods by their string names.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuCode : MonoBehaviour {
	/// <summary>
	/// These references are filled in by Start. init, setStatus and process dereference them, so
	/// Start must run before any of those.
	/// </summary>
	public static MainProcessCode mainProcessCode;
	public static ConnectionCode connectionCode;

	public static GameObject objectMenuBase;
	/// <summary>
	/// Counts INPUT_UP taps on the main menu. init resets it to 0. The count is never reset on
	/// reaching 100, so the hidden action at exactly 100 fires once per menu entry.
	/// </summary>
	public static int menu_count;

	//表示フラグ
	public static bool popupQA;
	/// <summary>
	/// Each flag is true while its popup is open. process tests them in the order QA, QANext,
	/// CoinGet, LoginBonus, CoinNo, so only the first open popup gets input.
	/// </summary>
	public static bool popupQANext;
	public static bool popupCoinGet;
	public static bool popupCoinNo;
	public static bool popupLoginBonus;

	/// <summary>
	/// qa_count is the number of answers given in the current questionnaire run, and
	/// setStatusPopupQA shows qa_count + 1 as the current question number. qa_select records the
	/// last answer: 0 for yes, 1 for no.
	/// </summary>
	public static int qa_count;
	public static int qa_select;

	/// <summary>
	/// Looks up the shared controllers by their hierarchy paths under "System".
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
		bool updateTodayFlag = true;
		bool trapFlag = false;

		// Removes the current screen through MainProcessCode before the menu prefab is
		// instantiated below.
		mainProcessCode.destroyAll ();

		//状態変更
		MainProcessCode.main_state = MainProcessCode.STATE_MENU;
		MainProcessCode.sub_state = MainProcessCode.MAINPROCESS_2000_MENU_MAIN;

		MainProcessCode.wait_timer = 0;

		//オブジェクト再生成
		objectMenuBase = Instantiate (Resources.Load ("Prefabs/prefabMenuBase")) as GameObject;

		//ポップアップ表示
		objectMenuBase.transform.FindChild("popupQA").gameObject.SetActive(true);
		// All five popup roots are made active here, while their flags are cleared below. A popup
		// is shown only when process or an invoke_ method plays "popup_in" or "popup_moment_in" on
		// its anim child.
		objectMenuBase.transform.FindChild("popupQANext").gameObject.SetActive(true);
		objectMenuBase.transform.FindChild("popupCoinGet").gameObject.SetActive(true);
		objectMenuBase.transform.FindChild("popupCoinNo").gameObject.SetActive(true);
		objectMenuBase.transform.FindChild("popupLoginBonus").gameObject.SetActive(true);
		menu_count = 0;
		popupQA = false;
		popupQANext = false;
		popupCoinGet = false;
		popupCoinNo = false;
		popupLoginBonus = false;

		trapFlag = false;
		// qa_show_count goes down by one on every menu entry. When it reaches 0 or less, or when
		// the player has no coins, it is reset to DataCode.QA_SHOW_COUNT and trapFlag is set. For
		// example, a count of 1 becomes 0, is reset, and trapFlag becomes true.
		MainProcessCode.qa_show_count -= 1;
		if (MainProcessCode.qa_show_count <= 0) {
			MainProcessCode.qa_show_count = DataCode.QA_SHOW_COUNT;
			trapFlag = true;
		}
		if (MainProcessCode.data_coin <= 0) {
			MainProcessCode.qa_show_count = DataCode.QA_SHOW_COUNT;
			trapFlag = true;
		}
		objectMenuBase.transform.FindChild ("anim/base/INPUT_BUTTON_QA").gameObject.SetActive (trapFlag);
		objectMenuBase.transform.FindChild ("anim/base/INPUT_BUTTON_QA").gameObject.SetActive (false);
		objectMenuBase.transform.FindChild ("anim/base/INPUT_BUTTON_HILOW").gameObject.SetActive (false);

		// The Android questionnaire button stays visible on every menu entry, regardless of
		// trapFlag.
		objectMenuBase.transform.FindChild ("anim/base/INPUT_BUTTON_ANDROID_QA").gameObject.SetActive (true);

		setStatus ();

		// updateTodayFlag is always true, so this checks whether ResourceCode set show_review when
		// the launch count matched a review entry.
		if(MainProcessCode.show_review == updateTodayFlag) {
			mainProcessCode.showReview(true);
		}

		// Runs once per new day. It stores today, adds the bonus capped at 9999999, saves, and
		// redraws the labels. For example, 9999950 coins plus a bonus of 100 gives 10000049, which
		// is capped to 9999999.
		if (MainProcessCode.data_today != mainProcessCode.getToday()) {
			MainProcessCode.data_today = mainProcessCode.getToday();
			MainProcessCode.data_coin += DataCode.LOGIN_BONUS_COIN;
			if (MainProcessCode.data_coin > 9999999) { MainProcessCode.data_coin = 9999999; }

			mainProcessCode.saveData ();
			setStatus ();

			//ログインボーナス
			MainProcessCode.wait_timer = 0.5f;
			Invoke ("invoke_POPUP_LOGIN_BONUS", 0.5f);
		}

		//BGMチェック
		if (SoundCode.checkBGM () != SoundCode.BGM_ID0) {
			SoundCode.playBGM (SoundCode.BGM_ID0, true);
		}
	}

	/// <summary>
	// ステータス変更処理
	// </summary>
	public virtual void setStatus () {
		// The coin label uses "N0", so it has a culture-specific thousands separator and no
		// decimals; 12345 becomes "12,345" under an English culture. The sound buttons are swapped
		// so that only the one matching data_volume is visible.
		int i = 0;

		((TextMesh)objectMenuBase.transform.FindChild("anim/base/frame_coin/text").GetComponent(typeof(TextMesh))).text = "" + MainProcessCode.data_coin.ToString("N0");
		((TextMesh)objectMenuBase.transform.FindChild("anim/base/frame_complete/text").GetComponent(typeof(TextMesh))).text = mainProcessCode.getItemPercent() + "%";

		if (MainProcessCode.data_volume == 1) {
			objectMenuBase.transform.FindChild("anim/base/INPUT_BUTTON_SOUND_ON").gameObject.SetActive(true);
			objectMenuBase.transform.FindChild("anim/base/INPUT_BUTTON_SOUND_OFF").gameObject.SetActive(false);
		} else {
			objectMenuBase.transform.FindChild("anim/base/INPUT_BUTTON_SOUND_ON").gameObject.SetActive(false);
			objectMenuBase.transform.FindChild("anim/base/INPUT_BUTTON_SOUND_OFF").gameObject.SetActive(true);
		}

		((Text)objectMenuBase.transform.FindChild("popupCoinGet/anim/base/Canvas/Text").GetComponent(typeof(Text))).text = "" + DataCode.QA_COIN.ToString("N0") + "コイン" ;
		((Text)objectMenuBase.transform.FindChild("popupLoginBonus/anim/base/Canvas/Text").GetComponent(typeof(Text))).text = "" + DataCode.LOGIN_BONUS_COIN.ToString("N0") + "コイン" ;
	}

	/// <summary>
	// ステータス変更処理QA
	// </summary>
	public virtual void setStatusPopupQA () {
		// The counter reads qa_count + 1 over QA_USE_MAX; with qa_count 0 and a maximum of 3 it
		// shows "1/3". Random.Range with ints excludes the upper bound, so the index drawn is 0 to
		// 359. The question and answer texts are read from DataCode after setQA(i) is called with
		// that index.
		int i = 0;

		((TextMesh)objectMenuBase.transform.FindChild("popupQA/anim/base/text_count").GetComponent(typeof(TextMesh))).text = "" + (qa_count + 1) + "/" + DataCode.QA_USE_MAX;

		//テキスト抽選
		i = Random.Range (0, 360);
		ConnectionCode.setQA (i);

		//質問事項
		((Text)objectMenuBase.transform.FindChild("popupQA/anim/base/Canvas/Text").GetComponent (typeof(Text))).text = DataCode.DATA_QA_MES;

		//YES/NO
		((TextMesh)objectMenuBase.transform.FindChild("popupQA/anim/base/text_yes").GetComponent(typeof(TextMesh))).text = DataCode.DATA_QA_YES;
		((TextMesh)objectMenuBase.transform.FindChild("popupQA/anim/base/text_no").GetComponent(typeof(TextMesh))).text = DataCode.DATA_QA_NO;
	}

	/// <summary>
	// ステータス変更処理QANext
	// </summary>
	public virtual void setStatusPopupQANext () {
		//QAセレクト
		if (qa_select == 0) {
			((TextMesh)objectMenuBase.transform.FindChild ("popupQANext/anim/base/text").GetComponent (typeof(TextMesh))).text = DataCode.DATA_QA_YES;
		}
		// qa_select is set by process just before this runs, so the popup echoes the chosen
		// answer's text.
		if (qa_select == 1) {
			((TextMesh)objectMenuBase.transform.FindChild ("popupQANext/anim/base/text").GetComponent (typeof(TextMesh))).text = DataCode.DATA_QA_NO;
		}

		// process has already incremented qa_count, so this is true right after the last answer.
		// With a QA_USE_MAX of 3, the third answer makes qa_count 3, which shows the END button
		// and the closing message instead of NEXT.
		if (qa_count >= DataCode.QA_USE_MAX) {
			//ボタンのアクティブ切り替え
			objectMenuBase.transform.FindChild ("popupQANext/anim/base/INPUT_BUTTON_NEXT").gameObject.SetActive (false);
			objectMenuBase.transform.FindChild ("popupQANext/anim/base/INPUT_BUTTON_END").gameObject.SetActive (true);

			//テキスト変更
			((TextMesh)objectMenuBase.transform.FindChild ("popupQANext/anim/base/text_sub").GetComponent (typeof(TextMesh))).text = "アンケートにご協力頂き\nありがとうございました！";
		} else {
			//ボタンのアクティブ切り替え
			objectMenuBase.transform.FindChild ("popupQANext/anim/base/INPUT_BUTTON_NEXT").gameObject.SetActive (true);
			objectMenuBase.transform.FindChild ("popupQANext/anim/base/INPUT_BUTTON_END").gameObject.SetActive (false);

			//テキスト変更
			((TextMesh)objectMenuBase.transform.FindChild ("popupQANext/anim/base/text_sub").GetComponent (typeof(TextMesh))).text = "次の質問をお答えください！";
		}
	}

	/// <summary>
	// 破棄処理
	// </summary>
	public virtual void destroy () {
		int i = 0;

		// Destroys the menu instance and clears the static field, so later lookups through
		// objectMenuBase must wait for the next init.
		Destroy (objectMenuBase); objectMenuBase = null;
		Resources.UnloadAsset(objectMenuBase);
	}

	/// <summary>
	// 処理
	// </summary>
	public virtual void process () {
		// buttonFlag is always true, so each comparison below simply tests whether checkInput
		// returned true.
		bool buttonFlag = true;

		if (popupQA == true) {
			// YES and NO take the same path except for qa_select. Each one counts the answer,
			// closes the question popup, fills the next popup's text, and then animates it in. The
			// text is filled before "popup_moment_in" so the popup never appears with stale text.
			if (buttonFlag == mainProcessCode.checkInput (InputCode.INPUT_BUTTON_YES)) {
				SoundCode.playSE (SoundCode.SE_ID0, true);

				qa_count += 1;
				qa_select = 0;

				popupQA = false;
				mainProcessCode.setAnimation ((Animation)objectMenuBase.transform.FindChild ("popupQA/anim").GetComponent (typeof(Animation)), "popup_moment_out");

				setStatusPopupQANext ();
				popupQANext = true;
				mainProcessCode.setAnimation ((Animation)objectMenuBase.transform.FindChild ("popupQANext/anim").GetComponent (typeof(Animation)), "popup_moment_in");

				//タップテスト
				mainProcessCode.initRectangle ();
				mainProcessCode.showRectangle (MainProcessCode.RECTANGLE_TYPE_COUNT_TRAP, DataCode.TRAP_TIME4, 4, false);
			}
			if (buttonFlag == mainProcessCode.checkInput (InputCode.INPUT_BUTTON_NO)) {
				SoundCode.playSE (SoundCode.SE_ID0, true);

				qa_count += 1;
				qa_select = 1;

				popupQA = false;
				mainProcessCode.setAnimation ((Animation)objectMenuBase.transform.FindChild ("popupQA/anim").GetComponent (typeof(Animation)), "popup_moment_out");

				setStatusPopupQANext ();
				popupQANext = true;
				mainProcessCode.setAnimation ((Animation)objectMenuBase.transform.FindChild ("popupQANext/anim").GetComponent (typeof(Animation)), "popup_moment_in");

				//タップテスト
				mainProcessCode.initRectangle ();
				mainProcessCode.showRectangle (MainProcessCode.RECTANGLE_TYPE_COUNT_TRAP, DataCode.TRAP_TIME4, 4, false);
			}
		} else if (popupQANext == true) {
			// NEXT and END are handled together, and the branch below picks the action from
			// qa_count rather than from which button was pressed.
			if (buttonFlag == mainProcessCode.checkInput (InputCode.INPUT_BUTTON_NEXT) || mainProcessCode.checkInput (InputCode.INPUT_BUTTON_END)) {
				SoundCode.playSE (SoundCode.SE_ID0, true);

				// Last answer given: the popup closes and the tap rectangle is hidden. QA_COIN is
				// added with the same 9999999 cap, the data is saved, and the coin popup opens
				// after 0.5 s.
				if (qa_count >= DataCode.QA_USE_MAX) {
					popupQANext = false;
					mainProcessCode.setAnimation ((Animation)objectMenuBase.transform.FindChild ("popupQANext/anim").GetComponent (typeof(Animation)), "popup_out");

					//タップテスト
					mainProcessCode.hideRectangle ();

					MainProcessCode.data_coin += DataCode.QA_COIN;
					if (MainProcessCode.data_coin > 9999999) { MainProcessCode.data_coin = 9999999; }

					mainProcessCode.saveData ();
					setStatus ();

					MainProcessCode.wait_timer = 0.5f;
					Invoke ("invoke_POPUP_COIN_GET", 0.5f);
				} else {
					popupQANext = false;
					mainProcessCode.setAnimation ((Animation)objectMenuBase.transform.FindChild ("popupQANext/anim").GetComponent (typeof(Animation)), "popup_moment_out");

					// More questions remain: a new question is drawn and the question popup
					// returns with "popup_moment_in".
					setStatusPopupQA ();
					popupQA = true;
					mainProcessCode.setAnimation ((Animation)objectMenuBase.transform.FindChild ("popupQA/anim").GetComponent (typeof(Animation)), "popup_moment_in");

					//タップテスト
					mainProcessCode.initRectangle ();
					mainProcessCode.showRectangle (MainProcessCode.RECTANGLE_TYPE_NORMAL, 0, -1, false);
				}
			}
		} else if (popupCoinGet == true) {
			// The result popups only need OK, which closes them with "popup_out".
			if (buttonFlag == mainProcessCode.checkInput (InputCode.INPUT_BUTTON_OK)) {
				SoundCode.playSE (SoundCode.SE_ID0, true);
				popupCoinGet = false;
				mainProcessCode.setAnimation ((Animation)objectMenuBase.transform.FindChild ("popupCoinGet/anim").GetComponent (typeof(Animation)), "popup_out");
			}
		} else if (popupLoginBonus == true) {
			if (buttonFlag == mainProcessCode.checkInput (InputCode.INPUT_BUTTON_OK)) {
				SoundCode.playSE (SoundCode.SE_ID0, true);
				popupLoginBonus = false;
				mainProcessCode.setAnimation ((Animation)objectMenuBase.transform.FindChild ("popupLoginBonus/anim").GetComponent (typeof(Animation)), "popup_out");
			}
		} else if (popupCoinNo == true) {
			if (buttonFlag == mainProcessCode.checkInput (InputCode.INPUT_BUTTON_OK)) {
				SoundCode.playSE (SoundCode.SE_ID0, true);
				popupCoinNo = false;
				mainProcessCode.setAnimation ((Animation)objectMenuBase.transform.FindChild ("popupCoinNo/anim").GetComponent (typeof(Animation)), "popup_out");
			}
		} else {
			if (buttonFlag == mainProcessCode.checkInput (InputCode.INPUT_BUTTON_GACHA)) {
				SoundCode.playSE (SoundCode.SE_ID0, true);
				// The gacha screen opens only with at least 100 coins. Otherwise the popup for too
				// few coins opens and blocks the menu until OK is pressed.
				if (MainProcessCode.data_coin >= 100) {
					mainProcessCode.setChangeState (MainProcessCode.STATE_GACHA, MainProcessCode.MAINPROCESS_5000_GACHA_MAIN);
				} else {
					popupCoinNo = true;
					mainProcessCode.setAnimation ((Animation)objectMenuBase.transform.FindChild ("popupCoinNo/anim").GetComponent (typeof(Animation)), "popup_in");
				}
			}
			if (buttonFlag == mainProcessCode.checkInput (InputCode.INPUT_BUTTON_LIB)) {
				SoundCode.playSE (SoundCode.SE_ID0, true);
				// lib_page is reset so the library always opens on its first page from the menu.
				MainProcessCode.lib_page = 0;
				mainProcessCode.setChangeState (MainProcessCode.STATE_LIB, MainProcessCode.MAINPROCESS_3000_LIB_MAIN);
			}
			if (buttonFlag == mainProcessCode.checkInput (InputCode.INPUT_BUTTON_HILOW)) {
				SoundCode.playSE (SoundCode.SE_ID0, true);
				mainProcessCode.setChangeState (MainProcessCode.STATE_HILOW, MainProcessCode.MAINPROCESS_4000_HILOW_MAIN);
			}
			if (buttonFlag == mainProcessCode.checkInput (InputCode.INPUT_BUTTON_REVIEW)) {
				SoundCode.playSE (SoundCode.SE_ID0, true);
				mainProcessCode.reviewCall ();
			}
			// The ON button is visible while sound is on, so tapping it turns sound off (and the
			// OFF button turns it back on). The new volume is applied to both channels and saved,
			// and setStatus swaps the visible button.
			if (buttonFlag == mainProcessCode.checkInput (InputCode.INPUT_BUTTON_SOUND_ON)) {
				//音量:off
				MainProcessCode.data_volume = 0;
				SoundCode.setBGMVolume (MainProcessCode.data_volume);
				SoundCode.setSEVolume (MainProcessCode.data_volume);
				mainProcessCode.saveData ();
				setStatus ();
				SoundCode.playSE (SoundCode.SE_ID0, true);
			}
			if (buttonFlag == mainProcessCode.checkInput (InputCode.INPUT_BUTTON_SOUND_OFF)) {
				//音量;on
				MainProcessCode.data_volume = 1;
				SoundCode.setBGMVolume (MainProcessCode.data_volume);
				SoundCode.setSEVolume (MainProcessCode.data_volume);
				mainProcessCode.saveData ();
				setStatus ();
				SoundCode.playSE (SoundCode.SE_ID0, true);
			}
			// Starting a questionnaire resets both counters and draws the first question. It uses
			// "popup_in", while moving between questions uses the "moment" animations.
			if (buttonFlag == mainProcessCode.checkInput (InputCode.INPUT_BUTTON_QA) || buttonFlag == mainProcessCode.checkInput (InputCode.INPUT_BUTTON_ANDROID_QA)) {
				SoundCode.playSE (SoundCode.SE_ID0, true);

				qa_count = 0;
				qa_select = 0;
				setStatusPopupQA ();
				popupQA = true;
				mainProcessCode.setAnimation ((Animation)objectMenuBase.transform.FindChild ("popupQA/anim").GetComponent (typeof(Animation)), "popup_in");

				//タップテスト
				mainProcessCode.initRectangle ();
				mainProcessCode.showRectangle (MainProcessCode.RECTANGLE_TYPE_NORMAL, 0, -1, false);
			}
			if (buttonFlag == mainProcessCode.checkInput (InputCode.INPUT_UP)) {
				menu_count += 1;
				Debug.Log (menu_count);
				// The check is for equality, so only the hundredth tap calls debugSendRetention
				// and saves. Taps after that only keep counting.
				if (menu_count == 100) {
					SoundCode.playSE (SoundCode.SE_ID0, true);
					mainProcessCode.debugSendRetention ();
					mainProcessCode.saveData ();
				}
			}
		}
	}

	/// <summary>
	// コインを獲得
	// </summary>
	public virtual void invoke_POPUP_COIN_GET () {
		// These two are called only by name through Invoke. Renaming them without updating the
		// strings in init and process would silently stop the popups.
		popupCoinGet = true;
		mainProcessCode.setAnimation ((Animation)objectMenuBase.transform.FindChild ("popupCoinGet/anim").GetComponent (typeof(Animation)), "popup_in");
	}

	/// <summary>
	// ログインボーナス
	// </summary>
	public virtual void invoke_POPUP_LOGIN_BONUS () {
		popupLoginBonus = true;
		mainProcessCode.setAnimation ((Animation)objectMenuBase.transform.FindChild ("popupLoginBonus/anim").GetComponent (typeof(Animation)), "popup_in");
	}
}
