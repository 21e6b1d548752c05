using Microsoft.Xna.Framework;

namespace TordaNor.Osbtacles.Lvl4
{
    /// <summary>
    /// Final level obstacles
    /// </summary>
    class House : Obstacle
    {
        public House(Vector2 center) : base(center, 40f, 45f, State.Static, CollisionState.Solid, 
            AoEDamageState.Off, 0.0f, 0, 0, 0, 0, false, 0f, "lillybrotherhouse",
            movementChangeState.Normal, ShootOverState.Can)
        {
            VelocityX = 0f;
            // The EndGame type lets callers treat reaching the house as the end of the level.
            type = "EndGame";
        }
        /// <summary>
        /// reinitialize override to grab correct
        /// collision state
        /// </summary>
        /// <param name="center"></param>
        public override void reInitialize(Vector2 center)
        {
            // Collision is made solid again when the house is recycled.
            currCollisionState = CollisionState.Solid;
            base.reInitialize(center);
        }
    }
}
