// Stand-in for Unity's Time: game time, advanced by the host's frame loop in fixed steps.
namespace UnityEngine;

public static class Time {
    public static float time { get; internal set; }

    public static float deltaTime => 1f / 60;
}
