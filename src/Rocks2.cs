using Microsoft.Xna.Framework;
using XNACS1Lib;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;

namespace TordaNor
{
    /// <summary>
    /// Second level rock object
    /// </summary>
    class Rocks2 : Obstacle
    {
        /// <summary>
        /// Special hitboxes for the shape of the object
        /// as the object does not work well with a normal
        /// rectangle hitbox
        /// </summary>
        private readonly XNACS1Rectangle hitBox1;
        private readonly XNACS1Rectangle hitBox2;
        private readonly XNACS1Rectangle hitBox3;

        /// <summary>
        /// rocks2 constructor
        /// </summary>
        /// <param name="center"></param>
        public Rocks2(Vector2 center) :
                          base(center, 24f, 17f, State.Static, CollisionState.Solid,
                          AoEDamageState.Off, 0.0f, 0, 0, 0, 0, false, 0f, "rockz1",
                         movementChangeState.Normal, ShootOverState.Can)
        {
            // The color is all zero including alpha, so the hitboxes are drawn fully transparent.
            Color color = new Color();
            color.A = 0;

            VelocityX = 0f;
            // The offsets here must match those in reInitialize, or the hitboxes drift away from
            // the sprite after a respawn.
            hitBox1 = new XNACS1Rectangle(new Vector2(CenterX - 5f, CenterY + 5f), 5f, 5f);
            hitBox2 = new XNACS1Rectangle(new Vector2(CenterX + 8f, CenterY + 1f), 7f, 10f);
            hitBox3 = new XNACS1Rectangle(new Vector2(CenterX - 1f, CenterY), 4f, 14f);

            hitBox1.VelocityX = 0f;
            hitBox2.VelocityX = 0f;
            hitBox3.VelocityX = 0f;

            hitBox1.Color = color;
            hitBox2.Color = color;
            hitBox3.Color = color;

            // The hitboxes are pushed into the draw set so they move with their velocity; they are
            // never taken out.
            hitBox1.TopOfAutoDrawSet();
            hitBox2.TopOfAutoDrawSet();
            hitBox3.TopOfAutoDrawSet();
        }

        /// <summary>
        /// Overridden collided for special shape
        /// </summary>
        /// <param name="otherPrimitive"></param>
        /// <returns></returns>
        public override bool Collided(XNACS1Primitive otherPrimitive)
        {
            // Only the three hitboxes count, so the corners of the 24 by 17 sprite outside them
            // never collide.
            if (otherPrimitive.Collided(hitBox3) ||
                otherPrimitive.Collided(hitBox2) ||
                otherPrimitive.Collided(hitBox1))
            {
                return true;
            }
            return false;
            
        }

        /// <summary>
        /// Overridden add velocity to add velocity to
        /// all the hitboxes
        /// </summary>
        /// <param name="velo"></param>
        public override void addVelocity(Vector2 velo)
        {
            hitBox1.Velocity += velo;
            hitBox2.Velocity += velo;
            hitBox3.Velocity += velo;
            // Hitboxes and sprite get the same change in velocity so they stay aligned.
            base.addVelocity(velo);
        }

        /// <summary>
        /// Overridden travel function to make all hitboxes
        /// travel together
        /// </summary>
        /// <param name="toTravel"></param>
        public override void Travel(bool toTravel)
        {
            hitBox1.ShouldTravel = toTravel;
            hitBox2.ShouldTravel = toTravel;
            hitBox3.ShouldTravel = toTravel;
            base.Travel(toTravel);
        }


        /// <summary>
        /// Overridden getCollidedObject to grab all collided hitboxes
        /// </summary>
        /// <param name="otherPrim"></param>
        /// <param name="objList"></param>
        public override void getCollideObjects(XNACS1Primitive otherPrim, LinkedList<XNACS1Rectangle> objList)
        {
            // The hitboxes themselves are added, not the rock, so callers get the exact boxes that
            // were touched.
            if (hitBox3.Collided(otherPrim))
            {
                objList.AddLast(hitBox3);
            }
            if (hitBox2.Collided(otherPrim))
            {
                objList.AddLast(hitBox2);
            }
            if (hitBox1.Collided(otherPrim))
            {
                objList.AddLast(hitBox1);
            }
        }

        /// <summary>
        /// overridden reinitialize 
        /// reinitialize the object by placing
        /// it an set position and sending all hitboxes
        /// as well
        /// </summary>
        /// <param name="center"></param>
        public override void reInitialize(Vector2 center)
        {
            // Collision may have been set to Empty while on screen; a respawned rock has to be
            // solid again.
            currCollisionState = CollisionState.Solid;
            hitBox1.CenterX = center.X - 5f;
            hitBox1.CenterY = center.Y + 5f;
            hitBox2.CenterX = center.X + 8f;
            hitBox2.CenterY = center.Y + 1f;
            hitBox3.CenterX = center.X - 1f;
            hitBox3.CenterY = center.Y;
            base.reInitialize(center);
        }
    }
}
