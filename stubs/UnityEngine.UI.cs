// Stand-in for Unity's UI package (UnityEngine.UI): only the members the game's scripts call.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    /// <summary>
    /// Base of every drawn UI element: keeps its colour (white until set).
    /// </summary>
    public class Graphic : MonoBehaviour
    {
        [SerializeField] private Color m_Color = Color.white;

        public virtual Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }
    }

    /// <summary>
    /// Legacy UI label: keeps the text set on it.
    /// </summary>
    public class Text : Graphic
    {
        [SerializeField] protected string m_Text = String.Empty;

        public virtual string text
        {
            get { return m_Text; }
            set { m_Text = value; }
        }
    }

    /// <summary>
    /// UI picture; only its colour is used.
    /// </summary>
    public class Image : Graphic
    {
    }

    /// <summary>
    /// Clickable button: a click is onClick.Invoke(), which calls the listeners the scene added.
    /// </summary>
    public class Button : MonoBehaviour
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent
        {
        }

        [SerializeField] private ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick
        {
            get { return m_OnClick; }
            set { m_OnClick = value; }
        }
    }
}
