/*
 * A full-screen menu lets either of two controllers pick one of four levels. The constructor sizes
 * and centres the menu on the world, builds the options through addOptions and starts hidden. Pop
 * puts the menu and its options at the front of the auto draw set, and Hide removes them. Each
 * frame, Update does nothing while hidden. Otherwise updateMainState moves the cursor once every
 * sensRate frames and retints the options and background, B closes the menu, and A closes it and
 * stores the pick in selectedLevel, which callers read through getState.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using XNACS1Lib;

namespace TordaNor
{
    public class BaseMenu : XNACS1Rectangle
    {
        /// <summary>
        /// Options in insertion order; a node's position in the list is the value curIndex takes
        /// when it is highlighted.
        /// </summary>
        protected readonly LinkedList<MenuSelection> menuList;
        protected int curIndex;
        protected MenuState selectedLevel;
        /// <summary>
        /// Navigation input is read only on every sensRate-th frame, so a held stick moves the
        /// cursor at most once per 4 updates.
        /// </summary>
        protected readonly int sensRate;
        /// <summary>
        /// Frames since the last navigation read; it resets to 0 when it reaches sensRate.
        /// </summary>
        protected int ticks;
        /// <summary>
        /// While true, Update returns at once and no input is handled.
        /// </summary>
        protected bool hiding;
        protected readonly Controller player1;
        protected readonly Controller player2;

        /// <summary>
        /// Leaves every field at its default, so menuList and both controllers are null;
        /// updateColors and AddToAutoDrawSet test menuList for null.
        /// </summary>
        public BaseMenu()
        {
        }
        public BaseMenu(float worldMaxX, float worldMinX, float worldMaxY, float worldMinY)
        {
            Texture = "menuBG";
            // The centre is the world midpoint, but the size uses only the maxima: worldMaxX 100
            // gives a width of about 83.3.
            Center = new Vector2((worldMaxX + worldMinX) / 2, (worldMaxY + worldMinY) / 2);
            hiding = true;
            Width = worldMaxX / 1.2f;
            Height = worldMaxY / 1.2f;

            // initialize button display
            menuList = new LinkedList<MenuSelection>();
            // addOptions is virtual and runs inside the constructor, after menuList exists, so a
            // subclass can supply its own options.
            addOptions(worldMaxX, worldMinX, worldMaxY, worldMinY);

            curIndex = 0;
            selectedLevel = MenuState.Unselected;

            // initialize the menu timer
            sensRate = 4;
            ticks = 0;

            //initialize the controllers
            player1 = new Controller(PlayerIndex.One, true);
            player2 = new Controller(PlayerIndex.Two, true);
        }

        /// <summary>
        /// True when either player clicks A, Y or B on this frame.
        /// </summary>
        protected virtual bool PlayerHitButton() { return (player1.ButtonAClicked() || player1.ButtonYClicked() || player1.ButtonBClicked() || player2.ButtonAClicked() || player2.ButtonAClicked() || player2.ButtonYClicked() || player2.ButtonBClicked() || player2.ButtonAClicked()); }
        /// <summary>
        /// Stick values within ±0.15 count as no input, and the D-pad of either player counts too;
        /// the next three methods use the same rule for the other directions.
        /// </summary>
        protected virtual bool PlayerSelectionUp() { return (player1.DPadUp() || player2.DPadUp() || player1.LeftThumbCoords().Y > 0.15 || player2.LeftThumbCoords().Y > 0.15); }
        protected virtual bool PlayerSelectionDown() { return (player1.DPadDown() || player2.DPadDown() || player1.LeftThumbCoords().Y < -0.15 || player2.LeftThumbCoords().Y < -0.15); }
        protected virtual bool PlayerSelectionRight() { return (player1.DPadRight() || player1.LeftThumbCoords().X > 0.15 || player2.DPadRight() || player2.LeftThumbCoords().X > 0.15); }
        protected virtual bool PlayerSelectionLeft() { return (player1.DPadLeft() || player1.LeftThumbCoords().X < -0.15 || player2.DPadLeft() || player2.LeftThumbCoords().X < -0.15); }
        public virtual void setState(MenuState state) { selectedLevel = state; }

        /// <summary>
        /// Clears any earlier pick, so getState reports Unselected until a new A press.
        /// </summary>
        public virtual void Pop()
        {
            this.TopOfAutoDrawSet();
            AddToAutoDrawSet();
            selectedLevel = MenuState.Unselected;
            hiding = false;
        }
        public virtual void Hide()
        {
            RemoveFromAutoDrawSet();
            hiding = true;
        }
        public MenuState getState() { return selectedLevel; }
        /// <summary>
        /// updateMainState runs first, so a B press hides the menu and clears the pick before the A
        /// check in the same frame.
        /// </summary>
        public virtual void Update()
        {
            if (hiding)
            {
                return;
            }

            //update the current menu state
            updateMainState();

            // player picks a level
            if (player1.ButtonAClicked() || player2.ButtonAClicked())
            {
                // The menu is hidden before selectedLevel is set, so a level pick closes the menu.
                Hide();

                // curIndex is always in the range 0 to 3 here. The default case returns and leaves
                // selectedLevel unchanged.
                switch (curIndex)
                {
                    default: return;
                    case 0:
                            selectedLevel = MenuState.LevelOne;
                        break;
                    case 1:
                            selectedLevel = MenuState.LevelTwo;
                        break;
                    case 2:
                            selectedLevel = MenuState.LevelThree;
                        break;
                    case 3:
                            selectedLevel = MenuState.LevelFour;
                        break;
                }

            }
            return;
        }

        /// <summary>
        /// Up and down step by 1 and wrap. Left and right step by 2, which switches columns: from
        /// 3, Right gives 5, which exceeds 3, so 5 - 4 = 1. From 0, Left gives -2 + 4 = 2. Several
        /// directions in one read apply in order.
        /// </summary>
        protected virtual void updateMainState()
        {
            ticks++;
            //update the current index based on where the player input to go
            if (ticks == sensRate)
            {
                ticks = 0;
                // The tint is set before the index changes, so a move shows its highlight only at
                // the next read, sensRate frames later.
                updateColors();
                if (PlayerSelectionUp())
                {
                    XNACS1Base.PlayACue("click");
                    curIndex--;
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
                if (PlayerSelectionRight())
                {
                    curIndex += 2;
                    if (curIndex > menuList.Count - 1)
                    {
                        curIndex -= menuList.Count;
                    }
                    XNACS1Base.PlayACue("click");
                }
                if (PlayerSelectionLeft())
                {
                    curIndex -= 2;
                    if (curIndex < 0)
                    {
                        curIndex += menuList.Count;
                    }
                    XNACS1Base.PlayACue("click");
                }
                
                // Each option index has its own background texture, and the inequality test skips
                // reassigning the one already shown.
                if (curIndex == 1 && Texture != "menuBGForest")
                {
                    Texture = "menuBGForest";
                }
                else if (curIndex == 0 && Texture != "menuBGNeighborhood")
                {
                    Texture = "menuBGNeighborhood";
                }
                else if (curIndex == 2 && Texture != "menuBGAlpental")
                {
                    Texture = "menuBGAlpental";
                }
                else if (curIndex == 3 && Texture != "menuBGSungValley")
                {
                    Texture = "menuBGSungValley";
                }
            }

            //go back to the start by pressing b
            if (player1.ButtonBClicked() || player2.ButtonBClicked())
            {
                Hide();
                XNACS1Base.PlayACue("wooshdown");
                selectedLevel = MenuState.Unselected;
            }
        }
        /// <summary>
        /// Releases both controllers' buttons and drops any stored pick.
        /// </summary>
        public virtual void resetButtonState()
        {
            player1.releaseButtons();
            player2.releaseButtons();
            selectedLevel = MenuState.Unselected;
        }
        /// <summary>
        /// The option at curIndex is tinted Coral and every other option White.
        /// </summary>
        protected virtual void updateColors()
        {
            //if there are no options, there is nothing to update
            if (menuList == null)
            {
                return;
            }

            for (var i = 0; i < menuList.Count; i++)
            {
                menuList.ElementAt(i).TextureTintColor = i == curIndex ? Color.Coral : Color.White;
            }
        }

        /// <summary>
        /// Lays the options out as two columns 24 units apart with rows 10 apart: index 0 is top
        /// left, 1 bottom left, 2 top right, 3 bottom right, which is why the ±2 steps move between
        /// columns.
        /// </summary>
        protected virtual void addOptions(float worldMaxX, float worldMinX, float worldMaxY, float worldMinY)
        {
            //the four level options
            float xCenter = (worldMaxX + worldMinX) / 2;
            float yCenter = (worldMaxY + worldMinY) / 2;
            MenuSelection menuOption1 = new MenuSelection(new Vector2(xCenter -12, yCenter + 15), "menuneighborhood");
            MenuSelection menuOption2 = new MenuSelection(new Vector2(xCenter -12, yCenter + 5), "menudarkforest");
            MenuSelection menuOption3 = new MenuSelection(new Vector2(xCenter+12, yCenter + 15), "menualpental");
            MenuSelection menuOption4 = new MenuSelection(new Vector2(xCenter+12, yCenter + 5), "menusungvalley");

            menuList.AddLast(menuOption1);
            menuList.AddLast(menuOption2);
            menuList.AddLast(menuOption3);
            menuList.AddLast(menuOption4);
        }

        public bool isHiding()
        {
            return hiding;
        }

        /// <summary>
        /// The menu is added first and each option is then raised, so the options sit above the
        /// menu background.
        /// </summary>
        public override void AddToAutoDrawSet()
        {
            base.AddToAutoDrawSet();
            if (menuList == null)
            {
                return;
            }
            for (int i = 0; i < menuList.Count; i++)
            {
                menuList.ElementAt(i).AddToAutoDrawSet();
                menuList.ElementAt(i).TopOfAutoDrawSet();
            }
        }
        /// <summary>
        /// Options are removed before the menu itself.
        /// </summary>
        public override void RemoveFromAutoDrawSet()
        {
            foreach (MenuSelection s in menuList)
            {
                s.RemoveFromAutoDrawSet();
            }
            base.RemoveFromAutoDrawSet();
        }
        /// <summary>
        /// Unselected means no level has been picked.
        /// </summary>
        public enum MenuState
        {
            LevelOne, LevelTwo, LevelThree, LevelFour, Unselected
        }
    }
}
