// Part of the plain Unity engine stand-in: audio, animation, rendering and capture components that keep what is set.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// A sound asset; only its length matters here.
    /// </summary>
    public sealed class AudioClip : Object
    {
        private int m_Samples;
        private int m_Frequency;

        /// <summary>Seconds the clip lasts: its samples over its frequency.</summary>
        public float length { get { return m_Frequency > 0 ? (float)m_Samples / m_Frequency : 0f; } }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            AudioClip clip = new AudioClip();
            clip.name = name;
            clip.m_Samples = lengthSamples;
            clip.m_Frequency = frequency;
            return clip;
        }
    }

    /// <summary>
    /// Plays a clip: once played (or a clip played with PlayOneShot) it counts as playing for the
    /// clip's length in host time (divided by the pitch), for ever when it loops, and not while
    /// stopped, disabled or under AudioListener.pause (unless it ignores that pause).
    /// Time.timeScale does not touch audio.
    /// </summary>
    public class AudioSource : Behaviour
    {
        private AudioClip m_Clip;
        private float m_Volume = 1f;
        private float m_Pitch = 1f;
        private float m_SpatialBlend;
        private bool m_Loop;
        private bool m_IgnoreListenerPause;

        // Runtime state is kept in auto-properties so that a copy made by Instantiate does not play.
        private bool playing { get; set; }
        private float startedAt { get; set; }
        private float oneShotsEndAt { get; set; } = float.NegativeInfinity;

        public AudioClip clip
        {
            get { return m_Clip; }
            set { m_Clip = value; }
        }

        public float volume
        {
            get { return m_Volume; }
            set { m_Volume = Mathf.Clamp(value, 0f, 1f); }
        }

        public float pitch
        {
            get { return m_Pitch; }
            set { m_Pitch = Mathf.Clamp(value, -3f, 3f); }
        }

        public float spatialBlend
        {
            get { return m_SpatialBlend; }
            set { m_SpatialBlend = Mathf.Clamp(value, 0f, 1f); }
        }

        public bool loop
        {
            get { return m_Loop; }
            set { m_Loop = value; }
        }

        public bool ignoreListenerPause
        {
            get { return m_IgnoreListenerPause; }
            set { m_IgnoreListenerPause = value; }
        }

        /// <summary>The clock this source plays by: host time, less the listener's pauses unless it ignores them.</summary>
        private float Clock { get { return m_IgnoreListenerPause ? Time.unscaledTime : AudioListener.clock; } }

        public bool isPlaying
        {
            get
            {
                if (!isActiveAndEnabled || (AudioListener.pause && !m_IgnoreListenerPause))
                {
                    return false;
                }
                if (Clock < oneShotsEndAt)
                {
                    return true;
                }
                if (!playing || m_Clip == null)
                {
                    return false;
                }
                if (m_Loop)
                {
                    return true;
                }
                return (Clock - startedAt) * Math.Abs(m_Pitch) < m_Clip.length;
            }
        }

        /// <summary>Starts the clip from its beginning; a disabled source or one without a clip stays silent.</summary>
        public void Play()
        {
            if (m_Clip == null || !isActiveAndEnabled)
            {
                return;
            }
            playing = true;
            startedAt = Clock;
        }

        /// <summary>Plays the clip once beside what is playing, without changing the source's clip.</summary>
        public void PlayOneShot(AudioClip clip)
        {
            if (clip == null || !isActiveAndEnabled)
            {
                return;
            }
            oneShotsEndAt = Math.Max(oneShotsEndAt, Clock + clip.length / Math.Abs(m_Pitch));
        }

        /// <summary>Stops the clip and any one-shots.</summary>
        public void Stop()
        {
            playing = false;
            oneShotsEndAt = float.NegativeInfinity;
        }

        private void OnDisable()
        {
            Stop();
        }

        /// <summary>
        /// Plays the clip from a new object at the position, which is destroyed once the clip is over.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1f)
        {
            GameObject go = new GameObject("One shot audio");
            go.transform.position = position;
            AudioSource source = go.AddComponent<AudioSource>();
            source.clip = clip;
            source.spatialBlend = 1f;
            source.volume = volume;
            source.Play();
            Object.Destroy(go, clip.length * (Time.timeScale < 0.01f ? 0.01f : Time.timeScale));
        }
    }

    /// <summary>
    /// The ears of the scene; its static pause holds every source that does not ignore it.
    /// </summary>
    public class AudioListener : Behaviour
    {
        private static bool paused;
        private static float pausedSince;
        private static float pausedTotal;

        public static float volume { get; set; } = 1f;

        public static bool pause
        {
            get { return paused; }
            set
            {
                if (paused == value)
                {
                    return;
                }
                if (value)
                {
                    pausedSince = Time.unscaledTime;
                }
                else
                {
                    pausedTotal += Time.unscaledTime - pausedSince;
                }
                paused = value;
            }
        }

        /// <summary>Host time that ran while the listener was not paused.</summary>
        internal static float clock
        {
            get { return Time.unscaledTime - pausedTotal - (paused ? Time.unscaledTime - pausedSince : 0f); }
        }
    }

    /// <summary>
    /// A low-pass filter on the object's sound; keeps its cutoff (10 to 22000 Hz).
    /// </summary>
    public class AudioLowPassFilter : Behaviour
    {
        private float m_CutoffFrequency = 5000f;

        public float cutoffFrequency
        {
            get { return m_CutoffFrequency; }
            set { m_CutoffFrequency = Mathf.Clamp(value, 10f, 22000f); }
        }
    }

    /// <summary>
    /// An animation asset; only its length matters here.
    /// </summary>
    public class AnimationClip : Object
    {
        public float length { get; set; }
    }

    /// <summary>
    /// The animation states an Animator runs; its first clip is the state that plays.
    /// </summary>
    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips = new AnimationClip[0];
    }

    /// <summary>
    /// What GetCurrentAnimatorStateInfo reports about the state playing.
    /// </summary>
    public struct AnimatorStateInfo
    {
        private readonly float m_Length;

        internal AnimatorStateInfo(float length)
        {
            m_Length = length;
        }

        public float length { get { return m_Length; } }
    }

    /// <summary>
    /// Keeps its bool parameters and triggers (readable with GetBool) and its speed; it runs no
    /// state machine, so a trigger stays set until ResetTrigger.
    /// </summary>
    public class Animator : Behaviour
    {
        private RuntimeAnimatorController m_Controller;
        private float m_Speed = 1f;

        // Auto-properties so that a copy made by Instantiate starts with its own, empty parameters.
        private Dictionary<string, bool> bools { get; } = new Dictionary<string, bool>();
        private HashSet<string> triggers { get; } = new HashSet<string>();

        public RuntimeAnimatorController runtimeAnimatorController
        {
            get { return m_Controller; }
            set { m_Controller = value; }
        }

        public float speed
        {
            get { return m_Speed; }
            set { m_Speed = value; }
        }

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        /// <summary>The bool parameter, or whether the trigger of that name is set.</summary>
        public bool GetBool(string name)
        {
            bool value;
            if (bools.TryGetValue(name, out value))
            {
                return value;
            }
            return triggers.Contains(name);
        }

        public void SetTrigger(string name)
        {
            triggers.Add(name);
        }

        public void ResetTrigger(string name)
        {
            triggers.Remove(name);
        }

        /// <summary>The state playing on the layer: the controller's first clip, length 0 without one.</summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            if (m_Controller != null && m_Controller.animationClips != null && m_Controller.animationClips.Length > 0 && m_Controller.animationClips[0] != null)
            {
                return new AnimatorStateInfo(m_Controller.animationClips[0].length);
            }
            return new AnimatorStateInfo(0f);
        }
    }

    /// <summary>
    /// A shader asset, held by reference.
    /// </summary>
    public class Shader : Object
    {
    }

    /// <summary>
    /// A material asset, held by reference.
    /// </summary>
    public class Material : Object
    {
    }

    /// <summary>
    /// Draws its object; keeps whether it is enabled and its materials.
    /// </summary>
    public class Renderer : Component
    {
        private bool m_Enabled = true;
        private Material[] m_Materials = new Material[0];

        public bool enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        /// <summary>The first material; setting it replaces the first slot.</summary>
        public Material material
        {
            get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
            set
            {
                if (m_Materials.Length == 0)
                {
                    m_Materials = new Material[1];
                }
                m_Materials[0] = value;
            }
        }

        /// <summary>A copy of the material slots; setting it replaces them all.</summary>
        public Material[] materials
        {
            get { return (Material[])m_Materials.Clone(); }
            set { m_Materials = value == null ? new Material[0] : (Material[])value.Clone(); }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    /// <summary>
    /// A light; switched with enabled.
    /// </summary>
    public class Light : Behaviour
    {
    }

    /// <summary>
    /// A camera; Camera.main is the first enabled one on an active object tagged "MainCamera".
    /// </summary>
    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                foreach (Camera camera in Object.FindObjectsOfType<Camera>())
                {
                    if (camera.CompareTag("MainCamera"))
                    {
                        return camera;
                    }
                }
                return null;
            }
        }
    }

    /// <summary>
    /// The scene's render settings; keeps the skybox material set.
    /// </summary>
    public static class RenderSettings
    {
        public static Material skybox { get; set; }
    }

    /// <summary>
    /// A UI canvas; shown or hidden with enabled.
    /// </summary>
    public class Canvas : Behaviour
    {
    }

    /// <summary>
    /// Fades a group of UI elements together; keeps its alpha.
    /// </summary>
    public class CanvasGroup : Behaviour
    {
        private float m_Alpha = 1f;

        public float alpha
        {
            get { return m_Alpha; }
            set { m_Alpha = value; }
        }
    }

    /// <summary>
    /// Keeps whether it was played or stopped.
    /// </summary>
    public class ParticleSystem : Component
    {
        private bool playing { get; set; }

        public bool isPlaying { get { return playing; } }

        public void Play()
        {
            playing = true;
        }

        public void Stop()
        {
            playing = false;
        }
    }

    /// <summary>
    /// Screenshots: nothing is drawn here, so the file written is blank.
    /// </summary>
    public static class ScreenCapture
    {
        public static void CaptureScreenshot(string filename, int superSize)
        {
            File.WriteAllBytes(filename, new byte[0]);
        }
    }
}
