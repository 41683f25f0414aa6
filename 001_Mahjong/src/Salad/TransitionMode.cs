using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Salad {
    /// <summary>
    /// Screen transition states. The Start states give a pass where the list order can be changed
    /// before the animation begins.
    /// </summary>
    public enum TransitionMode {
        //Wee not transitioning, we are either in or are away.  Steady state.
        None,

        //Ready to start fading in.  We're here so that we can safely
        //modify the order of the items in the list we're iterating.
        StartFadingIn,

        //We are in the middle of fading in
        FadingIn,

        //We fully faded in.  Steady state.
        FadedIn,

        //Ready to start fading out.  We're here so that we can safely
        //modify the order of the items in the list we're iterating.
        StartFadingOut,

        //We are in the middle of fading out
        FadingOut,

        //Ready to start sliding in.  We're here so that we can safely
        //modify the order of the items in the list we're iterating.
        StartSlidingIn,

        //We are in the middle of sliding in
        SlidingIn,

        //We fully slid in.  Steady state.
        SlidIn,

        //Ready to start sliding out.  We're here so that we can safely
        //modify the order of the items in the list we're iterating.
        StartSlidingOut,

        //We are in the middle of sliding out
        SlidingOut,

        //We popped in, but are ignoring any fading we intended to do
        PoppedInNoFade,
    }
}
