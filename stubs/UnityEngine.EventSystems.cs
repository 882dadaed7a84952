// Stand-in for Unity's UnityEngine.EventSystems: only the members the game's scripts call.
namespace UnityEngine.EventSystems
{
    /// <summary>
    /// Keeps which UI object is selected. The first enabled EventSystem is the current one; when
    /// no scene built one, reading current makes one on a new "EventSystem" object.
    /// </summary>
    public class EventSystem : MonoBehaviour
    {
        private static EventSystem s_Current;
        private GameObject m_CurrentSelected;

        public static EventSystem current
        {
            get
            {
                // A destroyed EventSystem compares equal to null, so a scene change brings a new one.
                if (s_Current == null)
                {
                    s_Current = new GameObject("EventSystem").AddComponent<EventSystem>();
                }
                return s_Current;
            }
            set { s_Current = value; }
        }

        public GameObject currentSelectedGameObject
        {
            get { return m_CurrentSelected; }
        }

        public void SetSelectedGameObject(GameObject selected)
        {
            m_CurrentSelected = selected;
        }

        private void OnEnable()
        {
            if (s_Current == null)
            {
                s_Current = this;
            }
        }

        private void OnDisable()
        {
            if (s_Current == this)
            {
                s_Current = null;
            }
        }
    }
}
