/*
 * Tests the result screen after a gacha spin. NEXT moves to result step 1, which shows an OK
 * button and a medium rectangle. OK then returns to the gacha, or to the menu when coins are under
 * a hundred. SHARE passes the item's text and image name to the share plugin.
 */
using UnityEngine;
using Xunit;

public class ResultTests {
	[Fact]
	public void nextShowsTheAdStepAndOkGoesBackToTheGachaOrUnderHundredCoinsToTheMenu () {
		Game.menu ();
		GachaTests.spin ();
		Game.tap ("INPUT_BUTTON_NEXT");
		Assert.Equal (1, ResultCode.state);
		Assert.True (Game.find (ResultCode.objectResultBase, "anim/base/INPUT_BUTTON_OK").activeSelf);
		Assert.Contains ("AdMobMediumRectangleCode.ShowMediumRectangle 0", Host.log);
		Game.tap ("INPUT_BUTTON_OK");
		Assert.Equal (MainProcessCode.STATE_GACHA, MainProcessCode.main_state);

		Game.tap ("INPUT_BUTTON_GACHA");
		Game.tap ("INPUT_BUTTON_CAPSULE");
		// With 99 coins, OK leads to the menu instead of the gacha.
		MainProcessCode.data_coin = 99;
		MainProcessCode.trap_counts[1] = 9;
		Game.tap ("INPUT_BUTTON_NEXT");
		Game.tap ("INPUT_BUTTON_OK");
		Assert.Equal (MainProcessCode.STATE_MENU, MainProcessCode.main_state);
	}

	[Fact]
	public void shareSendsTheItemsTextAndImageName () {
		Game.menu ();
		GachaTests.spin ();
		int item = MainProcessCode.item_get;
		Game.tap ("INPUT_BUTTON_SHARE");
		// The expected text puts the item's title in place of <title> in TWITTER_MESSAGE0. The
		// image name maps the item's IMG1 value through CHANGE_IMAGE_NAME_TO_ID and adds "-1.png".
		Assert.Contains ("Sap2Tcp2Share.setText " + DataCode.TWITTER_MESSAGE0.Replace ("<title>", DataCode.getItemData_TITLE (item)), Host.log);
		Assert.Contains ("Sap2Tcp2Share.setName " + DataCode.CHANGE_IMAGE_NAME_TO_ID[DataCode.getItemData_IMG1 (item)] + "-1.png", Host.log);
		Assert.Contains ("Sap2Tcp2Share.share", Host.log);
	}
}
