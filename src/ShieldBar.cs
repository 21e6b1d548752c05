/*
 * Shows up to three shield icons in a row as a count of available shields. The row grows rightward
 * from the start point when isLeft is true and leftward otherwise. addshield appends an icon
 * beside the last one, and removeshield takes the newest icon off screen. shieldAvail reports
 * whether any icon remains, and setToTop raises every icon above other drawn items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using XNACS1Lib;

namespace TordaNor
{
    public class ShieldBar
    {
        private readonly bool isLeft;
        private readonly LinkedList<XNACS1Rectangle> shieldList;
        private Vector2 start;
        private readonly Color heartColor;
        public ShieldBar(Vector2 startPt, bool isLeft)
        {
            this.isLeft = isLeft;
            shieldList = new LinkedList<XNACS1Rectangle>();
            start = startPt;
            heartColor = Color.White;
            heartColor.A = 200;
        }
        public void addshield()
        {
            // At three icons further calls do nothing, so extra shields are silently dropped.
            if (shieldList.Count < 3)
            {
                if (shieldList.Count > 0)
                {
                    // Each icon sits one icon width (3.5) from the last; with start X 10 on the
                    // left side, icons land at 10, 13.5 and 17.
                    shieldList.AddLast((isLeft) ? 
                        new XNACS1Rectangle(new Vector2(shieldList.Last().CenterX + shieldList.Last().Width, start.Y), 3.5f, 3.5f) :
                        new XNACS1Rectangle(new Vector2(shieldList.Last().CenterX - shieldList.Last().Width, start.Y), 3.5f, 3.5f));
                }
                else
                {
                    shieldList.AddLast(new XNACS1Rectangle(new Vector2(start.X, start.Y), 3.5f, 3.5f));
                }
                shieldList.Last().AddToAutoDrawSet();
                shieldList.Last().TextureTintColor = heartColor;
                shieldList.Last().Texture = "shieldIcon";
            }
        }
        public bool removeshield()
        {
            if (shieldList.Count > 0)
            {
                XNACS1Rectangle temp = shieldList.Last();
                // The icon leaves the auto-draw set before the list drops it, so it stops being
                // drawn.
                temp.RemoveFromAutoDrawSet();
                shieldList.RemoveLast();
                return true;
            }
            return false;
        }
        public void useshield()
        {
            return;
        }
        public bool shieldAvail()
        {
            if (shieldList.Count() > 0)
            {
                return true;
            }
            return false;
        }
        public void setToTop()
        {
            for (int i = 0; i < shieldList.Count; ++i)
            {
                shieldList.ElementAt(i).TopOfAutoDrawSet();
            }
        }
    }
}
