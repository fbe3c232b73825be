// Stand-in for the game engine: the built-in components the scripts use (renderer, camera, collider,
// animator, audio) and the UI button. Drawing and sound are lines of text for the host.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine
{
    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    /// <summary>An orthographic camera: orthographicSize world units from its centre to the top of the screen.</summary>
    public class Camera : Behaviour
    {
        public float aspect = (float)Screen.width / Screen.height;
        public float orthographicSize = 5;

        public static Camera main => Engine.objects.Where(o => o.activeInHierarchy)
            .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var c = transform.position;
            return new Vector3(((p.x - c.x) / (orthographicSize * aspect) + 1) / 2 * Screen.width,
                ((p.y - c.y) / orthographicSize + 1) / 2 * Screen.height, p.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            var c = transform.position;
            return new Vector3(c.x + (p.x / Screen.width * 2 - 1) * orthographicSize * aspect,
                c.y + (p.y / Screen.height * 2 - 1) * orthographicSize, p.z);
        }
    }

    public class Collider2D : Behaviour
    {
        public virtual bool OverlapPoint(Vector2 point) => false;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        public override bool OverlapPoint(Vector2 point)
        {
            if (!enabled || !gameObject.activeInHierarchy) return false;
            var p = transform.position;
            return Math.Abs(point.x - p.x) <= size.x / 2 && Math.Abs(point.y - p.y) <= size.y / 2;
        }
    }

    public class AnimationEvent
    {
        public float time;
        public string functionName;
    }

    public class AnimationClip : Object
    {
        public float length = 1;
        public bool isLooping;
        public List<AnimationEvent> events = new List<AnimationEvent>();
    }

    /// <summary>Plays the clip the scene gave a trigger; a clip's events are sent to this object at their times.
    /// Without a trigger it plays its default clip, if any.</summary>
    public class Animator : Behaviour
    {
        public AnimationClip defaultClip;
        public readonly Dictionary<string, AnimationClip> triggers = new Dictionary<string, AnimationClip>();
        AnimationClip playing;
        float clipTime;

        public void SetTrigger(string name)
        {
            if (triggers.TryGetValue(name, out var clip)) { playing = clip; clipTime = 0; }
        }

        internal void Advance(float dt)
        {
            var clip = playing ?? defaultClip;
            if (clip == null) return;
            float from = clipTime, to = clipTime + dt;
            clipTime = to;
            foreach (var e in clip.events.Where(e => e.time > from && e.time <= to).ToList())
                gameObject.SendMessage(e.functionName);
            if (to < clip.length) return;
            if (clip.isLooping) clipTime = to - clip.length;
            else { playing = null; clipTime = 0; }
        }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;

        public void Play() { if (!mute) Engine.Print("audio: " + name + " plays " + clip?.name); }
        public void Stop() => Engine.Print("audio: " + name + " stops");
        public void PlayOneShot(AudioClip oneShot) { if (!mute) Engine.Print("audio: " + name + " plays " + oneShot?.name); }
        public static void PlayClipAtPoint(AudioClip oneShot, Vector3 position) => Engine.Print("audio: plays " + oneShot?.name);
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) => calls.Add(call);
        public void Invoke() { foreach (var c in calls.ToList()) c(); }
    }
}

namespace UnityEngine.UI
{
    /// <summary>A UI button: a tap on its object calls onClick.</summary>
    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }
}
