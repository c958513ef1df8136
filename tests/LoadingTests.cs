/*
 * Checks launches. The first gives FIRST_COIN plus the login bonus, counts launch 1, plays the
 * login popup and logs the ad load. A restart on the same saved file counts launch 2 and saves it,
 * pays no more coins, and shows the review dialog instead of the ad load; NO closes it. A table
 * URL that cannot be read or parsed leaves the loading screen on its error popup until a retry
 * finds a good table.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class LoadingTests {
	[Fact]
	public void firstLaunchGetsFirstCoinAndALaterListedLaunchTheReviewDialog () {
		Game.start ();
		Assert.Equal (MainProcessCode.STATE_MENU, MainProcessCode.main_state);
		Assert.Equal (1, MainProcessCode.firebase_launch_count);
		Assert.Equal (DataCode.FIRST_COIN + DataCode.LOGIN_BONUS_COIN, MainProcessCode.data_coin);
		Assert.Equal ("popup_in", Game.played (MenuCode.objectMenuBase, "popupLoginBonus/anim"));
		Assert.Contains ("TTADCode.LoadTTAD", Host.log);
		Assert.False (MainProcessCode.objectReviewBase.activeSelf);

		Game.start (restart: true);
		Assert.Equal (2, MainProcessCode.firebase_launch_count);
		Assert.Contains ("firebase_launch_count\t2", Game.saved ());
		// The coins are the same as after the first launch, so the restart paid no second bonus.
		Assert.Equal (DataCode.FIRST_COIN + DataCode.LOGIN_BONUS_COIN, MainProcessCode.data_coin);
		Assert.True (MainProcessCode.objectReviewBase.activeSelf);
		Assert.Equal (DataCode.DIALOG_REVIEW_MESSAGE, ((UnityEngine.UI.Text)Game.find (MainProcessCode.objectReviewBase, "base/Canvas/Text").GetComponent (typeof(UnityEngine.UI.Text))).text);
		Assert.DoesNotContain ("TTADCode.LoadTTAD", Host.log);

		Game.tap ("INPUT_BUTTON_NO");
		Assert.False (MainProcessCode.objectReviewBase.activeSelf);
		Assert.False (MainProcessCode.show_review);
		Assert.Equal (0, MainProcessCode.data_is_review);
	}

	[Fact]
	public void aFailedDownloadOrABadTableShowsTheErrorAndRetryLoadsAgain () {
		string file = Path.Combine (Path.GetTempPath (), "table-" + System.Guid.NewGuid () + ".txt");
		// The file at this URL does not exist yet, so loading stops in the resource error state.
		Game.start (url: new System.Uri (file).AbsoluteUri);
		Assert.Equal (MainProcessCode.MAINPROCESS_1000_RESOURCE_ERROR, MainProcessCode.sub_state);
		Assert.Equal ("popup_in", Game.played (ResourceCode.objectResourceBase, "popupError/anim"));

		// A line whose value is not a number still fails the load, and FIRST_COIN reads 0.
		File.WriteAllText (file, "FIRST_COIN\tmany\n");
		Game.tap ("INPUT_BUTTON_RETRY");
		Assert.Equal (MainProcessCode.STATE_RESOURCE, MainProcessCode.main_state);
		Assert.Equal ("popup_in", Game.played (ResourceCode.objectResourceBase, "popupError/anim"));
		Assert.Equal (0, DataCode.FIRST_COIN);

		// With the shipped table in place the retry succeeds, and the trap and interstitial
		// counters start from the table's values.
		File.Copy (Path.Combine (System.AppContext.BaseDirectory, "datatable.txt"), file, true);
		Game.tap ("INPUT_BUTTON_RETRY");
		Scene.run (1);
		Assert.Equal (MainProcessCode.STATE_MENU, MainProcessCode.main_state);
		Assert.Equal (DataCode.TRAP_COUNT0, MainProcessCode.trap_counts[0]);
		Assert.Equal (DataCode.INTERSTITIAL_COUNT1, MainProcessCode.interstitial_counts[1]);
		File.Delete (file);
	}
}
