/*
 * A row of at most three heart icons showing the spare resurrections. addRes places each new icon
 * one width beyond the last, going right when isLeft is set and left otherwise. removeRes takes
 * icons off the same end, and resAvail reports whether any remain. setToTop lifts the icons above
 * other drawn items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using XNACS1Lib;

namespace TordaNor{
    public class ResurrectBar{
        private readonly bool isLeft;
        private readonly Color heartColor;
        private readonly LinkedList<XNACS1Rectangle> resList;
        private Vector2 start;

        public ResurrectBar(Vector2 startPt,bool isLeft){
            this.isLeft = isLeft;
            resList = new LinkedList<XNACS1Rectangle>();
            start = startPt;
            heartColor = Color.White;
            // The white tint with its alpha and green lowered is what every icon is drawn with.
            heartColor.A = 190;
            heartColor.G = 100;
        }

        public void addRes(){
            // A fourth call does nothing.
            if (resList.Count < 3) {
                if (resList.Count > 0)
                {
                    // For example, starting at X 10 with isLeft set, the icons go to 10, 13.5 and
                    // 17, and otherwise to 10, 6.5 and 3, all at start.Y.
                    resList.AddLast(isLeft
                        ? new XNACS1Rectangle(new Vector2(resList.Last().CenterX + resList.Last().Width, start.Y),
                            3.5f,
                            3.5f)
                        : new XNACS1Rectangle(new Vector2(resList.Last().CenterX - resList.Last().Width, start.Y),
                            3.5f,
                            3.5f));
                }
                else {
                    
                        resList.AddLast(new XNACS1Rectangle(new Vector2(start.X,start.Y),
                            3.5f,
                            3.5f));
                }
                resList.Last().AddToAutoDrawSet();
                resList.Last().TextureTintColor = heartColor;
                resList.Last().Texture = "resIcon";
            }
        }

        public bool removeRes() {
            // Returns false on an empty bar so the caller can tell whether a resurrection was
            // used.
            if(resList.Count > 0){
                var tmp = resList.Last();
                tmp.RemoveFromAutoDrawSet();
                resList.RemoveLast();
                return true;
            }
            return false;
        }

        public bool resAvail() {
            if(resList.Count() > 0){
                return true;
            }
            return false;
        }

        public void setToTop() {
            for (int i = 0; i < resList.Count; i++) {
                // Each icon is raised and re-added in list order, so the last one added ends on
                // top.
                resList.ElementAt(i).TopOfAutoDrawSet();
                resList.ElementAt(i).AddToAutoDrawSet();
            }
        }
    }
}
