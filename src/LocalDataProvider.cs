/*
 * Keeps player stats in two stores. During load, counters and the app version go to PlayerPrefs,
 * while high and lifetime scores are read from a binary file whose hash is checked and whose types
 * pass a restrictive binder. updateData changes scores only in memory until save writes the file.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

namespace Game
{
	public class LocalDataProvider : MonoBehaviour
	{
		private const string KEY_LAUNCH_COUNT = "klc";

		private const string KEY_GAME_COUNT = "kgc";

		private const string KEY_APP_VERSION = "kap";

		public int highScoreEndless;

		public int lifetimeScoreEndless = 0;

		public int launchCount = 0;

		public int gameCount = 0;

		public string appVersion;

		public string lastAppVersion;

		private int key1 = 0;

		private int key2 = 0;

		public int updateData (int score)
		{
			gameCount++;
			PlayerPrefs.SetInt (KEY_GAME_COUNT, gameCount);

			// Returns the high score from before this game; for example, with an old 40 and a
			// score of 55 it returns 40 while the field becomes 55.
			int returnHS = highScoreEndless;

			lifetimeScoreEndless += score;
			if (highScoreEndless < score) {
				highScoreEndless = score;
			}

			return returnHS;
		}

		public void load ()
		{
			gameCount = PlayerPrefs.GetInt (KEY_GAME_COUNT, 0);

			launchCount = PlayerPrefs.GetInt (KEY_LAUNCH_COUNT, 0) + 1;
			PlayerPrefs.SetInt (KEY_LAUNCH_COUNT, launchCount);

			// The old version is read before the current one is written, so lastAppVersion is
			// empty on first launch.
			lastAppVersion = PlayerPrefs.GetString (KEY_APP_VERSION, string.Empty);
			PlayerPrefs.SetString (KEY_APP_VERSION, appVersion);

			loadV1 ();
		}

		public void save()
		{
			// Zero marks an unset key; keys are drawn once per instance from 1 upward, so later
			// saves reuse them.
			if (key1 == 0) {
				key1 = UnityEngine.Random.Range (1, int.MaxValue);
			}
			if (key2 == 0) {
				key2 = UnityEngine.Random.Range (1, int.MaxValue);
			}
			
			saveV1 ();
		}

		private void loadV1 ()
		{
			if (File.Exists (Application.persistentDataPath + "/Game1.bin")) {
				BinaryFormatter bf = new BinaryFormatter ();
				bf.Binder = new GameDataBinder ();

				try {
					using FileStream fileStream = File.Open (Application.persistentDataPath + "/Game1.bin", FileMode.Open);
					GameDataV1 gameData = bf.Deserialize (fileStream) as GameDataV1;

					// A missing, mistyped or hash-failing file is ignored and the scores keep
					// their defaults.
					if (gameData != null && gameData.isHashValid ()) {
						highScoreEndless = gameData.highScoreEndless;
						lifetimeScoreEndless = gameData.lifetimeScoreEndless;
						print ("Data load success");
					}
				}
				catch (Exception e) {
					Debug.LogException (e);
				}
			}
		}

		private void saveV1()
		{
			BinaryFormatter bf = new BinaryFormatter ();
			FileStream fileStream = File.Create (Application.persistentDataPath + "/Game1.bin");
			if (fileStream != null) {
				GameDataV1 gameData = new GameDataV1 ();
				gameData.highScoreEndless = highScoreEndless;
				gameData.lifetimeScoreEndless = lifetimeScoreEndless;
				gameData.updateHash (key1, key2);

				bf.Serialize (fileStream, gameData);
				fileStream.Close ();
				print ("Data save success");
			}
		}

		private sealed class GameDataBinder : SerializationBinder
		{
			public override Type BindToType (string assemblyName, string typeName)
			{
				Type type = Type.GetType (typeName + ", " + assemblyName, false);
				if (type != null && (type == typeof (GameDataV1) || type.IsPrimitive || type == typeof (string))) {
					return type;
				}
				throw new SerializationException ("Unexpected type in save data: " + typeName);
			}
		}
	}
}
