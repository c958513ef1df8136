/*
 * Drives the gacha screen from the menu. The first tap on the gacha button opens it with the
 * capsule hidden. The second spins: it takes 100 coins, marks the drawn item as owned and new,
 * saves it, and shows it in a coloured capsule. A tap on the capsule leads to that item's result
 * screen, and BACK returns to the menu.
 */
using UnityEngine;
using Xunit;

public class GachaTests {
	// From the menu: the spin, then the capsule to the result screen.
	public static void spin () {
		Game.tap ("INPUT_BUTTON_GACHA");
		Game.tap ("INPUT_BUTTON_GACHA");
		Game.tap ("INPUT_BUTTON_CAPSULE");
	}

	[Fact]
	public void aSpinCostsHundredCoinsAndItsCapsuleOpensTheItemsResult () {
		Game.menu ();
		int coins = MainProcessCode.data_coin;
		Game.tap ("INPUT_BUTTON_GACHA");
		Assert.Equal (MainProcessCode.STATE_GACHA, MainProcessCode.main_state);
		Assert.False (Game.find (GachaCode.objectGachaBase, "anim/base/INPUT_BUTTON_CAPSULE").activeSelf);

		MainProcessCode.transaction_result = 1;
		Game.tap ("INPUT_BUTTON_GACHA");
		int item = MainProcessCode.item_get;
		Assert.Equal (coins - 100, MainProcessCode.data_coin);
		Assert.Equal (1, MainProcessCode.data_items[item]);
		Assert.Equal (1, MainProcessCode.data_looks[item]);
		Assert.Contains ("data_items[" + item + "]\t1", Game.saved ());
		// After the spin the capsule shows a colour sprite and the gacha button is hidden, so it
		// cannot be spun again.
		Assert.StartsWith ("spriteCapsuleColors[", Game.sprite (GachaCode.objectGachaBase, "anim/base/INPUT_BUTTON_CAPSULE"));
		Assert.False (Game.find (GachaCode.objectGachaBase, "anim/base/INPUT_BUTTON_GACHA").activeSelf);
		// The completion text expected is one owned item out of 60: 1/60*100 = 1.67, formatted
		// with one decimal as "1.7%".
		Assert.Equal ((1 / 60f * 100).ToString ("f1") + "%", Game.text (GachaCode.objectGachaBase, "anim/base/frame_complete/text"));

		Game.tap ("INPUT_BUTTON_CAPSULE");
		Assert.Equal (MainProcessCode.STATE_RESULT, MainProcessCode.main_state);
		Assert.Equal (0, MainProcessCode.transaction_result);
		Assert.Equal (DataCode.getItemData_TITLE (item), Game.text (ResultCode.objectResultBase, "anim/base/frame_item/text"));
		Assert.Equal ("spriteItem1[" + DataCode.getItemData_IMG1 (item) + "]", Game.sprite (ResultCode.objectResultBase, "anim/base/item1"));
	}

	[Fact]
	public void backLeavesTheGachaForTheMenu () {
		Game.menu ();
		Game.tap ("INPUT_BUTTON_GACHA");
		Game.tap ("INPUT_BUTTON_BACK");
		Assert.Equal (MainProcessCode.STATE_MENU, MainProcessCode.main_state);
	}
}
