// Stand-in for Unity's Component: a part of one GameObject.
namespace UnityEngine;

public class Component : Object {
    public GameObject gameObject { get; internal set; }
    internal bool awoken;
    internal bool started;

    public Transform transform => gameObject.transform;

    public string tag => gameObject.tag;

    public T GetComponent<T>() => gameObject.GetComponent<T>();
}
