// Stand-in for Unity's UI (UnityEngine.UI and UnityEngine.Events): texts, images and buttons that
// keep their state for the host to show. A caption that fades in from nothing prints one line.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        Color graphicColor = Color.white;
        public virtual Color color { get => graphicColor; set => graphicColor = value; }
    }

    public class Image : Graphic { }

    public class Text : Graphic
    {
        public string text = "";

        public override Color color
        {
            set
            {
                if (base.color.a == 0 && value.a > 0)
                {
                    Debug.Log("[text] " + name + ": " + text);
                }
                base.color = value;
            }
        }
    }

    public class Button : MonoBehaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);

        public void Invoke() => listeners.ForEach(call => call());
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Named by a using only; nothing of it is called.</summary>
    public static class SceneManager { }
}
