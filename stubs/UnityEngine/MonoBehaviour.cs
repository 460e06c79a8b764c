// Stand-in for Unity's MonoBehaviour: a script that the host's frame loop calls by message name.
using System.Collections;

namespace UnityEngine;

public class MonoBehaviour : Component {
    public static void print(object message) => Debug.Log(message);

    public void Invoke(string methodName, float time) => Engine.invokes.Add((this, Time.time + time, methodName));

    public void StartCoroutine(IEnumerator routine) => Engine.resume(this, routine);
}
