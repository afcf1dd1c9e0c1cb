// Stand-in for Unity's renderer, camera, GUI, audio and animation (not Unity): nothing is drawn or
// heard; the parts keep their values, and sounds and animation triggers print a line.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Screen
    {
        /// <summary>
        /// Fixed at 720 by 1280, so the camera's screen conversions and GUI.Button work from these
        /// values. Unity reports the actual window or device size.
        /// </summary>
        public static int width => 720;
        public static int height => 1280;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public static Camera main
        {
            get
            {
                foreach (GameObject g in Engine.Objects)
                {
                    if (g.tag == "MainCamera" && g.activeInHierarchy && g.GetComponent<Camera>() != null) return g.GetComponent<Camera>();
                }
                return null;
            }
        }

        float viewWidth => orthographicSize * 2 * Screen.width / Screen.height;

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x / Screen.width - 0.5f) * viewWidth, c.y + (p.y / Screen.height - 0.5f) * orthographicSize * 2, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(((p.x - c.x) / viewWidth + 0.5f) * Screen.width, ((p.y - c.y) / (orthographicSize * 2) + 0.5f) * Screen.height, p.z - c.z);
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
        public Material material;
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    public class MeshRenderer : Renderer { }

    public class ParticleSystemRenderer : Renderer { }

    public class LineRenderer : Renderer
    {
        public int numCornerVertices, numCapVertices;
        public Vector3[] positions = new Vector3[2];
        public int positionCount { get => positions.Length; set => Array.Resize(ref positions, value); }
        public void SetPosition(int index, Vector3 position) => positions[index] = position;
    }

    public class TextMesh : Component
    {
        public string text;
        public Color color = Color.white;
        public int fontSize;
    }

    public class ParticleSystem : Component
    {
        public Color startColor = Color.white;
        public float duration = 1;
        double born;
        internal override void OnWake() => born = Engine.Clock;
        public bool isPlaying => Engine.Clock - born < duration;
    }

    public class Material : Object { }

    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Sprite : Object
    {
        public Texture2D texture;
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) => new Sprite { texture = texture };
    }

    public enum ScaleMode { StretchToFill }

    public static class GUI
    {
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) { }

        /// <summary>
        /// True while a press begins inside the rectangle, with the pointer's y flipped because GUI
        /// rows count down from the top. Unity's GUI.Button reports a click when the button is
        /// released over it.
        /// </summary>
        public static bool Button(Rect position, Texture image) => Engine.Down && position.Contains(new Vector2(Engine.Pointer.x, Screen.height - Engine.Pointer.y));
    }

    public static class ScreenCapture
    {
        /// <summary>Writes a blank 1 x 1 PNG under persistentDataPath in place of the screen.</summary>
        public static void CaptureScreenshot(string filename)
        {
            File.WriteAllBytes(Path.Combine(Application.persistentDataPath, filename), Convert.FromBase64String(
                "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAAC0lEQVR4nGNgAAIAAAUAAXpeqz8AAAAASUVORK5CYII="));
        }
    }

    public class Animator : Behaviour
    {
        public void SetTrigger(string name) => Engine.Print("trigger " + name);
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public void Play() => Engine.Print("sound " + name);
    }
}
