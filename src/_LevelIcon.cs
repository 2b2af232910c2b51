/*
 * A level button that shows its number, a lock image and earned stars. Clicking plays a sound and,
 * if the level is unlocked, stores the level as the user's current level and loads "ingame"
 * through the "Loading" scene.
 */
using DarkTonic.MasterAudio;
using UnityEngine;
using UnityEngine.UI;

public class _LevelIcon : MonoBehaviour {
    public Text levelText;
    public Image lockimage;
    public Image[] stars;

    public int level;
    public int starCount;
    public bool islock;
    // Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Locking leaves the number text and the stars as they were.
    /// </summary>
    public void SetLock() { 
      islock = true;
      lockimage.gameObject.SetActive(true);
    }
    public void SetUnLock() {

        islock = false;
        lockimage.gameObject.SetActive(false);
        levelText.text = string.Empty+level;
        // Enables the first starCount images. For example, a starCount of 2 with three images
        // shows two.
        for (int i = 0; i < stars.Length; i++) {
            if (i < starCount)
            { 
            stars[i].enabled = true;
            }
            else
            {
                stars[i].enabled = false;
            }
        }

      
    }

    public void OnClick() {

        MasterAudio.PlaySound("Menu_Click01");
         if (!islock)
         {
            Main.Sington().GetUserData().nowlevel = level;
            Loading.LoadScene("ingame", "Loading");
         }
    }
}
