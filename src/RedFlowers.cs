/*
 * A static, solid obstacle that can be shot over, and whose hits are tested against two small
 * invisible rectangles rather than its own 15 by 13 bounds. Each override that moves, pauses or
 * repositions the obstacle applies the same change to both boxes, so they stay aligned with the
 * drawn sprite.
 */
using System.Collections.Generic;
using XNACS1Lib;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace TordaNor {
    class RedFlowers : Obstacle {
        readonly XNACS1Rectangle hitBox1, hitBox2;
        public RedFlowers(Vector2 center)
            : base(center, 15f, 13f, Obstacle.State.Static, Obstacle.CollisionState.Solid, Obstacle.AoEDamageState.Off,
                   0f, 0, 0, 0, 0, false, 0f, "flowers2",
                   Obstacle.movementChangeState.Normal, Obstacle.ShootOverState.Can) {
            // Alpha zero hides the hit boxes while they still take part in collision tests.
            Color color = new Color {A = 0};
            hitBox1 = new XNACS1Rectangle(new Vector2(CenterX, CenterY-4), 4f, 4f);
            hitBox2 = new XNACS1Rectangle(new Vector2(CenterX + 2f, CenterY), 7f, 5f);
            hitBox1.VelocityX = 0;
            hitBox2.VelocityX = 0;
            hitBox1.Color = color;
            hitBox2.Color = color;
            VelocityX = 0;
        }


        /// <summary>
        /// Returns true when the other primitive overlaps either hit box; overlapping only the
        /// outer 15 by 13 rectangle does not count.
        /// </summary>
        public override bool Collided(XNACS1Primitive otherPrimitive) {
            if (otherPrimitive.Collided(hitBox2) || otherPrimitive.Collided(hitBox1)) return true;
            return false;
        }
        public override void addVelocity(Vector2 velo) {
            hitBox1.Velocity += velo;
            hitBox2.Velocity += velo;
            base.addVelocity(velo);
        }
        public override void Travel(bool toTravel) {
            hitBox1.ShouldTravel = toTravel;
            hitBox2.ShouldTravel = toTravel;
            base.Travel(toTravel);
        }
        public override void getCollideObjects(XNACS1Primitive otherPrim, LinkedList<XNACS1Rectangle> objList) {
            if (hitBox2.Collided(otherPrim)) objList.AddLast(hitBox2);
            if(hitBox1.Collided(otherPrim)) objList.AddLast(hitBox1);
        }
        /// <summary>
        /// These offsets must match the constructor's (Y minus 4 for the first box, X plus 2 for
        /// the second), or the boxes sit off the sprite after a reset.
        /// </summary>
        public override void reInitialize(Vector2 center) {
            currCollisionState = CollisionState.Solid;
            hitBox1.CenterX = center.X;
            hitBox1.CenterY = center.Y - 4f;
            hitBox2.CenterX = center.X + 2f;
            hitBox2.CenterY = center.Y;
            base.reInitialize(center);
        }
    }
}
