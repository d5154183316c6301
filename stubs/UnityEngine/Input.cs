// A plain stand-in for the Unity engine: the mouse and keys, the screen and the orthographic camera.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode
    {
        Escape,
        R,
        X,
        PageUp
    }

    public static class Input
    {
        static Vector3? press;
        static Collider2D pressed;
        static bool mouseDown;
        static readonly List<KeyCode> keys = new List<KeyCode>();
        static KeyCode[] keysDown = new KeyCode[0];

        public static Vector3 mousePosition { get; private set; }
        public static bool backButtonLeavesApp { get; set; }

        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);

        /// <summary>Host-facing: the mouse goes down at this screen point on the next frame, and up on the one after.</summary>
        public static void Tap(Vector3 screenPoint) => press = screenPoint;

        /// <summary>Host-facing: the key is down on the next frame.</summary>
        public static void PressKey(KeyCode key) => keys.Add(key);

        internal static void BeginFrame()
        {
            keysDown = keys.ToArray();
            keys.Clear();
            mouseDown = false;
            if (pressed != null)
            {
                var released = pressed;
                pressed = null;
                Engine.Send(released.gameObject, "OnMouseUp");
                if (ColliderAt(mousePosition) == released)
                {
                    Engine.Send(released.gameObject, "OnMouseUpAsButton");
                }
            }
            if (press != null)
            {
                mousePosition = press.Value;
                press = null;
                mouseDown = true;
                pressed = ColliderAt(mousePosition);
                if (pressed != null)
                {
                    Engine.Send(pressed.gameObject, "OnMouseDown");
                }
            }
        }

        /// <summary>The collider under a screen point, seen through the main camera; the nearest one when several are.</summary>
        static Collider2D ColliderAt(Vector3 screenPoint)
        {
            var point = Camera.main.ScreenToWorldPoint(screenPoint);
            return Engine.Colliders().Where(c => c.Overlaps(point, 0)).OrderBy(c => c.transform.position.z).FirstOrDefault();
        }
    }

    public static class Screen
    {
        public static int width, height;
    }

    public class Camera : Component
    {
        public float orthographicSize = 5;

        public static Camera main => Engine.scene.Where(go => go.tag == "MainCamera" && go.activeInHierarchy)
            .Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        float HalfWidth => orthographicSize * Screen.width / Screen.height;

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            var c = transform.position;
            return new Vector3(c.x + (position.x / Screen.width * 2 - 1) * HalfWidth,
                c.y + (position.y / Screen.height * 2 - 1) * orthographicSize, c.z + position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var c = transform.position;
            return new Vector3(((position.x - c.x) / HalfWidth + 1) / 2 * Screen.width,
                ((position.y - c.y) / orthographicSize + 1) / 2 * Screen.height, position.z - c.z);
        }

        public Ray ScreenPointToRay(Vector3 position) => new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y)), transform.rotation * Vector3.forward);
    }
}
