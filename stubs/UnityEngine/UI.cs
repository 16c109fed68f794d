// Stand-in for Unity's UI, events, event systems and audio (UnityEngine.UI, UnityEngine.Events,
// UnityEngine.EventSystems, UnityEngine.Audio). Nothing is drawn or heard; the state is kept.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase { }

    public class UnityEvent<T0> : UnityEventBase
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) => listeners.Add(call);
        public void RemoveListener(UnityAction<T0> call) => listeners.Remove(call);
        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in listeners.ToArray()) call(arg0);
        }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
    public interface IDropHandler : IEventSystemHandler { void OnDrop(PointerEventData eventData); }

    public class PointerEventData
    {
        public Vector2 position { get; set; }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Image : Behaviour
    {
        float fill = 1f;
        public Color color = Color.white;
        public Sprite sprite;
        public bool raycastTarget = true;
        public float fillAmount { get => fill; set => fill = Math.Max(0f, Math.Min(1f, value)); }
    }

    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.black;
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1f;
    }

    public class Toggle : Behaviour
    {
        public class ToggleEvent : UnityEvent<bool> { }
        bool on;
        public ToggleEvent onValueChanged = new ToggleEvent();
        // As in Unity, a change made from code also raises onValueChanged.
        public bool isOn
        {
            get => on;
            set
            {
                if (on == value) return;
                on = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class Slider : Behaviour
    {
        public class SliderEvent : UnityEvent<float> { }
        float current;
        public SliderEvent onValueChanged = new SliderEvent();
        /// <summary>
        /// Any float is stored, as this stub has no minValue or maxValue; Unity clamps the value to
        /// the slider's range, 0 to 1 by default, before storing it.
        /// </summary>
        public float value
        {
            get => current;
            set
            {
                if (current == value) return;
                current = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        internal Dictionary<string, float> parameters = new Dictionary<string, float>();
        /// <summary>
        /// Every name is accepted and true returned here, unlike Unity, which returns false for a
        /// name that is not an exposed mixer parameter.
        /// </summary>
        public bool SetFloat(string name, float value)
        {
            parameters[name] = value;
            return true;
        }
        /// <summary>
        /// A name never set gives false, though Unity gives true and the current value for any
        /// exposed parameter.
        /// </summary>
        public bool GetFloat(string name, out float value) => parameters.TryGetValue(name, out value);
    }

    public class AudioMixerGroup : Object
    {
        public AudioMixer audioMixer;
    }
}

namespace UnityEngine
{
    using UnityEngine.Audio;

    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, length = (float)lengthSamples / frequency };
    }

    // Plays silently: isPlaying holds until the clip's length has passed, unless it loops.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop, mute;
        public float volume = 1f, pitch = 1f;
        public AudioMixerGroup outputAudioMixerGroup;
        [NonSerialized] bool playing, paused;
        [NonSerialized] float startedAt, pausedAt;
        [NonSerialized] internal AudioClip lastOneShot;

        public bool isPlaying => playing && !paused && clip != null && (loop || Time.time - startedAt < clip.length);

        public void Play()
        {
            playing = clip != null;
            paused = false;
            startedAt = Time.time;
        }
        public void Stop() => playing = paused = false;
        public void Pause()
        {
            if (!isPlaying) return;
            paused = true;
            pausedAt = Time.time;
        }
        public void UnPause()
        {
            if (!paused) return;
            paused = false;
            startedAt += Time.time - pausedAt;
        }
        public void PlayOneShot(AudioClip clip, float volumeScale) => lastOneShot = clip;
    }
}
