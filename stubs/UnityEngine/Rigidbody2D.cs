// Stand-in for Unity's Rigidbody2D: there is no physics here beyond Collider2D's triggers.
namespace UnityEngine;

public class Rigidbody2D : Component {
    public bool isKinematic;
}
