/*
 * Shows the item stored in MainProcessCode.item_get after it is obtained. It uses two steps held
 * in state: step 0 shows item1 with NEXT and SHARE, and step 1 hides both item sprites and shows
 * OK. MainProcessCode.transaction_result chooses where the screen leads. With 0, it goes through
 * step 1 and then to the menu or back to the gacha; with 1, it goes to the library result. SHARE
 * is checked on every process call, whatever the step.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResultCode : MonoBehaviour {
	public static MainProcessCode mainProcessCode;
	public static GameObject objectResultBase;

	/// <summary>
	/// Step index: 0 is the first view and 1 is the second. setStatus changes the view only for
	/// these two values.
	/// </summary>
	public static int state;

	public virtual void Start () {
		mainProcessCode = (MainProcessCode)GameObject.Find("System/MainProcessCode").GetComponent (typeof(MainProcessCode));
	}

	/// <summary>
	// 初期化処理
	// </summary>
	public virtual void init () {
		int i;

		mainProcessCode.destroyAll ();

		//状態変更
		MainProcessCode.main_state = MainProcessCode.STATE_RESULT;
		MainProcessCode.sub_state = MainProcessCode.MAINPROCESS_6000_RESULT_MAIN;

		MainProcessCode.wait_timer = 0;

		//オブジェクト再生成
		objectResultBase = Instantiate (Resources.Load ("Prefabs/prefabResultBase")) as GameObject;

		// The step is reset before setStatus, so every result starts on the first view.
		state = 0;

		setStatus ();
		// setItem runs after the prefab is created, because it writes into the prefab's item
		// sprites and title.
		setItem (MainProcessCode.item_get);

		mainProcessCode.initRectangle ();
		mainProcessCode.showRectangle (MainProcessCode.RECTANGLE_TYPE_COUNT_TRAP, DataCode.TRAP_TIME0, 0, true);
	}

	/// <summary>
	// ステータス変更処理
	// </summary>
	public virtual void setStatus () {
		if (state == 0) {
			objectResultBase.transform.FindChild("anim/base/item1").gameObject.SetActive(true);
			objectResultBase.transform.FindChild("anim/base/item2").gameObject.SetActive(false);
			objectResultBase.transform.FindChild("anim/base/INPUT_BUTTON_NEXT").gameObject.SetActive(true);
			objectResultBase.transform.FindChild("anim/base/INPUT_BUTTON_OK").gameObject.SetActive(false);
			objectResultBase.transform.FindChild("anim/base/INPUT_BUTTON_SHARE").gameObject.SetActive(true);
		} else if (state == 1) {
			objectResultBase.transform.FindChild("anim/base/item1").gameObject.SetActive(false);
			objectResultBase.transform.FindChild("anim/base/item2").gameObject.SetActive(false);
			objectResultBase.transform.FindChild("anim/base/INPUT_BUTTON_NEXT").gameObject.SetActive(false);
			objectResultBase.transform.FindChild("anim/base/INPUT_BUTTON_OK").gameObject.SetActive(true);
			objectResultBase.transform.FindChild("anim/base/INPUT_BUTTON_SHARE").gameObject.SetActive(false);
		}
	}

	/// <summary>
	// アイテムセット
	// </summary>
	public virtual void setItem (int index) {
		// The item index is mapped through DataCode to indices into the two sprite arrays on
		// MainProcessCode, and its title goes into the frame text.
		int i;
		((SpriteRenderer)objectResultBase.transform.FindChild("anim/base/item1").GetComponent(typeof(SpriteRenderer))).sprite = mainProcessCode.spriteItem1[DataCode.getItemData_IMG1(index)];
		((SpriteRenderer)objectResultBase.transform.FindChild("anim/base/item2").GetComponent(typeof(SpriteRenderer))).sprite = mainProcessCode.spriteItem2[DataCode.getItemData_IMG2(index)];
		((TextMesh)objectResultBase.transform.FindChild("anim/base/frame_item/text").GetComponent(typeof(TextMesh))).text = DataCode.getItemData_TITLE(index);
	}

	/// <summary>
	// 破棄処理
	// </summary>
	public virtual void destroy () {
		int i = 0;

		Destroy (objectResultBase); objectResultBase = null;
		Resources.UnloadAsset(objectResultBase);
	}

	/// <summary>
	// 処理
	// </summary>
	public virtual void process () {
		// buttonFlag is always true, so each comparison tests whether checkInput returned true.
		bool buttonFlag = true;

		if (state == 0) {
			if (buttonFlag == mainProcessCode.checkInput (InputCode.INPUT_BUTTON_NEXT)) {
				SoundCode.playSE (SoundCode.SE_ID0, true);
				// A transaction_result of 0 moves to the second view. A result of 1 skips it and
				// goes straight to the library result. Any other value ignores NEXT.
				if (MainProcessCode.transaction_result == 0) {
					state = 1;
					setStatus ();

					//タップテスト
					mainProcessCode.initRectangle ();
					mainProcessCode.showRectangle (MainProcessCode.RECTANGLE_TYPE_COUNT_TRAP, DataCode.TRAP_TIME1, 1, false);
				}
				if (MainProcessCode.transaction_result == 1) {
					//タップテスト
					mainProcessCode.hideRectangle ();
					mainProcessCode.setChangeState (MainProcessCode.STATE_LIB, MainProcessCode.MAINPROCESS_3000_LIB_RESULT);
				}
			}
		} else if (state == 1) {
			if (buttonFlag == mainProcessCode.checkInput (InputCode.INPUT_BUTTON_OK)) {
				SoundCode.playSE (SoundCode.SE_ID0, true);

				//タップテスト
				mainProcessCode.hideRectangle ();
				if (MainProcessCode.transaction_result == 0) {
					// Below 100 coins the player returns to the menu; otherwise the flow goes back
					// to the gacha result state.
					if (MainProcessCode.data_coin < 100) {
						mainProcessCode.setChangeState (MainProcessCode.STATE_MENU, MainProcessCode.MAINPROCESS_2000_MENU_MAIN);
					} else {
						mainProcessCode.setChangeState (MainProcessCode.STATE_GACHA, MainProcessCode.MAINPROCESS_5000_GACHA_RESULT);
					}
				}
				if (MainProcessCode.transaction_result == 1) {
					mainProcessCode.setChangeState (MainProcessCode.STATE_LIB, MainProcessCode.MAINPROCESS_3000_LIB_RESULT);
				}
			}
		}
		// SHARE sits outside the step checks and passes the current step, so it works on either
		// view where its button is active.
		if (buttonFlag == mainProcessCode.checkInput (InputCode.INPUT_BUTTON_SHARE)) {
			SoundCode.playSE (SoundCode.SE_ID0, true);
			mainProcessCode.shareCall (state, MainProcessCode.item_get);
		}
	}
}
