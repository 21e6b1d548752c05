/*
 * A static, solid obstacle that tests collisions against two transparent rectangles set low in the
 * sprite, not against its own drawn bounds. Velocity, travel and reset calls go to both
 * rectangles, so they move with the obstacle.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using XNACS1Lib;

/*  The most awesome bush ever
 *
 *  Inheriting from Obstacle, this obstacle collides through two invisible hit boxes.
 */ 

namespace TordaNor.Osbtacles.Lvl4
{
    class BlockCandies : Obstacle
    {

        XNACS1Rectangle hitBox1, hitBox2;

        public BlockCandies(Vector2 center) : base(center, 20, 19, State.Static, CollisionState.Solid, AoEDamageState.Off, 0, 0, 0, 0, 0, false, 0, "candies", movementChangeState.Normal, ShootOverState.Cant)
        {
            // A default Color has every channel at zero and alpha is set to 0 again, so both boxes
            // are fully transparent.
            Color clear = new Color();
            clear.A = 0;

            // Box one sits 5 left of and 4 below centre, at 10 by 12; box two sits 3 right and 4
            // below, at 7 by 9. The two overlap slightly near x = centre.
            hitBox1 = new XNACS1Rectangle(new Vector2(this.CenterX - 5, this.CenterY - 4), 10, 12);
            hitBox2 = new XNACS1Rectangle(new Vector2 (this.CenterX + 3, this.CenterY - 4), 7, 9);
            
            hitBox1.VelocityX = 0;
            hitBox2.VelocityX = 0;
            hitBox1.Color = clear;
            hitBox2.Color = clear;
            VelocityX = 0;


            type = "Bush";
        }




        public override bool Collided(XNACS1Primitive otherPrimitive)
        {
            // True if the other shape touches either box; the obstacle's own rectangle is not
            // tested.
            if (otherPrimitive.Collided(hitBox2) == true || otherPrimitive.Collided(hitBox1) == true)
                return true;

            return false;
        }

        public override void addVelocity(Vector2 velo)
        {
            // The same change goes to both boxes so their offsets from the obstacle hold while it
            // moves.
            hitBox1.Velocity += velo;
            hitBox2.Velocity += velo;
            base.addVelocity(velo);
        }

        public override void Travel(bool toTravel)
        {
            this.hitBox1.ShouldTravel = toTravel;
            this.hitBox2.ShouldTravel = toTravel;
            base.Travel(toTravel);
        }


        public override void getCollideObjects(XNACS1Primitive otherPrim, LinkedList<XNACS1Rectangle> objList)
        {
            // Each touched box is appended, box two before box one, so one call can add both.
            if (hitBox2.Collided(otherPrim) == true)
            {
                objList.AddLast(hitBox2);
            }
            if (hitBox1.Collided(otherPrim) == true)
            {
                objList.AddLast(hitBox1);
            }
        }
        /// <summary>
        /// The hit boxes go back to their constructor offsets around the new centre.
        /// </summary>
        public override void reInitialize(Vector2 center)
        {
            // Collision is set back to Solid on every reset, before the boxes are moved.
            currCollisionState = CollisionState.Solid;
            this.hitBox1.CenterX = center.X - 5;
            this.hitBox1.CenterY = center.Y - 4;
            this.hitBox2.CenterX = center.X + 3;
            this.hitBox2.CenterY = center.Y - 4;
            base.reInitialize(center);
        }



    }
}
