// Stand-in for eeGames' Widget panel stack (eeGames.Widget): a stack of panels instantiated from Resources.
using System.Collections.Generic;
using UnityEngine;

namespace eeGames
{
    namespace Puzzle
    {
        internal class PuzzlePlaceholder
        {
        }
    }

    namespace Widget
    {
        public enum WidgetName { ShopPanle_W, DailyPanel_W, SettingPanel_W }

        public class Widget : MonoBehaviour
        {
            protected virtual void Awake()
            {
            }

            public void DestroyWidget()
            {
                WidgetManager.Instance.stack.Remove(this);
            }
        }

        public class WidgetManager
        {
            static readonly WidgetManager instance = new WidgetManager();
            internal readonly List<Widget> stack = new List<Widget>();

            static WidgetManager()
            {
                EngineHost.OnReset += instance.stack.Clear;
            }

            public static WidgetManager Instance
            {
                get { return instance; }
            }

            public int nowStackSize
            {
                get { return stack.Count; }
            }

            public void Push(WidgetName name)
            {
                GameObject obj = (GameObject)Object.Instantiate(Resources.Load<GameObject>(name.ToString()));
                stack.Add(obj.GetComponent<Widget>());
                obj.SendMessage("setOpen");
            }

            public void HideLastOne(bool animate)
            {
                Widget w = stack[stack.Count - 1];
                stack.RemoveAt(stack.Count - 1);
                w.gameObject.SendMessage("setClose");
                Object.Destroy(w.gameObject);
            }
        }
    }
}
