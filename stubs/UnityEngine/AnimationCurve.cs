// Stand-in for Unity's AnimationCurve: linear between its keys and clamped at the ends.
namespace UnityEngine;

public class AnimationCurve {
    private readonly Keyframe[] keys;

    public AnimationCurve(params Keyframe[] keys) {
        this.keys = keys;
    }

    public float Evaluate(float time) {
        if (time <= keys[0].time) {
            return keys[0].value;
        }
        for (int i = 1; i < keys.Length; i++) {
            if (time <= keys[i].time) {
                Keyframe from = keys[i - 1], to = keys[i];
                return from.value + (to.value - from.value) * (time - from.time) / (to.time - from.time);
            }
        }
        return keys[keys.Length - 1].value;
    }
}
