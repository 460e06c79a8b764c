// Stand-in for Unity's Input: the host's Tap acts as one touch, and a Fire1 press, for one frame.
namespace UnityEngine;

public static class Input {
    internal static Vector2? tap;

    public static void Tap(Vector2 point) => tap = point;

    public static bool GetButtonDown(string buttonName) => buttonName == "Fire1" && tap != null;

    public static Touch GetTouch(int index) => new Touch { position = tap ?? throw new UnityException("Index out of bounds.") };
}
