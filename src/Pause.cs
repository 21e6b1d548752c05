/*
 * A two-option pause menu drawn on a 40 by 20 background. Update runs each frame while the menu is
 * shown and lets either player move the highlight. Pressing A hides the menu and records Continue
 * or Exit in mState, and pressing B hides it with no choice. Callers read the outcome through
 * getState and can clear it with setState.
 */
using XNACS1Lib;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;


namespace TordaNor
{
    public class Pause:BaseMenu
    {
        public enum MenuState
        {
            Continue,
            Exit,
            Unselected,
        }
        /// <summary>
        /// Unselected means no choice is pending, both before any press and after B or Hide.
        /// </summary>
        protected MenuState mState;

        public Pause(float worldMaxX, float worldMinX, float worldMaxY, float worldMinY):
            base (worldMaxX, worldMinX, worldMaxY,worldMinY)
        {
            this.Texture = "menuBG";
            this.Width = 40f;
            this.Height = 20f;
            mState = MenuState.Unselected;
        }

        public MenuState getState()
        {
            return mState;
        }

        public void setState(MenuState state)
        {
            mState = state;
        }

        public override void Hide()
        {
            RemoveFromAutoDrawSet();
            mState = MenuState.Unselected;
            hiding = true;
        }

        public override void Update()
        {
            // Nothing is read while hidden, so a stale button press cannot change the state.
            if (hiding)
                return;

            updateMainState();
            if (player1.ButtonAClicked() || player2.ButtonAClicked())
            {
                // Hide sets mState to Unselected, so the choice must be recorded after it; the
                // other order would lose the choice.
                this.Hide();
                // Index 0 is Continue and index 1 is Exit, matching the order in which addOptions
                // appends them.
                switch (curIndex)
                {
                    case 0:
                        mState = MenuState.Continue;
                        break;
                    case 1:
                        mState = MenuState.Exit;
                        break;
                    default:
                        break;
                }
            }

        }

        protected override void updateMainState()
        {
            ticks++;
            // Input is sampled once every sensRate frames, after which ticks restarts at zero; B
            // is checked every frame.
            if (ticks == sensRate)
            {
                ticks = 0;
                updateColors();
                if (PlayerSelectionUp())
                {
                    XNACS1Base.PlayACue("click");
                    curIndex--;
                    // Moving up from the first option wraps to the last, and moving down from the
                    // last wraps to the first, so with two options each press toggles between
                    // them.
                    if (curIndex < 0)
                    {
                        curIndex = menuList.Count - 1;
                    }
                }
                if (PlayerSelectionDown())
                {
                    XNACS1Base.PlayACue("click");
                    curIndex++;
                    if (curIndex > menuList.Count - 1)
                    {
                        curIndex = 0;
                    }
                }
            }

            if (player1.ButtonBClicked() || player2.ButtonBClicked())
            {
                this.Hide();
                mState = MenuState.Unselected;
                return;
            }
        }

        protected override void addOptions(float worldMaxX, float worldMinX, float worldMaxY, float worldMinY)
        {
            float xCenter, yCenter;
            xCenter = (worldMaxX + worldMinX) / 2f;
            yCenter = (worldMaxY + worldMinY) / 2f;
            // The options sit 3 units above and below the center of the world.
            MenuSelection op1 = new MenuSelection(new Vector2(xCenter, yCenter + 3),
                                                    "menuContinue");
            MenuSelection op2 = new MenuSelection(new Vector2(xCenter, yCenter - 3f),
                                                    "menuExit");
            menuList.AddLast(op1);
            menuList.AddLast(op2);
        }
    }
}
