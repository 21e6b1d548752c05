using Microsoft.Xna.Framework;

namespace TordaNor
{
    /// <summary>
    /// Car third level obstacles
    /// </summary>
    class Car : Obstacle
    {
        public Car(Vector2 center, float wid, float hei, string tex) : 
                   base(center, wid, hei, State.Static, CollisionState.Solid, 
                       AoEDamageState.Off, 0.0f, 0, 0, 0, 0, false, 0f, tex,
                       movementChangeState.Normal, ShootOverState.Cant)
        {
            VelocityX = 0f;
            type = "Car";
        }

        /// <summary>
        /// reinitialize override to set collision state correctly
        /// </summary>
        /// <param name="center"></param>
        public override  void reInitialize(Vector2 center)
        {
            // Collision is made solid again because it may have been turned off before the car was
            // recycled.
            currCollisionState = CollisionState.Solid;
            base.reInitialize(center);
        }
    }

    /// <summary>
    /// specific car only in the left bottom corner
    /// </summary>
    class BlueCarLeft : Car
    {
        /// <summary>
        /// Fixed size of 25 by 16 with the bluecar2 texture.
        /// </summary>
        public BlueCarLeft(Vector2 center) : base (center, 25f, 16f, "bluecar2") { }
    }

}
