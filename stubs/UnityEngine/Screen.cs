// Stand-in for Unity's Screen: the width in pixels of a phone held upright.
namespace UnityEngine;

public static class Screen {
    public static int width = 1080;
}
