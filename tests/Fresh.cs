using System;
using System.IO;
using Game;
using UnityEngine;
using Xunit;

// The engine stand-in is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests {
    /// <summary>
    /// An empty scene with its own data folder, and the log written while a test runs.
    /// </summary>
    public static class Fresh {
        public static string start() {
            Engine.Reset();
            DataManager.instance = null;
            string dir = Directory.CreateTempSubdirectory().FullName;
            Environment.SetEnvironmentVariable("GAME_DATA_PATH", dir);
            Environment.SetEnvironmentVariable("GAME_CONFIG_URL", url(dir, "missing.json"));
            return dir;
        }

        public static string url(string dir, string file) {
            return new Uri(Path.Combine(dir, file)).AbsoluteUri;
        }

        public static StringWriter log() {
            var log = new StringWriter();
            Console.SetOut(log);
            return log;
        }
    }
}
