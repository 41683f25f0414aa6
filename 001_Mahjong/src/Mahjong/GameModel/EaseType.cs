/*
 * Easing curve choices, declared in order: ease, ease-in, ease-out.
 */
namespace Mahjong.GameModel {
    public enum EaseType {
        Ease,
        EaseIn,
        EaseOut,
    }
}
