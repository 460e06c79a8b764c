// Stand-in for Unity's GameObject: a named, tagged holder of components in the host's scene.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class GameObject : Object {
    public string tag = "Untagged";
    public readonly Transform transform;
    public bool activeSelf = true;
    internal readonly List<Component> components = new();
    internal bool destroyed;

    public GameObject(string name) {
        this.name = name;
        transform = (Transform)add(typeof(Transform));
        Engine.objects.Add(this);
    }

    public bool activeInHierarchy => !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

    public T AddComponent<T>() where T : Component => (T)add(typeof(T));

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    /// <summary>
    /// Only sets the flag; Unity also sends OnEnable or OnDisable.
    /// </summary>
    public void SetActive(bool value) => activeSelf = value;

    private Component add(Type type) {
        var component = (Component)Activator.CreateInstance(type, true);
        component.gameObject = this;
        component.name = name;
        components.Add(component);
        return component;
    }

    internal GameObject copy(Dictionary<Object, Object> map, Transform parent) {
        var copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
        copy.transform.parent = parent;
        copy.transform.localPosition = transform.localPosition;
        map[this] = copy;
        map[transform] = copy.transform;
        foreach (var component in components.Where(c => c is not Transform)) {
            map[component] = copy.add(component.GetType());
        }
        foreach (var child in transform.children) {
            child.gameObject.copy(map, copy.transform);
        }
        return copy;
    }

    /// <summary>
    /// Takes effect at once, while Unity's Destroy waits until the end of the frame.
    /// </summary>
    internal void destroy() {
        destroyed = true;
        Engine.objects.Remove(this);
        foreach (var child in transform.children) {
            child.gameObject.destroy();
        }
    }
}
