/*
 * Builds a sticky mud obstacle whose collisions come from two invisible parts. One is an inner 45
 * by 37 rectangle, and the other is a small obstacle at an offset of (23, 17) that is added to the
 * shared obstacle set. Collided reports contact with either part, while getCollideObjects hands
 * out only the rectangle. Travel and addVelocity keep the rectangle moving with the patch, and
 * reInitialize re-places both parts.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using XNACS1Lib;

namespace TordaNor
{
    class MudPatch : Obstacle
    {
        protected readonly XNACS1Rectangle hitBox1;
        protected readonly Obstacle stickySign;
        
        public MudPatch(Vector2 center, ObstacleSet obstacles) : 
            base(center, 50, 40, State.Static, CollisionState.Empty, AoEDamageState.Off, 0, 0, 0, 0, 0, false, 0, "mud", movementChangeState.Sticky, ShootOverState.Can)
        {
            Color fade = new Color();
            fade.A = 0; // 0 alpha so it doesn't appear on screen

            this.hitBox1 = new XNACS1Rectangle(new Vector2(this.CenterX, this.CenterY), 45f, 37f);

            this.VelocityX = 0;
            this.hitBox1.VelocityX = 0;
            // Solid, unlike the patch itself, whose CollisionState is Empty.
            this.stickySign = new Obstacle(new Vector2(center.X + 23, center.Y + 17f), 5, 9,
                State.Static, CollisionState.Solid, AoEDamageState.Off, 0, 0, 0, 0, 0, false, 0, "", movementChangeState.Normal, ShootOverState.Can);
            obstacles.Add(stickySign);

            this.hitBox1.Color = fade;
            this.stickySign.TextureTintColor = fade;
            this.stickySign.Color = fade;

        }

        public override bool Collided(XNACS1Primitive otherPrimitive)
        {
            return otherPrimitive.Collided(this.hitBox1) || otherPrimitive.Collided(this.stickySign);
        }

        public override void getCollideObjects(XNACS1Primitive otherPrim, LinkedList<XNACS1Rectangle> objList)
        {
            if (otherPrim.Collided(hitBox1))
                objList.AddLast(hitBox1);
        }

        public override void Travel(bool toTravel)
        {
            this.hitBox1.ShouldTravel = toTravel;
            base.Travel(toTravel);
        }

        public override void addVelocity(Vector2 velo)
        {
            this.hitBox1.Velocity += velo;
            base.addVelocity(velo);
        }

        public override void reInitialize(Vector2 center)
        {
            base.reInitialize(center);
            hitBox1.Center = center;
            // Same offset as in the constructor, so the sign keeps its place relative to the
            // patch.
            stickySign.CenterX = center.X + 23f;
            stickySign.CenterY = center.Y + 17f;
        }
    }
}
