using UnityEngine;

namespace Game {
    /// <summary>
    /// Runs one game: counts safe landings, and at game over records the score with the local data.
    /// </summary>
    public class GameControl : MonoBehaviour {
        public GameState gameState = GameState.PLAYING;
        public HopperControl hopper;
        public EnergyBar energyBar;
        public ThemeManager themeManager;
        public int totalHops;

        public void updateScore() {
            totalHops++;
            energyBar.refill();
        }

        public void hopperDead() {
            energyBar.running = false;
        }

        public void gameOver(string reason) {
            gameState = GameState.GAMEOVER;
            LocalDataProvider localData = DataManager.instance.localData;
            localData.updateData(totalHops);
            localData.save();
            print("Game over: " + reason + ", score " + totalHops + ", best " + localData.highScoreEndless);
        }
    }
}
