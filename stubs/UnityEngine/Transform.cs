// Stand-in for Unity's Transform: translation only; the position is the parent's position plus
// localPosition, so children move with their parent.
using System.Collections.Generic;

namespace UnityEngine;

public class Transform : Component {
    public Vector3 localPosition;
    internal readonly List<Transform> children = new();
    private Transform parentTransform;

    public Vector3 position {
        get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
        set => localPosition = parentTransform == null ? value : value - parentTransform.position;
    }

    // As in Unity, a new parent keeps the world position.
    public Transform parent {
        get => parentTransform;
        set {
            Vector3 world = position;
            parentTransform?.children.Remove(this);
            parentTransform = value;
            value?.children.Add(this);
            position = world;
        }
    }
}
