// A plain stand-in for the Unity engine: the built-in components and assets the scripts use. They keep their
// state (playing, parameters, positions) and draw or sound nothing: there is no renderer and no audio here.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public string sortingLayerName { get; set; } = "Default";
        public int sortingOrder { get; set; }
    }

    public class SpriteRenderer : Renderer { }

    public class LineRenderer : Renderer
    {
        List<Vector3> positions = new List<Vector3> { Vector3.zero, Vector3.zero };

        public void SetPosition(int index, Vector3 position)
        {
            while (positions.Count <= index) positions.Add(Vector3.zero);
            positions[index] = position;
        }
        public Vector3 GetPosition(int index) => index < positions.Count ? positions[index] : Vector3.zero;
    }

    public class Light : Behaviour
    {
        public float intensity { get; set; } = 1f;
    }

    public class ParticleSystem : Component
    {
        [NonSerialized] bool playing;
        public void Play() => playing = true;
        public void Stop() => playing = false;
        public bool isPlaying => playing && go.activeInHierarchy;
    }

    // Keeps its bool and trigger parameters; GetBool reads either.
    public class Animator : Behaviour
    {
        [NonSerialized] Dictionary<string, bool> parameters = new Dictionary<string, bool>();

        public void SetTrigger(string name) => parameters[name] = true;
        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out bool v) && v;
    }

    public class AudioClip : Object { }

    // Plays (isPlaying) from Play until Stop while it is active and enabled.
    public class AudioSource : Behaviour
    {
        [NonSerialized] bool playing;
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool mute { get; set; }
        public bool isPlaying => playing && ActiveAndEnabled;

        public void Play()
        {
            if (!ActiveAndEnabled) { Debug.LogWarning("Can not play a disabled audio source"); return; }
            playing = true;
        }
        public void Stop() => playing = false;
    }

    public class Camera : Behaviour
    {
        internal const float ScreenWidth = 1920f, ScreenHeight = 1080f;

        public bool orthographic { get; set; } = true;
        public float orthographicSize { get; set; } = 5f;

        // The active, enabled camera tagged "MainCamera".
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Engine.objects)
                {
                    if (go.tag != "MainCamera" || !go.activeInHierarchy) continue;
                    Camera cam = go.GetComponent<Camera>();
                    if (cam != null && cam.enabledField) return cam;
                }
                return null;
            }
        }

        // A screen point (1920x1080 pixels, z in front of the camera) through an orthographic view of
        // orthographicSize half-height around the camera.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            // Ignores the camera's rotation and assumes a fixed 1920x1080 screen; Unity uses the
            // camera's full transform and the real screen size.
            Vector3 c = go.tr.position;
            float half = orthographicSize;
            return new Vector3(
                c.x + (position.x / ScreenWidth - 0.5f) * 2f * half * (ScreenWidth / ScreenHeight),
                c.y + (position.y / ScreenHeight - 0.5f) * 2f * half,
                c.z + position.z);
        }
    }

    // Straight lines between its keys, flat outside them. With no keys, as a new curve: Evaluate gives 0.
    [Serializable]
    public class AnimationCurve
    {
        public Keyframe[] keys = new Keyframe[0];
        public AnimationCurve() { }
        public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }
        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd) =>
            new AnimationCurve(new Keyframe(timeStart, valueStart), new Keyframe(timeEnd, valueEnd));

        /// <summary>
        /// Unity interpolates with each key's tangents; this stub has none, so only straight-line
        /// curves match Unity's values.
        /// </summary>
        public float Evaluate(float time)
        {
            if (keys.Length == 0) return 0f;
            if (time <= keys[0].time) return keys[0].value;
            for (int i = 1; i < keys.Length; i++)
                if (time <= keys[i].time)
                    return Mathf.Lerp(keys[i - 1].value, keys[i].value, (time - keys[i - 1].time) / (keys[i].time - keys[i - 1].time));
            return keys[keys.Length - 1].value;
        }
    }

    public struct Keyframe
    {
        public float time, value;
        public Keyframe(float time, float value) { this.time = time; this.value = value; }
    }

    public class Texture : Object { }
    public class Texture2D : Texture { }

    public class GUIStyle { }

    // Immediate-mode GUI: draws nothing (no renderer).
    public static class GUI
    {
        public static void Label(Rect position, string text, GUIStyle style) { }
        public static void DrawTexture(Rect position, Texture image) { }
    }

    public class Event
    {
        static readonly Event shared = new Event();
        public static Event current => shared;
        // GUI coordinates: from the top left of the screen.
        public Vector2 mousePosition => new Vector2(Engine.mousePosition.x, Camera.ScreenHeight - Engine.mousePosition.y);
    }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
    }

    // Editor drawing only: does nothing here.
    public static class Gizmos
    {
        public static Color color { get; set; }
        public static void DrawWireSphere(Vector3 center, float radius) { }
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
        public static void DrawLine(Vector3 from, Vector3 to) { }
    }
}
