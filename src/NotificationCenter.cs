/*
 * Keeps a list of observer components for each notification name. AddObserver registers an
 * observer once per name. PostNotification wraps the sender, the name and the optional data in a
 * Notification, then calls the method of that name on each observer's game object, passing the
 * Notification. DefaultCenter creates the shared instance on first use.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Posts named notifications to the observers registered under the name, by SendMessage.
/// </summary>
public class NotificationCenter
{
	static NotificationCenter defaultCenter;
	public static NotificationCenter DefaultCenter
	{
		get
		{
			if (defaultCenter == null)
			{
				defaultCenter = new NotificationCenter();
			}
			return defaultCenter;
		}
	}

	public class Notification
	{
		public Component sender;
		public string name;
		public Hashtable data;

		public Notification(Component sender, string name, Hashtable data)
		{
			this.sender = sender;
			this.name = name;
			this.data = data;
		}
	}

	Dictionary<string, List<Component>> observers = new Dictionary<string, List<Component>>();

	public void AddObserver(Component observer, string name)
	{
		List<Component> list;
		if (!observers.TryGetValue(name, out list))
		{
			list = new List<Component>();
			observers[name] = list;
		}
		if (!list.Contains(observer))
		{
			list.Add(observer);
		}
	}

	public void PostNotification(Component sender, string name)
	{
		PostNotification(sender, name, null);
	}

	public void PostNotification(Component sender, string name, Hashtable data)
	{
		List<Component> list;
		if (!observers.TryGetValue(name, out list))
		{
			return;
		}
		Notification note = new Notification(sender, name, data);
		// A copy, as handlers may add observers; destroyed observers are dropped.
		foreach (Component observer in new List<Component>(list))
		{
			// Unity's overloaded == makes a destroyed component compare equal to null, so it is
			// removed from the stored list while the loop walks the copy.
			if (observer == null)
			{
				list.Remove(observer);
			}
			else
			{
				observer.gameObject.SendMessage(name, note);
			}
		}
	}
}
