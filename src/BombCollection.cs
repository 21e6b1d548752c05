/*
 * Keeps a row of up to four bomb icons on screen, growing outward from a start point to the right
 * or to the left depending on the side chosen at construction. Icons are added and removed only at
 * the end of the list, so the newest icon is always the first to go. Each icon is added to the
 * library's auto-draw set when created and taken out of it when removed, so the row's visible
 * length matches the list.
 */
using Microsoft.Xna.Framework;
using XNACS1Lib;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Xna.Framework.Graphics;
namespace TordaNor
{
    public class BombCollection
    {
        Vector2 start;
        /// <summary>
        /// White at alpha 200 leaves every icon slightly see-through.
        /// </summary>
        private readonly Color heartColor;
        private readonly LinkedList<XNACS1Rectangle> bombList;
        private readonly bool LeftSide;

        public BombCollection(Vector2 startPt, bool left)
        {
            bombList = new LinkedList<XNACS1Rectangle>();
            start = startPt;
           
           heartColor = Color.White;
            heartColor.A = 200;
            LeftSide = left;
            
        }

        public void addBomb()
            
        {
            // Calls made while four icons are already shown are ignored.
            if (bombList.Count < 4)
            {
                if (bombList.Count > 0)
                {
                    if (LeftSide)
                    {

                        // Each new icon sits one icon-width beyond the last: with start X 10 and
                        // width 6, left-side icons land at 10, 16, 22 and 28, and right-side ones
                        // at 10, 4, -2 and -8.
                        bombList.AddLast(
                        new XNACS1Rectangle(new Vector2(bombList.Last().CenterX+bombList.Last().Width,start.Y),6,5)
                    );
                    }
                    else
                    {

                        bombList.AddLast(
                        new XNACS1Rectangle(new Vector2(bombList.Last().CenterX - bombList.Last().Width, start.Y), 6, 5)

                    );
                    }
                }
                else
                {
                    bombList.AddLast(
                          new XNACS1Rectangle(new Vector2(start.X,start.Y), 6, 5)

                      );

                }
                bombList.Last().TextureTintColor = heartColor;
                bombList.Last().AddToAutoDrawSet();
                bombList.Last().Texture = "bombIcon";
            }
        }
        public bool removeBomb()
        {
            if (bombList.Count > 0)
            {
                // Returns false without changing anything when the row is already empty.
                XNACS1Rectangle removed = bombList.Last();
                removed.RemoveFromAutoDrawSet();
                bombList.RemoveLast();
                return true;
            }
            return false;
        }
        public void setToTop()
        {
            // Raising each icon in list order leaves the newest one on top.
            for (int i = 0; i < bombList.Count; i++)
            {
                bombList.ElementAt(i).TopOfAutoDrawSet();
            }
        }
    }

}
