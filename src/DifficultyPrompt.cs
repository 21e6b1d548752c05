using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using XNACS1Lib;

/*  This menu is the difficulty prompt in the PauseMenu that will allow the player to change the difficulty of the game.
 */

namespace TordaNor
{
    /// <summary>
    /// Pause-menu prompt whose chosen option becomes a MenuState that callers read through
    /// getState.
    /// </summary>
    class DifficultyPrompt : BaseMenu
    {
        /// <summary>
        /// MenuState
        /// Will be used in GameController to check which difficulty we should be on
        /// </summary>
        public enum MenuState { Kelvin, VeryEasy, Easy, Medium, Hard, Insane, Unselected };
        MenuState mState;


        /// <summary>
        /// Constructor DifficultyPrompt
        /// used to initialize the style for the menu
        /// </summary>
        /// <param name="worldMaxX"></param>
        /// <param name="worldMinX"></param>
        /// <param name="worldMaxY"></param>
        /// <param name="worldMinY"></param>
        public DifficultyPrompt(float worldMaxX, float worldMinX, float worldMaxY, float worldMinY) :
            base(worldMaxX, worldMinX, worldMaxY, worldMinY)
        {
            this.Texture = "menuBG";
            this.Width = worldMaxX / 1.2f;
            this.Height = worldMaxY / 1.2f;

            mState = MenuState.Unselected;
        }


        /// <summary>
        /// getState
        /// gets the menuState to return which menu state is it
        /// </summary>
        /// <returns>MenuState of the enum</returns>
        public MenuState getState()
        {
            return mState;

        }

        /// <summary>
        /// setState
        /// set a state
        /// </summary>
        /// <param name="state">MenuState to set</param>
        public void setState(MenuState state)
        {
            mState = state;
        }

        /// Pop
        /// 
        /// Will show the menu whenever we want it to.
        public void Pop()
        {
            this.TopOfAutoDrawSet();
            this.AddToAutoDrawSet();
            mState = MenuState.Unselected;
            this.hiding = false;
        }

        /// <summary>
        /// Update
        /// Will update the MenuState constantly so we know what difficulty we are on.
        /// </summary>
        public override void Update()
        {

            if (hiding == true)
            {
                return;
            }
            updateMainState();

            if (player1.ButtonAClicked() || player2.ButtonAClicked())
            {
                this.Hide();
                // The case numbers follow the order in addOptions; reordering either one changes
                // which difficulty a row picks.
                switch (curIndex)
                {
                    case 0:
                        mState = DifficultyPrompt.MenuState.Kelvin;
                        break;
                    case 1:
                        mState = DifficultyPrompt.MenuState.VeryEasy;
                        break;
                    case 2:
                        mState = DifficultyPrompt.MenuState.Easy;
                        break;
                    case 3:
                        mState = DifficultyPrompt.MenuState.Medium;
                        break;
                    case 4:
                        mState = DifficultyPrompt.MenuState.Hard;
                        break;
                    case 5:
                        mState = DifficultyPrompt.MenuState.Insane;
                        break;
                }
            }

            if (player1.ButtonBClicked() || player2.ButtonBClicked())
            {
                this.Hide();
                mState = MenuState.Unselected;
            }
        }

        /// <summary>
        /// Up and down input is sampled only once every sensRate frames, so holding a direction
        /// scrolls at a steady rate instead of every frame.
        /// </summary>
        protected override void updateMainState()
        {
            ticks++;

            if (ticks == sensRate)
            {
                ticks = 0;
                updateColors();

                if (PlayerSelectionUp() == true)
                {
                    XNACS1Base.PlayACue("click");
                    // Selection wraps around: moving up from the first row goes to the last, and
                    // down from the last goes to the first.
                    curIndex--;
                    if (curIndex < 0)
                    {
                        curIndex = menuList.Count - 1;
                    }
                }

                if (PlayerSelectionDown() == true)
                {
                    XNACS1Base.PlayACue("click");
                    curIndex++;
                    if (curIndex > menuList.Count - 1)
                    {
                        curIndex = 0;
                    }
                }
            }

            // B is also checked in Update, which hides the menu as well and sets the state to
            // Unselected.
            if (player1.ButtonBClicked() == true || player2.ButtonBClicked() == true)
            {
                XNACS1Base.PlayACue("wooshdown");
                this.Hide();
            }
        }

        protected override void addOptions(float worldMaxX, float worldMinX, float worldMaxY, float worldMinY)
        {
            // The rows are 6 world units apart and centered vertically, from +15 for Kelvin down
            // to -15 for Insane.
            float halfX = (worldMaxX + worldMinX) / 2;
            float halfY = (worldMaxY + worldMinY) / 2;
            MenuSelection kelvin = new MenuSelection(new Vector2(halfX, halfY + 15), "menudiffkelvin");
            MenuSelection veryEasy = new MenuSelection(new Vector2(halfX, halfY + 9), "menudiffVeryEasy");
            MenuSelection easy = new MenuSelection(new Vector2(halfX, halfY + 3), "menudiffEasy");
            MenuSelection med = new MenuSelection(new Vector2(halfX, halfY - 3), "menudiffMedium");
            MenuSelection hard = new MenuSelection(new Vector2(halfX, halfY - 9), "menudiffHard");
            MenuSelection insane = new MenuSelection(new Vector2(halfX, halfY - 15), "menudiffInsane");

            menuList.AddLast(kelvin);
            menuList.AddLast(veryEasy);
            menuList.AddLast(easy);
            menuList.AddLast(med);
            menuList.AddLast(hard);
            menuList.AddLast(insane);
        }

        public override void AddToAutoDrawSet()
        {
            base.AddToAutoDrawSet();
        }
    }
}
