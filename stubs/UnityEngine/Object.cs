// Stand-in for Unity's Object: names, copies and destroys the objects of the host's scene.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public class Object {
    public string name;

    public override string ToString() => name + " (" + GetType().Name + ")";

    /// <summary>
    /// Copies the object with its children and components; a field that points into the copied
    /// hierarchy points at the copy, any other keeps its target.
    /// </summary>
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
        var map = new Dictionary<Object, Object>();
        GameObject copy = original.copy(map, null);
        copy.name = original.name + "(Clone)";
        copy.transform.position = position;
        foreach (var (from, to) in map) {
            if (from is not Component || from is Transform) {
                continue;
            }
            for (var type = from.GetType(); type != typeof(Component); type = type.BaseType) {
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
                    object value = field.GetValue(from);
                    field.SetValue(to, value is Object target && map.TryGetValue(target, out var mapped) ? mapped : value);
                }
            }
        }
        return copy;
    }

    public static void Destroy(Object obj) => (obj as GameObject)?.destroy();

    // There are no scene loads here, so every object already survives them.
    public static void DontDestroyOnLoad(Object target) { }
}
