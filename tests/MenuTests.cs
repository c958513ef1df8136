/*
 * Tests the menu's rules. The login bonus is paid once a day and coins are capped at 9,999,999.
 * The sound switch is saved. The survey pays QA_COIN only after its last answer. Under 100 coins
 * the gacha button gives a popup. The review button and the review dialog's yes both open the
 * review page. The hundredth tap on empty space sends the retention and saves it.
 */
using UnityEngine;
using Xunit;

public class MenuTests {
	[Fact]
	public void theLoginBonusComesOnceADayAndCoinsStopAtTheCap () {
		Game.menu ();
		int coins = MainProcessCode.data_coin;
		// A restart on the same file pays no bonus, and the login popup's animation is never
		// played, so it reads null.
		Game.start (restart: true);
		Assert.Equal (coins, MainProcessCode.data_coin);
		Assert.Null (Game.played (MenuCode.objectMenuBase, "popupLoginBonus/anim"));

		// beforeAwake changes the saved coins and date before the scene runs, so a bonus is due.
		// 9,999,950 plus the bonus passes the cap and is cut to 9,999,999.
		Game.start (restart: true, beforeAwake: () => {
			PlayerPrefs.SetInt ("data_coin", 9999950);
			PlayerPrefs.SetString ("data_today", "yesterday");
		});
		Assert.Equal (9999999, MainProcessCode.data_coin);
		Assert.Equal ("9,999,999", Game.text (MenuCode.objectMenuBase, "anim/base/frame_coin/text"));
		Assert.True (MenuCode.popupLoginBonus);
	}

	[Fact]
	public void soundOffAndOnAreSaved () {
		Game.menu ();
		// The sound-on button turns the sound off: the volume goes to 0 and is saved, and the
		// button swaps for the sound-off one.
		Game.tap ("INPUT_BUTTON_SOUND_ON");
		Assert.Equal (0, MainProcessCode.data_volume);
		Assert.Equal (0, SoundCode.objectSoundBGM.GetComponent<AudioSource> ().volume);
		Assert.Contains ("data_volume\t0", Game.saved ());
		Assert.True (Game.find (MenuCode.objectMenuBase, "anim/base/INPUT_BUTTON_SOUND_OFF").activeSelf);
		Assert.False (Game.find (MenuCode.objectMenuBase, "anim/base/INPUT_BUTTON_SOUND_ON").activeSelf);

		Game.tap ("INPUT_BUTTON_SOUND_OFF");
		Assert.Equal (1, MainProcessCode.data_volume);
		Assert.Equal (1, SoundCode.objectSoundSE3.GetComponent<AudioSource> ().volume);
		Assert.Contains ("data_volume\t1", Game.saved ());
	}

	[Fact]
	public void theSurveyPaysItsCoinsAfterTheLastAnswer () {
		Game.menu ();
		MainProcessCode.trap_counts[4] = 99;
		int coins = MainProcessCode.data_coin;
		Game.tap ("INPUT_BUTTON_ANDROID_QA");
		Assert.True (MenuCode.popupQA);
		// Each question shows its count out of QA_USE_MAX. Odd questions are answered yes and even
		// ones no. The answer popup shows the matching text and offers END only on the last
		// question, and no coins are paid before END.
		for (int i = 1; i <= DataCode.QA_USE_MAX; i++) {
			Assert.Equal (i + "/" + DataCode.QA_USE_MAX, Game.text (MenuCode.objectMenuBase, "popupQA/anim/base/text_count"));
			Assert.Contains (Game.text (MenuCode.objectMenuBase, "popupQA/anim/base/text_yes"), DataCode.qa_yes);
			Game.tap (i % 2 == 0 ? "INPUT_BUTTON_NO" : "INPUT_BUTTON_YES");
			Assert.True (MenuCode.popupQANext);
			Assert.Equal (i % 2 == 0 ? DataCode.DATA_QA_NO : DataCode.DATA_QA_YES, Game.text (MenuCode.objectMenuBase, "popupQANext/anim/base/text"));
			Assert.Equal (i == DataCode.QA_USE_MAX, Game.find (MenuCode.objectMenuBase, "popupQANext/anim/base/INPUT_BUTTON_END").activeSelf);
			Assert.Equal (coins, MainProcessCode.data_coin);
			if (i < DataCode.QA_USE_MAX) Game.tap ("INPUT_BUTTON_NEXT");
		}
		Game.tap ("INPUT_BUTTON_END");
		Assert.Equal (coins + DataCode.QA_COIN, MainProcessCode.data_coin);
		Assert.True (MenuCode.popupCoinGet);
		Assert.Equal ("popup_in", Game.played (MenuCode.objectMenuBase, "popupCoinGet/anim"));
		Game.tap ("INPUT_BUTTON_OK");
		Assert.False (MenuCode.popupCoinGet);
	}

	[Fact]
	public void underHundredCoinsTheGachaButtonOpensTheNoCoinPopup () {
		Game.menu ();
		// 99 coins keep the menu open with the no-coin popup, while exactly 100 is enough to enter
		// the gacha.
		MainProcessCode.data_coin = 99;
		Game.tap ("INPUT_BUTTON_GACHA");
		Assert.Equal (MainProcessCode.STATE_MENU, MainProcessCode.main_state);
		Assert.True (MenuCode.popupCoinNo);
		Game.tap ("INPUT_BUTTON_OK");
		Assert.Equal ("popup_out", Game.played (MenuCode.objectMenuBase, "popupCoinNo/anim"));
		MainProcessCode.data_coin = 100;
		Game.tap ("INPUT_BUTTON_GACHA");
		Assert.Equal (MainProcessCode.STATE_GACHA, MainProcessCode.main_state);
	}

	[Fact]
	public void theReviewDialogsYesAndTheReviewButtonOpenTheReviewPage () {
		Game.menu ();
		Game.tap ("INPUT_BUTTON_REVIEW");
		Assert.Contains ("OpenURL " + DataCode.ANDROID_REVIEW_URL, Host.log);

		// A new file, then a restart, brings up the review dialog. The log is cleared so that the
		// OpenURL found comes from YES.
		Game.start ();
		Game.start (restart: true);
		Host.log.Clear ();
		Game.tap ("INPUT_BUTTON_YES");
		Assert.False (MainProcessCode.objectReviewBase.activeSelf);
		Assert.Contains ("OpenURL " + DataCode.ANDROID_REVIEW_URL, Host.log);
		Assert.Equal (1, MainProcessCode.data_is_review);
		Assert.Contains ("data_is_review\t1", Game.saved ());
	}

	[Fact]
	public void theHundredthTapOnEmptySpaceSendsTheRetentionAndSaves () {
		Game.menu ();
		// Each tap on no button counts in menu_count. Only the 100th sets data_retention to 1,
		// logs the analytics event and saves.
		for (int i = 0; i < 99; i++) Scene.tap (null);
		Assert.Equal (99, MenuCode.menu_count);
		Assert.Equal (0, MainProcessCode.data_retention);
		Scene.tap (null);
		Assert.Equal (1, MainProcessCode.data_retention);
		Assert.Contains ("FirebaseAnalyticsCode.AnalyticsSend リテンション,リテンション,1", Host.log);
		Assert.Contains ("data_retention\t1", Game.saved ());
	}
}
