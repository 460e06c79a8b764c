// Stand-in for Unity's Application: the data folder is GAME_DATA_PATH, or game-data in the
// temporary folder.
using System;
using System.IO;

namespace UnityEngine;

public static class Application {
    public static string persistentDataPath => Directory.CreateDirectory(Environment.GetEnvironmentVariable("GAME_DATA_PATH") ?? Path.Combine(Path.GetTempPath(), "game-data")).FullName;
}
