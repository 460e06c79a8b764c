// Stand-in for Unity's JsonUtility: public fields to and from JSON, through System.Text.Json.
using System.Text.Json;

namespace UnityEngine;

public static class JsonUtility {
    private static readonly JsonSerializerOptions options = new() { IncludeFields = true };

    public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);

    public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);
}
