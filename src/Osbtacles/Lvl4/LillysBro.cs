/*
 * An obstacle that drifts sideways and bounces between the field edges, with a transparent 12 by
 * 10 hit box that decides its collisions instead of the 9 by 9 sprite. Every method that changes
 * the sprite's motion or position copies the change onto the hit box so the two stay aligned.
 * Collided does the edge bounce first, moves the box onto the sprite, then tests the other
 * primitive against the box. Pause stops the vertical drift, and unPause restores it and clamps
 * the sprite back into the field.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using XNACS1Lib;

namespace TordaNor.Osbtacles.Lvl4
{
    class LillysBro : Obstacle{
        protected XNACS1Rectangle hitBox1;
        public LillysBro(Vector2 Center) :
            base(Center, 9, 9, State.Moving, CollisionState.Solid, AoEDamageState.Off, 0f, 3,4, 0, 2, true, 0.1f, "lillysbro", movementChangeState.Normal, ShootOverState.Cant){
            // Only the alpha is set to zero, so the hit box is drawn fully transparent.
            Color clear = new Color();
            clear.A = 0;
            hitBox1 = new XNACS1Rectangle(Center,12, 10);
            VelocityX = .5f * XNACS1Base.RandomFloat();
            ShouldTravel = true;
            VelocityY = 0f;
            // The hit box is a separate primitive, so it gets the same velocity to move along with
            // the sprite.
            hitBox1.Velocity = Velocity;
            hitBox1.Color = clear;
            type = "EndGame";
        }

        public override bool Collided(XNACS1Primitive otherPrimitive)
        {
            // Bouncing happens during collision checks: past X 95 or below 5 the direction flips
            // and one step is taken back inside; the hit box follows.
            if (CenterX > 95)
            {
                VelocityX = -VelocityX;
                // For example, at CenterX 96 with VelocityX 0.3, the velocity becomes -0.3 and
                // CenterX becomes 95.7.
                CenterX += Velocity.X;
            }
            else if (CenterX < 5)
            {
                VelocityX = -VelocityX;
                CenterX += Velocity.X;
            }
            hitBox1.Velocity = Velocity;
            hitBox1.Center = Center;

            // The hit test runs against the larger hit box, not the sprite.
            return otherPrimitive.Collided(hitBox1);
        }

        public override void getCollideObjects(XNACS1Primitive otherPrim, LinkedList<XNACS1Rectangle> objList){
            // The hit box is added to the list only when the other primitive touches it.
            if (otherPrim.Collided(hitBox1)){
                objList.AddLast(hitBox1);
            }
        }
        public override void Travel(bool toTravel){
            hitBox1.ShouldTravel = toTravel;
            base.Travel(toTravel);
        }

        public override void addVelocity(Vector2 velo){
            hitBox1.Velocity += velo;
            base.addVelocity(velo);
        }
        public override void reInitialize(Vector2 center)
        {
        }

        public override void Pause()
        {
            // Only the vertical speed is zeroed, so the sideways velocity is kept for unPause.
            VelocityY = 0f;
            hitBox1.Velocity = Velocity;
        }

        public override void unPause()
        {
            VelocityY = -0.2f;
            // Resuming drifts down with the background and clamps X back into 0 to 100, pointing
            // velocity inward so it does not leave the field.
            if (CenterX > 100f || CenterX < 0f)
            {
                if (CenterX > 100f)
                {
                    // For example, CenterX 103 with VelocityX 0.4 becomes CenterX 100 with
                    // VelocityX -0.4, while a velocity that already points inward is left as it
                    // is.
                    if (VelocityX > 0)
                        VelocityX = -VelocityX;
                    CenterX = 100f;
                }
                else
                {
                    if(VelocityX < 0)
                        VelocityX = -VelocityX;

                    CenterX = 0f;
                }
            }
            // The hit box follows the sprite.
            hitBox1.Velocity = Velocity;
            hitBox1.Center = Center;
        }
    }
}
