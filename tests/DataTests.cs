/*
 * Exercises the local and cloud data providers and the data manager that holds them. Local records
 * are loaded, updated and saved to Game1.bin under the folder Fresh.start makes, then loaded again
 * by a new provider; tampered or foreign save files must leave scores at zero. The cloud config is
 * read from a file URL, cached as config.bin and announced through the prepare callback about a
 * second after loading.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Example;
using Game;
using UnityEngine;
using Xunit;

namespace Tests {
    public class DataTests {
        private const string configJson = "{\"showAds\":true,\"adInterval\":3,\"minGamesForAd\":5}";

        /// <summary>
        /// Each call makes a new provider on its own GameObject, so a second call reads the file
        /// the first one saved.
        /// </summary>
        private static LocalDataProvider loadLocal(string version) {
            var local = new GameObject("Data").AddComponent<LocalDataProvider>();
            local.appVersion = version;
            local.load();
            return local;
        }

        private static CloudDataProvider loadCloud(string configUrl, CloudDataProvider.PrepareCallback onPrepared) {
            var cloud = new GameObject("Data").AddComponent<CloudDataProvider>();
            cloud.configUrl = configUrl;
            cloud.onPrepared = onPrepared;
            cloud.load();
            return cloud;
        }

        [Fact]
        public void localRecordsSurviveARestart() {
            Fresh.start();
            var local = loadLocal("1.0");
            // updateData returns the high score held before the call: 0 before the first game of
            // 7, then 7 before the game of 3.
            Assert.Equal(1, local.launchCount);
            Assert.Equal("", local.lastAppVersion);
            Assert.Equal(0, local.updateData(7));
            Assert.Equal(7, local.updateData(3));
            local.save();

            var again = loadLocal("1.1");
            Assert.Equal(2, again.launchCount);
            Assert.Equal("1.0", again.lastAppVersion);
            // Two games were recorded; the lifetime score is their sum, 7 + 3 = 10, while the high
            // score stays 7.
            Assert.Equal(2, again.gameCount);
            Assert.Equal(7, again.highScoreEndless);
            Assert.Equal(10, again.lifetimeScoreEndless);
        }

        [Fact]
        public void saveFileWithChangedScoreIsIgnored() {
            string file = Fresh.start() + "/Game1.bin";
            var local = loadLocal("1.0");
            local.updateData(7);
            local.save();
            var bf = new BinaryFormatter();
            GameDataV1 data;
            using (var stream = File.OpenRead(file)) {
                data = (GameDataV1)bf.Deserialize(stream);
            }
            // Only the score changes here, yet loading must come back with an empty record.
            data.highScoreEndless = 999;
            using (var stream = File.Create(file)) {
                bf.Serialize(stream, data);
            }
            Assert.Equal(0, loadLocal("1.0").highScoreEndless);
        }

        [Fact]
        public void saveFileOfAnotherTypeIsRefused() {
            string file = Fresh.start() + "/Game1.bin";
            using (var stream = File.Create(file)) {
                new BinaryFormatter().Serialize(stream, new List<int> { 999 });
            }
            var log = Fresh.log();
            var local = loadLocal("1.0");
            // Fresh.log captured the console, so the refused type shows up as a
            // SerializationException in the log.
            Assert.Contains("SerializationException", log.ToString());
            Assert.Equal(0, local.highScoreEndless);
        }

        [Fact]
        public void cloudConfigIsFetchedCachedAndPreparedASecondLater() {
            string dir = Fresh.start();
            File.WriteAllText(dir + "/remote.json", configJson);
            float prepared = -1;
            var cloud = loadCloud(Fresh.url(dir, "remote.json"), () => prepared = Time.time);
            // At 0.9 seconds the callback has not run; after 0.3 more it has, at a game time
            // between 1 and 1.1.
            GameScene.run(0.9f);
            Assert.Equal(-1, prepared);
            GameScene.run(0.3f);
            Assert.InRange(prepared, 1f, 1.1f);
            Assert.Equal(3, cloud.config.adInterval);
            Assert.Contains("\"adInterval\":3", File.ReadAllText(dir + "/config.bin"));
        }

        [Fact]
        public void failingUrlKeepsTheCachedConfigAndStillPrepares() {
            string dir = Fresh.start();
            // A cached config.bin is written first, and the URL points at a file that does not
            // exist.
            File.WriteAllText(dir + "/config.bin", configJson);
            bool prepared = false;
            var cloud = loadCloud(Fresh.url(dir, "missing.json"), () => prepared = true);
            GameScene.run(1.1f);
            Assert.True(prepared);
            Assert.True(cloud.config.showAds);
        }

        [Fact]
        public void firstDataManagerLoadsBothProvidersAndACopyDestroysItself() {
            string dir = Fresh.start();
            File.WriteAllText(dir + "/remote.json", configJson);
            var first = manager(Fresh.url(dir, "remote.json"));
            // One engine step separates the two, so the copy is added after the first manager has
            // had a frame.
            Engine.Step();
            var copy = manager(Fresh.url(dir, "remote.json"));
            GameScene.run(0.1f);
            Assert.Same(first, DataManager.instance);
            Assert.Equal(1, first.localData.launchCount);
            Assert.Equal(5, first.cloudData.config.minGamesForAd);
            // The copy is not kept: its GameObject is no longer active in the hierarchy.
            Assert.False(copy.gameObject.activeInHierarchy);
        }

        private static DataManager manager(string configUrl) {
            var go = new GameObject("DataManager");
            go.AddComponent<LocalDataProvider>();
            go.AddComponent<CloudDataProvider>().configUrl = configUrl;
            return go.AddComponent<DataManager>();
        }
    }
}
