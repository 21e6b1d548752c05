/*
 * A solid tree obstacle whose collisions come from a small invisible hit box rather than the full
 * 43 by 29 sprite. The box is 7 by 10 units and centered 6 below the tree's center. Every override
 * that moves or repositions the tree applies the same change to the box, so the two stay together.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using XNACS1Lib;
using TordaNor;

namespace TordaNor.Osbtacles.Lvl4
{
	class ValleyTree : Obstacle
	{
		readonly XNACS1Rectangle hitBox1;

		public ValleyTree(Vector2 center) : base(center, 43f, 29f, 
               Obstacle.State.Static, Obstacle.CollisionState.Solid, Obstacle.AoEDamageState.Off,
                                               0f, 0, 0, 0, 0, false, 0f, "sungvalleytree1",
                                               Obstacle.movementChangeState.Normal, Obstacle.ShootOverState.Cant)
		{
			Color noColor = new Color ();
			// With alpha 0 the hit box is invisible but still collides.
			noColor.A = 0;
			hitBox1 = new XNACS1Rectangle (new Vector2 (CenterX, CenterY - 6), 7f, 10);
			VelocityX = 0f;
			hitBox1.Color = noColor;
			hitBox1.VelocityX = 0f;
			type = "Bush";
		}

		public override bool Collided (XNACS1Primitive otherPrimitive)
		{
			// Only the hit box is tested, so contact with the rest of the sprite is ignored.
			return otherPrimitive.Collided (hitBox1);
		}

		public override void getCollideObjects (XNACS1Primitive otherPrim, LinkedList<XNACS1Rectangle> objList)
		{
			if (otherPrim.Collided (hitBox1))
				objList.AddLast (hitBox1);
		}

		public override void Travel (bool toTravel)
		{
			hitBox1.ShouldTravel = toTravel;
			base.Travel (toTravel);
		}

		public override void addVelocity (Vector2 velo)
		{
			hitBox1.Velocity += velo;
			base.addVelocity (velo);
		}

        public override void reInitialize(Vector2 center)
		{
            // Only a finished tree is reset, and solid collision is restored before the base call.
            if (currOnScreenState == ScreenState.Done)
			{
				currCollisionState = CollisionState.Solid;
				hitBox1.CenterX = center.X;
				hitBox1.CenterY = center.Y - 6;
                base.reInitialize(center);
			}
		}
	}
}
