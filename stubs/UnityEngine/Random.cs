// Stand-in for Unity's Random: the int Range excludes its maximum, as Unity's does.
namespace UnityEngine;

public static class Random {
    private static readonly System.Random source = new();

    public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)source.NextDouble() * (maxInclusive - minInclusive);

    public static int Range(int minInclusive, int maxExclusive) => source.Next(minInclusive, maxExclusive);
}
