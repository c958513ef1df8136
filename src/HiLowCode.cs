/*
 * Runs a Hi-Low card minigame on one instantiated prefab, as a state machine: top (place a bet),
 * play (guess higher or lower), result (win, lose or draw), and end (cash out). All state is held
 * in static fields. init() must run after Start() has cached the shared MainProcessCode, and then
 * process() is called repeatedly to read inputs and advance the state. setStatus() redraws the UI
 * panel for the current state, so each state change is followed by a call to it. Coin changes are
 * counted over COIN_WARIWARI calls of process(), using coin_count, coin_count_add and
 * coin_count_base, before the real balance is committed.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class HiLowCode : MonoBehaviour
{
	public static MainProcessCode mainProcessCode;

	public static GameObject objectHiLowBase;

	/// <summary>
	/// Current screen, one of the STATE_* values; process() and setStatus() both switch on it.
	/// </summary>
	public static int state;

	/// <summary>
	/// Number of process() calls a coin count animation lasts; each call moves the shown value by
	/// one sixtieth of the change.
	/// </summary>
	public const int COIN_WARIWARI = 60;

	public const int CHOICE_NULL = 0;

	public const int CHOICE_HI = 1000;

	public const int CHOICE_LOW = 2000;

	public const int RESULT_NULL = 0;

	public const int RESULT_WIN = 1000;

	public const int RESULT_LOSE = 2000;

	public const int RESULT_DRAW = 3000;

	public const int STATE_NULL = 0;

	public const int STATE_TOP = 1000;

	public const int STATE_PLAY = 2000;

	public const int STATE_RESULT = 3000;

	public const int STATE_END = 4000;

	public static bool popupHowto;

	/// <summary>
	/// Card indices run 0..51; the rank is index % 13, with remainder 0 treated as 13 (index 26
	/// gives 13, index 25 gives 12).
	/// </summary>
	public static int card_top;

	public static int card_under;

	/// <summary>
	/// The stake on the table; it doubles on each win and is only added to data_coin when the
	/// player ends the game.
	/// </summary>
	public static int bet_coin;

	public static int choice;

	public static int result;

	/// <summary>
	/// Frames left in a running count animation; while it is nonzero the TOP and RESULT states
	/// ignore input.
	/// </summary>
	public static int coin_count;

	/// <summary>
	/// Per-frame step added to coin_count_base; for example a 300 bet gives 5 per frame.
	/// </summary>
	public static float coin_count_add;

	public static float coin_count_base;

	public virtual void Start()
	{
		mainProcessCode = (MainProcessCode)GameObject.Find("System/MainProcessCode").GetComponent(typeof(MainProcessCode));
	}

	/// <summary>
	/// Builds the game screen and resets every static field, so a new session never carries over a
	/// bet or cards from an earlier one.
	/// </summary>
	public virtual void init()
	{
		mainProcessCode.destroyAll();
		MainProcessCode.main_state = MainProcessCode.STATE_HILOW;
		MainProcessCode.sub_state = MainProcessCode.MAINPROCESS_4000_HILOW_MAIN;
		MainProcessCode.wait_timer = 0;
		// The prefab must exist before setStatus() below, because every UI lookup goes through
		// objectHiLowBase.
		objectHiLowBase = UnityEngine.Object.Instantiate(Resources.Load("Prefabs/prefabHiLowBase", typeof(GameObject))) as GameObject;
		objectHiLowBase.transform.FindChild("popupHowto").gameObject.SetActive(true);
		popupHowto = false;
		state = STATE_TOP;
		card_top = 0;
		card_under = 0;
		bet_coin = 0;
		choice = CHOICE_NULL;
		result = RESULT_NULL;
		coin_count = 0;
		coin_count_add = 0f;
		coin_count_base = 0f;
		setStatus();
		mainProcessCode.initRectangle();
		mainProcessCode.showRectangle(MainProcessCode.RECTANGLE_TYPE_COUNT_TRAP, DataCode.TRAP_TIME2, 2, false);
		// Slot 1 of the shared ad counter is decremented on each entry; when it reaches 0 it is
		// reset to INTERSTITIAL_COUNT1 and an interstitial is shown.
		MainProcessCode.interstitial_counts[1]--;
		if (MainProcessCode.interstitial_counts[1] <= 0)
		{
			MainProcessCode.interstitial_counts[1] = DataCode.INTERSTITIAL_COUNT1;
			GameObject.Find("AdMobInterstitialCode").SendMessage("ShowInterstitial");
			MainProcessCode.interstitial_load = false;
		}
		// Restarts BGM 1 only when a different track is playing, so re-entering does not restart
		// the music.
		if (SoundCode.checkBGM() != 1)
		{
			SoundCode.playBGM(1, true);
		}
	}

	/// <summary>
	/// Refreshes the coin and completion frames, then shows only the panel for the current state
	/// and fills in its texts and sprites.
	/// </summary>
	public virtual void setStatus()
	{
		((TextMesh)objectHiLowBase.transform.FindChild("anim/base/frame_coin/text").GetComponent(typeof(TextMesh))).text = string.Empty + MainProcessCode.data_coin.ToString("N0");
		((TextMesh)objectHiLowBase.transform.FindChild("anim/base/frame_complete/text").GetComponent(typeof(TextMesh))).text = mainProcessCode.getItemPercent() + "%";
		switch (state)
		{
		default:
			return;
		case STATE_NULL:
			return;
		case STATE_TOP:
		{
			objectHiLowBase.transform.FindChild("anim/base/top").gameObject.SetActive(true);
			objectHiLowBase.transform.FindChild("anim/base/play").gameObject.SetActive(false);
			objectHiLowBase.transform.FindChild("anim/base/result").gameObject.SetActive(false);
			objectHiLowBase.transform.FindChild("anim/base/end").gameObject.SetActive(false);
			// With a maximum bet under 1000, the 1000 button is hidden and the 100 and 500 buttons
			// are spread to x = -0.75 and 0.75.
			if (DataCode.BET_MAX < 1000)
			{
				objectHiLowBase.transform.FindChild("anim/base/top/INPUT_BUTTON_BET1000").gameObject.SetActive(false);
				Vector3 position = objectHiLowBase.transform.FindChild("anim/base/top/INPUT_BUTTON_BET100").transform.position;
				position.x = -0.75f;
				objectHiLowBase.transform.FindChild("anim/base/top/INPUT_BUTTON_BET100").transform.position = position;
				Vector3 position2 = objectHiLowBase.transform.FindChild("anim/base/top/INPUT_BUTTON_BET500").transform.position;
				position2.x = 0.75f;
				objectHiLowBase.transform.FindChild("anim/base/top/INPUT_BUTTON_BET500").transform.position = position2;
			}
			// Under 500 the 500 button is also hidden and the 100 button is centred at x = 0; both
			// checks can apply in turn.
			if (DataCode.BET_MAX < 500)
			{
				objectHiLowBase.transform.FindChild("anim/base/top/INPUT_BUTTON_BET500").gameObject.SetActive(false);
				Vector3 position3 = objectHiLowBase.transform.FindChild("anim/base/top/INPUT_BUTTON_BET100").transform.position;
				position3.x = 0f;
				objectHiLowBase.transform.FindChild("anim/base/top/INPUT_BUTTON_BET100").transform.position = position3;
			}
			((TextMesh)objectHiLowBase.transform.FindChild("anim/base/top/frame_bet/text").GetComponent(typeof(TextMesh))).text = string.Empty + bet_coin.ToString("N0");
			// The start button is swapped for a gray copy while nothing is bet, matching the
			// bet_coin != 0 check in process().
			if (bet_coin == 0)
			{
				objectHiLowBase.transform.FindChild("anim/base/top/INPUT_BUTTON_START").gameObject.SetActive(false);
				objectHiLowBase.transform.FindChild("anim/base/top/INPUT_BUTTON_START_GRAY").gameObject.SetActive(true);
			}
			else
			{
				objectHiLowBase.transform.FindChild("anim/base/top/INPUT_BUTTON_START").gameObject.SetActive(true);
				objectHiLowBase.transform.FindChild("anim/base/top/INPUT_BUTTON_START_GRAY").gameObject.SetActive(false);
			}
			((TextMesh)objectHiLowBase.transform.FindChild("anim/base/top/text_bet_max").GetComponent(typeof(TextMesh))).text = "最大BET数" + DataCode.BET_MAX.ToString("N0");
			return;
		}
		case STATE_PLAY:
		{
			objectHiLowBase.transform.FindChild("anim/base/top").gameObject.SetActive(false);
			objectHiLowBase.transform.FindChild("anim/base/play").gameObject.SetActive(true);
			objectHiLowBase.transform.FindChild("anim/base/result").gameObject.SetActive(false);
			objectHiLowBase.transform.FindChild("anim/base/end").gameObject.SetActive(false);
			// While a count animation runs, the coin text is left to setStatusBet() and is not
			// overwritten here.
			if (coin_count == 0)
			{
				((TextMesh)objectHiLowBase.transform.FindChild("anim/base/play/text_coin").GetComponent(typeof(TextMesh))).text = string.Empty + bet_coin.ToString("N0");
			}
			((SpriteRenderer)objectHiLowBase.transform.FindChild("anim/base/play/card_top").GetComponent(typeof(SpriteRenderer))).sprite = mainProcessCode.spriteCard[card_top];
			((SpriteRenderer)objectHiLowBase.transform.FindChild("anim/base/play/card_under").GetComponent(typeof(SpriteRenderer))).sprite = mainProcessCode.spriteCardBack;
			return;
		}
		case STATE_RESULT:
		{
			objectHiLowBase.transform.FindChild("anim/base/top").gameObject.SetActive(false);
			objectHiLowBase.transform.FindChild("anim/base/play").gameObject.SetActive(false);
			objectHiLowBase.transform.FindChild("anim/base/result").gameObject.SetActive(true);
			objectHiLowBase.transform.FindChild("anim/base/end").gameObject.SetActive(false);
			if (coin_count == 0)
			{
				((TextMesh)objectHiLowBase.transform.FindChild("anim/base/result/text_coin").GetComponent(typeof(TextMesh))).text = string.Empty + bet_coin.ToString("N0");
			}
			((SpriteRenderer)objectHiLowBase.transform.FindChild("anim/base/result/card_top").GetComponent(typeof(SpriteRenderer))).sprite = mainProcessCode.spriteCard[card_top];
			((SpriteRenderer)objectHiLowBase.transform.FindChild("anim/base/result/card_under").GetComponent(typeof(SpriteRenderer))).sprite = mainProcessCode.spriteCard[card_under];
			// The result buttons are hidden on entry; invoke_SHOW_RESULT_BUTTONS reveals them 1.5
			// seconds later.
			objectHiLowBase.transform.FindChild("anim/base/result/INPUT_BUTTON_END").gameObject.SetActive(false);
			objectHiLowBase.transform.FindChild("anim/base/result/INPUT_BUTTON_NEXT").gameObject.SetActive(false);
			return;
		}
		case STATE_END:
			objectHiLowBase.transform.FindChild("anim/base/top").gameObject.SetActive(false);
			objectHiLowBase.transform.FindChild("anim/base/play").gameObject.SetActive(false);
			objectHiLowBase.transform.FindChild("anim/base/result").gameObject.SetActive(false);
			objectHiLowBase.transform.FindChild("anim/base/end").gameObject.SetActive(true);
			((TextMesh)objectHiLowBase.transform.FindChild("anim/base/end/frame_end/text").GetComponent(typeof(TextMesh))).text = "<color=red><size=90>" + bet_coin.ToString("N0") + "</size></color> GET";
			return;
		}
	}

	/// <summary>
	/// Shows a mid-animation balance, truncated to int, without touching data_coin.
	/// </summary>
	public virtual void setStatusCoin(float num)
	{
		((TextMesh)objectHiLowBase.transform.FindChild("anim/base/frame_coin/text").GetComponent(typeof(TextMesh))).text = string.Empty + ((int)num).ToString("N0");
	}

	/// <summary>
	/// Shows a mid-animation stake on the result panel's coin text.
	/// </summary>
	public virtual void setStatusBet(float num)
	{
		((TextMesh)objectHiLowBase.transform.FindChild("anim/base/result/text_coin").GetComponent(typeof(TextMesh))).text = string.Empty + ((int)num).ToString("N0");
	}

	public virtual void destroy()
	{
		UnityEngine.Object.Destroy(objectHiLowBase);
		objectHiLowBase = null;
		Resources.UnloadAsset(objectHiLowBase);
	}

	/// <summary>
	/// Takes the stake out of the saved balance and deals a new pair of cards.
	/// </summary>
	public virtual void setGame()
	{
		int roll = 0;
		MainProcessCode.data_coin -= bet_coin;
		mainProcessCode.saveData();
		// Both cards are drawn independently from 0..51, so a repeated index is possible; equal
		// ranks give a draw in openGame().
		card_top = UnityEngine.Random.Range(0, 52);
		card_under = UnityEngine.Random.Range(0, 52);
		roll = UnityEngine.Random.Range(0, 100);
		// On 20% of deals the top card is redrawn with rank 6..10 in a random suit: Range(6,11)
		// giving 8 with suit roll 2 gives 2*13+8 = 34, and 34 % 13 = 8.
		if (roll < 20)
		{
			card_top = UnityEngine.Random.Range(6, 11);
			roll = UnityEngine.Random.Range(0, 4);
			card_top = roll * 13 + card_top;
		}
	}

	/// <summary>
	/// Compares ranks, sets result, and starts the stake animation; setStatus() runs first, while
	/// coin_count is still 0, so the old stake is shown before the count begins.
	/// </summary>
	public virtual void openGame(int _choice)
	{
		int topRank = 0;
		int underRank = 0;
		choice = _choice;
		topRank = ((card_top % 13 != 0) ? (card_top % 13) : 13);
		underRank = ((card_under % 13 != 0) ? (card_under % 13) : 13);
		// Equal ranks are a draw whichever way the player guessed; the stake and coin_count are
		// left unchanged.
		if (topRank == underRank)
		{
			result = RESULT_DRAW;
		}
		else if (choice == CHOICE_HI)
		{
			if (underRank > topRank)
			{
				result = RESULT_WIN;
			}
			else
			{
				result = RESULT_LOSE;
			}
		}
		else if (choice == CHOICE_LOW)
		{
			if (underRank > topRank)
			{
				result = RESULT_LOSE;
			}
			else
			{
				result = RESULT_WIN;
			}
		}
		setStatus();
		// On a win the displayed stake counts from bet up to 2*bet; for example 200 goes up by
		// about 3.33 per frame.
		if (result == RESULT_WIN)
		{
			coin_count = COIN_WARIWARI;
			coin_count_add = bet_coin / (float)COIN_WARIWARI;
			coin_count_base = bet_coin;
			bet_coin *= 2;
		}
		else if (result == RESULT_LOSE)
		{
			coin_count = COIN_WARIWARI;
			coin_count_add = -bet_coin / (float)COIN_WARIWARI;
			coin_count_base = bet_coin;
			bet_coin = 0;
		}
		else if (result == RESULT_DRAW)
		{
		}
	}

	/// <summary>
	/// Deals fresh cards for the next round without touching the stake, using the same 20% top-card
	/// rule as setGame().
	/// </summary>
	public virtual void nextGame(int _result)
	{
		int roll = 0;
		card_top = UnityEngine.Random.Range(0, 52);
		card_under = UnityEngine.Random.Range(0, 52);
		roll = UnityEngine.Random.Range(0, 100);
		if (roll < 20)
		{
			card_top = UnityEngine.Random.Range(6, 11);
			roll = UnityEngine.Random.Range(0, 4);
			card_top = roll * 13 + card_top;
		}
	}

	/// <summary>
	/// Handles one frame: an active count animation is advanced, otherwise the inputs for the
	/// current state are checked.
	/// </summary>
	public virtual void process()
	{
		bool pressed = true;
		int remain = 0;
		int total = 0;
		// pressed is always true, so each check below reads "was this input triggered".
		// While the how-to popup is open, only its close input is handled; every other state is
		// frozen.
		if (popupHowto)
		{
			if (pressed == mainProcessCode.checkInput(InputCode.INPUT_BUTTON_CLOSE))
			{
				popupHowto = false;
				mainProcessCode.setAnimation((Animation)objectHiLowBase.transform.FindChild("popupHowto/anim").GetComponent(typeof(Animation)), "popup_out");
			}
			return;
		}
		switch (state)
		{
		default:
			return;
		case STATE_NULL:
			return;
		case STATE_TOP:
			// After START, the balance counts down by the bet; on the last frame setGame() deducts
			// it for real and play begins.
			if (coin_count != 0)
			{
				coin_count--;
				coin_count_base += coin_count_add;
				if (coin_count <= 0)
				{
					coin_count = 0;
					state = STATE_PLAY;
					setGame();
					setStatus();
					mainProcessCode.hideRectangle();
				}
				else
				{
					setStatusCoin(coin_count_base);
				}
				break;
			}
			// Leaving from the top screen preloads the next interstitial once, guarded by
			// interstitial_load.
			if (pressed == mainProcessCode.checkInput(InputCode.INPUT_BUTTON_BACK))
			{
				SoundCode.playSE(SoundCode.SE_ID0, true);
				mainProcessCode.hideRectangle();
				if (!MainProcessCode.interstitial_load)
				{
					GameObject.Find("AdMobInterstitialCode").SendMessage("DestroyInterstitial");
					GameObject.Find("AdMobInterstitialCode").SendMessage("LoadInterstitial");
					MainProcessCode.interstitial_load = true;
				}
				mainProcessCode.setChangeState(MainProcessCode.STATE_MENU, 0);
			}
			if (pressed == mainProcessCode.checkInput(InputCode.INPUT_BUTTON_RESET))
			{
				SoundCode.playSE(SoundCode.SE_ID0, true);
				bet_coin = 0;
				setStatus();
			}
			// A bet step is accepted only if the balance still covers the new total and it stays
			// within BET_MAX; with data_coin 550 and bet 500, adding 100 gives remain -50 and is
			// rejected.
			if (pressed == mainProcessCode.checkInput(InputCode.INPUT_BUTTON_BET100))
			{
				SoundCode.playSE(SoundCode.SE_ID0, true);
				remain = bet_coin + 100;
				remain = MainProcessCode.data_coin - remain;
				total = bet_coin + 100;
				if (remain >= 0 && total <= DataCode.BET_MAX)
				{
					bet_coin += 100;
					setStatus();
				}
			}
			if (pressed == mainProcessCode.checkInput(InputCode.INPUT_BUTTON_BET500))
			{
				SoundCode.playSE(SoundCode.SE_ID0, true);
				remain = bet_coin + 500;
				remain = MainProcessCode.data_coin - remain;
				total = bet_coin + 500;
				if (remain >= 0 && total <= DataCode.BET_MAX)
				{
					bet_coin += 500;
					setStatus();
				}
			}
			if (pressed == mainProcessCode.checkInput(InputCode.INPUT_BUTTON_BET1000))
			{
				SoundCode.playSE(SoundCode.SE_ID0, true);
				remain = bet_coin + 1000;
				remain = MainProcessCode.data_coin - remain;
				total = bet_coin + 1000;
				if (remain >= 0 && total <= DataCode.BET_MAX)
				{
					bet_coin += 1000;
					setStatus();
				}
			}
			// START with a zero bet only plays the sound; otherwise the count runs from data_coin
			// down by bet_coin over 60 frames.
			if (pressed == mainProcessCode.checkInput(InputCode.INPUT_BUTTON_START))
			{
				SoundCode.playSE(SoundCode.SE_ID0, true);
				if (bet_coin != 0)
				{
					coin_count = COIN_WARIWARI;
					coin_count_add = -bet_coin / (float)COIN_WARIWARI;
					coin_count_base = MainProcessCode.data_coin;
				}
			}
			if (pressed == mainProcessCode.checkInput(InputCode.INPUT_BUTTON_HOWTO))
			{
				popupHowto = true;
				mainProcessCode.setAnimation((Animation)objectHiLowBase.transform.FindChild("popupHowto/anim").GetComponent(typeof(Animation)), "popup_in");
			}
			break;
		case STATE_PLAY:
			// Choosing HI or LOW moves to RESULT before openGame(), so the setStatus() inside
			// openGame() draws the result panel.
			if (pressed == mainProcessCode.checkInput(InputCode.INPUT_BUTTON_HI))
			{
				SoundCode.playSE(SoundCode.SE_ID0, true);
				state = STATE_RESULT;
				openGame(CHOICE_HI);
				playWinOrLose(result);
				Invoke("invoke_SHOW_RESULT_BUTTONS", 1.5f);
			}
			if (pressed == mainProcessCode.checkInput(InputCode.INPUT_BUTTON_LOW))
			{
				SoundCode.playSE(SoundCode.SE_ID0, true);
				state = STATE_RESULT;
				openGame(CHOICE_LOW);
				playWinOrLose(result);
				Invoke("invoke_SHOW_RESULT_BUTTONS", 1.5f);
			}
			if (pressed == mainProcessCode.checkInput(InputCode.INPUT_BUTTON_HOWTO))
			{
				popupHowto = true;
				mainProcessCode.setAnimation((Animation)objectHiLowBase.transform.FindChild("popupHowto/anim").GetComponent(typeof(Animation)), "popup_in");
			}
			break;
		case STATE_RESULT:
			// Counts the stake toward its new value; when the count finishes, setStatus() writes
			// the final bet_coin.
			if (coin_count != 0)
			{
				coin_count--;
				coin_count_base += coin_count_add;
				if (coin_count <= 0)
				{
					coin_count = 0;
					setStatus();
				}
				else
				{
					setStatusBet(coin_count_base);
				}
				break;
			}
			if (pressed == mainProcessCode.checkInput(InputCode.INPUT_BUTTON_NEXT))
			{
				SoundCode.playSE(SoundCode.SE_ID0, true);
				// A win or draw keeps the current stake and deals again in PLAY; a loss returns to
				// TOP with an empty bet.
				if (result == RESULT_DRAW)
				{
					state = STATE_PLAY;
					nextGame(RESULT_DRAW);
					setStatus();
				}
				else if (result == RESULT_WIN)
				{
					state = STATE_PLAY;
					nextGame(RESULT_WIN);
					setStatus();
				}
				else if (result == RESULT_LOSE)
				{
					state = STATE_TOP;
					bet_coin = 0;
					setStatus();
					mainProcessCode.initRectangle();
					mainProcessCode.showRectangle(MainProcessCode.RECTANGLE_TYPE_COUNT_TRAP, DataCode.TRAP_TIME2, 2, false);
				}
			}
			// Ending starts a count of the shown balance up by the stake; the stake is credited
			// when that count finishes.
			if (pressed == mainProcessCode.checkInput(InputCode.INPUT_BUTTON_END))
			{
				SoundCode.playSE(SoundCode.SE_ID0, true);
				state = STATE_END;
				setStatus();
				coin_count = COIN_WARIWARI;
				coin_count_add = bet_coin / (float)COIN_WARIWARI;
				coin_count_base = MainProcessCode.data_coin;
				mainProcessCode.initRectangle();
				mainProcessCode.showRectangle(MainProcessCode.RECTANGLE_TYPE_COUNT_TRAP, DataCode.TRAP_TIME3, 3, false);
			}
			if (pressed == mainProcessCode.checkInput(InputCode.INPUT_BUTTON_HOWTO))
			{
				popupHowto = true;
				mainProcessCode.setAnimation((Animation)objectHiLowBase.transform.FindChild("popupHowto/anim").GetComponent(typeof(Animation)), "popup_in");
			}
			break;
		case STATE_END:
			// OK is only accepted once the payout count has finished.
			if (coin_count == 0)
			{
				if (pressed == mainProcessCode.checkInput(InputCode.INPUT_BUTTON_OK))
				{
					SoundCode.playSE(SoundCode.SE_ID0, true);
					mainProcessCode.hideRectangle();
					if (!MainProcessCode.interstitial_load)
					{
						GameObject.Find("AdMobInterstitialCode").SendMessage("DestroyInterstitial");
						GameObject.Find("AdMobInterstitialCode").SendMessage("LoadInterstitial");
						MainProcessCode.interstitial_load = true;
					}
					mainProcessCode.setChangeState(MainProcessCode.STATE_MENU, 0);
				}
				break;
			}
			coin_count--;
			coin_count_base += coin_count_add;
			if (coin_count <= 0)
			{
				coin_count = 0;
				// The stake is added and the balance capped at 9999999 before saving; setStatus()
				// then shows the stored total.
				MainProcessCode.data_coin += bet_coin;
				if (MainProcessCode.data_coin > 9999999)
				{
					MainProcessCode.data_coin = 9999999;
				}
				mainProcessCode.saveData();
				setStatus();
			}
			else
			{
				setStatusCoin(coin_count_base);
			}
			break;
		}
	}

	/// <summary>
	/// Plays the sound and animation that match result; a draw has an animation but no sound.
	/// </summary>
	public virtual void playWinOrLose(int _result)
	{
		if (result == RESULT_WIN)
		{
			SoundCode.playSE(5, true);
			mainProcessCode.setAnimation((Animation)objectHiLowBase.transform.FindChild("anim/base/result/win/anim").GetComponent(typeof(Animation)), "win");
		}
		else if (result == RESULT_LOSE)
		{
			SoundCode.playSE(6, true);
			mainProcessCode.setAnimation((Animation)objectHiLowBase.transform.FindChild("anim/base/result/lose/anim").GetComponent(typeof(Animation)), "lose");
		}
		else if (result == RESULT_DRAW)
		{
			mainProcessCode.setAnimation((Animation)objectHiLowBase.transform.FindChild("anim/base/result/draw/anim").GetComponent(typeof(Animation)), "draw");
		}
	}

	/// <summary>
	/// Called by name through Invoke 1.5 seconds after a guess, so the END and NEXT buttons appear
	/// only once the result has been shown.
	/// </summary>
	public virtual void invoke_SHOW_RESULT_BUTTONS()
	{
		objectHiLowBase.transform.FindChild("anim/base/result/INPUT_BUTTON_END").gameObject.SetActive(true);
		objectHiLowBase.transform.FindChild("anim/base/result/INPUT_BUTTON_NEXT").gameObject.SetActive(true);
	}
}
