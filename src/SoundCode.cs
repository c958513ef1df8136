/*
 * Plays music and sound effects through five AudioSource objects that Start finds under System.
 * Start also copies the inspector clip arrays into static arrays. Every other method is static and
 * reads those stored objects and clips, so Start must run before any of them is called. Music uses
 * one source, and its current index is tracked. Effects either rotate over three sources or go to
 * a fourth dedicated one.
 */
using UnityEngine;

public class SoundCode : MonoBehaviour {
	// ポンと音、メニューのBGM
	public const int SE_ID0 = 0;
	public const int BGM_ID0 = 0;
	public AudioClip[] bgmClip = new AudioClip[8];
	public AudioClip[] seClip = new AudioClip[24];
	static public GameObject objectSoundBGM;
	static public GameObject objectSoundSE0;
	static public GameObject objectSoundSE1;
	static public GameObject objectSoundSE2;
	static public GameObject objectSoundSE3;
	static public AudioClip[] audioClipBgm = new AudioClip[8];
	static public AudioClip[] audioClipSe = new AudioClip[24];
	/// <summary>
	/// Holds the index last passed to playBGM, or -1 before any play and after stopBGM.
	/// </summary>
	static public int bgm_index = -1;
	/// <summary>
	/// Next rotating effect slot, cycling 0, 1, 2 and back to 0.
	/// </summary>
	static public int se_count = 0;

	public void Start () {
		objectSoundBGM = GameObject.Find ("System/AudioBGM");
		objectSoundSE0 = GameObject.Find ("System/AudioSE0");
		objectSoundSE1 = GameObject.Find ("System/AudioSE1");
		objectSoundSE2 = GameObject.Find ("System/AudioSE2");
		objectSoundSE3 = GameObject.Find ("System/AudioSE3");
		// Only the first two music clips and the first seven effect clips are copied; every other
		// index stays null in the static arrays.
		audioClipBgm [0] = Instantiate(bgmClip [0]) as AudioClip;
		audioClipBgm [1] = Instantiate(bgmClip [1]) as AudioClip;
		audioClipSe [0] = Instantiate (seClip [0]) as AudioClip;			// ポンと音
		audioClipSe [1] = Instantiate (seClip [1]) as AudioClip;			// システム音
		audioClipSe [2] = Instantiate (seClip [2]) as AudioClip;			// シャカシャカ音
		audioClipSe [3] = Instantiate (seClip [3]) as AudioClip;
		audioClipSe [4] = Instantiate (seClip [4]) as AudioClip;
		audioClipSe [5] = Instantiate (seClip [5]) as AudioClip;
		audioClipSe [6] = Instantiate (seClip [6]) as AudioClip;
	}


	/// <summary>
	/// Replaces the music source's clip with clip num, restarts it and records num for checkBGM.
	/// </summary>
	static public void playBGM (int num, bool loop_flag){
		AudioSource source = null;

		source = (AudioSource)objectSoundBGM.GetComponent (typeof(AudioSource));
		source.clip = audioClipBgm [num];
		source.loop = loop_flag;
		source.Play ();
		bgm_index = num;
	}

	static public void stopBGM(){
		AudioSource source = null;

		source = (AudioSource)objectSoundBGM.GetComponent (typeof(AudioSource));
		source.Stop ();
		bgm_index = -1;
	}

	/// <summary>
	/// Returns the recorded index only; it does not check whether the source is still playing.
	/// </summary>
	static public int checkBGM(){
		return bgm_index;	
	}

	/// <summary>
	/// When count_use is false, the fourth source is always used, so a new effect there cuts off
	/// the previous one.
	/// </summary>
	static public void playSE (int num, bool count_use){
		bool on = true;
		AudioSource source = null;

		if (count_use == on) {
			// SEが重ならないように登録しているAudioSourceを３つに分けた
			switch (se_count) {
			case 0:
				source = (AudioSource)objectSoundSE0.GetComponent (typeof(AudioSource));
				break;
			case 1:
				source = (AudioSource)objectSoundSE1.GetComponent (typeof(AudioSource));
				break;
			case 2:
				source = (AudioSource)objectSoundSE2.GetComponent (typeof(AudioSource));
				break;
			}
			// Example: three calls in a row use SE0, SE1 and SE2; a fourth wraps back to SE0 and
			// interrupts it.
			se_count++;
			if (se_count >= 3)
				se_count = 0;
		} else {
			source = (AudioSource)objectSoundSE3.GetComponent (typeof(AudioSource));
		}
		source.clip = audioClipSe [num];
		source.loop = false;
		source.Play ();
	}

	/// <summary>
	/// Stops all four effect sources but leaves se_count unchanged.
	/// </summary>
	static public void stopSE(){
		AudioSource source = null;

		source = (AudioSource)objectSoundSE0.GetComponent (typeof(AudioSource));
		source.Stop ();
		source = (AudioSource)objectSoundSE1.GetComponent (typeof(AudioSource));
		source.Stop ();
		source = (AudioSource)objectSoundSE2.GetComponent (typeof(AudioSource));
		source.Stop ();
		source = (AudioSource)objectSoundSE3.GetComponent (typeof(AudioSource));
		source.Stop ();
	}

	static public void setBGMVolume (float data){
		AudioSource source = null;

		source = (AudioSource)objectSoundBGM.GetComponent (typeof(AudioSource));
		source.volume = data;
	}

	/// <summary>
	/// Sets one volume on all four effect sources; music volume stays separate.
	/// </summary>
	static public void setSEVolume (float data){
		AudioSource source0 = null;
		AudioSource source1 = null;
		AudioSource source2 = null;
		AudioSource source3 = null;

		source0 = (AudioSource)objectSoundSE0.GetComponent (typeof(AudioSource));
		source1 = (AudioSource)objectSoundSE1.GetComponent (typeof(AudioSource));
		source2 = (AudioSource)objectSoundSE2.GetComponent (typeof(AudioSource));
		source3 = (AudioSource)objectSoundSE3.GetComponent (typeof(AudioSource));
		source0.volume = data;
		source1.volume = data;
		source2.volume = data;
		source3.volume = data;
	}

	/// <summary>
	/// Changes only the music source's pitch, which in Unity also changes playback speed.
	/// </summary>
	static public void setBGMPitch(float data){
		AudioSource source = null;

		source = (AudioSource)objectSoundBGM.GetComponent (typeof(AudioSource));
		source.pitch = data;
	}
}
