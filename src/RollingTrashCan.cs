/*
 * A moving obstacle whose starting velocity is purely vertical: -0.5 times a random float, so each
 * can gets its own speed.
 */
using Microsoft.Xna.Framework;
using XNACS1Lib;

namespace TordaNor {

    // Is Moving
    class RollingTrashCan: Obstacle {
        public RollingTrashCan(Vector2 center): base(center, 11, 8, State.Moving, CollisionState.Solid, AoEDamageState.Off, 0, 8, 5, 9, 6, true, 0.1f, "rollingTrashSheet", movementChangeState.Normal, ShootOverState.Can) {
            VelocityY = -0.5f * XNACS1Base.RandomFloat();
            VelocityX = 0;
        }
    }
}
