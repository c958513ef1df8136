/*
 * Checks the collection screen, opened from the menu. Items 21 and 22 are set as owned and 21 as
 * looked-at, and the page counter, cell thumbnails and new marks on page 1 are compared with that
 * data. A tap on a cell opens its item on the result screen, which clears the look flag, and NEXT
 * returns to the same page. The second test checks that paging stops at the first and last of
 * three pages.
 */
using UnityEngine;
using Xunit;

public class CollectionTests {
	const string CELLS = "anim/base/INPUT_BUTTON_CELL_";

	[Fact]
	public void aPageShowsOwnedUnownedAndNewItemsAndACellOpensItsItem () {
		Game.menu ();
		MainProcessCode.data_items[21] = 1;
		MainProcessCode.data_looks[21] = 1;
		MainProcessCode.data_items[22] = 1;
		Game.tap ("INPUT_BUTTON_LIB");
		Game.tap ("INPUT_BUTTON_RIGHT");
		GameObject lib = LibCode.objectLibBase;
		Assert.Equal ("2/3", Game.text (lib, "anim/base/frame_page/text"));
		// Cell 0's item is not owned, so it shows the off thumbnail. Cells 1 and 2 show items 21
		// and 22. Only 21 has its look flag set, so only cell 1 shows the new mark.
		Assert.Equal ("spriteTumbernail_off", Game.sprite (lib, CELLS + "0"));
		Assert.Equal ("spriteThumbernails[" + DataCode.getItemData_IMG1 (21) + "]", Game.sprite (lib, CELLS + "1"));
		Assert.Equal ("spriteThumbernails[" + DataCode.getItemData_IMG1 (22) + "]", Game.sprite (lib, CELLS + "2"));
		Assert.True (Game.find (lib, CELLS + "1/new").activeSelf);
		Assert.False (Game.find (lib, CELLS + "2/new").activeSelf);
		Assert.False (Game.find (lib, CELLS + "0/new").activeSelf);

		// Opening item 21 sets its look flag to 0. Back on the list, still on page 1, its new mark
		// is therefore off.
		Game.tap ("INPUT_BUTTON_CELL_1");
		Assert.Equal (MainProcessCode.STATE_RESULT, MainProcessCode.main_state);
		Assert.Equal (21, MainProcessCode.item_get);
		Assert.Equal (0, MainProcessCode.data_looks[21]);
		Assert.Equal (DataCode.getItemData_TITLE (21), Game.text (ResultCode.objectResultBase, "anim/base/frame_item/text"));

		Game.tap ("INPUT_BUTTON_NEXT");
		Assert.Equal (MainProcessCode.STATE_LIB, MainProcessCode.main_state);
		Assert.Equal (1, LibCode.page);
		Assert.False (Game.find (LibCode.objectLibBase, CELLS + "1/new").activeSelf);

		Game.tap ("INPUT_BUTTON_BACK");
		Assert.Equal (MainProcessCode.STATE_MENU, MainProcessCode.main_state);
	}

	[Fact]
	public void leftAndRightStopAtTheFirstAndLastPage () {
		Game.menu ();
		Game.tap ("INPUT_BUTTON_LIB");
		// LEFT on page 0 keeps page 0. Three taps on RIGHT from 0 stop at page 2, shown as "3/3".
		Game.tap ("INPUT_BUTTON_LEFT");
		Assert.Equal (0, LibCode.page);
		Game.tap ("INPUT_BUTTON_RIGHT");
		Game.tap ("INPUT_BUTTON_RIGHT");
		Game.tap ("INPUT_BUTTON_RIGHT");
		Assert.Equal (2, LibCode.page);
		Assert.Equal ("3/3", Game.text (LibCode.objectLibBase, "anim/base/frame_page/text"));
	}
}
