/*
 * A stationary obstacle drawn from the burningpapersheet texture; it passes fixed size, collision
 * and area-damage settings to the Obstacle base and zeroes its horizontal velocity.
 */
using Microsoft.Xna.Framework;
using XNACS1Lib;

namespace TordaNor
{
	class BurningPaper : Obstacle
	{
        public BurningPaper(Vector2 center) : base(center, 16f, 18f,
                                                   Obstacle.State.Static, Obstacle.CollisionState.Empty, Obstacle.AoEDamageState.On,
                                                   15f, 7, 5, 8, 3, true,
                                                   1f, "burningpapersheet", Obstacle.movementChangeState.Normal, Obstacle.ShootOverState.Can)
		{
			VelocityX = 0f;
		}




		
	}
}
