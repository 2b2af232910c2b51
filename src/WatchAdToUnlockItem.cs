/*
 * Builds an unlock dialog at run time with info and price texts and Coin, WatchAd and Close
 * buttons. Coin sends coinMessage to the target. WatchAd asks the SDK for a rewarded ad, and
 * rewardButton's finishWatchAdAction is set to OnAdWatched, which sends adMessage. Close only
 * destroys the window.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A dialog to unlock an item with coins (coinMessage) or by watching an ad (adMessage).
/// </summary>
public class WatchAdToUnlockItem : MonoBehaviour
{
	public static string noAdsAvailable = "No ads available right now!";
	public GameObject target;
	public string coinMessage;
	public string adMessage;
	public RewardWatchAdButton rewardButton;

	public static void AddInfo(GameObject target, string text, string price, string coinMessage, string adMessage)
	{
		GameObject window = new GameObject("WatchAdToUnlockItem");
		WatchAdToUnlockItem ctrl = window.AddComponent<WatchAdToUnlockItem>();
		ctrl.target = target;
		ctrl.coinMessage = coinMessage;
		ctrl.adMessage = adMessage;
		AddText(window, "Info", text);
		AddText(window, "Price", price);
		InfoWindowsCtrl.AddButton(window, "Coin").onClick.AddListener(ctrl.OnCoin);
		Button watch = InfoWindowsCtrl.AddButton(window, "WatchAd");
		watch.onClick.AddListener(ctrl.OnWatchAd);
		ctrl.rewardButton = watch.gameObject.AddComponent<RewardWatchAdButton>();
		ctrl.rewardButton.finishWatchAdAction = ctrl.OnAdWatched;
		InfoWindowsCtrl.AddButton(window, "Close").onClick.AddListener(ctrl.OnClose);
	}

	static void AddText(GameObject parent, string name, string text)
	{
		GameObject obj = new GameObject(name);
		obj.transform.SetParent(parent.transform);
		obj.AddComponent<Text>().text = text;
	}

	public void OnCoin()
	{
		Close(coinMessage);
	}

	public void OnWatchAd()
	{
		// When no ad can be shown, an OK-only InfoWindowsCtrl with noAdsAvailable opens, and its
		// empty message sends nothing; this dialog stays open.
		if (!SDKManager.Instance().WatchRewardAd(rewardButton))
		{
			InfoWindowsCtrl.AddInfo(target, noAdsAvailable, string.Empty, true);
		}
	}

	void OnAdWatched()
	{
		Close(adMessage);
	}

	public void OnClose()
	{
		Close(null);
	}

	/// <summary>
	/// Destroy waits for the end of the frame, so the send still runs; the null from OnClose sends
	/// nothing.
	/// </summary>
	void Close(string send)
	{
		Destroy(gameObject);
		if (target != null && !string.IsNullOrEmpty(send))
		{
			target.SendMessage(send);
		}
	}
}
