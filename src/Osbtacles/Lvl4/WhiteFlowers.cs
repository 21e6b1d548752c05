/*
 * A static solid flower obstacle collides through two invisible rectangles instead of its 15×13
 * sprite: a 4×4 box 4 units below the centre and a 9×5 box 3 units above it. Collided and
 * getCollideObjects test only these boxes, while addVelocity, Travel and reInitialize pass each
 * change to both boxes as well as the base, so the boxes stay aligned with the sprite.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Collections.Generic;
using XNACS1Lib;

namespace TordaNor.Osbtacles.Lvl4
{
    class WhiteFlowers : Obstacle
    {
        readonly XNACS1Rectangle hitBox1;
        readonly XNACS1Rectangle hitBox2;
        //initializing to be invisible by making starting color alpha 0
        readonly Color invi = new Color() { A = 0 };
        public WhiteFlowers(Vector2 center) : base(center, 15, 13, State.Static, CollisionState.Solid, AoEDamageState.Off, 0, 0, 0, 0, 0, false, 0, "flowers3", movementChangeState.Normal, ShootOverState.Can)
        {
            hitBox1 = new XNACS1Rectangle(new Vector2(CenterX, CenterY - 4), 4, 4);
            hitBox2 = new XNACS1Rectangle(new Vector2(CenterX, CenterY + 3), 9, 5);

            hitBox1.VelocityX = 0;
            hitBox2.VelocityX = 0;

            hitBox1.Color = invi;
            hitBox2.Color = invi;

            VelocityX = 0;
        }
        /// <summary>
        /// Hits on either box count, and hitBox2 is tested first.
        /// </summary>
        public override bool Collided(XNACS1Primitive otherPrimitive)
        {
            if (otherPrimitive.Collided(hitBox2) || otherPrimitive.Collided(hitBox1))
            {
                return true;
            }
            return false;
        }
        public override void addVelocity(Vector2 velo)
        {
            hitBox1.Velocity += velo;
            hitBox2.Velocity += velo;
            base.addVelocity(velo);
        }
        public override void Travel(bool toTravel)
        {
            hitBox1.ShouldTravel = toTravel;
            hitBox2.ShouldTravel = toTravel;
            base.Travel(toTravel);
        }
        /// <summary>
        /// Each box that touches otherPrim is added once, so both boxes can be added in a single
        /// call.
        /// </summary>
        public override void getCollideObjects(XNACS1Primitive otherPrim, LinkedList<XNACS1Rectangle> objList)
        {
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
        /// The hit boxes go back to their constructor offsets around the new centre.
        /// </summary>
        public override void reInitialize(Vector2 center)
        {
            // Collision is reset to Solid before the base reinitialises the sprite.
            currCollisionState = CollisionState.Solid;
            hitBox1.CenterX = center.X;
            hitBox1.CenterY = center.Y - 4;
            hitBox2.CenterX = center.X;
            hitBox2.CenterY = center.Y + 3;
            base.reInitialize(center);
        }
    }
}
