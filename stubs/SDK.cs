// Stand-in for the ads, billing and rating SDK: no store and no ad network, only log lines.
using UnityEngine;
using UnityEngine.EventSystems;

public class SDKComponent : MonoBehaviour
{
    public virtual void BuySucceeded()
    {
    }
}

public class SDKManager
{
    public enum InterstitialAdsType { InterstitialHouseAd }

    static SDKManager instance = new SDKManager();
    // Set only by tests: the store answers paid, a rewarded ad is ready.
    public bool paid;
    public bool adAvailable;
    bool interstitialClosed;

    static SDKManager()
    {
        EngineHost.OnReset += () => instance = new SDKManager();
    }

    public static SDKManager Instance()
    {
        return instance;
    }

    public void ShowInterstitialAds(InterstitialAdsType type)
    {
        if (!interstitialClosed) Debug.Log("interstitial");
    }

    public void CloseAdMobeInterstitialAllTheTime()
    {
        interstitialClosed = true;
    }

    public void BillItem(SDKComponent buyer, string key)
    {
        Debug.Log("bill " + key + (paid ? ": paid" : ": not paid"));
        if (paid) buyer.BuySucceeded();
    }

    public bool WatchRewardAd(RewardWatchAdButton target)
    {
        if (!adAvailable)
        {
            Debug.Log("No ads available");
            return false;
        }
        target.finishWatchAdAction();
        return true;
    }
}

public class RewardWatchAdButton : MonoBehaviour, IPointerClickHandler
{
    public System.Action finishWatchAdAction;
    public System.Action<RewardWatchAdButton> availableActionButton;

    public void OnPointerClick(PointerEventData eventData)
    {
        if (availableActionButton != null) availableActionButton(this);
    }
}

#pragma warning disable CS8981
public class houseadnew : MonoBehaviour
{
    public GameObject bottom;
}

public class RatemeLevelHandler
{
    static readonly RatemeLevelHandler instance = new RatemeLevelHandler();

    public static RatemeLevelHandler GetInstance()
    {
        return instance;
    }

    public void CompleteLevel(string level, System.Action callback)
    {
        callback();
    }
}
