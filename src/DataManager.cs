/*
 * Keeps a single manager alive across scene loads. The first instance survives and loads local and
 * then cloud data from components on its own object, while later copies destroy their whole
 * object.
 */
using UnityEngine;

namespace Game
{
	public class DataManager : MonoBehaviour
	{
		public static DataManager instance;

		public LocalDataProvider localData;

		public CloudDataProvider cloudData;

		private void Awake ()
		{
			if (instance == null) {
				DontDestroyOnLoad (gameObject);
				instance = this;
				init ();
			}
			else if (instance != this) {
				Destroy (gameObject);
			}
		}

		private void init ()
		{
			localData = GetComponent<LocalDataProvider> ();
			localData.load ();
			cloudData = GetComponent<CloudDataProvider> ();
			cloudData.load ();
		}
	}
}
