// Stand-in for the TextMesh Pro library (TMPro): only the members the game's scripts call.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    /// <summary>
    /// Base of the TextMesh Pro texts: keeps the text set on it.
    /// </summary>
    public class TMP_Text : Graphic
    {
        [SerializeField] protected string m_text = "";

        public virtual string text
        {
            get { return m_text; }
            set { m_text = value; }
        }
    }

    /// <summary>
    /// TextMesh Pro text on a UI canvas.
    /// </summary>
    public class TextMeshProUGUI : TMP_Text
    {
    }
}
