/*
 * Plays the Hi-Low card game. It is entered by a direct state change with a chosen coin count.
 * Bets are built from buttons and capped by the coins and by BET_MAX. After START the test
 * overwrites both cards, so a round can be won, lost or drawn on purpose. The tests check the
 * coins and the saved file, the stake carried between rounds, the interstitial counter, and the
 * how-to popup blocking bets.
 */
using UnityEngine;
using Xunit;

public class HiLowTests {
	// MenuCode.init hides the menu's Hi-Low button, so the screen is entered as the code can.
	static void enter (int coins) {
		Game.menu ();
		MainProcessCode.data_coin = coins;
		Game.main.setChangeState (MainProcessCode.STATE_HILOW, 0);
		Scene.run (1);
		Assert.Equal (MainProcessCode.STATE_HILOW, MainProcessCode.main_state);
	}

	// Bets, starts, and deals the two cards (0 to 51, rank = index % 13, 0 being 13).
	static void play (int bet, int top, int under, string choice) {
		// The stake is built from BET100 taps only: for example, 300 gives three taps.
		for (int i = 0; i < bet / 100; i++) Game.tap ("INPUT_BUTTON_BET100");
		Game.tap ("INPUT_BUTTON_START");
		Assert.Equal (HiLowCode.STATE_PLAY, HiLowCode.state);
		HiLowCode.card_top = top;
		HiLowCode.card_under = under;
		Game.tap (choice);
		Scene.run (1);
	}

	[Fact]
	public void aBetIsRefusedPastTheCoinsOrBetMax () {
		enter (1200);
		Game.tap ("INPUT_BUTTON_BET500");
		// With 1,200 coins, 500 is taken. Adding 1,000 would make 1,500, so it is refused and the
		// stake stays 500.
		Game.tap ("INPUT_BUTTON_BET1000");
		Assert.Equal (500, HiLowCode.bet_coin);
		Game.tap ("INPUT_BUTTON_BET500");
		// A second 500 makes 1,000, which the text shows to be BET_MAX. The 100 after it is
		// refused.
		Game.tap ("INPUT_BUTTON_BET100");
		Assert.Equal (DataCode.BET_MAX, HiLowCode.bet_coin);
		Assert.Equal ("1,000", Game.text (HiLowCode.objectHiLowBase, "anim/base/top/frame_bet/text"));

		Game.tap ("INPUT_BUTTON_RESET");
		Assert.Equal (0, HiLowCode.bet_coin);
		Assert.False (Game.find (HiLowCode.objectHiLowBase, "anim/base/top/INPUT_BUTTON_START").activeSelf);
		MainProcessCode.data_coin = 400;
		// With only 400 coins a 500 bet is refused, while 100 is taken.
		Game.tap ("INPUT_BUTTON_BET500");
		Assert.Equal (0, HiLowCode.bet_coin);
		Game.tap ("INPUT_BUTTON_BET100");
		Assert.Equal (100, HiLowCode.bet_coin);
	}

	[Fact]
	public void aWonRoundDoublesTheStakeAndEndCashesItOut () {
		enter (1000);
		// Top 1 is rank 1 and under 5 is rank 5, so HI wins. The coins read 1000 - 300 = 700 and
		// are already saved, and the 300 stake doubles to 600.
		play (300, 1, 5, "INPUT_BUTTON_HI");
		Assert.Equal (700, MainProcessCode.data_coin);
		Assert.Contains ("data_coin\t700", Game.saved ());
		Assert.Equal (HiLowCode.RESULT_WIN, HiLowCode.result);
		Assert.Equal (600, HiLowCode.bet_coin);
		Assert.Equal ("win", Game.played (HiLowCode.objectHiLowBase, "anim/base/result/win/anim"));

		// END pays out the 600 stake: 700 + 600 = 1300, and that is saved.
		Game.tap ("INPUT_BUTTON_END");
		Scene.run (1);
		Assert.Equal (HiLowCode.STATE_END, HiLowCode.state);
		Assert.Equal (1300, MainProcessCode.data_coin);
		Assert.Contains ("data_coin\t1300", Game.saved ());
		Game.tap ("INPUT_BUTTON_OK");
		Assert.Equal (MainProcessCode.STATE_MENU, MainProcessCode.main_state);
	}

	[Fact]
	public void aLostRoundTakesTheStakeAndADrawKeepsIt () {
		enter (1000);
		// Under 14 is 14 % 13 = 1, rank 1, below top rank 5, so HI loses. The stake goes to 0 and
		// the coins end at 800.
		play (200, 5, 14, "INPUT_BUTTON_HI");
		Assert.Equal (HiLowCode.RESULT_LOSE, HiLowCode.result);
		Assert.Equal (0, HiLowCode.bet_coin);
		Game.tap ("INPUT_BUTTON_NEXT");
		Assert.Equal (HiLowCode.STATE_TOP, HiLowCode.state);
		Assert.Equal (800, MainProcessCode.data_coin);

		// Both cards are rank 13 (13 % 13 = 0 and 0 count as 13), so the round is a draw. NEXT
		// then returns straight to play with the 100 stake kept, and no new bet is placed.
		play (100, 13, 0, "INPUT_BUTTON_LOW");
		Assert.Equal (HiLowCode.RESULT_DRAW, HiLowCode.result);
		Assert.Equal (100, HiLowCode.bet_coin);
		Game.tap ("INPUT_BUTTON_NEXT");
		Assert.Equal (HiLowCode.STATE_PLAY, HiLowCode.state);
		Assert.Equal (100, HiLowCode.bet_coin);

		// The kept stake plays again: under rank 1 is below top rank 5, so LOW wins.
		HiLowCode.card_top = 5;
		HiLowCode.card_under = 1;
		Game.tap ("INPUT_BUTTON_LOW");
		Assert.Equal (HiLowCode.RESULT_WIN, HiLowCode.result);
	}

	[Fact]
	public void anInterstitialShowsEveryInterstitialCount1Entries () {
		enter (1000);
		// Together with the entry in enter, the loop enters the screen INTERSTITIAL_COUNT1 times
		// in all. Exactly one interstitial is expected in the log.
		for (int i = 1; i < DataCode.INTERSTITIAL_COUNT1; i++) {
			Game.tap ("INPUT_BUTTON_BACK");
			Game.main.setChangeState (MainProcessCode.STATE_HILOW, 0);
			Scene.run (1);
		}
		Assert.Single (Host.log.FindAll (line => line == "AdMobInterstitialCode.ShowInterstitial"));
		Assert.Equal (DataCode.INTERSTITIAL_COUNT1, MainProcessCode.interstitial_counts[1]);
	}

	[Fact]
	public void theHowToPopupHoldsTheGameUntilClosed () {
		enter (1000);
		Game.tap ("INPUT_BUTTON_HOWTO");
		Assert.Equal ("popup_in", Game.played (HiLowCode.objectHiLowBase, "popupHowto/anim"));
		// While the how-to popup is open, the bet button leaves the stake at 0.
		Game.tap ("INPUT_BUTTON_BET100");
		Assert.Equal (0, HiLowCode.bet_coin);
		Game.tap ("INPUT_BUTTON_CLOSE");
		Game.tap ("INPUT_BUTTON_BET100");
		Assert.Equal (100, HiLowCode.bet_coin);
	}
}
