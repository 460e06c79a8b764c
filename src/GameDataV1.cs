using System;

namespace Game
{
	/// <summary>
	/// The saved scores, with a hash over them and two keys, so that a file whose scores were
	/// changed afterwards is found out.
	/// </summary>
	[Serializable]
	public class GameDataV1
	{
		public int highScoreEndless;

		public int lifetimeScoreEndless;

		private int key1;

		private int key2;

		private int hash;

		public void updateHash (int key1, int key2)
		{
			this.key1 = key1;
			this.key2 = key2;
			hash = computeHash ();
		}

		public bool isHashValid ()
		{
			return hash == computeHash ();
		}

		private int computeHash ()
		{
			unchecked {
				return ((key1 * 31 + highScoreEndless) * 31 + lifetimeScoreEndless) * 31 + key2;
			}
		}
	}
}
