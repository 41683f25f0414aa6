/*
 * Dialog base that can mark a screen as suspended by setting that screen's ActiveChild while the
 * dialog is open and clearing it on close.
 */
using Microsoft.Xna.Framework.Input.Touch;
using Salad;

namespace Mahjong.UIComponents
{
    public class DialogComponent : SaladGameComponent
    {
        public SaladGameComponent suspendedScreen;

        public DialogComponent(SaladGame game)
            : base(game)
        {
        }

        public void ChildFadeIn(SaladGameComponent suspendedScreen = null)
        {
            this.suspendedScreen = suspendedScreen;
            if (suspendedScreen != null)
            {
                suspendedScreen.ActiveChild = this;
            }
            base.ChildFadeIn();
        }

        public override void ChildPopOut()
        {
            // Discards every queued touch gesture before closing, so gestures left over from the
            // dialog are not read afterward.
            while (TouchPanel.IsGestureAvailable)
            {
                TouchPanel.ReadGesture();
            }

            if (suspendedScreen != null)
            {
                suspendedScreen.ActiveChild = null;
            }

            base.ChildPopOut();
        }
    }
}
