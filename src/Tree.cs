using Microsoft.Xna.Framework;
using XNACS1Lib;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;


namespace TordaNor
{
    /// <summary>
    /// First level object tree
    /// </summary>
    class Tree : Obstacle
    {
        /// <summary>
        /// hitbox for object in reference to shields and stuff
        /// </summary>
        private readonly XNACS1Rectangle hitBox1;
        /// <summary>
        /// tree function
        /// </summary>
        /// <param name="center"></param>
        public Tree(Vector2 center) 
            : base(center, 10f, 21f, State.Static, CollisionState.Solid,
                 AoEDamageState.Off, 0.0f, 0, 0, 0, 0, false, 0f, "tree", 
                  movementChangeState.Normal, ShootOverState.Cant)
        {
            Color invisibleColor = new Color();
            invisibleColor.A = 0;

            // Only the base of the trunk, 8 below the center and 10 by 5 in size, collides; the
            // crown is not solid.
            hitBox1 = new XNACS1Rectangle(new Vector2(CenterX, CenterY-8f), 10f, 5f);
            VelocityX = 0f;
            hitBox1.Color = invisibleColor;
            hitBox1.VelocityX = 0f;

        }

        /// <summary>
        /// Overridden collided for the special shape of the item
        /// </summary>
        /// <param name="otherPrimitive"></param>
        /// <returns></returns>
        public override bool Collided(XNACS1Primitive otherPrimitive)
        {
            // Only the trunk hitbox decides a collision; the full 10 by 21 rectangle is ignored.
            return otherPrimitive.Collided(hitBox1);
        }

        /// <summary>
        /// initialization method for collisions
        /// used in tandom with Primitive.collision
        /// </summary>
        /// <param name="otherPrim"></param>
        /// <param name="objList"></param>
        public override void getCollideObjects(XNACS1Primitive otherPrim, LinkedList<XNACS1Rectangle> objList)
        {
            if (otherPrim.Collided(hitBox1))
            {
                objList.AddLast(hitBox1);
            }
        }

        /// <summary>
        /// overridden travel for special collision shape
        /// </summary>
        /// <param name="toTravel"></param>
        public override void Travel(bool toTravel)
        {
            hitBox1.ShouldTravel = toTravel;
            base.Travel(toTravel);
        }

        /// <summary>
        /// overriden addvelocity for special shape of item
        /// </summary>
        /// <param name="velo"></param>
        public override void addVelocity(Vector2 velo)
        {
            hitBox1.Velocity += velo;
            base.addVelocity(velo);
        }

        /// <summary>
        /// overridden reinitialize for object.
        /// object only gets reinitialized when it has
        /// gone past the map.
        /// </summary>
        /// <param name="center"></param>
        public override void reInitialize(Vector2 center)
        {
            //make sure it is off screen before reinitializing
            if (currOnScreenState == ScreenState.Done)
            {
                currCollisionState = CollisionState.Solid;
                hitBox1.CenterX = center.X;
                // This offset has to match the one in the constructor.
                hitBox1.CenterY = center.Y - 8f;
                base.reInitialize(center);
            }
        }
    }

    /// <summary>
    /// SnowTree object for the second level
    /// </summary>
    class SnowTree : Tree
    {
        public SnowTree(Vector2 Center) : base(Center)
        {
            // Only the texture differs; size and hitbox come from Tree.
            Texture = "snowtree";
        }
    }
}
