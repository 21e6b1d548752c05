/*
 * A moving solid snowball obstacle uses a sheet texture and collides through one invisible 7×6
 * rectangle at its centre. The constructor gives it a random downward speed and copies that speed
 * to the box. addVelocity and Travel pass each change to the box as well as the base so the two
 * move together. reInitialize repositions the snowball only when its screen state is Done.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Collections.Generic;
using XNACS1Lib;

namespace TordaNor
{
    class SnowBall : Obstacle
    {
        protected XNACS1Rectangle hitBox1;
        public SnowBall(Vector2 Center)
            : base(Center, 8, 8, State.Moving, CollisionState.Solid, AoEDamageState.Off, 0, 5, 4, 1, 4, true, 0.1f, "snowballsheet",movementChangeState.Normal, ShootOverState.Can)
        {
            //initializing to be invisible by making starting color alpha to 0
            Color invi = new Color() { A = 0 };

            hitBox1 = new XNACS1Rectangle(Center, 7, 6);
            VelocityX = 0;
            // A RandomFloat of 0.6 gives a speed of -0.3, so the speed is at most 0.5 downward.
            VelocityY = -0.5f * (XNACS1Base.RandomFloat());
            hitBox1.Velocity = Velocity;
            hitBox1.Color = invi;
        }

        public override bool Collided(XNACS1Primitive otherPrimitive)
        {
            // Only the inner box counts, so touching the sprite's outer margin is not a hit.
            return otherPrimitive.Collided(hitBox1);
        }
        public override void getCollideObjects(XNACS1Primitive otherPrim, LinkedList<XNACS1Rectangle> objList)
        {
            //we need to make sure that each object in the linked list is unique so we dont use the same rectangle twice to create obstacle barrier
            if (otherPrim.Collided(hitBox1))
            {
                objList.AddLast(hitBox1);
            }    
        }

        public override void Travel(bool toTravel)
        {
            hitBox1.ShouldTravel = toTravel;
            base.Travel(toTravel);
        }
        public override void addVelocity(Vector2 velo)
        {
            hitBox1.Velocity += velo;

            base.addVelocity(velo);
        }
        public override void reInitialize(Vector2 center)
        {
            // In any other screen state the call changes nothing, including the base
            // reinitialisation.
            if (currOnScreenState == ScreenState.Done)
            {
                currCollisionState = CollisionState.Solid;
                hitBox1.CenterX = center.X;
                hitBox1.CenterY = center.Y;

                base.reInitialize(center);
            }
        }
    }
}
