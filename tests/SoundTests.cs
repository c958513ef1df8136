/*
 * Tests the sound player. Effects played with the flag true rotate over players 0 to 2, and an
 * effect with false goes to player 3. setSEVolume and stopSE reach all four players. The BGM
 * starts looping at full volume, and it can be pitched and stopped.
 */
using UnityEngine;
using Xunit;

public class SoundTests {
	[Fact]
	public void effectsRotateOverThreePlayersAndOneVolumeReachesAllFour () {
		Game.menu ();
		AudioSource[] se = new AudioSource[4];
		for (int i = 0; i < 4; i++) se[i] = GameObject.Find ("System/AudioSE" + i).GetComponent<AudioSource> ();
		// Starting from se_count 0, effects 1, 2 and 3 land on players 0, 1 and 2. Effect 4 wraps
		// back to player 0, replacing effect 1, and effect 5 with false goes to player 3.
		SoundCode.se_count = 0;
		for (int i = 1; i <= 4; i++) SoundCode.playSE (i, true);
		SoundCode.playSE (5, false);
		Assert.Equal ("seClip[4](Clone)", se[0].clip.name);
		Assert.Equal ("seClip[2](Clone)", se[1].clip.name);
		Assert.Equal ("seClip[3](Clone)", se[2].clip.name);
		Assert.Equal ("seClip[5](Clone)", se[3].clip.name);
		Assert.All (se, source => Assert.True (source.isPlaying));

		SoundCode.setSEVolume (0.5f);
		Assert.All (se, source => Assert.Equal (0.5f, source.volume));
		SoundCode.stopSE ();
		Assert.All (se, source => Assert.False (source.isPlaying));

		AudioSource bgm = SoundCode.objectSoundBGM.GetComponent<AudioSource> ();
		Assert.Equal (1, bgm.volume);
		Assert.Equal (SoundCode.BGM_ID0, SoundCode.checkBGM ());
		Assert.Equal ("bgmClip[0](Clone)", bgm.clip.name);
		Assert.True (bgm.loop);
		SoundCode.setBGMPitch (0.8f);
		Assert.Equal (0.8f, bgm.pitch);
		SoundCode.stopBGM ();
		// After stopBGM, checkBGM reports -1 and the BGM source no longer plays.
		Assert.Equal (-1, SoundCode.checkBGM ());
		Assert.False (bgm.isPlaying);
	}
}
