/*
 * Starts the named playlist shortly after load unless that playlist is already the one playing.
 */
using UnityEngine;

using DarkTonic.MasterAudio;





public class BGMStayCtrl : MonoBehaviour


{

    public string MusicName = "Cover";

    void Start()

    {

        Invoke("PlayBGM",0.1f);

    }



    void PlayBGM()
    {
		// Restarts the playlist if the controller is stopped, or if it plays a different playlist.
		if(DarkTonic.MasterAudio.MasterAudio.OnlyPlaylistController.PlaylistState != DarkTonic.MasterAudio.PlaylistController.PlaylistStates.Playing){
        MasterAudio.StartPlaylist(MusicName);
		}
		if (MasterAudio.OnlyPlaylistController.PlaylistName != MusicName)
        {
            MasterAudio.StartPlaylist(MusicName);
        }

    }
}
