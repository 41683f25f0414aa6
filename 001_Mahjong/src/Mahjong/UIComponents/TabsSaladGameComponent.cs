/*
 * Handles tab buttons for a dialog: subclasses list the tab button indices in TabButtons and
 * handle every other button through RemainingButtonSelected and GetRemainingButtonState. Drawing
 * is split into phases that GetButtonState reads. DrawTabButtons draws the unselected tabs, then
 * the selected tab on top, and leaves the phase on the remaining buttons, so a subclass must call
 * it before its own DrawAllButtons. Clicking a tab stores that tab's position in TabButtons as
 * SelectedTab.
 */
using Salad;

namespace Mahjong.UIComponents
{
    /// <summary>
    /// This class is a dialog that has selected alternatives and each of those may have different state.
    /// </summary>
    public abstract class TabsSaladGameComponent : DialogComponent
    {
        /// <summary>
        /// Index into TabButtons, not a button index; it must stay within that array or
        /// IsSelectedTabButton throws.
        /// </summary>
        public int SelectedTab { get; set; }

        private DrawButtonsPhase drawButtonsPhase = DrawButtonsPhase.DrawUnselectedTab;

        public TabsSaladGameComponent(SaladGame game)
            : base(game)
        {
        }

        public override void ButtonSelected(int button)
        {
            if (IsTabButton(button))
            {
                for (int i = 0; i < TabButtons.Length; i++)
                {
                    // If an index appears twice in TabButtons, the last match wins.
                    if (TabButtons[i] == button && SelectedTab != i)
                    {
                        SelectedTab = i;
                    }
                }
                // Called even when the clicked tab was already selected.
                OnTabChange();
            }
            else
            {
                RemainingButtonSelected(button);
            }
        }

        protected abstract int[] TabButtons { get; }

        protected override GameButtonState GetButtonState(int button)
        {
            if (drawButtonsPhase == DrawButtonsPhase.DrawUnselectedTab)
            {
                if (IsUnselectedTabButton(button))
                {
                    // button is a one of tabs and button is not select
                    if (buttonHover[button] && !OtherButtonHover())
                    {
                        return GameButtonState.ClickableNormal;
                    }
                    else
                    {
                        return GameButtonState.ClickableGrey;
                    }
                }
                else
                {
                    return GameButtonState.NonClickableInvisible;
                }
            }
            else if (drawButtonsPhase == DrawButtonsPhase.DrawSelectedTab)
            {
                if (IsSelectedTabButton(button))
                {
                    if (OtherButtonHover())
                    {
                        // Drops the selected tab's hover so it does not stay highlighted while a
                        // non-tab button is hovered.
                        buttonHover[button] = false;
                    }
                    return GameButtonState.NonClickableNormal;
                }
                else
                {
                    return GameButtonState.NonClickableInvisible;
                }
            }
            else //  drawButtonsPhase == DrawButtonsPhase.DrawRemainingButtons
            {
                if (IsTabButton(button))
                {
                    // skip drawing tabs - were drawn in previous phases
                    if (IsSelectedTabButton(button) || OtherButtonHover())
                    {
                        return GameButtonState.NonClickableInvisible;
                    }
                    else
                    {
                        return GameButtonState.ClickableInvisible;
                    }
                }

                return GetRemainingButtonState(button);
            }
        }

        protected abstract GameButtonState GetRemainingButtonState(int button);

        protected abstract void RemainingButtonSelected(int button);

        protected virtual void OnTabChange()
        {
        }

        protected void DrawTabButtons()
        {
            drawButtonsPhase = DrawButtonsPhase.DrawUnselectedTab;
            DrawAllButtons();
            drawButtonsPhase = DrawButtonsPhase.DrawSelectedTab;
            DrawAllButtons();
            // Left in this phase so that the caller's next DrawAllButtons draws the other buttons.
            drawButtonsPhase = DrawButtonsPhase.DrawRemainingButtons;
        }

        private bool IsTabButton(int button)
        {
            foreach (int tabButton in TabButtons)
            {
                if (button == tabButton)
                {
                    return true;
                }
            }

            return false;
        }

        private bool IsSelectedTabButton(int button)
        {
            return TabButtons[SelectedTab] == button;
        }

        private bool IsUnselectedTabButton(int button)
        {
            return IsTabButton(button) && (TabButtons[SelectedTab] != button);
        }

        private bool OtherButtonHover()
        {
            // Scans every button and returns true if any hovered one is not a tab.
            for (int i = 0; i < DrawMode.Buttons.Length; i++)
            {
                if (buttonHover[i] && !IsTabButton(i))
                {
                    return true;
                }
            }

            return false;
        }

        enum DrawButtonsPhase
        {
            DrawUnselectedTab,
            DrawSelectedTab,
            DrawRemainingButtons
        }
    }
}
