// A plain stand-in for the Unity engine: buttons, texts and events of the UI; nothing is drawn.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in listeners)
            {
                call();
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Button : Component
    {
        /// <summary>
        /// Nothing in this stub reads interactable, while a Unity button that is not interactable
        /// ignores clicks and does not raise onClick.
        /// </summary>
        public bool interactable = true;
        public UnityEvent onClick = new UnityEvent();
        public ColorBlock colors;
    }

    public struct ColorBlock
    {
        public Color disabledColor;
    }

    public class Text : Component
    {
        public string text = "";
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text = "";
    }
}
