// Stand-in for Unity's Camera: an orthographic view; Camera.main is the one tagged MainCamera.
using System.Linq;

namespace UnityEngine;

public class Camera : Component {
    public float orthographicSize = 5f;
    public float aspect = 1f;

    public static Camera main => Engine.objects.FirstOrDefault(o => o.tag == "MainCamera" && o.activeInHierarchy)?.GetComponent<Camera>();
}
