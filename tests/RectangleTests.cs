/*
 * Tests the counted trap medium rectangle. show() clears the host log, asks the main object for a
 * trap-type rectangle and runs the scene for 1.5 seconds. The tests then read the rectangle type,
 * the trap overlay, the log and the counter in trap_counts[1], which decides on which show the
 * trap appears.
 */
using UnityEngine;
using Xunit;

public class RectangleTests {
	/// <summary>
	/// Clearing the log first means the later Contains checks see only lines written by this show.
	/// </summary>
	static void show () {
		Host.log.Clear ();
		Game.main.showRectangle (MainProcessCode.RECTANGLE_TYPE_COUNT_TRAP, 1, 1, false);
		Scene.run (1.5f);
	}

	[Fact]
	public void theCountedTrapShowsOnItsCountAndHoldsTheScreenUntilAdClose () {
		Game.menu ();
		// With the count at 2, the first show stays normal with rectangle 0, and the second
		// becomes the trap with rectangle 1. After the trap, the count is back at
		// DataCode.TRAP_COUNT1.
		MainProcessCode.trap_counts[1] = 2;
		show ();
		Assert.Equal (MainProcessCode.RECTANGLE_TYPE_NORMAL, MainProcessCode.rectangle_type);
		Assert.False (MainProcessCode.objectRectangleTrapBase.activeSelf);
		Assert.Contains ("AdMobMediumRectangleCode.ShowMediumRectangle 0", Host.log);

		show ();
		Assert.Equal (MainProcessCode.RECTANGLE_TYPE_TRAP, MainProcessCode.rectangle_type);
		Assert.True (MainProcessCode.objectRectangleTrapBase.activeSelf);
		Assert.Contains ("AdMobMediumRectangleCode.ShowMediumRectangle 1", Host.log);
		Assert.Equal (DataCode.TRAP_COUNT1, MainProcessCode.trap_counts[1]);
		Assert.Contains ("prefabRectangleTrapBase(Clone)", Scene.screen ());
		// While the trap overlay is up, the sound tap leaves data_volume at 1, so the overlay
		// holds the screen's input.
		Game.tap ("INPUT_BUTTON_SOUND_ON");
		Assert.Equal (1, MainProcessCode.data_volume);

		Game.tap ("INPUT_BUTTON_AD_CLOSE");
		Assert.False (MainProcessCode.objectRectangleTrapBase.activeSelf);
		Assert.Equal (MainProcessCode.RECTANGLE_TYPE_NORMAL, MainProcessCode.rectangle_type);
		Assert.Contains ("AdMobBannerCode.ShowBanner", Host.log);
		Assert.DoesNotContain ("prefabRectangleTrapBase(Clone)", Scene.screen ());
		// After the ad is closed, the same tap turns data_volume to 0, showing that input reaches
		// the menu again.
		Game.tap ("INPUT_BUTTON_SOUND_ON");
		Assert.Equal (0, MainProcessCode.data_volume);
	}

	[Fact]
	public void anIpadNeverTraps () {
		Game.menu ();
		// On an iPad model the count starts at 1, yet no medium rectangle of either kind is shown,
		// and the count ends at TRAP_COUNT1.
		SystemInfo.deviceModel = "iPad7,5";
		MainProcessCode.trap_counts[1] = 1;
		show ();
		Assert.Equal (MainProcessCode.RECTANGLE_TYPE_NORMAL, MainProcessCode.rectangle_type);
		Assert.False (MainProcessCode.objectRectangleTrapBase.activeSelf);
		Assert.DoesNotContain (Host.log, line => line.StartsWith ("AdMobMediumRectangleCode.Show"));
		Assert.Equal (DataCode.TRAP_COUNT1, MainProcessCode.trap_counts[1]);
	}
}
