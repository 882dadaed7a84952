// Part of the plain Unity engine stand-in: video playback (UnityEngine.Video), timed in host time.
namespace UnityEngine.Video
{
    /// <summary>
    /// A video asset; only its length in seconds matters here.
    /// </summary>
    public class VideoClip : Object
    {
        public double length { get; set; }
    }

    /// <summary>
    /// Plays its clip in host time (Time.timeScale does not touch it): when the clip's length has
    /// played it stops and raises loopPointReached. Pause keeps the position; disabling stops.
    /// </summary>
    public class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);

        private VideoClip m_Clip;

        // Runtime state is kept in auto-properties so that a copy made by Instantiate does not play
        // and has no listeners.
        private EventHandler listeners { get; set; }
        private bool playing { get; set; }
        private double position { get; set; }

        public event EventHandler loopPointReached
        {
            add { listeners += value; }
            remove { listeners -= value; }
        }

        /// <summary>Setting a clip starts it from its beginning.</summary>
        public VideoClip clip
        {
            get { return m_Clip; }
            set
            {
                m_Clip = value;
                position = 0;
            }
        }

        public bool isPlaying { get { return playing && m_Clip != null && isActiveAndEnabled; } }

        /// <summary>Plays on from where it was; a disabled player or one without a clip does nothing.</summary>
        public void Play()
        {
            if (m_Clip == null || !isActiveAndEnabled)
            {
                return;
            }
            playing = true;
        }

        public void Pause()
        {
            playing = false;
        }

        private void OnDisable()
        {
            playing = false;
            position = 0;
        }

        private void Update()
        {
            if (!isPlaying)
            {
                return;
            }
            position += Time.unscaledDeltaTime;
            if (position >= m_Clip.length)
            {
                playing = false;
                position = 0;
                if (listeners != null)
                {
                    listeners(this);
                }
            }
        }
    }
}
