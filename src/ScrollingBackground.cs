/*
 * Keeps a column of 12 stacked background tiles that all move down at one speed to give a vertical
 * scroll. Callers texture tiles by index and can pause or restart the whole column.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using XNACS1Lib;
using Microsoft.Xna.Framework.Graphics;

namespace TordaNor
{
    public class ScrollingBackground
    {
        private readonly LinkedList<XNACS1Rectangle> tiles;
        private readonly float scrollSpeed;

       public ScrollingBackground(float speed)
        {
            scrollSpeed = speed;
            float tileCoordinate = XNACS1Rectangle.World.WorldMax.Y / 2;

            tiles = new LinkedList<XNACS1Rectangle>();
            for (int i = 0; i < 12; i++)
            {
                tiles.AddLast(new XNACS1Rectangle(new Vector2(XNACS1Rectangle.World.WorldMax.X / 2, tileCoordinate), 100f, 56.25f));
                tiles.Last().VelocityY = -scrollSpeed;
                tiles.Last().VelocityX = 0;
                tileCoordinate += XNACS1Rectangle.World.WorldMax.Y;
            }
        }

       /// <summary>
       /// The bool only selects this layout. Tiles are 112.5 tall, with the first centred at 56.25
       /// so its bottom sits at 0, and centres then run 56.25, 168.75 and so on up to 1293.75.
       /// </summary>
       public ScrollingBackground(float speed, bool nonsense)
       {
           scrollSpeed = speed;
           float tileCoordinate = 56.25f;

           tiles = new LinkedList<XNACS1Rectangle>();
           for (int i = 0; i < 12; i++)
           {
               tiles.AddLast(new XNACS1Rectangle(new Vector2(XNACS1Rectangle.World.WorldMax.X / 2, tileCoordinate), 100f, 112.5f));
               tiles.Last().VelocityY = -scrollSpeed;
               tiles.Last().VelocityX = 0;
               tileCoordinate += 112.5f;
           }
       }

       public Vector2 getVelocity()
       {
           return new Vector2(0f, -scrollSpeed);
       }

       /// <summary>
       /// Reads the first tile's current centre, which drops as the column scrolls.
       /// </summary>
       public float getStartCoordinate()
       {
           return this.tiles.First().CenterY;
       }

       public void setTileTexture(int index, string tex)
       {
           // ElementAt walks the list, so index must be from 0 to 11.
           this.tiles.ElementAt(index).Texture = tex;
           this.tiles.ElementAt(index).AddToAutoDrawSet();
           this.tiles.ElementAt(index).ShouldTravel = true;
       }

       public void pauseMovement()
       {
           for (int i = 0; i < 12; i++)
           {
               this.tiles.ElementAt(i).ShouldTravel = false;
           }
       }

       public void startMovement()
       {
           for (int i = 0; i < 12; i++)
           {
               // Velocity is reapplied before travel resumes, since pauseMovement only stops
               // travel.
               this.tiles.ElementAt(i).VelocityY = -scrollSpeed;
               this.tiles.ElementAt(i).ShouldTravel = true;
           }
       }


    }
}
