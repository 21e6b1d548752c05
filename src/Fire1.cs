using Microsoft.Xna.Framework;
using XNACS1Lib;

namespace TordaNor
{
    /// <summary>
    /// This obstacle is Fire set that show not block bullets nor shat our player but will act just like the fire of death.
    /// </summary>
    class Fire1 : Obstacle
    {
        public Fire1(Vector2 center)
            : base(center, 16, 20, State.Static, CollisionState.Empty, AoEDamageState.On, 10f, 7, 5, 8, 3, true, 1f, "fire2sheet", movementChangeState.Normal, ShootOverState.Can)
        {
            // Horizontal velocity is set to zero so the fire stays in place.
            VelocityX = 0f;
        }
    }
}
