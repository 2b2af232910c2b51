/*
 * One scene-select button. LoadData reads a SceneData record by key and shows its icon from
 * "Icon/", its display name and its lock state. It keeps the coin and money prices as text.
 * OnClick makes this scene the user's current one and posts "ChooseScene" with the button as
 * sender.
 */
using DarkTonic.MasterAudio;
using eeGames.Widget;
using UnityEngine;
using UnityEngine.UI;


public class _SceneButton : SDKComponent {
    public GameDataEditor.GDESceneDataData data;

    public Text sceneName;
    public Image view;
    public Image lockImage;
    public Image outLine;

    public string needCoin;
    public string needMoney;
    
    void Awake() {
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void LoadData(string key) {
        Main.Sington().GetGameData().TryGetCustom(key, out data);

        // data must be found for key, because every line below reads from it.
        view.sprite = Resources.Load<Sprite>("Icon/" + data.viewImage);
        needCoin = string.Empty+data.money;
        needMoney = string.Empty + data.usd;
        sceneName.text = data.sceneShowName;
        if (data.isunlcok) {
            view.color = Color.white;
            lockImage.gameObject.SetActive(false);
        }
        else
        {
            // Locked scenes are drawn at half brightness.
            view.color = new Color(0.5f,0.5f,0.5f,1);
            lockImage.gameObject.SetActive(true);
        }
    }

    public void OnClick() {
        if (this.data.Key != Main.Sington().GetUserData().nowScene)
        {
            
            Main.Sington().GetUserData().nowScene = this.data.Key;
        }
        NotificationCenter.DefaultCenter.PostNotification(this,"ChooseScene");
    }
}
