// Stand-in for Unity's Mathf: float maths.
namespace UnityEngine;

public static class Mathf {
    public static float Abs(float f) => System.Math.Abs(f);

    public static float Sqrt(float f) => System.MathF.Sqrt(f);

    public static float Max(float a, float b) => System.Math.Max(a, b);
}
