// Stand-in for Unity's rendering and animation components: Canvas, CanvasGroup, CanvasRenderer, Camera, Light, SpriteRenderer,
// Animator, Animation, AnimationCurve, AnimationEvent, Graphics, ScreenCapture, RectTransformUtility, DrivenRectTransformTracker.
// Nothing is drawn; each keeps the state the code sets.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RenderMode
    {
        ScreenSpaceOverlay = 0,
        ScreenSpaceCamera = 1,
        WorldSpace = 2
    }

    public sealed class Canvas : Behaviour
    {
        [SerializeField] private RenderMode m_RenderMode;
        [SerializeField] private Camera m_Camera;
        [SerializeField] private int m_TargetDisplay;
        [SerializeField] private float m_PlaneDistance = 100f;
        [SerializeField] private float m_ScaleFactor = 1f;

        public RenderMode renderMode { get => m_RenderMode; set => m_RenderMode = value; }
        public Camera worldCamera { get => m_Camera; set => m_Camera = value; }
        public int targetDisplay { get => m_TargetDisplay; set => m_TargetDisplay = value; }
        public float planeDistance { get => m_PlaneDistance; set => m_PlaneDistance = value; }
        public float scaleFactor { get => m_ScaleFactor; set => m_ScaleFactor = value; }

        public Canvas rootCanvas
        {
            get
            {
                Canvas root = this;
                for (Transform t = transform.parent; t != null; t = t.parent)
                    if (t.GetComponent<Canvas>() is Canvas c && c != null) root = c;
                return root;
            }
        }

        /// <summary>
        /// Does nothing in this stub, whereas in Unity the call runs the pending canvas layout and
        /// graphic rebuilds at once.
        /// </summary>
        public static void ForceUpdateCanvases() { }
    }

    public sealed class CanvasGroup : Behaviour
    {
        [SerializeField] private float m_Alpha = 1f;
        [SerializeField] private bool m_Interactable = true;
        [SerializeField] private bool m_BlocksRaycasts = true;
        [SerializeField] private bool m_IgnoreParentGroups;

        public float alpha { get => m_Alpha; set => m_Alpha = Mathf.Clamp01(value); }
        public bool interactable { get => m_Interactable; set => m_Interactable = value; }
        public bool blocksRaycasts { get => m_BlocksRaycasts; set => m_BlocksRaycasts = value; }
        public bool ignoreParentGroups { get => m_IgnoreParentGroups; set => m_IgnoreParentGroups = value; }
    }

    public sealed class CanvasRenderer : Component
    {
        private Color m_Color = Color.white;

        public Color GetColor() => m_Color;
        public void SetColor(Color color) => m_Color = color;
        public void Clear() { }
    }

    public enum CameraClearFlags
    {
        Skybox = 1,
        SolidColor = 2,
        Depth = 3,
        Nothing = 4
    }

    public sealed class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                // Takes the first enabled camera of any tag, where Unity's Camera.main takes only
                // an enabled camera tagged MainCamera.
                foreach (Object o in Runtime.FindObjects(typeof(Camera), false))
                    if (((Camera)o).enabled) return (Camera)o;
                return null;
            }
        }

        [SerializeField] private CameraClearFlags m_ClearFlags = CameraClearFlags.Skybox;
        [SerializeField] private Color m_BackGroundColor;
        [SerializeField] private RenderTexture m_TargetTexture;
        [SerializeField] private float m_OrthographicSize = 5f;
        [SerializeField] private float m_NearClipPlane = 0.3f;

        public CameraClearFlags clearFlags { get => m_ClearFlags; set => m_ClearFlags = value; }
        public Color backgroundColor { get => m_BackGroundColor; set => m_BackGroundColor = value; }
        public RenderTexture targetTexture { get => m_TargetTexture; set => m_TargetTexture = value; }
        public float orthographicSize { get => m_OrthographicSize; set => m_OrthographicSize = value; }
        
        private float Aspect => targetTexture != null && targetTexture.height > 0 ? (float)targetTexture.width / targetTexture.height : (float)Screen.width / Screen.height;

        // Orthographic mapping: viewport (0..1) spans the camera's view centred on its position.
        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            // Every camera is mapped as orthographic here, while Unity projects a perspective
            // camera by its field of view. With orthographicSize 5 and a 16:9 aspect, viewport x 1
            // gives local x 8.89.
            float h = orthographicSize, w = h * Aspect;
            Vector3 local = new Vector3((position.x * 2f - 1f) * w, (position.y * 2f - 1f) * h, position.z);
            return transform.TransformPoint(local);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position) => ViewportToWorldPoint(ScreenToViewportPoint(position));

        private static Vector3 ScreenToViewportPoint(Vector3 position) => new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);

        public Ray ScreenPointToRay(Vector3 pos)
        {
            Vector3 v = ScreenToViewportPoint(pos);
            Vector3 origin = ViewportToWorldPoint(new Vector3(v.x, v.y, m_NearClipPlane));
            return new Ray(origin, transform.rotation * Vector3.forward);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = transform.InverseTransformPoint(position);
            float h = orthographicSize, w = h * Aspect;
            return new Vector3((local.x / w + 1f) * 0.5f * Screen.width, (local.y / h + 1f) * 0.5f * Screen.height, local.z);
        }
    }

    public sealed class Light : Behaviour
    {
    }

    public class Renderer : Component
    {
        [SerializeField] private bool m_Enabled = true;

        public bool enabled { get => m_Enabled; set => m_Enabled = value; }
    }

    public sealed class SpriteRenderer : Renderer
    {
        [SerializeField] private Sprite m_Sprite;
        [SerializeField] private Color m_Color = Color.white;

        public Sprite sprite { get => m_Sprite; set => m_Sprite = value; }
        public Color color { get => m_Color; set => m_Color = value; }
    }

    // Records the parameters and states the code sets; no animation runs.
    public class Animator : Behaviour
    {
        private readonly Dictionary<int, object> m_Params = new Dictionary<int, object>();
        private readonly HashSet<int> m_Triggers = new HashSet<int>();

        [SerializeField] private float m_Speed = 1f;

        private int m_State;

        public float speed { get => m_Speed; set => m_Speed = value; }

        public static int StringToHash(string name)
        {
            // A stable hash (Unity uses CRC32 of the name).
            uint crc = 0xFFFFFFFF;
            foreach (byte b in System.Text.Encoding.UTF8.GetBytes(name ?? ""))
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320u : crc >> 1;
            }
            return unchecked((int)~crc);
        }

        public void Play(string stateName) => m_State = StringToHash(stateName);
        public void Play(int stateNameHash) => m_State = stateNameHash;
        /// <summary>
        /// The layer and normalizedTime are ignored here; Unity starts the state on that layer at
        /// that point of its timeline.
        /// </summary>
        public void Play(string stateName, int layer) => Play(stateName);
        public void Play(string stateName, int layer, float normalizedTime) => Play(stateName);
        public void Play(int stateNameHash, int layer, float normalizedTime) => Play(stateNameHash);

        public void SetTrigger(string name) => SetTrigger(StringToHash(name));
        /// <summary>
        /// Triggers stay in the set for good; in Unity a transition that uses a trigger resets it.
        /// </summary>
        public void SetTrigger(int id) => m_Triggers.Add(id);
        public void SetBool(string name, bool value) => m_Params[StringToHash(name)] = value;
        public void SetBool(int id, bool value) => m_Params[id] = value;
        public void SetFloat(string name, float value) => m_Params[StringToHash(name)] = value;
        public void SetFloat(int id, float value) => m_Params[id] = value;
        public void SetInteger(string name, int value) => m_Params[StringToHash(name)] = value;
        public void SetInteger(int id, int value) => m_Params[id] = value;
        public bool GetBool(string name) => m_Params.TryGetValue(StringToHash(name), out object v) && v is bool b && b;
    }

    public sealed class AnimationState
    {
        public string name { get; internal set; }
        public float speed { get; set; } = 1f;
        public float time { get; set; }
        // The clips are not shipped: each lasts a second.
        public float length => 1f;
        public bool enabled { get; set; }
    }

    // Legacy Animation: records which clip plays.
    public sealed class Animation : Behaviour
    {
        private readonly Dictionary<string, AnimationState> m_States = new Dictionary<string, AnimationState>();

        public AnimationState this[string name]
        {
            // Any name gets a new state here, where Unity gives null for a clip the component does
            // not hold.
            get
            {
                if (!m_States.TryGetValue(name, out AnimationState s)) m_States[name] = s = new AnimationState { name = name };
                return s;
            }
        }

        public bool isPlaying { get; private set; }
        public string playing { get; private set; }

        /// <summary>
        /// Returns true with no clip to play, where Unity returns false when there is no default
        /// clip.
        /// </summary>
        public bool Play()
        {
            isPlaying = true;
            return true;
        }

        public bool Play(string animation)
        {
            // Unknown names still return true and other states stay enabled. Unity returns false
            // for a missing clip and by default stops the others on the same layer.
            playing = animation;
            this[animation].enabled = true;
            isPlaying = true;
            return true;
        }

        public void Rewind()
        {
            foreach (AnimationState s in m_States.Values) s.time = 0f;
        }

        public void Rewind(string name) => this[name].time = 0f;
        public void Sample() { }
        public void Stop() => isPlaying = false;
    }

    public enum WrapMode
    {
        Once = 1,
        Loop = 2,
        PingPong = 4,
        Default = 0,
        ClampForever = 8
    }

    [Serializable]
    public struct Keyframe
    {
        public float time;
        public float value;
        public Keyframe(float time, float value) { this.time = time; this.value = value; }
    }

    // Piecewise-linear between keys (the editor's tangents are not kept).
    [Serializable]
    public class AnimationCurve
    {
        public Keyframe[] keys;

        public AnimationCurve() { keys = Array.Empty<Keyframe>(); }
        public AnimationCurve(params Keyframe[] keys) { this.keys = keys ?? Array.Empty<Keyframe>(); }

        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd) =>
            new AnimationCurve(new Keyframe(timeStart, valueStart), new Keyframe(timeEnd, valueEnd));

        public float Evaluate(float time)
        {
            // A curve the editor would have set but that was never written: the identity 0..1 ramp.
            if (keys == null || keys.Length == 0) return Mathf.Clamp01(time);
            if (time <= keys[0].time) return keys[0].value;
            for (int i = 1; i < keys.Length; i++)
            {
                if (time <= keys[i].time)
                {
                    Keyframe a = keys[i - 1], b = keys[i];
                    float t = b.time > a.time ? (time - a.time) / (b.time - a.time) : 1f;
                    return a.value + (b.value - a.value) * t;
                }
            }
            return keys[keys.Length - 1].value;
        }
    }

    public sealed class AnimationEvent
    {
        public string stringParameter { get; set; } = "";
        public int intParameter { get; set; }
    }

    public static class Graphics
    {
        // Copies sizes only: a blit onto a texture leaves it blank.
        public static void Blit(Texture source, RenderTexture dest) { }
        /// <summary>
        /// Reports success for any two textures though no pixels are copied; Unity converts the
        /// pixels into dst.
        /// </summary>
        public static bool ConvertTexture(Texture src, Texture dst) => src != null && dst != null;
    }

    public static class ScreenCapture
    {
        // A headless player has no screen: the file holds a blank image of the screen's size.
        public static void CaptureScreenshot(string filename)
        {
            string path = System.IO.Path.IsPathRooted(filename) ? filename : System.IO.Path.Combine(Application.persistentDataPath, filename);
            // The file is written at once here; Unity writes it only after the frame has rendered.
            System.IO.File.WriteAllBytes(path, ImageSize.BlankPng(Screen.width, Screen.height));
        }
    }

    public static class RectTransformUtility
    {
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
        {
            if (cam == null) return new Vector2(worldPoint.x, worldPoint.y);
            Vector3 p = cam.WorldToScreenPoint(worldPoint);
            return new Vector2(p.x, p.y);
        }

    }

    [Flags]
    public enum DrivenTransformProperties
    {
        None = 0,
        AnchoredPositionX = 2,
        AnchoredPositionY = 4,
        AnchoredPosition = 6,
        AnchorMinX = 0x100,
        AnchorMinY = 0x200,
        AnchorMaxX = 0x400,
        AnchorMaxY = 0x800,
        SizeDeltaX = 0x1000,
        SizeDeltaY = 0x2000,
        SizeDelta = 0x3000,
        PivotX = 0x4000,
        PivotY = 0x8000
    }

    // Editor bookkeeping of which layout properties a component drives; nothing to do at run time.
    public struct DrivenRectTransformTracker
    {
        public void Add(Object driver, RectTransform rectTransform, DrivenTransformProperties drivenProperties) { }
        public void Clear() { }
    }
}
