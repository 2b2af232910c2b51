/*
 * Builds a dialog at run time: AddInfo makes a window object carrying this component, a Text child
 * and either an OK button or Yes and No buttons. OK and Yes call OnYes, and No calls OnNo. Each of
 * them destroys the window and sends message or noMessage to the target by SendMessage, unless
 * that string is null or empty.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A dialog with a text and Yes and No buttons (or OK alone); Yes sends the message to the target.
/// </summary>
public class InfoWindowsCtrl : MonoBehaviour
{
	public GameObject target;
	public string message;
	public string noMessage;

	public static void AddInfo(GameObject target, string text, string message, bool onlyOk = false, string noMessage = "")
	{
		GameObject window = new GameObject("InfoWindows");
		InfoWindowsCtrl ctrl = window.AddComponent<InfoWindowsCtrl>();
		ctrl.target = target;
		ctrl.message = message;
		ctrl.noMessage = noMessage;
		GameObject info = new GameObject("Info");
		info.transform.SetParent(window.transform);
		info.AddComponent<Text>().text = text;
		if (onlyOk)
		{
			AddButton(window, "OK").onClick.AddListener(ctrl.OnYes);
		}
		else
		{
			AddButton(window, "Yes").onClick.AddListener(ctrl.OnYes);
			AddButton(window, "No").onClick.AddListener(ctrl.OnNo);
		}
	}

	public static Button AddButton(GameObject parent, string name)
	{
		GameObject obj = new GameObject(name);
		obj.transform.SetParent(parent.transform);
		return obj.AddComponent<Button>();
	}

	public void OnYes()
	{
		Close(message);
	}

	public void OnNo()
	{
		Close(noMessage);
	}

	/// <summary>
	/// Destroy waits for the end of the frame, so the send below still runs; the default empty
	/// noMessage makes No only close the window.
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
