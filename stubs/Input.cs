// Stand-in for Unity's Input: the host presses keys and the left mouse button for one frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        private static readonly HashSet<KeyCode> PressedKeys = new HashSet<KeyCode>();
        private static bool _mousePressed;

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetKeyDown(KeyCode key)
        {
            return PressedKeys.Contains(key);
        }

        public static bool GetMouseButtonDown(int button)
        {
            // Only button 0, the left button, can be down here; Unity also reports the right and
            // middle buttons.
            return button == 0 && _mousePressed;
        }

        internal static void Press(KeyCode key)
        {
            PressedKeys.Add(key);
        }

        internal static void PressMouse()
        {
            _mousePressed = true;
        }

        internal static void Release()
        {
            PressedKeys.Clear();
            _mousePressed = false;
        }
    }
}
