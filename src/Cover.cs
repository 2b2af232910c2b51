/*
 * Runs the cover menu: it touches the Main singleton, clears pop-up flags, plays the cover tween,
 * and handles sound, music, settings, help and garage buttons. Sound and music switches set the
 * persistent volumes to full or zero. isSettingOpen tracks the settings panel so one button can
 * both open and close it.
 */
using UnityEngine;


using DarkTonic.MasterAudio;



public class Cover : MonoBehaviour

{

    bool isSettingOpen;
    void Start()
    {
        // Called only for its effect; the result is discarded.
        Main.Sington();
        // Marks the pop-up panels closed, as the other menus do, so a flag left open does not turn
        // the first press of a newPopWinButton into a close.
        PlayerPrefs.SetInt("popDailyPanel_W", 0);
        PlayerPrefs.SetInt("popShopPanel_W", 0);
        PlayerPrefs.SetInt("popSettingPanel_W", 0);

        UITween.ShowTween("Cover");

    }


    /// <summary>
    /// On sets mixer volume to 1, off to 0.
    /// </summary>
    public void OnSound(bool ison)
    {
        if (ison)
        {
            PersistentAudioSettings.MixerVolume = 1;
        }
        else
        {
            PersistentAudioSettings.MixerVolume = 0;
        }
    }

    /// <summary>
    /// On sets music volume to 1, off to 0.
    /// </summary>
    public void OnMusic(bool ison)
    {
        if (ison)
        {
            PersistentAudioSettings.MusicVolume = 1;
        }else
        {
            PersistentAudioSettings.MusicVolume = 0;
        }
    }

    /// <summary>
    /// Toggles the settings panel and keeps isSettingOpen in step.
    /// </summary>
    public void OnSetting()
    {
        if(!isSettingOpen)
        {
            isSettingOpen = true;
            UITween.ShowTween("Setting");
        }else
        {
            isSettingOpen = false;
            UITween.HideTween("Setting");
        }
    }

    /// <summary>
    /// Always closes, so a close button cannot reopen the panel.
    /// </summary>
    public void OnCloseSetting()
    {
        isSettingOpen = false;
        UITween.HideTween("Setting");
    }

    public void OnHelp()
    {
        ChangeScene.StartChange("Help",2);
    }

    public void OnPlayer()

    {

        Loading.LoadScene("Garage", "Loading");

    }

}
