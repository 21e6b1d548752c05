/*
 * An obstacle from the yellow hydrant sheet whose collisions use one invisible 5 by 5 box placed 2
 * units below its center. The overrides keep that box moving, traveling and resetting in step with
 * the sprite.
 */
using System.Collections.Generic;
using XNACS1Lib;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace TordaNor {
    // Static
    // AoE Shooting on Contact
    class FireHydrant: Obstacle {
        XNACS1Rectangle hitBox1;

        public FireHydrant(Vector2 center) : base(center, 4, 8, State.Static, CollisionState.Solid, AoEDamageState.On, 30, 14, 5, 1, 13, true, -1, "yellowhydrantSheet", movementChangeState.Normal ,ShootOverState.Can) {
            // Zero alpha makes the hitbox invisible while it still collides.
            Color clear = new Color { A = 0 };

            hitBox1 = new XNACS1Rectangle(new Vector2 (center.X, center.Y-2), 5, 5);
            this.VelocityX = 0;
            hitBox1.VelocityX = 0;
            hitBox1.Color = clear;
            type = "FireHydrant";
        }
        /// <summary>
        /// Only the hitbox counts, not the sprite's own bounds.
        /// </summary>
        public override bool Collided(XNACS1Primitive otherPrimitive) {
            if (otherPrimitive.Collided(hitBox1)) {
                return true;
            } return false;
        }
        public override void addVelocity(Vector2 velo) {
            hitBox1.Velocity += velo;
            base.addVelocity(velo);
        }
        public override void Travel(bool toTravel) {
            hitBox1.ShouldTravel = toTravel;
            base.Travel(toTravel);
        }

        /// <summary>
        /// Adds the hitbox to the list only when it overlaps the other primitive, so the list gains
        /// zero or one entry.
        /// </summary>
        public override void getCollideObjects(XNACS1Primitive otherPrim, LinkedList<XNACS1Rectangle> objList) {
            if (hitBox1.Collided(otherPrim)) {
                objList.AddLast(hitBox1);
            }
        }
        /// <summary>
        /// Puts the hitbox back with the constructor's 2 unit downward offset and sets the
        /// collision state to Solid before the base reset.
        /// </summary>
        public override void reInitialize(Vector2 center) {
            currCollisionState = CollisionState.Solid;
            hitBox1.CenterX = center.X;
            hitBox1.CenterY = center.Y - 2;


            base.reInitialize(center);
        }
    }
}
