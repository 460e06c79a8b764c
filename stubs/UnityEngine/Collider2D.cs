// Stand-in for Unity's Collider2D: a trigger circle of the stand-in's own radius.
namespace UnityEngine;

public class Collider2D : Component {
    public float radius = 0.5f;
}
