// A plain stand-in for the Unity engine: time, screen, console log and input. The program that runs the
// frames presses and releases the mouse button, moves the mouse and presses keys through Input.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Screen
    {
        public static int width = 800;
        public static int height = 600;
    }

    public static class Debug
    {
        public static void Log(object pMessage) { Console.WriteLine(pMessage); }
        public static void LogError(object pMessage) { Console.WriteLine("Error: " + pMessage); }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        /// <summary>In pixels from the bottom left of the screen; y grows upward.</summary>
        public static Vector3 mousePosition;
        static HashSet<KeyCode> _KeysDown = new HashSet<KeyCode>();
        static bool[] _Held = new bool[3];
        static bool[] _Down = new bool[3];

        public static bool GetKeyDown(KeyCode pKey) { return _KeysDown.Contains(pKey); }
        public static bool GetMouseButton(int pButton) { return _Held[pButton]; }
        public static bool GetMouseButtonDown(int pButton) { return _Down[pButton]; }

        /// <summary>GetKeyDown answers true in the next frame only.</summary>
        public static void PressKey(KeyCode pKey) { _KeysDown.Add(pKey); }

        /// <summary>Presses or releases a mouse button; GetMouseButtonDown answers true in the next frame only.</summary>
        public static void SetMouseButton(int pButton, bool pPressed)
        {
            _Down[pButton] = pPressed && !_Held[pButton];
            _Held[pButton] = pPressed;
        }

        internal static void EndFrame()
        {
            _KeysDown.Clear();
            Array.Clear(_Down);
        }

        internal static void Clear()
        {
            EndFrame();
            Array.Clear(_Held);
            mousePosition = Vector3.zero;
        }
    }
}
