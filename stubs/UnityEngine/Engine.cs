// The stand-in's frame loop, not part of Unity's API: the host calls Step once a frame, and Reset
// for an empty scene. An exception in a script is logged and the loop goes on, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Engine {
    internal static readonly List<GameObject> objects = new();
    internal static readonly List<(MonoBehaviour owner, float time, string method)> invokes = new();
    private static readonly List<(MonoBehaviour owner, IEnumerator routine)> routines = new();
    private static readonly HashSet<(Collider2D, Collider2D)> touching = new();

    public static void Reset() {
        objects.Clear();
        invokes.Clear();
        routines.Clear();
        touching.Clear();
        Input.tap = null;
        Input.click = null;
        Time.time = 0;
    }

    public static void Step() {
        var live = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).ToList();
        var scripts = live.OfType<MonoBehaviour>().ToList();
        // Awake waits for the next Step here, while Unity calls it as soon as an active object is
        // created.
        foreach (var script in scripts.Where(s => !s.awoken && s.gameObject.activeInHierarchy)) {
            script.awoken = true;
            send(script, "Awake");
        }
        foreach (var script in scripts.Where(s => !s.started && s.gameObject.activeInHierarchy)) {
            script.started = true;
            send(script, "Start");
        }
        foreach (var script in scripts.Where(s => s.started && s.gameObject.activeInHierarchy)) {
            send(script, "Update");
        }
        foreach (var call in invokes.Where(i => i.time <= Time.time).ToList()) {
            invokes.Remove(call);
            if (!call.owner.gameObject.destroyed) {
                send(call.owner, call.method);
            }
        }
        foreach (var entry in routines.Where(r => ready(r.routine.Current)).ToList()) {
            routines.Remove(entry);
            if (!entry.owner.gameObject.destroyed) {
                resume(entry.owner, entry.routine);
            }
        }
        // Triggers are checked after Update, invokes and coroutines here, while Unity sends
        // OnTriggerEnter2D from its physics step before Update.
        collide(live.OfType<Collider2D>().ToList());
        foreach (var script in scripts.Where(s => s.started && s.gameObject.activeInHierarchy)) {
            send(script, "LateUpdate");
        }
        Input.tap = null;
        Input.click = null;
        Time.time += Time.deltaTime;
    }

    internal static void resume(MonoBehaviour owner, IEnumerator routine) {
        try {
            if (routine.MoveNext()) {
                routines.Add((owner, routine));
            }
        }
        catch (Exception e) {
            Debug.LogException(e);
        }
    }

    private static bool ready(object yielded) => yielded switch {
        WaitForSeconds wait => wait.until <= Time.time,
        WWW www => www.isDone,
        _ => true
    };

    // Two colliders begin to touch when their centres come closer than the sum of their radii.
    private static void collide(List<Collider2D> colliders) {
        for (int i = 0; i < colliders.Count; i++) {
            for (int j = i + 1; j < colliders.Count; j++) {
                Collider2D a = colliders[i], b = colliders[j];
                Vector3 gap = a.transform.position - b.transform.position;
                // Here any two colliders trigger, with no Rigidbody2D needed, and parting sends no
                // OnTriggerExit2D, unlike Unity.
                if (Mathf.Sqrt(gap.x * gap.x + gap.y * gap.y) >= a.radius + b.radius) {
                    touching.Remove((a, b));
                }
                else if (touching.Add((a, b))) {
                    sendAll(a.gameObject, b);
                    sendAll(b.gameObject, a);
                }
            }
        }
    }

    private static void sendAll(GameObject target, Collider2D other) {
        foreach (var script in target.components.OfType<MonoBehaviour>().ToList()) {
            send(script, "OnTriggerEnter2D", other);
        }
    }

    private static void send(MonoBehaviour script, string message, params object[] args) {
        MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        try {
            method?.Invoke(script, args);
        }
        catch (TargetInvocationException e) {
            Debug.LogException(e.InnerException);
        }
    }
}
