/*
 * A back button that, on pointer up, hides the "topbackBtn" tween and closes the top widget when
 * the stack holds any.
 */
using DarkTonic.MasterAudio;
using eeGames.Widget;
using UnityEngine;
using UnityEngine.EventSystems;

public class topBack : MonoBehaviour ,IPointerUpHandler{
	
	public void OnPointerUp(PointerEventData eventData)
 {
        UITween.HideTween("topbackBtn");
        if (WidgetManager.Instance.nowStackSize >= 1)
        {
            WidgetManager.Instance.HideLastOne(true);
        }
    }

}
