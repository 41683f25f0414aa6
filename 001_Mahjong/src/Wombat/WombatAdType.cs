/*
 * Ad formats; every member except Unknown carries a pixel size in its name, such as 728x90 or
 * 200x200, and the corner and flag variants share some of those sizes.
 */
namespace Wombat {
    public enum WombatAdType {
        Unknown,

        Regular480x80,

        Incentivized480x80,

        TopLeftCorner200x200,

        TopRightCorner200x200,

        BottomLeftCorner200x200,

        BottomRightCorner200x200,

        Button250x80,

        Web728x90,

        Web500x130,

        Web300x250,

        Web292x60,

        Web250x250,

        Web250x125,

        Web160x600,

        AnimatedCorner200x200,

        Win8SmallFlag180x240,

        Win8LargeFlag210x280,

        Web300x600
    }
}
