/*
 * A static, solid bush obstacle with a fixed 10 by 17 size and no animation, damage or area
 * effect; reinitializing it always makes it solid again.
 */
using Microsoft.Xna.Framework;

namespace TordaNor
{
    /// <summary>
    /// Bush Object
    /// </summary>
    class Bush : Obstacle
    {
        public Bush(Vector2 center) : 
                    base(center, 10f, 17f, State.Static, CollisionState.Solid,
                    AoEDamageState.Off, 0.0f, 0, 0, 0, 0, false, 0f, "bush3",
                        movementChangeState.Normal, ShootOverState.Cant)
        {
            VelocityX = 0f;
            type = "Bush";
        }

        /// <summary>
        /// Overridden collision state to reinitialize correctly
        /// </summary>
        /// <param name="center"></param>
        public override void reInitialize(Vector2 center)
        {
            // The base reInitialize resets only position, screen state and travel, so a collision
            // state set to Empty earlier would otherwise carry over.
            currCollisionState = CollisionState.Solid;
            base.reInitialize(center);
        }
    }
}
