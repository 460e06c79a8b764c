/*
 * Supplies remote settings. load first applies any config cached as JSON in the persistent data
 * folder, then starts a coroutine that downloads the config and, on success, replaces and
 * re-caches it. The coroutine then waits one second and fires onPrepared whether or not the
 * download worked.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;

namespace Game
{
	public class CloudDataProvider : MonoBehaviour
	{
		public delegate void PrepareCallback ();

		public string configUrl = "https://app.example/icehopper/config.json";

		public Config config;

		public PrepareCallback onPrepared;

		public void load ()
		{
			Config config = loadConfigCache ();
			if (config != null) {
				this.config = config;
			}

			StartCoroutine (readConfig (configUrl));
		}

		IEnumerator readConfig (string url)
		{
			using WWW www = new WWW (url);
			yield return www;
			// A non-empty error or missing text counts as failure and leaves the cached or
			// inspector config in place.
			if (www.error != null && www.error.Length > 0 || www.text == null) {
				print ("Failed to fetch config: " + www.error);
			}
			else {
				config = JsonUtility.FromJson<Config> (www.text);
				if (config != null) {
					print ("Got config data ");
					saveConfigCache (config);
				}
			}

			// The callback still runs after this pause on the failure path, so listeners must cope
			// with a stale config.
			yield return new WaitForSeconds (1f);

			if (onPrepared != null) {
				onPrepared ();
			}
		}

		private void saveConfigCache (Config config)
		{
			File.WriteAllText (Application.persistentDataPath + "/" + Config.name, JsonUtility.ToJson (config));
			print ("Save config cache success");
		}

		private Config loadConfigCache ()
		{
			Config config = null;
			if (File.Exists (Application.persistentDataPath + "/" + Config.name)) {
				// Read or parse failures are swallowed, so a corrupt cache yields null and the
				// current config is kept.
				try {
					string json = File.ReadAllText (Application.persistentDataPath + "/" + Config.name);
					config = JsonUtility.FromJson<Config> (json);
					print ("Load config cache success");
				}
				catch (Exception) {

				}
			}
			return config;
		}

		[Serializable]
		public class Config
		{
			/// <summary>
			/// The same file name is used to both write and read the cache.
			/// </summary>
			public const string name = "config.bin";

			public bool showAds = false;

			public int adInterval;

			public int minGamesForAd;
		}
	}
}
