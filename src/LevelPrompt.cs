/*
 * A level chooser laid out as a two-by-two grid of four options. Once every sensRate frames it
 * reads input, moves the highlight up, down or across columns with wrap-around, and swaps the
 * background to match the highlighted level. A hides the menu and records the chosen level; B
 * hides it and leaves the choice Unselected. Callers show it with Pop, then read the result
 * through getState. While hidden, Update does nothing.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using XNACS1Lib;

/*  This menu is the level prompt that will allow the player to choose the level to play.
 */

namespace TordaNor
{
    class LevelPrompt : BaseMenu
    {

        /// <summary>
        /// MenuState
        /// Will be used in GameController to check which level we should be on
        /// </summary>
        public enum MenuState { LevelOne, LevelTwo, LevelThree, LevelFour, Unselected };
        /// <summary>
        /// Stays Unselected until A is pressed on an option; both Pop and B put it back.
        /// </summary>
        protected MenuState mState;

        /// <summary>
        /// Constructor LevelPrompt
        /// used to initialize the style for the menu
        /// </summary>
        /// <param name="worldMaxX"></param>
        /// <param name="worldMinX"></param>
        /// <param name="worldMaxY"></param>
        /// <param name="worldMinY"></param>
        public LevelPrompt(float worldMaxX, float worldMinX, float worldMaxY, float worldMinY) :
            base(worldMaxX, worldMinX, worldMaxY, worldMinY)
        {
            this.Texture = "menuBG";
            // Sized from the maximum coordinates only: a worldMaxX of 100 would give a width of
            // about 83.3.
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

        /// Pop
        /// 
        /// Will show the menu whenever we want it to.
        public void Pop()
        {

            this.TopOfAutoDrawSet();
            this.AddToAutoDrawSet();
            // Pop clears the last choice and the hiding flag but leaves curIndex alone, so the
            // highlight returns where it was.
            mState = MenuState.Unselected;
            this.hiding = false;
        }

        /// <summary>
        /// Update
        /// Will update the MenuState constantly so we know what level is chosen.
        /// </summary>
        public override void Update()
        {

            if (hiding == true)
            {
                return;
            }
            // Runs before the A check, so a B press sets Unselected first; if A and B both arrive
            // in one frame, the A choice wins.
            updateMainState();
            if (player1.ButtonAClicked() == true || player2.ButtonAClicked() == true)
            {
                Hide();
                // An index outside 0 to 3 leaves mState unchanged.
                switch (curIndex)
                {
                    case 0:
                        mState = MenuState.LevelOne;
                        break;
                    case 1:
                        mState = MenuState.LevelTwo;
                        break;
                    case 2:
                        mState = MenuState.LevelThree;
                        break;
                    case 3:
                        mState = MenuState.LevelFour;
                        break;
                }
            }
            return;
        }

        protected override void updateMainState()
        {
            ticks++;

            // Input and colours refresh only when the counter reaches sensRate, which limits how
            // fast a held direction scrolls.
            if (ticks == sensRate)
            {
                ticks = 0;
                updateColors();

                if (PlayerSelectionUp() == true)
                {
                    XNACS1Base.PlayACue("click");
                    curIndex--;
                    if (curIndex < 0)
                    {
                        curIndex = menuList.Count - 1;
                    }
                }

                if (PlayerSelectionDown() == true)
                {
                    XNACS1Base.PlayACue("click");
                    // Down runs 0, 1, 2, 3 and back to 0, so from the lower-left option (1) it
                    // moves to the upper-right (2).
                    curIndex++;
                    if (curIndex > menuList.Count - 1)
                    {
                        curIndex = 0;
                    }
                }

                // Indices 0 and 1 form the left column and 2 and 3 the right, so adding or
                // subtracting 2 switches column on the same row; right from 3 gives 1.
                if (PlayerSelectionRight() == true)
                {
                    if (curIndex > 1)
                    {
                        curIndex -= 2;
                    }
                    else
                        curIndex += 2;
                    XNACS1Base.PlayACue("click");
                }

                if (PlayerSelectionLeft() == true)
                {
                    // The same column switch from the other side: left from 0 gives 2.
                    if (curIndex < 2)
                    {
                        curIndex += 2;
                    }
                    else
                        curIndex -= 2;
                    XNACS1Base.PlayACue("click");
                }

                // The background follows the highlight: 0 "menuBGNeighborhood", 1 "menuBGForest",
                // 2 "menuBGAlpental", 3 "menuBGSungValley". The inequality checks skip reassigning
                // a texture already in place.
                if (curIndex == 1 && this.Texture != "menuBGForest")
                {
                    this.Texture = "menuBGForest";
                }
                else if (curIndex == 0 && this.Texture != "menuBGNeighborhood")
                {
                    this.Texture = "menuBGNeighborhood";
                }

                else if (curIndex == 2 && this.Texture != "menuBGAlpental")
                {
                    this.Texture = "menuBGAlpental";
                }

                else if (curIndex == 3 && this.Texture != "menuBGSungValley")
                {
                    this.Texture = "menuBGSungValley";
                }
            }
            // Checked every frame rather than on the interval, so cancel responds at once.
            if (player1.ButtonBClicked() == true || player2.ButtonBClicked() == true)
            {
                this.Hide();
                XNACS1Base.PlayACue("wooshdown");
                mState = MenuState.Unselected;
            }
        }

        protected override void addOptions(float worldMaxX, float worldMinX, float worldMaxY, float worldMinY)
        {
            // World midpoint: with a 0 to 100 by 0 to 56 world, the columns sit at x 38 and 62 and
            // the rows at y 43 and 33.
            float halfX = (worldMaxX + worldMinX) / 2;
            float halfY = (worldMaxY + worldMinY) / 2;
            MenuSelection  levelOne = new MenuSelection(new Vector2(halfX - 12, halfY + 15), "menuneighborhood");
            MenuSelection  levelTwo = new MenuSelection(new Vector2(halfX - 12, halfY + 5), "menudarkforest");
            MenuSelection  levelThree = new MenuSelection(new Vector2(halfX + 12, halfY + 15), "menualpental");
            MenuSelection levelFour = new MenuSelection(new Vector2(halfX + 12, halfY + 5), "menusungvalley");

            menuList.AddLast(levelOne);
            menuList.AddLast(levelTwo);
            menuList.AddLast(levelThree);
            menuList.AddLast(levelFour);
        }
    }
}
