// Stand-in for the Unity engine: touches, keys, axes and the gyroscope, all set by the host.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        Escape
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
        public int fingerId { get; set; }
    }

    public class Gyroscope
    {
        public bool enabled { get; set; }
        public Vector3 rotationRateUnbiased { get; set; }
    }

    public static class Input
    {
        // Set by the host. KeysUp is cleared at the end of every Host.Step().
        public static List<Touch> Touches { get; } = new List<Touch>();
        public static HashSet<KeyCode> KeysUp { get; } = new HashSet<KeyCode>();
        public static Dictionary<string, float> Axes { get; } = new Dictionary<string, float>();

        public static Gyroscope gyro { get; } = new Gyroscope();
        public static int touchCount { get { return Touches.Count; } }

        public static Touch GetTouch(int index) { return Touches[index]; }
        public static bool GetKeyUp(KeyCode key) { return KeysUp.Contains(key); }

        // An axis that was never set reads 0.
        public static float GetAxis(string axisName)
        {
            return Axes.TryGetValue(axisName, out float value) ? value : 0f;
        }
    }
}
