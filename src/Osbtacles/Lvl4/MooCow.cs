/*
 * Defines a level-four obstacle that drifts sideways at a random speed. An invisible 12-by-10 hit
 * box, slightly smaller than the 14-by-12 sprite, is used for all collision checks. The overrides
 * that set travel, add velocity or reset the obstacle mirror each change onto the hit box, so the
 * two keep moving together.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using XNACS1Lib;
namespace TordaNor.Osbtacles.Lvl4
{
    class MooCow : Obstacle
    {
        protected XNACS1Rectangle hitBox1;
        
        public MooCow(Vector2 Center) 
            : base(Center, 14, 12, State.Moving, CollisionState.Solid, AoEDamageState.Off, 0,3,4,0,2,true,.1f, "moocow", movementChangeState.Normal,ShootOverState.Cant)
        {
            Color transparent = new Color();
            transparent.A = 0;
            hitBox1 = new XNACS1Rectangle(Center, 12, 10);
            // The drift is half of a random float, so each cow moves sideways at its own speed.
            VelocityX = .5f * XNACS1Base.RandomFloat();
            VelocityY = 0;
            

            hitBox1.Velocity = Velocity;
            hitBox1.Color = transparent;

          
        }
        

        public override bool Collided(XNACS1Primitive otherPrimitive)
        {
            // Tests against the hit box, not the sprite, so overlapping only the sprite's outer
            // margin does not count as a hit.
            if (otherPrimitive.Collided(hitBox1))
            {
                return true;
            }
            else
            {
                return false;
            }
            
         
        }
        public override void getCollideObjects(XNACS1Primitive otherPrim, LinkedList<XNACS1Rectangle> objList)
        {
            if (otherPrim.Collided(hitBox1))
            objList.AddLast(hitBox1);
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
            // Resets only once the obstacle has finished its pass; calls while it is still in play
            // are ignored. The hit box is recentered before the base reset so both start from the
            // same point.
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
