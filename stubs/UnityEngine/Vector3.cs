// Stand-in for Unity's Vector3: a point or a move in the world.
namespace UnityEngine;

public struct Vector3 {
    public float x;
    public float y;
    public float z;

    public Vector3(float x, float y, float z) {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public static Vector3 zero => new Vector3(0, 0, 0);
    public static Vector3 up => new Vector3(0, 1, 0);
    public static Vector3 down => new Vector3(0, -1, 0);
    public static Vector3 forward => new Vector3(0, 0, 1);

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public static Vector3 operator *(float d, Vector3 a) => a * d;
    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);

    public static float Distance(Vector3 a, Vector3 b) {
        Vector3 d = a - b;
        return Mathf.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
    }

    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
        t = t < 0 ? 0 : t > 1 ? 1 : t;
        return a + (b - a) * t;
    }

    // A critically damped spring that reaches the target in about smoothTime seconds.
    public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime) {
        float omega = 2f / smoothTime;
        float x = omega * Time.deltaTime;
        float decay = 1f / (1f + x + 0.48f * x * x + 0.235f * x * x * x);
        Vector3 change = current - target;
        Vector3 temp = (currentVelocity + omega * change) * Time.deltaTime;
        currentVelocity = (currentVelocity - omega * temp) * decay;
        // Unlike Unity's SmoothDamp, there is no maxSpeed limit and no step that stops the result
        // overshooting the target.
        return target + (change + temp) * decay;
    }
}
