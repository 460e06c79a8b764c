// Stand-in for Unity's Touch: where a finger is on the screen.
namespace UnityEngine;

public struct Touch {
    public Vector2 position;
}
