// Stand-in for Master Audio (DarkTonic.MasterAudio): no sound device, so a sound or a playlist started is a log line.
using UnityEngine;

namespace DarkTonic.MasterAudio
{
    public class PlaylistController
    {
        public enum PlaylistStates { Stopped, Playing }

        public string PlaylistName;
        public PlaylistStates PlaylistState = PlaylistStates.Stopped;
    }

    public static class PersistentAudioSettings
    {
        public static float MixerVolume
        {
            get { return PlayerPrefs.HasKey("MA_mixerVolume") ? PlayerPrefs.GetFloat("MA_mixerVolume") : 1; }
            set { PlayerPrefs.SetFloat("MA_mixerVolume", value); }
        }

        public static float MusicVolume
        {
            get { return PlayerPrefs.HasKey("MA_musicVolume") ? PlayerPrefs.GetFloat("MA_musicVolume") : 1; }
            set { PlayerPrefs.SetFloat("MA_musicVolume", value); }
        }
    }

    public static class MasterAudio
    {
        static PlaylistController playlist = new PlaylistController();

        static MasterAudio()
        {
            EngineHost.OnReset += () => playlist = new PlaylistController();
        }

        public static PlaylistController OnlyPlaylistController
        {
            get { return playlist; }
        }

        public static void PlaySound(string name)
        {
            if (PersistentAudioSettings.MixerVolume != 0) Debug.Log("sound " + name);
        }

        public static void StartPlaylist(string name)
        {
            playlist.PlaylistName = name;
            playlist.PlaylistState = PlaylistController.PlaylistStates.Playing;
            if (PersistentAudioSettings.MusicVolume != 0) Debug.Log("playlist " + name);
        }

        public static void StopAllPlaylists()
        {
            playlist.PlaylistState = PlaylistController.PlaylistStates.Stopped;
        }

        /// <summary>
        /// Pausing, unpausing and stopping do nothing in this stub, while Master Audio acts on the
        /// named group's playing sounds.
        /// </summary>
        public static void PauseSoundGroup(string name) { }

        public static void UnpauseSoundGroup(string name) { }

        public static void StopAllOfSound(string name) { }
    }
}
