/*
 * Board phases: idle, start and reshuffle animations, a win animation, and game over.
 */
namespace Mahjong.GameModel {
    public enum BoardState {
        Idle,
        StartAnimation,
        ReshuffleAnimationStart,
        EndGameWinAnimation,
        EndGameOver,
    }
}
