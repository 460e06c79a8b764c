/*
 * The game's phase; GameControl starts in PLAYING and gameOver sets GAMEOVER.
 */
namespace Game {
    public enum GameState {
        PLAYING,
        TUTORIAL,
        GAMEOVER
    }
}
