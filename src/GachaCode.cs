using UnityEngine;

/// <summary>
/// Gacha screen. State 0 waits for a spin, which costs 100 coins and gives a random item of 60;
/// state 1 shows the capsule, which opens the result screen.
/// </summary>
public class GachaCode : MonoBehaviour {
	public static MainProcessCode mainProcessCode;
	public static GameObject objectGachaBase;

	public static int state;

	public virtual void Start () {
		mainProcessCode = (MainProcessCode)GameObject.Find("System/MainProcessCode").GetComponent (typeof(MainProcessCode));
	}

	/// <summary>
	// 初期化処理
	// </summary>
	public virtual void init () {
		mainProcessCode.destroyAll ();

		//状態変更
		MainProcessCode.main_state = MainProcessCode.STATE_GACHA;
		MainProcessCode.sub_state = MainProcessCode.MAINPROCESS_5000_GACHA_MAIN;

		MainProcessCode.wait_timer = 0;

		//オブジェクト再生成
		objectGachaBase = Instantiate (Resources.Load ("Prefabs/prefabGachaBase")) as GameObject;

		state = 0;

		setStatus ();

		//BGMチェック
		if (SoundCode.checkBGM () != SoundCode.BGM_ID0) {
			SoundCode.playBGM (SoundCode.BGM_ID0, true);
		}
	}

	/// <summary>
	// ステータス変更処理
	// </summary>
	public virtual void setStatus () {
		((TextMesh)objectGachaBase.transform.FindChild("anim/base/frame_coin/text").GetComponent(typeof(TextMesh))).text = "" + MainProcessCode.data_coin.ToString("N0");
		((TextMesh)objectGachaBase.transform.FindChild("anim/base/frame_complete/text").GetComponent(typeof(TextMesh))).text = mainProcessCode.getItemPercent() + "%";

		objectGachaBase.transform.FindChild("anim/base/INPUT_BUTTON_GACHA").gameObject.SetActive(state == 0);
		objectGachaBase.transform.FindChild("anim/base/INPUT_BUTTON_CAPSULE").gameObject.SetActive(state == 1);
	}

	/// <summary>
	// 破棄処理
	// </summary>
	public virtual void destroy () {
		Destroy (objectGachaBase); objectGachaBase = null;
		Resources.UnloadAsset(objectGachaBase);
	}

	/// <summary>
	// 処理
	// </summary>
	public virtual void process () {
		bool buttonFlag = true;

		if (state == 0) {
			if (buttonFlag == mainProcessCode.checkInput (InputCode.INPUT_BUTTON_GACHA)) {
				//シャカシャカ音
				SoundCode.playSE (2, true);

				// The menu and the result screen let the player in only with 100 coins or more.
				MainProcessCode.data_coin -= 100;

				// The item is owned, and new until it is viewed in the collection.
				MainProcessCode.item_get = Random.Range (0, 60);
				MainProcessCode.data_items [MainProcessCode.item_get] = 1;
				MainProcessCode.data_looks [MainProcessCode.item_get] = 1;
				mainProcessCode.saveData ();
				mainProcessCode.firebaseCardGet (MainProcessCode.item_get);

				//カプセルの色
				((SpriteRenderer)objectGachaBase.transform.FindChild("anim/base/INPUT_BUTTON_CAPSULE").GetComponent(typeof(SpriteRenderer))).sprite = mainProcessCode.spriteCapsuleColors [Random.Range (0, mainProcessCode.spriteCapsuleColors.Length)];

				state = 1;
				setStatus ();
			}
			if (buttonFlag == mainProcessCode.checkInput (InputCode.INPUT_BUTTON_BACK)) {
				SoundCode.playSE (SoundCode.SE_ID0, true);
				mainProcessCode.setChangeState (MainProcessCode.STATE_MENU, MainProcessCode.MAINPROCESS_2000_MENU_MAIN);
			}
		} else if (state == 1) {
			if (buttonFlag == mainProcessCode.checkInput (InputCode.INPUT_BUTTON_CAPSULE)) {
				SoundCode.playSE (SoundCode.SE_ID0, true);
				// transaction_result 0 is the result screen's gacha path.
				MainProcessCode.transaction_result = 0;
				mainProcessCode.setChangeState (MainProcessCode.STATE_RESULT, 0);
			}
		}
	}
}
