/*
 * Hosts the game loop. InitializeWorld builds the Menu and sets the world's background and
 * coordinates. Each UpdateWorld frame advances the menu and then ends the process once the menu
 * reports its Exit state.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using XNACS1Lib;
using System;

namespace TordaNor
{
    class GameManager : XNACS1Base
    {
        Menu menu;

        protected override void InitializeWorld()
        {
            menu = new Menu(World.WorldMax.X, World.WorldMin.X, World.WorldMax.Y, World.WorldMin.Y);
            World.SetBackgroundColor(Color.White);
            World.SetWorldCoordinate(new Vector2(0, 0), 100);
            base.InitializeWorld();
        }

        protected override void UpdateWorld()
        {
            if(menu != null)
            {
                menu.Update();
            }

            // The state is checked after menu.Update, so a choice made this frame ends the program
            // in the same frame.
            if (menu != null && menu.getState() == Menu.MenuState.Exit)
            {
                Dispose();
                Environment.Exit(0);
            }

            base.UpdateWorld();
        }
    }
}
