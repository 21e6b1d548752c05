using System;
using Microsoft.Xna.Framework;
using XNACS1Lib;

namespace TordaNor
{
    /// <summary>
    /// Drop class implementation, XNACS1 beta version, October 2018
    /// This class is inherited by all other
    /// Drop items that the hero can use/pickup and get benefits from
    /// </summary>
    public class Drop : XNACS1Circle
    {
        // Control the speed/pace of the drop's movement towards the hero
        private const Single speed = 1.2f;

        // Constructor for the Drop item, all drop items would come from
        // some kind of a drop (from a protagonist or an antagonist or an item
        // in general)
        public Drop(Vector2 center, float radius, string tex, bool add) :
                   base(center, radius, tex, add)
        {
            // The drop drifts down 0.2 per frame, the same as matchBGVelocity in Obstacle, so it
            // moves with the scrolling background.
            Velocity = new Vector2(0f, -0.2f);
            ShouldTravel = true;

        }
        /// <summary>
        /// Pauses the drop item when needed
        /// </summary>
        public void Pause()
        {
            this.ShouldTravel = false;
        }

        /// <summary>
        /// Keeps drop item moving when it is activated
        /// </summary>
        public void unPause()
        {
            this.ShouldTravel = true;
        }

        /// <summary>
        /// Moves the item towards the hero when the hero is close
        /// and collects it when the hero touches it
        /// </summary>
        /// <param name="hero"></param>
        public void TrackHero(Hero hero)
        {
            // Determine line
            float deltaX = Center.X - hero.CenterX;
            float deltaY = Center.Y - hero.CenterY;
            // deltaX and deltaY point from the hero to the drop, so subtracting the cosine and
            // sine moves the drop toward the hero.
            double angleRad = Math.Atan2(deltaY, deltaX);

            // Determine rotation amount
            if (deltaX < 0f) deltaX *= -1;
            // Absolute values are used for the box test below; the angle was already taken from
            // the signed values.
            if (deltaY < 0f) deltaY *= -1;

            // Hero is close to the drop
            if (deltaX < 15f && deltaY < 15f) 
            {
                   // Rotate towards hero
                   double ang = (angleRad * 180 / Math.PI);
                   // The 90 degree offset turns the sprite so it faces along its path; for
                   // example, an atan2 of 180 degrees gives 90.
                   float degrees = (float)(Math.Round(ang) - 90);

                   double xVal = Math.Cos(angleRad) * speed;
                   double yVal = Math.Sin(angleRad) * speed;

                   CenterX -= (float)xVal;
                   CenterY -= (float)yVal;
                   RotateAngle = degrees;
    
                   // If hero touches, allow item functionality
                   if (hero.hitCircleCollision(this) && hero.getState() != Hero.State.dead)
                   {
                       // Collect does not stop tracking; the subclasses only take the drop out of
                       // the draw set.
                       Collect(hero);
                   }
            }
        }

        /// <summary>
        /// Interface for collection functionality of different drop items
        /// </summary>
        /// <param name="hero"></param>
        public virtual void Collect(Hero hero)
        {
            // RandomInt(1, 10) gives each voice line a small chance; every other value only plays
            // the jingle.
            int randNum = XNACS1Base.RandomInt(1, 10);
            if (hero.getController().getIndex() == PlayerIndex.One)
            {
                if (randNum == 1)
                {
                    XNACS1Base.PlayACue("LillyAlright1");
                }
                else if (randNum == 2)
                {
                    XNACS1Base.PlayACue("LillyThatsGreat");
                }
            }
            XNACS1Base.PlayACue("jingle");
        }
    }
}
