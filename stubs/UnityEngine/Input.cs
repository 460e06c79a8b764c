// Stand-in for Unity's Input: the host's Tap acts as one touch, and its Click as a mouse click at
// mousePosition; either is a Fire1 press, for one frame.
namespace UnityEngine;

public static class Input {
    internal static Vector2? tap;
    internal static Vector3? click;

    public static void Tap(Vector2 point) => tap = point;

    public static void Click(Vector3 point) => click = point;

    public static Vector3 mousePosition => click ?? default;

    public static int touchCount => tap != null ? 1 : 0;

    public static bool GetButtonDown(string buttonName) => buttonName == "Fire1" && (tap != null || click != null);

    public static Touch GetTouch(int index) => new Touch { position = tap ?? throw new UnityException("Index out of bounds.") };
}
