/*
 * Kinds of animation step, including a plain delay and no animation.
 */
namespace Mahjong.GameModel {
    public enum AnimationType {
        None,
        MoveTo,
        Scale,
        EllipticalMoveTo,
        Delay,
    }
}
