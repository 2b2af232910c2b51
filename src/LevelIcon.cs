/*
 * One level button: LevelSelect sets level and starCount, then calls SetLock or SetUnLock;
 * clicking an unlocked icon stores the level in user data and loads ingame.
 */
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
using DarkTonic.MasterAudio;

public class LevelIcon : MonoBehaviour 
{
	public Text levelText;
	public Image lockimage;
	public Image[] stars;
    public Image star;
    public Sprite lightStar;
    public Sprite darkStar;
	public int level;
	public int starCount;
	public bool islock;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void SetLock()
	{
		islock=true;
		lockimage.enabled=true;
        // The star group is hidden by scaling it to zero rather than disabling it.
        star.transform.localScale=Vector3.zero;
		levelText.enabled=false;
	}
	
	public void SetUnLock()
	{
		islock=false;
		lockimage.enabled=false;
        star.transform.localScale=Vector3.one;
		levelText.enabled=true;
		levelText.text=""+level;
		for(int i=0;i<stars.Length;i++)
		{
			// The first starCount stars are lit, so starCount 2 with three stars shows lit, lit,
			// dark.
			if(i<starCount)
			{
                stars[i].sprite=lightStar;
			}
			else
			{
                stars[i].sprite=darkStar;
			}
		}
	}
	
	public void OnClick()
    {
        MasterAudio.PlaySound("Menu_Click01");
		if(!islock)
		{
			Main.Sington().GetUserData().nowlevel=level;
			Loading.LoadScene("ingame","Loading");
		}
	}
}
