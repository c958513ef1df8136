/*
 * Tests saving and loading. A first start logs RESET DATA with 1000 coins and volume 1. Data
 * written by saveData is read back after a restart, including the volume applied to the effect
 * player. A UI button's code is consumed by one read.
 */
using UnityEngine;
using Xunit;

public class SaveTests {
	[Fact]
	public void aFirstRunStartsWithThousandCoinsAndARestartReadsBackTheSavedData () {
		Game.start (url: "file:///no/table.txt");
		Assert.Contains ("=== RESET DATA ===", Host.log);
		Assert.Equal (1000, MainProcessCode.data_coin);
		Assert.Equal (1, MainProcessCode.data_volume);

		Game.menu ();
		MainProcessCode.data_coin = 1234;
		MainProcessCode.data_items[5] = 1;
		MainProcessCode.data_looks[5] = 1;
		MainProcessCode.data_volume = 0;
		MainProcessCode.data_is_review = 1;
		Game.main.saveData ();
		Scene.run (0.1f);

		Game.start (restart: true);
		Assert.Contains ("=== CONTINUE DATA ===", Host.log);
		Assert.Equal (1234, MainProcessCode.data_coin);
		Assert.Equal (1, MainProcessCode.data_items[5]);
		Assert.Equal (1, MainProcessCode.data_looks[5]);
		// Item 6 was never set, so it reads back as 0, and only the saved entries change.
		Assert.Equal (0, MainProcessCode.data_items[6]);
		Assert.Equal (0, MainProcessCode.data_volume);
		Assert.Equal (0, SoundCode.objectSoundSE0.GetComponent<AudioSource> ().volume);
		Assert.Equal (1, MainProcessCode.data_is_review);
		// A stored review flag of 1 leaves show_review false, and firebase_launch_count reads 2
		// after the restart.
		Assert.False (MainProcessCode.show_review);
		Assert.Equal (2, MainProcessCode.firebase_launch_count);
		Assert.Equal (Game.main.getToday (), MainProcessCode.data_today);
	}

	[Fact]
	public void aUIButtonsCodeIsReadOnceThenMinusOne () {
		Game.menu ();
		UIButtonInputListenerCode listener = (UIButtonInputListenerCode)new GameObject ("Button").AddComponent (typeof(UIButtonInputListenerCode));
		listener.code = 7;
		// Firing the listener records code 7. The first check returns 7, and the second returns -1
		// because the read clears the code.
		listener.UIButtonInputListener ();
		Assert.Equal (7, Game.main.checkUIButtonInput ());
		Assert.Equal (-1, Game.main.checkUIButtonInput ());
	}
}
