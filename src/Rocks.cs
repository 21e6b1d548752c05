/*
 * A solid rock obstacle whose collisions use two invisible boxes rather than its sprite: a 14 by
 * 12 box on the center and a 4 by 4 box offset 5 left and 5 down. Velocity, travel and resets go
 * to both boxes and then to the base, so the boxes stay aligned with the sprite.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Collections.Generic;
using XNACS1Lib;

namespace TordaNor {
    //The main use of any rocks in our game.
    internal class Rocks: Obstacle {
        XNACS1Rectangle hitBox1;
        XNACS1Rectangle hitBox2;

        public Rocks(Vector2 center): base(center, 15, 13, State.Static, CollisionState.Solid, AoEDamageState.Off, 0, 0, 0, 0, 0, false, 0, "rockz2", movementChangeState.Normal, ShootOverState.Can) {
            Color clear = new Color { A = 0 };

            hitBox1 = new XNACS1Rectangle(Center, 14, 12);
            hitBox2 = new XNACS1Rectangle(new Vector2(CenterX - 5, CenterY - 5), 4, 4);

            hitBox1.VelocityX = 0;
            hitBox2.VelocityX = 0;
            hitBox1.Color = clear;
            hitBox2.Color = clear;

            this.VelocityX = 0;
        }
        /// <summary>
        /// A hit on either box is a hit on the rock.
        /// </summary>
        public override bool Collided(XNACS1Primitive otherPrimitive) {
            if (otherPrimitive.Collided(hitBox2) || otherPrimitive.Collided(hitBox1)) {
                return true;
            } return false;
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

        /// <summary>
        /// Adds each overlapping box, the small one first, so the list gains zero, one or two
        /// entries for the rock.
        /// </summary>
        public override void getCollideObjects(XNACS1Primitive otherPrim, LinkedList<XNACS1Rectangle> objList) {
            if (hitBox2.Collided(otherPrim)) {
                objList.AddLast(hitBox2);
            }
            if (hitBox1.Collided(otherPrim)) {
                objList.AddLast(hitBox1);
            }
        }
        /// <summary>
        /// Repeats the constructor's box layout around the new center.
        /// </summary>
        public override void reInitialize(Vector2 center) {
            currCollisionState = CollisionState.Solid;
            hitBox1.Center = center;
            hitBox2.CenterX = center.X - 5;
            hitBox2.CenterY = center.Y - 5;
            base.reInitialize(center);
        }
    }
}
