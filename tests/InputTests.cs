/*
 * Sends raw touches through Host.frame, at the screen places Scene gives for buttons, to check how
 * input picks a code. A button zooms while it is pressed. It gives its code only when it is
 * pressed and released on itself. A cell gives the number after the last underscore in its name.
 */
using UnityEngine;
using Xunit;

public class InputTests {
	static void touch (TouchPhase phase, Vector2 point) {
		Host.frame (new Touch { phase = phase, position = point });
	}

	[Fact]
	public void onlyAPressAndReleaseOnTheSameButtonGivesItsCode () {
		Game.menu ();
		Vector2 on = Scene.place ("INPUT_BUTTON_SOUND_ON");
		Transform button = MenuCode.objectMenuBase.transform.FindChild ("anim/base/INPUT_BUTTON_SOUND_ON");
		touch (TouchPhase.Began, on);
		Assert.Equal (InputCode.SCALE_ZOOM, button.localScale.x);
		// The release is over another button, so no code is given: the scale returns, the survey
		// popup stays closed and the volume is unchanged.
		touch (TouchPhase.Ended, Scene.place ("INPUT_BUTTON_ANDROID_QA"));
		Scene.run (0.5f);
		Assert.Equal (InputCode.SCALE_OFF, button.localScale.x);
		Assert.False (MenuCode.popupQA);
		Assert.Equal (1, MainProcessCode.data_volume);

		touch (TouchPhase.Began, on);
		// A place with no button: moving there unzooms the button, and the later release back on
		// it still gives nothing.
		touch (TouchPhase.Moved, Scene.place (null));
		Assert.Equal (InputCode.SCALE_OFF, button.localScale.x);
		touch (TouchPhase.Ended, on);
		Scene.run (0.5f);
		Assert.Equal (1, MainProcessCode.data_volume);

		// Press and release on the same sound-on button turn the sound off, so the volume becomes
		// 0.
		touch (TouchPhase.Began, on);
		touch (TouchPhase.Ended, on);
		Assert.Equal (0, MainProcessCode.data_volume);
	}

	[Fact]
	public void aCellGivesItsNumberAfterTheLastUnderscoreOnlyWhenReleasedOverItself () {
		Game.menu ();
		Game.tap ("INPUT_BUTTON_LIB");
		int before = MainProcessCode.item_get;
		touch (TouchPhase.Began, Scene.place ("INPUT_BUTTON_CELL_3"));
		touch (TouchPhase.Ended, Scene.place ("INPUT_BUTTON_CELL_4"));
		Scene.run (1);
		Assert.Equal (before, MainProcessCode.item_get);
		Assert.NotNull (LibCode.objectLibBase);

		// Cell 17 gives item 17: the number after the last underscore in its name.
		Game.tap ("INPUT_BUTTON_CELL_17");
		Assert.Equal (17, MainProcessCode.item_get);
	}
}
