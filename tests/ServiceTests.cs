/*
 * Tests the services on the AdfurikunCode object found once the menu is reached. Reward movies and
 * native ads move to complete after a short scene run. AutoResize scales the GUI matrix from a
 * design size. A quit wait state quits on the second frame. Pausing reschedules notifications,
 * suspends, saves and logs a resume message when unpaused.
 */
using UnityEngine;
using Xunit;

public class ServiceTests {
	static AdfurikunCode adfurikun () {
		Game.menu ();
		return GameObject.Find ("AdfurikunCode").GetComponent<AdfurikunCode> ();
	}

	/// <summary>
	/// The native ad calls write their status into the DebugText2 text mesh, so the tests read it
	/// here.
	/// </summary>
	static string debugText () {
		return ((TextMesh)GameObject.Find ("DebugText2").GetComponent (typeof(TextMesh))).text;
	}

	[Fact]
	public void aPlayedRewardMovieEndsComplete () {
		AdfurikunCode adf = adfurikun ();
		Assert.True (adf.checkMovieRewardIsPlay ());
		// Reward 3 reports PLAYING until the scene runs, then COMPLETE, and leaves 3 in
		// incentive_type.
		adf.playMovieReward (3);
		Assert.Equal (AdfurikunCode.STATUS_PLAYING, adf.checkPlayMovieStatus ());
		Scene.run (0.1f);
		Assert.Equal (AdfurikunCode.STATUS_COMPLETE, adf.checkPlayMovieStatus ());
		Assert.Equal (3, AdfurikunCode.incentive_type);
	}

	[Fact]
	public void aLoadedNativeAdIsLoadingUntilTheCallbackThenComplete () {
		AdfurikunCode adf = adfurikun ();
		adf.loadNativeAd ();
		Assert.Equal (AdfurikunCode.STATUS_NATIVE_AD_LOADING, adf.checkNativeAdStatus ());
		// The load message carries a screen width of 640 and a height of 960.
		Assert.StartsWith ("[load] sw:640/sh:960", debugText ());
		Scene.run (0.1f);
		Assert.Equal (AdfurikunCode.STATUS_NATIVE_AD_COMPLETE, adf.checkNativeAdStatus ());

		adf.setNativeAd ();
		Assert.Contains (Host.log, line => line.StartsWith ("AdfurikunMovieNativeAdViewUtility.setMovieNativeAdView"));
		adf.playNativeAd ();
		adf.hideNativeAd ();
		Assert.Equal ("[hide]", debugText ());
		Assert.Contains ("AdfurikunMovieNativeAdViewUtility.hideMovieNativeAdView", Host.log);
	}

	[Fact]
	public void autoResizeScalesTheGuiFromTheDesignSize () {
		// On that 640 by 960 screen, a 320 by 480 design size gives 640 / 320 = 2 and 960 / 480 =
		// 2. Both matrix scales are therefore 2, and the main object's AutoResize returns the same
		// pair.
		adfurikun ().AutoResize (320, 480);
		Assert.Equal (2, GUI.matrix.m00);
		Assert.Equal (2, GUI.matrix.m11);
		Assert.Equal (new Vector2 (2, 2), Game.main.AutoResize (320, 480));
	}

	[Fact]
	public void theQuitStepsQuitOnTheSecondFrame () {
		AdfurikunCode adf = adfurikun ();
		// sceneState is private, so reflection sets it to QUIT_WAIT. The first frame does not
		// quit, and the second one does.
		typeof(AdfurikunCode).GetField ("sceneState", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue (adf, AdfurikunCode.SCENE_STATE.QUIT_WAIT);
		Host.frame ();
		Assert.False (Host.quitting);
		Host.frame ();
		Assert.True (Host.quitting);
	}

	[Fact]
	public void aPauseReschedulesTheNotificationsSuspendsAndSaves () {
		Game.menu ();
		MainProcessCode.data_coin = 777;
		// Pausing cancels all notifications, schedules the short and long ones with their DataCode
		// delays, and calls the suspend plugin. The saved text then holds data_coin and 777
		// separated by a tab.
		Host.pause (true);
		Assert.Contains ("SimpleAndroidNotificationsCode.CancelAll", Host.log);
		Assert.Contains ("SimpleAndroidNotificationsCode.ScheduleNormal_short " + DataCode.LOCAL_PUSH_SHORT, Host.log);
		Assert.Contains ("SimpleAndroidNotificationsCode.ScheduleNormal_long " + DataCode.LOCAL_PUSH_LONG, Host.log);
		Assert.Contains ("IgaworksAndroidInit.suspend", Host.log);
		Assert.Contains ("data_coin\t777", Game.saved ());
		Host.pause (false);
		Assert.Contains ("=== OnApplicationPause is Resume!", Host.log);
	}
}
