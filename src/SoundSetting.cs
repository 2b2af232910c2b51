/*
 * Keeps two toggles in step with MasterAudio's persisted mixer and music volumes, which are stored
 * as 1 or 0. Start can only switch toggles off, while InitState sets them both ways. OnSound and
 * OnMusic write the toggle states back.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

public class SoundSetting : MonoBehaviour
{
	public UnityEngine.UI.Toggle music;
	public UnityEngine.UI.Toggle sound;
	// Use this for initialization
	/// <summary>
	/// 这里配合MainStart来进行Toggle的转换
	/// </summary> 
	void Start()
	{
		if (PersistentAudioSettings.MixerVolume == 0)
		{
			sound.isOn = false;
		}

		if (PersistentAudioSettings.MusicVolume == 0)
		{
			music.isOn = false;
		}
	}
	public void InitState()
	{
		Debug.Log("InitState__________________________________start");
		Debug.Log("Sound"+sound.isOn+"PersistentAudioSettings.MixerVolume == 0"+PersistentAudioSettings.MixerVolume);
		
		// A nonzero volume counts as on, so a value such as 0.5 also checks the toggle.
		sound.isOn = PersistentAudioSettings.MixerVolume != 0;

		music.isOn = PersistentAudioSettings.MusicVolume != 0;
	}
	public void OnSound()
	{
        PersistentAudioSettings.MixerVolume = sound.isOn ? 1:0;
		Debug.Log("PersistentAudioSettings.MixerVolume " + PersistentAudioSettings.MixerVolume);

	}
	public void OnMusic()
	{
        PersistentAudioSettings.MusicVolume = music.isOn ? 1 : 0;
	}

}
