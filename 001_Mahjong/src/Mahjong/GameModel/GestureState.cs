/*
 * Input gesture phases: no gesture, pressing, scrolling or scaling.
 */
namespace Mahjong.GameModel {
    public enum GestureState {
        Inactive,
        Pressing,
        Scrolling,
        Scaling,
    }
}
