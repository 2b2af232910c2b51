/*
 * Runs one parking level: it loads the level prefab and bus, counts down the time limit, and
 * reacts to notifications for parking, boarding, goods, crashes and completion. Win and fail both
 * end by freezing TimeManager.scale and opening a panel through uiCtrl; the scene-change handlers
 * set the scale back to 1 first.
 */
using UnityEngine;

using DG.Tweening;









using System;






using UnityEngine.Events;



using DarkTonic.MasterAudio;


using UnityEngine.SocialPlatforms;

using JsonFx.Json;



public class CarParkGameRule : MonoBehaviour  


{

    /// <summary>
    /// Read from user data on every access, so it follows any change to nowlevel.
    /// </summary>
    public int level
    {
        get
        {
            return Main.Sington().GetUserData().nowlevel;
        }

    }

    /// <summary>
    /// Seconds left; editor levels count up from 1 instead, so they never run out.
    /// </summary>
    public float time = 100;



    public float hp = 3;



    public SmoothFollow followCamera;



    public GameObject player;



    public RCCCarControllerV2 userCar;



    public string[] cameraList;



    public CarParkUICtrl uiCtrl;



    /// <summary>
    /// Index into cameraList for the current view; CameraNextChange wraps it to 0.
    /// </summary>
    public int nowCameraIndex;



    public bool loadExcelData;







    public bool isFail;



    public int missionCount;



    public GameObject finalPoint;



    public bool EditorLevel;



    /// <summary>
    /// Goods delivered so far, raised by GoodChange and BusPeopleGoInOver.
    /// </summary>
    private int nowGoods;



    /// <summary>
    /// Goods in the level, raised once for each GoodAdd notification.
    /// </summary>
    private int totalGood;

    /// <summary>
    /// Set in Awake to the latest instance.
    /// </summary>
    public static CarParkGameRule single;

    void Awake()
    {
        single = this;
    }



    private string failStr = string.Empty;



    /// <summary>
    /// Clears the pop-up panel flags so each panel starts closed.
    /// </summary>
    void initPopPrefabs()
    {
        PlayerPrefs.SetInt("popDailyPanel_W", 0);

        PlayerPrefs.SetInt("popShopPanel_W", 0);

        PlayerPrefs.SetInt("popSettingPanel_W", 0);
    }

    /// <summary>
    /// Order matters: the level prefab is created before the start node is looked up and
    /// MissionPoint tags are counted, and the observers are added before any stop's delayed
    /// GoodAdd.
    /// </summary>
    void Start()

    {
        SDKManager.Instance().ShowInterstitialAds(SDKManager.InterstitialAdsType.InterstitialHouseAd);

		isPlayAni = false;

        initPopPrefabs();

        isComplete = false;



        followCamera.ChangeCameraByName(cameraList[nowCameraIndex]);

        NotificationCenter.DefaultCenter.AddObserver(this,"ParkComplete");

        NotificationCenter.DefaultCenter.AddObserver(this, "BusPeopleGoInOver");

        NotificationCenter.DefaultCenter.AddObserver(this, "MissionComplete");

        NotificationCenter.DefaultCenter.AddObserver(this, "OutSide");

        NotificationCenter.DefaultCenter.AddObserver(this, "GoodChange");

        NotificationCenter.DefaultCenter.AddObserver(this, "GoodAdd");



        Invoke("PlayMusic",0.1f);



        if (!EditorLevel)

        {

			// Loads the prefab named Level followed by the current level number from Resources.
			UnityEngine.Object.Instantiate (Resources.Load ("Level/Level"+ Main.Sington ().GetUserData ().nowlevel));
            time = Main.Sington().GetNowLevelData(level).Time;

        }

        else

        {

            time = 1;

        }

        // Needs a SetCarPositionNode in the scene, supplied by the level prefab or the scene
        // itself.
        GameObject startpoint = FindObjectOfType<SetCarPositionNode>().gameObject;

        Debug.Log("startpoint" + startpoint.transform.position);
        if (userCar == null)
        {

            // Spawns the bus named by the user's nowcar from the Bus folder, only when none is
            // assigned.
            GameObject car = (GameObject)Instantiate(Resources.Load("Bus/"+Main.Sington().GetUserData().nowcar),startpoint.transform.position,startpoint.transform.rotation);
           	
			userCar = car.GetComponent<RCCCarControllerV2> ();
            followCamera.target = car.transform;

            Debug.Log("car" + car.transform.position);
        }

        missionCount = GameObject.FindGameObjectsWithTag("MissionPoint").Length;



        if (Main.Sington().GetUserData().nowlevel == 1)

        {

            Invoke("ShowTip1", 2f);
        }



    }



    void ShowTip1()

    {

        Instantiate(Resources.Load("Tip3"));

    }

    void ShowTip2()
    {
    }


    bool isPlayAni;

    void PlayMusic()

    {

        MasterAudio.StartPlaylist("InGame");



    }





    /// <summary>
    /// The countdown pauses while isPlayAni is set, from ParkComplete until boarding ends, and
    /// stops once the mission is complete.
    /// </summary>
    void Update()

    {
		if (isPlayAni) {
			UnityEngine.Debug.Log("***************************************************************************************");
		}
		if(!EditorLevel && !isPlayAni)

        {

            if (time > 0&&!isComplete)

                time -= Time.deltaTime;

        }

        else if (EditorLevel)

        {

            time += Time.deltaTime;

        }



        // isFail makes the timeout fire once; a crash that set isFail earlier blocks it too.
        if (time <= 0 && !isFail)

        {

            isFail = true;

            failStr = "TIME IS OUT!";

            DOVirtual.DelayedCall(1f,ShowFail);

            MasterAudio.PlaySound("TimeOut");

        }

    }



    /// <summary>
    /// Freezes game time and opens the fail panel with the stored reason.
    /// </summary>
    void ShowFail()
    {
        SDKManager.Instance().ShowInterstitialAds(SDKManager.InterstitialAdsType.InterstitialHouseAd);

        TimeManager.scale = 0;

        uiCtrl.OpenFail(failStr);


    }

    bool isComplete;



    /// <summary>
    /// Hands the view to a parking camera, takes control away and pauses the timer while passengers
    /// board.
    /// </summary>
    void ParkComplete(NotificationCenter.Notification note)

    {

        followCamera.ChangeCameraByNameWithFade("Camera2",0.5f,1);

        userCar.canControl = false;

		isPlayAni = true;
    }



    /// <summary>
    /// A crash: switches to the Dead camera, halves time and raises the centre of mass 5 units,
    /// making the bus less stable. The fail panel is scheduled only if no failure came first.
    /// </summary>
    void OutSide(NotificationCenter.Notification note)

    {

        followCamera.ChangeCameraByName("Dead");

        userCar.canControl = false;

        if (!isFail)

            Invoke("ShowOutSideOver", 1.5f);

        TimeManager.scale = 0.5f;

        userCar.GetComponent<Rigidbody>().centerOfMass = new Vector3(0,5,0);

        isFail = true;
    }



    /// <summary>
    /// UI shows delivered over total; two GoodAdd then one GoodChange shows 1/2.
    /// </summary>
    void GoodAdd(NotificationCenter.Notification note)

    {
        totalGood++;

        uiCtrl.FreashGoodData(nowGoods+"/"+totalGood);


    }

    void GoodChange(NotificationCenter.Notification note)

    {

        nowGoods++;

        uiCtrl.FreashGoodData(nowGoods + "/" + totalGood);



    }





    /// <summary>
    /// Fails the level when no goods are left, with a 2-second delay before the panel.
    /// </summary>
    void ShowGoodLoseOver()

    {



        if (nowGoods == 0)

        {

            isFail = true;

            failStr = "ALL GOODS LOST!";

            DOVirtual.DelayedCall(2f,ShowFail);

            MasterAudio.PlaySound("TimeOut");

        }

    }



    void ShowOutSideOver()

    {



        

        TimeManager.scale = 0.5f;

        failStr = "VEHICLE CRASHED!";

            DOVirtual.DelayedCall(2f, ShowFail);

            MasterAudio.PlaySound("TimeOut");

        



    }



    /// <summary>
    /// Boarding finished: gives control back, restores the chosen camera, counts the stop as a
    /// delivered good and resumes the timer.
    /// </summary>
    void BusPeopleGoInOver(NotificationCenter.Notification note)

    {

        userCar.canControl = true;

		followCamera.ChangeCameraByName(cameraList[nowCameraIndex]);

        nowGoods++;


        uiCtrl.FreashGoodData(nowGoods + "/" + totalGood);



        if (Main.Sington().GetUserData().nowlevel == 1)

        {

            Invoke("ShowTip2", 1f);

        }


		isPlayAni = false;

    }



    /// <summary>
    /// isComplete makes the win run once and also stops the countdown in Update.
    /// </summary>
    void MissionComplete(NotificationCenter.Notification note)

    {

        if (!isComplete)

        {

            isComplete = true;
            TimeManager.scale = 0.5f;

            MasterAudio.StopAllPlaylists();

            MasterAudio.PlaySound("LevelComplete");

            DOVirtual.DelayedCall(2f,ShowWinUI);

        }

    }



    /// <summary>
    /// Scores stars and pays out. One star each for time above g3st, all goods delivered, and time
    /// above g2st; each star adds 0.3 seconds to the delay before winOver. With 50 seconds left,
    /// g3st 60, g2st 30 and all goods, that gives 2 stars and a delay of 1.6.
    /// </summary>
    void ShowWinUI()
    {
        SDKManager.Instance().ShowInterstitialAds(SDKManager.InterstitialAdsType.InterstitialHouseAd);

        TimeManager.scale = 0;

        uiCtrl.OpenWin();

        UITween.SetTweenHide("winOver");

        UITween.SetTweenHide("Star1");

        UITween.SetTweenHide("Star2");

        UITween.SetTweenHide("Star3");



        int starnum = 0;

		float delaytime = 1f;
		Debug.Log (Main.Sington().GetNowLevelData(level).g3st);
		Debug.Log (level);
		if(time > Main.Sington().GetNowLevelData(level).g3st){
			delaytime += 0.3f;
			starnum++;
		}

		if(nowGoods == totalGood){
			delaytime += 0.3f;
			starnum++;
		}


		if(time > Main.Sington().GetNowLevelData(level).g2st){
			delaytime += 0.3f;
			starnum++;
		}


		if(starnum == 3 && totalGood != nowGoods){
			starnum = 2;
		}
			// Shows Star1 up to StarN for N stars.
			for(int i = 0;i < starnum;i++){
			UITween.ShowTween("Star"+(i+1));
		}

		int addmoney = 0;
		int addpoint = 0;
		// Only stars above the stored best pay: a best of 1 raised to 3 pays 2 times the level's
		// money, and the best becomes 3.
		if(starnum > Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).nowStars){
			addpoint = starnum - Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).nowStars;

			addmoney = (starnum - Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).nowStars) * Main.Sington().GetNowLevelData(level).money;
			Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).nowStars = starnum;
		}

		// Unlocks the next level where it exists in the data.
		if (Main.Sington ().GetNowLevelData (Main.Sington ().GetUserData ().nowlevel + 1) != null)
			Main.Sington ().GetNowLevelData (Main.Sington ().GetUserData ().nowlevel + 1).isunlcok = true;

		uiCtrl.SetWinInfo(addmoney ,nowGoods * 200,"x"+ addpoint + "    x"+Main.Sington().GetNowLevelData(level).money, "x" + nowGoods + "    x200");

		// Adds star money plus 200 for each delivered good.
		Main.Sington ().GetUserData ().money += addmoney + nowGoods * 200;

		// After the star tweens, reports the level to the rating handler, whose callback shows
		// winOver.
		DOVirtual.DelayedCall (delaytime + 0.8f,()=>{	RatemeLevelHandler.GetInstance ().CompleteLevel (Main.Sington ().GetUserData ().nowlevel.ToString (), showWinOver );});
    }



	void showWinOver(){
		UITween.ShowTween ("winOver");
	}

    void HitSomeThing(NotificationCenter.Notification note)

    {

    }



    /// <summary>
    /// Cycles to the next camera in cameraList; ignored while control is off, and Camera4 also
    /// shows the DriverView overlay.
    /// </summary>
    public void CameraNextChange()

    {

        if (!userCar.canControl)

            return;

        nowCameraIndex++;

        if (nowCameraIndex == cameraList.Length)

        {

            nowCameraIndex = 0;

        }

        if (cameraList[nowCameraIndex]== "Camera4")

        {

            UITween.ShowTween("DriverView");

        }else

        {

            UITween.HideTween("DriverView");

        }

        followCamera.ChangeCameraByName(cameraList[nowCameraIndex]);

    }



    /// <summary>
    /// Pausing is ignored while control is off, as during boarding or after a crash.
    /// </summary>
    public void ShowPause()

    {

        if (!userCar.canControl)

            return;
        SDKManager.Instance().ShowInterstitialAds(SDKManager.InterstitialAdsType.InterstitialHouseAd);

        TimeManager.scale = 0;

        uiCtrl.OpenPause();

    }



    public void HidePause()

    {

        TimeManager.scale = 1;

        uiCtrl.ClosePause();

    }



    /// <summary>
    /// Each scene change resets TimeManager.scale so the next scene does not start frozen or
    /// slowed.
    /// </summary>
    public void OnMenu()

    {

        TimeManager.scale = 1;

		Loading.LoadScene ("Cover","Loading");

    }

    public void OnLevelSelect()

    {

        TimeManager.scale = 1;

		Loading.LoadScene ("Garage","Loading");

    }



    public void OnReset()

    {

        TimeManager.scale = 1;

        Loading.LoadScene(Application.loadedLevelName,"Loading");

    }



    /// <summary>
    /// With no next level, or one whose Time is 0 or less, goes to Cover. A next level in another
    /// scene goes to SceneSelect without raising nowlevel; otherwise nowlevel goes up and Garage
    /// loads.
    /// </summary>
    public void OnNextLevel()

    {

        TimeManager.scale = 1;



        if (Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel + 1) == null||Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel + 1).Time <=0)

        {

			Loading.LoadScene("Cover","Loading");

            return;

        }



        if (Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel + 1).belongscene != Main.Sington().GetUserData().nowScene)

        {

			Loading.LoadScene("SceneSelect","Loading");

            return;

        }



        Main.Sington().GetUserData().nowlevel ++;


		Loading.LoadScene("Garage", "Loading");
    }

}
