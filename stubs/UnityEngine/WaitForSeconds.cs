// Stand-in for Unity's WaitForSeconds: a coroutine yielding it resumes that much game time later.
namespace UnityEngine;

public class WaitForSeconds {
    internal readonly float until;

    public WaitForSeconds(float seconds) {
        until = Time.time + seconds;
    }
}
